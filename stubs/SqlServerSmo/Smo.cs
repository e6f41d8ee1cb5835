// Stand-in for SQL Server Management Objects (SMO): ServerConnection/Server and the Backup job
// the back office runs. SqlBackup sends the server a BACKUP DATABASE statement built from the
// settings (file devices, INIT, CHECKSUM, CONTINUE_AFTER_ERROR, COMPRESSION, STATS), so the
// server (here the SQL Server stand-in) writes the backup file; its "n percent processed"
// messages raise PercentComplete, and Complete is raised when the statement ends.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(string serverInstance, string login, string password)
        {
            ConnectionString = new SqlConnectionStringBuilder { DataSource = serverInstance, UserID = login, Password = password }.ConnectionString;
        }
        internal string ConnectionString { get; }
    }

    public class ServerMessageEventArgs : EventArgs
    {
        /// <summary>
        /// This stub's event args carry no data, whereas SMO's ServerMessageEventArgs exposes the
        /// server's message through an Error property.
        /// </summary>
        internal ServerMessageEventArgs() { }
    }

    public delegate void ServerMessageEventHandler(object sender, ServerMessageEventArgs e);
}

namespace Microsoft.SqlServer.Management.Smo
{
    public class Server
    {
        public Server(ServerConnection serverConnection) { ConnectionContext = serverConnection; }
        internal ServerConnection ConnectionContext { get; }
    }

    public enum BackupActionType { Database, Files, Log }
    public enum DeviceType { LogicalDevice, Tape, File, Pipe, VirtualDevice, Url }
    public enum BackupCompressionOptions { Default, On, Off }
    public enum BackupTruncateLogType { TruncateOnly, NoTruncate, Truncate }

    public class BackupDeviceItem
    {
        public BackupDeviceItem(string name, DeviceType deviceType) { Name = name; DeviceType = deviceType; }
        internal string Name { get; }
        internal DeviceType DeviceType { get; }
    }

    public class BackupDeviceList : List<BackupDeviceItem>
    {
        public void AddDevice(string name, DeviceType deviceType) { Add(new BackupDeviceItem(name, deviceType)); }
    }

    public class PercentCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Here only the percentage is kept, whereas SMO's PercentCompleteEventArgs also carries
        /// the server's message text.
        /// </summary>
        internal PercentCompleteEventArgs(int percent) { Percent = percent; }
        public int Percent { get; }
    }

    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public class Backup
    {
        public BackupActionType Action { get; set; } = BackupActionType.Database;
        public string Database { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public bool Initialize { get; set; }
        public bool Checksum { get; set; }
        public bool ContinueAfterError { get; set; }
        public bool Incremental { get; set; }
        public BackupCompressionOptions CompressionOption { get; set; }
        public BackupTruncateLogType LogTruncation { get; set; } = BackupTruncateLogType.Truncate;

        public event PercentCompleteEventHandler PercentComplete;
        public event ServerMessageEventHandler Complete;

        public void SqlBackup(Server srv)
        {
            if (string.IsNullOrEmpty(Database) || Devices.Count == 0)
                throw new InvalidOperationException("Backup failed: the database and at least one backup device must be set.");
            string sql = Action == BackupActionType.Log ? "BACKUP LOG " : "BACKUP DATABASE ";
            sql += "[" + Database.Replace("]", "]]") + "] TO ";
            for (int i = 0; i < Devices.Count; i++)
                sql += (i > 0 ? ", " : "") + (Devices[i].DeviceType == DeviceType.File ? "DISK = @d" + i : "[" + Devices[i].Name.Replace("]", "]]") + "]");
            var with = new List<string>();
            if (Incremental && Action == BackupActionType.Database) with.Add("DIFFERENTIAL");
            with.Add(Initialize ? "INIT" : "NOINIT");
            if (Checksum) with.Add("CHECKSUM");
            if (ContinueAfterError) with.Add("CONTINUE_AFTER_ERROR");
            if (CompressionOption == BackupCompressionOptions.On) with.Add("COMPRESSION");
            else if (CompressionOption == BackupCompressionOptions.Off) with.Add("NO_COMPRESSION");
            if (Action == BackupActionType.Log && LogTruncation == BackupTruncateLogType.NoTruncate) with.Add("NO_TRUNCATE");
            // The stub fixes progress reports at every 10 percent, whereas SMO takes the step from
            // the PercentCompleteNotification property, which this stub lacks.
            with.Add("STATS = 10");
            sql += " WITH " + string.Join(", ", with);
            try
            {
                using (var con = new SqlConnection(srv.ConnectionContext.ConnectionString))
                using (var cmd = new SqlCommand(sql, con) { CommandTimeout = 0 })
                {
                    for (int i = 0; i < Devices.Count; i++) cmd.Parameters.AddWithValue("@d" + i, Devices[i].Name);
                    con.InfoMessage += (s, e) =>
                    {
                        var m = Regex.Match(e.Message, @"(\d+)\s+percent");
                        if (m.Success) PercentComplete?.Invoke(this, new PercentCompleteEventArgs(int.Parse(m.Groups[1].Value)));
                    };
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // like SMO, the server's error travels as the inner exception
                throw new Exception("Backup failed for Server '" + new SqlConnectionStringBuilder(srv.ConnectionContext.ConnectionString).DataSource + "'.", ex);
            }
            Complete?.Invoke(this, new ServerMessageEventArgs());
        }
    }
}
