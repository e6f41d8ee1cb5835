/*
 * Reads and trims FilaSyncNuvem, a change queue partitioned by empresa_id whose consumers track
 * their position in FilaSyncNuvemStatus. PendentesDesde collapses changes after a watermark into
 * one row per table and key, and Purgar deletes entries every consumer has passed plus entries
 * past a retention age.
 */
using POJOS;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO {
    public class FilaSyncNuvemDAO {

        private SqlConnection _connection;

        public FilaSyncNuvemDAO(SqlConnection connection) {
            _connection = connection;
        }

        public List<FilaSyncNuvem> PendentesDesde(long ultimoSeq, int empresaId) {
            List<FilaSyncNuvem> list = new List<FilaSyncNuvem>();
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                // Per table and key the result is 'D' only when the newest delete is later than
                // the newest other change: seq 5 insert then seq 8 delete gives 'D' at 8, while 8
                // delete then 10 insert gives 'U' at 10. Ascending last seq lets the caller take
                // the final row's seq as the next watermark.
                cmd.CommandText = @" SELECT nome_tabela, chave, empresa_id,
        CASE WHEN MAX(CASE WHEN operacao = 'D' THEN seq ELSE 0 END) > 
                  MAX(CASE WHEN operacao <> 'D' THEN seq ELSE 0 END) 
             THEN 'D' ELSE 'U' END AS operacao,
        MAX(seq) AS seq
   FROM FilaSyncNuvem (NOLOCK)
  WHERE seq > @ultimoSeq AND empresa_id = @empresa_id
  GROUP BY nome_tabela, chave, empresa_id
  ORDER BY MAX(seq) ";
                cmd.Parameters.Add("@ultimoSeq", System.Data.SqlDbType.BigInt).Value = ultimoSeq;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresaId;
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        FilaSyncNuvem row = new FilaSyncNuvem();
                        row.nome_tabela = reader.GetString(0);
                        row.chave = reader.GetString(1);
                        row.empresa_id = reader.GetInt32(2);
                        row.operacao = reader.GetString(3);
                        row.seq = reader.GetInt64(4);
                        list.Add(row);
                    }
                }
            }
            return list;
        }

        public void Purgar(int diasRetencao) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                // The minimum is taken across every consumer and empresa; with no status rows it
                // is NULL and nothing is deleted by seq. The age delete then runs regardless of
                // watermarks, e.g. diasRetencao 30 drops rows older than 30 days.
                cmd.CommandText = @" DECLARE @minSeq BIGINT = (SELECT MIN(ultimo_seq_sincronizado) FROM FilaSyncNuvemStatus (NOLOCK));

IF @minSeq IS NOT NULL
    DELETE FROM FilaSyncNuvem WHERE seq <= @minSeq;

DELETE FROM FilaSyncNuvem WHERE data < DATEADD(DAY, -@dias, GETDATE()); ";
                cmd.Parameters.Add("@dias", System.Data.SqlDbType.Int).Value = diasRetencao;
                cmd.ExecuteNonQuery();
            }
        }

    }
}
