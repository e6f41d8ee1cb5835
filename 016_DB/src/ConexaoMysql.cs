/*
 * Builds one MySQL connection per instance, and Open opens it on demand. The constructor reads the
 * static SetarConexaoMysql mode to fill the public host, user, database and password fields.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace DB
{
    public class ConexaoMysql
    {
        /// <summary>
        /// Static and shared by all instances; it must be set before construction to change which
        /// values the public fields receive.
        /// </summary>
        public static string SetarConexaoMysql { get; set; }

        private MySqlConnection _mConn;
        public string MyRemoteHost = "";
        public string MyUsername = "";
        public string MyDatabase = "";
        public string Mysenha = "";

        public ConexaoMysql()
        {
            if (SetarConexaoMysql == "Local")
            {
                MyUsername = "root";
                MyDatabase = "app_local_db";
            }
            else
            {
                MyRemoteHost = "203.0.113.10";
                MyUsername = "app_user";
                MyDatabase = "app_database";
                Mysenha = "<password>";
            }

            // The connection string is built from these literal builder values, not from the
            // public fields assigned above.
            var cs = new MySqlConnectionStringBuilder();
            cs.Server = "203.0.113.10";
            cs.UserID = "app_user";
            cs.Database = "app_database";
            cs.Password = "<password>";
            cs.Port = 3306;
            cs.SslMode = MySqlSslMode.Preferred;
            cs.AllowBatch = false;
            cs.ConnectionTimeout = 30;
            _mConn = new MySqlConnection(cs.ToString());
        }


        /// <summary>
        /// Opens only a Closed connection, so repeated calls return the same connection object.
        /// </summary>
        public MySqlConnection Open()
        {
            try
            {
                if (_mConn.State == ConnectionState.Closed)
                {
                    _mConn.Open();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _mConn;
        }
    }
}
