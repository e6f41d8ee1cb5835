/*
 * Reads and trims sincronizacao_pendente, a change queue with no empresa column whose per-terminal
 * watermarks live in carga_status_terminal. PendentesDesde returns changes after a watermark,
 * MaxSeq gives the highest sequence present, and Purgar deletes entries every terminal has passed
 * or that are too old.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO {
    public class SincronizacaoPendenteDAO {

        private SqlConnection _connection;

        public SincronizacaoPendenteDAO(SqlConnection connection) {
            _connection = connection;
        }

        public List<SincronizacaoPendente> PendentesDesde(long ultimoSeq) {
            List<SincronizacaoPendente> list = new List<SincronizacaoPendente>();
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                // Same collapse as FilaSyncNuvemDAO.PendentesDesde but grouped by table and key
                // only: one row per key, 'D' if its latest change is a delete, else 'U', ordered
                // by that latest seq.
                cmd.CommandText = @" SELECT nome_tabela, chave, 
        CASE WHEN MAX(CASE WHEN operacao = 'D' THEN seq ELSE 0 END) > 
                  MAX(CASE WHEN operacao <> 'D' THEN seq ELSE 0 END) 
             THEN 'D' ELSE 'U' END AS operacao,
        MAX(seq) AS seq
   FROM sincronizacao_pendente (NOLOCK)
  WHERE seq > @ultimoSeq
  GROUP BY nome_tabela, chave
  ORDER BY MAX(seq) ";
                cmd.Parameters.Add("@ultimoSeq", System.Data.SqlDbType.BigInt).Value = ultimoSeq;
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        SincronizacaoPendente row = new SincronizacaoPendente();
                        row.nome_tabela = reader.GetString(0);
                        row.chave = reader.GetString(1);
                        row.operacao = reader.GetString(2);
                        row.seq = reader.GetInt64(3);
                        list.Add(row);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// ISNULL makes an empty queue return 0; storing this value as a terminal's watermark makes
        /// it skip every change queued so far.
        /// </summary>
        public long MaxSeq() {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = " SELECT ISNULL(MAX(seq), 0) FROM sincronizacao_pendente (NOLOCK) ";
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        public void Purgar(int diasRetencao) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                // ISNULL inside MIN counts a terminal with a null ultimo_seq_sincronizado as 0, so
                // one such terminal stops any deletion by seq; with no terminals at all MIN is
                // NULL. The date-based delete runs either way.
                cmd.CommandText = @" DECLARE @minSeq BIGINT = (SELECT MIN(ISNULL(ultimo_seq_sincronizado,0)) FROM carga_status_terminal (NOLOCK));

IF @minSeq IS NOT NULL
    DELETE FROM sincronizacao_pendente WHERE seq <= @minSeq;

DELETE FROM sincronizacao_pendente WHERE data < DATEADD(DAY, -@dias, GETDATE()); ";
                cmd.Parameters.Add("@dias", System.Data.SqlDbType.Int).Value = diasRetencao;
                cmd.ExecuteNonQuery();
            }
        }

    }
}
