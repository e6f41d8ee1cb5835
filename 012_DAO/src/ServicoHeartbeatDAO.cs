/*
 * Tracks whether background services are alive, per company, through the servico_execucao table.
 * The table is created once; after that, a service calls RegistrarHeartbeat each cycle with its
 * interval and host, and RemoverHeartbeat deletes its row. ServicoEmExecucao answers whether a
 * recent enough beat exists. All methods are static and use the connection passed in.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Heartbeat generico de servicos. Cada servico registra aqui sua atividade
    /// a cada ciclo, e a verificacao de execucao e feita por um unico SELECT.
    /// </summary>
    public class ServicoHeartbeatDAO
    {
        /// <summary>
        /// Keys for the servico column. Together with empresa_id they form the primary key, so each
        /// service has at most one row per company.
        /// </summary>
        public const string CONCENTRADOR_NFCE = "CONCENTRADOR_NFCE";
        public const string BUSCADOR_XML = "BUSCADOR_XML";

        /// <summary>
        /// Looks the table up by name in sys.tables, regardless of schema. It must run before
        /// RegistrarHeartbeat, which, unlike the other two methods, does not check that the table
        /// exists.
        /// </summary>
        public static void CriarTabelaSeNaoExistir(SqlConnection connection)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText =
                    " IF NOT EXISTS (SELECT * FROM sys.tables WHERE name = 'servico_execucao') " +
                    " BEGIN " +
                    "   CREATE TABLE servico_execucao ( " +
                    "     servico VARCHAR(40) NOT NULL, " +
                    "     empresa_id INT NOT NULL, " +
                    "     ultima_atividade DATETIME NOT NULL DEFAULT GETDATE(), " +
                    "     intervalo_segundos INT NULL, " +
                    "     host VARCHAR(100) NULL, " +
                    "     CONSTRAINT PK_servico_execucao PRIMARY KEY (servico, empresa_id) " +
                    "   ); " +
                    " END ";
                command.ExecuteNonQuery();
            }
        }

        public static void RegistrarHeartbeat(SqlConnection connection, string servico,
                                              int empresaId, int intervaloSegundos, string host)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText =
                    " UPDATE servico_execucao " +
                    "    SET ultima_atividade = GETDATE(), intervalo_segundos = @intervalo, host = @host " +
                    "  WHERE servico = @servico AND empresa_id = @empresa_id; " +
                    " IF @@ROWCOUNT = 0 " +
                    "   INSERT INTO servico_execucao (servico, empresa_id, ultima_atividade, intervalo_segundos, host) " +
                    "   VALUES (@servico, @empresa_id, GETDATE(), @intervalo, @host); ";
                // VarChar parameters without a size take it from the value, and a null host is
                // stored as NULL.
                command.Parameters.Add("@servico", SqlDbType.VarChar).Value = servico;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@intervalo", SqlDbType.Int).Value = intervaloSegundos;
                command.Parameters.Add("@host", SqlDbType.VarChar).Value = (object)host ?? DBNull.Value;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Does nothing when the table does not exist. After the delete, ServicoEmExecucao reports
        /// false for that service and company until the next heartbeat.
        /// </summary>
        public static void RemoverHeartbeat(SqlConnection connection, string servico, int empresaId)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText =
                    " IF OBJECT_ID('servico_execucao', 'U') IS NOT NULL " +
                    "   DELETE FROM servico_execucao WHERE servico = @servico AND empresa_id = @empresa_id; ";
                command.Parameters.Add("@servico", SqlDbType.VarChar).Value = servico;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                command.ExecuteNonQuery();
            }
        }

        public static bool ServicoEmExecucao(SqlConnection connection, string servico, int empresaId)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A row counts as running when its last beat is at most intervalo_segundos*2+60
                // seconds old. Example: an interval of 30 gives 120 seconds, so a beat 100 seconds
                // ago counts as running and one 130 seconds ago does not; a NULL interval is
                // treated as 30.
                command.CommandText =
                    // tempo da "instalacao nova" (sem a tabela) e tolerancia de um ciclo + margem
                    " IF OBJECT_ID('servico_execucao', 'U') IS NULL " +
                    "   SELECT 0 " +
                    " ELSE " +
                    "   SELECT CASE WHEN EXISTS ( " +
                    "     SELECT 1 FROM servico_execucao (NOLOCK) " +
                    "      WHERE servico = @servico AND empresa_id = @empresa_id " +
                    "        AND DATEDIFF(SECOND, ultima_atividade, GETDATE()) <= (ISNULL(intervalo_segundos, 30) * 2 + 60) " +
                    "   ) THEN 1 ELSE 0 END ";
                command.Parameters.Add("@servico", SqlDbType.VarChar).Value = servico;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                object retorno = command.ExecuteScalar();
                // Only a scalar equal to 1 means running; null or DBNull give false.
                return retorno != null && retorno != DBNull.Value && Convert.ToInt32(retorno) == 1;
            }
        }
    }
}
