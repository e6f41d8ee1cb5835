// Stand-in for ADODB (ActiveX Data Objects through COM interop): a Connection opened with an
// ODBC-style MySQL connection string ("Driver={...MySQL ODBC...};Server=;Port=;Database=;Uid=;Pwd=")
// and a text Command with positional '?' parameters, both run through MySql.Data.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using MySql.Data.MySqlClient;

namespace ADODB
{
    public enum ConnectOptionEnum { adConnectUnspecified = -1, adAsyncConnect = 16 }
    public enum CommandTypeEnum { adCmdUnspecified = -1, adCmdText = 1, adCmdTable = 2, adCmdStoredProc = 4, adCmdUnknown = 8 }
    public enum DataTypeEnum { adInteger = 3, adDouble = 5, adDate = 7, adVarChar = 200 }
    public enum ParameterDirectionEnum { adParamUnknown = 0, adParamInput = 1, adParamOutput = 2, adParamInputOutput = 3, adParamReturnValue = 4 }

    public class Connection
    {
        internal MySqlConnection Con;
        public string ConnectionString { get; set; }

        /// <summary>
        /// Options is ignored, so adAsyncConnect opens synchronously here, unlike ADODB; any driver
        /// or provider without "mysql" in its name throws NotSupportedException, where ADODB would
        /// use that OLE DB provider or ODBC driver.
        /// </summary>
        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            if (!string.IsNullOrEmpty(ConnectionString)) this.ConnectionString = ConnectionString;
            var odbc = new DbConnectionStringBuilder { ConnectionString = this.ConnectionString };
            string Get(string k) => odbc.TryGetValue(k, out object v) ? Convert.ToString(v) : null;
            string driver = Get("Driver") ?? Get("Provider") ?? "";
            if (driver.IndexOf("mysql", StringComparison.OrdinalIgnoreCase) < 0)
                throw new NotSupportedException("Provedor não suportado: " + driver);
            var b = new MySqlConnectionStringBuilder
            {
                Server = Get("Server") ?? "localhost",
                Database = Get("Database") ?? "",
                UserID = !string.IsNullOrEmpty(UserID) ? UserID : Get("Uid") ?? Get("User") ?? "",
                Password = !string.IsNullOrEmpty(Password) ? Password : Get("Pwd") ?? Get("Password") ?? "",
            };
            if (uint.TryParse(Get("Port"), out uint port)) b.Port = port;
            Con = new MySqlConnection(b.ConnectionString);
            Con.Open();
        }

        public void Close() { Con?.Close(); Con = null; }
    }

    public class Parameter
    {
        internal string Name; internal DataTypeEnum Type; internal ParameterDirectionEnum Direction; internal int Size; internal object Value;
    }

    public class Parameters : List<Parameter>
    {
        public void Append(object Object) { Add((Parameter)Object); }
    }

    public class Command
    {
        public Connection ActiveConnection { get; set; }
        public string CommandText { get; set; }
        public CommandTypeEnum CommandType { get; set; } = CommandTypeEnum.adCmdText;
        public Parameters Parameters { get; } = new Parameters();

        public Parameter CreateParameter(string Name = "", DataTypeEnum Type = DataTypeEnum.adVarChar, ParameterDirectionEnum Direction = ParameterDirectionEnum.adParamInput, int Size = 0, object Value = null)
        {
            return new Parameter { Name = Name, Type = Type, Direction = Direction, Size = Size, Value = Value };
        }

        /// <summary>Runs the text; '?' markers outside quotes take, in order, the values passed in
        /// Parameters (an array) or else the appended Parameter objects.</summary>
        public void Execute(out object RecordsAffected, ref object Parameters, int Options = -1)
        {
            if (ActiveConnection?.Con == null) throw new InvalidOperationException("A conexão não está aberta.");
            var valores = new List<object>();
            if (Parameters is object[] arr) valores.AddRange(arr);
            else foreach (var p in this.Parameters) valores.Add(p.Value);
            var sql = new StringBuilder(); int n = 0; char q = '\0';
            foreach (char c in CommandText ?? "")
            {
                if (q != '\0') { if (c == q) q = '\0'; sql.Append(c); }
                else if (c == '\'' || c == '"' || c == '`') { q = c; sql.Append(c); }
                else if (c == '?') sql.Append("@p").Append(n++);
                else sql.Append(c);
            }
            if (n != valores.Count) throw new ArgumentException("O comando tem " + n + " parâmetros e recebeu " + valores.Count + ".");
            using (var cmd = new MySqlCommand(sql.ToString(), ActiveConnection.Con))
            {
                if (CommandType == CommandTypeEnum.adCmdStoredProc) cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Only values are passed; the Name, Type, Size and Direction of each Parameter are
                // ignored, so output and return-value parameters are never filled, unlike ADODB.
                for (int i = 0; i < n; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                // Every command runs as a non-query and gives back no Recordset, unlike ADODB's
                // Execute, which returns the rows a query yields.
                RecordsAffected = cmd.ExecuteNonQuery();
            }
        }
    }
}
