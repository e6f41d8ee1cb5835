using System.Data.SqlClient;

namespace UTEIS
{
    /// <summary>
    /// Full backup of a SQL Server database to a file, through the server itself (BACKUP DATABASE);
    /// the path is as the server sees it.
    /// </summary>
    public static class SQLServerBackup
    {
        public static void BackupDataBase(string connectionString, string nomeBanco, string arquivo)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "BACKUP DATABASE @banco TO DISK = @arquivo WITH INIT";
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@banco", nomeBanco);
                    cmd.Parameters.AddWithValue("@arquivo", arquivo);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
