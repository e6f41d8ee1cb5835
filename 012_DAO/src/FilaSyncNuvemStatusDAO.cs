/*
 * Persists each consumer's progress through FilaSyncNuvem, one row per consumidor_id and
 * empresa_id. LerUltimoSeq supplies the watermark for FilaSyncNuvemDAO.PendentesDesde,
 * GravarUltimoSeq stores the next one with a status and message, and FilaSyncNuvemDAO.Purgar
 * deletes queue entries up to the lowest stored value.
 */
using POJOS;
using System;
using System.Data.SqlClient;

namespace DAO {
    public class FilaSyncNuvemStatusDAO {

        private SqlConnection _connection;

        public FilaSyncNuvemStatusDAO(SqlConnection connection) {
            _connection = connection;
        }

        /// <summary>
        /// Returns 0 when the pair has no row or a null value, so a new consumer reads the queue
        /// from its start because pending rows need seq greater than 0.
        /// </summary>
        public long LerUltimoSeq(string consumidorId, int empresaId) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @" SELECT ultimo_seq_sincronizado FROM FilaSyncNuvemStatus (NOLOCK) 
 WHERE consumidor_id = @consumidor_id AND empresa_id = @empresa_id ";
                cmd.Parameters.Add("@consumidor_id", System.Data.SqlDbType.VarChar).Value = consumidorId;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresaId;
                object result = cmd.ExecuteScalar();
                if (result == null || result == DBNull.Value)
                    return 0;
                return Convert.ToInt64(result);
            }
        }

        public void GravarUltimoSeq(string consumidorId, int empresaId, long seq, string status, string mensagem) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @" UPDATE FilaSyncNuvemStatus 
    SET ultimo_seq_sincronizado = @seq, data_ultima_sincronizacao = GETDATE(),
        status = @status, mensagem = @mensagem
  WHERE consumidor_id = @consumidor_id AND empresa_id = @empresa_id
IF @@ROWCOUNT = 0 
    INSERT INTO FilaSyncNuvemStatus(consumidor_id, empresa_id, ultimo_seq_sincronizado, 
        data_ultima_sincronizacao, status, mensagem)
    VALUES(@consumidor_id, @empresa_id, @seq, GETDATE(), @status, @mensagem)";
                cmd.Parameters.Add("@consumidor_id", System.Data.SqlDbType.VarChar).Value = consumidorId;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@seq", System.Data.SqlDbType.BigInt).Value = seq;
                cmd.Parameters.Add("@status", System.Data.SqlDbType.VarChar).Value = (object)status ?? System.DBNull.Value;
                cmd.Parameters.Add("@mensagem", System.Data.SqlDbType.VarChar).Value = (object)mensagem ?? System.DBNull.Value;
                cmd.ExecuteNonQuery();
            }
        }

    }
}
