/*
 * Keeps one row per processing run in ia_log_processamento, using a SqlConnection supplied by the
 * caller. InserirRegistro creates the run and returns its new id. AtualizarEstatisticas and
 * AtualizarStatus need that id to fill in the item counts and average confidence, and later the
 * status, which also stamps the finish time. ExisteProcessamento checks a chave_nfe and ignores
 * runs that ended in ERRO. ListarPorEmpresa reads recent runs back through Mapear. The write
 * methods join an optional transaction; the two readers run without one.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    public class IALogProcessamentoDAO
    {
        /// <summary>
        /// Every command uses this connection. No method here opens or closes it, so it must
        /// already be open when any method is called.
        /// </summary>
        private readonly SqlConnection _connection;

        public IALogProcessamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts a run and returns its identity. A null chave_nfe is stored as an empty string
        /// and a null status as PENDENTE. Null serie, razao_social_emitente, cnpj_emitente and
        /// erro_mensagem become SQL NULL. Numeric fields are always sent as values, so an unset
        /// nf_entrada_id is stored as 0, not NULL.
        /// </summary>
        public int InserirRegistro(IALogProcessamento model, SqlTransaction tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // With a transaction, the insert commits or rolls back together with the caller's
                // other work on it. With null, the command runs on its own.
                if (tran != null) command.Transaction = tran;

                // SELECT SCOPE_IDENTITY() runs in the same batch, so it returns the id generated
                // by this insert and not one produced by a trigger or another session.
                command.CommandText = @"INSERT INTO ia_log_processamento
                    (empresa_id, chave_nfe, numero_nota, serie, fornecedor_id,
                     razao_social_emitente, cnpj_emitente, valor_nf, total_itens,
                     itens_associados_auto, itens_associados_ia, itens_sem_associacao,
                     confianca_media, nf_entrada_id, status, erro_mensagem, custo_ia_usd)
                    VALUES
                    (@empresa_id, @chave_nfe, @numero_nota, @serie, @fornecedor_id,
                     @razao_social, @cnpj, @valor_nf, @total_itens,
                     @auto, @ia, @sem, @confianca, @nf_entrada_id, @status, @erro, @custo);
                    SELECT SCOPE_IDENTITY();";

                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                command.Parameters.Add("@chave_nfe", System.Data.SqlDbType.NVarChar).Value = model.chave_nfe ?? "";
                command.Parameters.Add("@numero_nota", System.Data.SqlDbType.Int).Value = model.numero_nota;
                command.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = model.serie ?? (object)DBNull.Value;
                command.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = model.fornecedor_id;
                command.Parameters.Add("@razao_social", System.Data.SqlDbType.NVarChar).Value = model.razao_social_emitente ?? (object)DBNull.Value;
                command.Parameters.Add("@cnpj", System.Data.SqlDbType.NVarChar).Value = model.cnpj_emitente ?? (object)DBNull.Value;
                command.Parameters.Add("@valor_nf", System.Data.SqlDbType.Decimal).Value = model.valor_nf;
                command.Parameters.Add("@total_itens", System.Data.SqlDbType.Int).Value = model.total_itens;
                command.Parameters.Add("@auto", System.Data.SqlDbType.Int).Value = model.itens_associados_auto;
                command.Parameters.Add("@ia", System.Data.SqlDbType.Int).Value = model.itens_associados_ia;
                command.Parameters.Add("@sem", System.Data.SqlDbType.Int).Value = model.itens_sem_associacao;
                command.Parameters.Add("@confianca", System.Data.SqlDbType.Decimal).Value = model.confianca_media;
                command.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                command.Parameters.Add("@status", System.Data.SqlDbType.NVarChar).Value = model.status ?? "PENDENTE";
                command.Parameters.Add("@erro", System.Data.SqlDbType.NVarChar).Value = model.erro_mensagem ?? (object)DBNull.Value;
                command.Parameters.Add("@custo", System.Data.SqlDbType.Decimal).Value = model.custo_ia_usd;

                // SCOPE_IDENTITY() comes back as a decimal, and Convert.ToInt32 turns it into the
                // int id.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Sets status, nf_entrada_id and erro_mensagem together for the row with this id; a null
        /// erro clears the message to NULL. An id that matches no row updates nothing and raises no
        /// error.
        /// </summary>
        public void AtualizarStatus(int id, string status, int nfEntradaId, string erro, SqlTransaction tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (tran != null) command.Transaction = tran;

                // data_finalizacao is stamped only when the new status is IMPORTADA or ERRO. Any
                // other status, for example PENDENTE, keeps whatever finish time the row already
                // had.
                command.CommandText = @"UPDATE ia_log_processamento
                    SET status = @status, nf_entrada_id = @nf_id, erro_mensagem = @erro,
                        data_finalizacao = CASE WHEN @status IN ('IMPORTADA','ERRO') THEN GETDATE() ELSE data_finalizacao END
                    WHERE id = @id";

                command.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = id;
                command.Parameters.Add("@status", System.Data.SqlDbType.NVarChar).Value = status;
                command.Parameters.Add("@nf_id", System.Data.SqlDbType.Int).Value = nfEntradaId;
                command.Parameters.Add("@erro", System.Data.SqlDbType.NVarChar).Value = erro ?? (object)DBNull.Value;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites the three item counters and the average confidence. The values replace what
        /// is stored rather than adding to it, so the caller must pass the totals for the whole
        /// run.
        /// </summary>
        public void AtualizarEstatisticas(int id, int autoCount, int iaCount, int semCount, decimal confiancaMedia, SqlTransaction tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (tran != null) command.Transaction = tran;

                command.CommandText = @"UPDATE ia_log_processamento
                    SET itens_associados_auto = @auto, itens_associados_ia = @ia,
                        itens_sem_associacao = @sem, confianca_media = @confianca
                    WHERE id = @id";

                command.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = id;
                command.Parameters.Add("@auto", System.Data.SqlDbType.Int).Value = autoCount;
                command.Parameters.Add("@ia", System.Data.SqlDbType.Int).Value = iaCount;
                command.Parameters.Add("@sem", System.Data.SqlDbType.Int).Value = semCount;
                command.Parameters.Add("@confianca", System.Data.SqlDbType.Decimal).Value = confiancaMedia;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns true when the key already has at least one run whose status is not ERRO.
        /// Example: rows with ERRO and IMPORTADA count 1, giving true. Rows with only ERRO count 0,
        /// giving false, so a failed run does not block a new attempt.
        /// </summary>
        public bool ExisteProcessamento(string chaveNfe)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // NOLOCK reads without taking shared locks, so rows written by uncommitted
                // transactions can be counted.
                command.CommandText = "SELECT COUNT(*) FROM ia_log_processamento (NOLOCK) WHERE chave_nfe = @chave AND status <> 'ERRO'";
                command.Parameters.Add("@chave", System.Data.SqlDbType.NVarChar).Value = chaveNfe;

                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Returns up to top runs of one company, newest data_processamento first, optionally
        /// limited to one status. Returns an empty list when nothing matches.
        /// </summary>
        public List<IALogProcessamento> ListarPorEmpresa(int empresaId, string filtroStatus, int top)
        {
            List<IALogProcessamento> lista = new List<IALogProcessamento>();

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // top is an int, so it is concatenated as plain digits; for example, top 50 gives
                // SELECT TOP 50 *.
                string sql = "SELECT TOP " + top + " * FROM ia_log_processamento (NOLOCK) WHERE empresa_id = @empresa_id";

                // A null or empty filtroStatus adds no condition, so runs of every status are
                // listed.
                if (!string.IsNullOrEmpty(filtroStatus))
                {
                    sql += " AND status = @status";
                    command.Parameters.Add("@status", System.Data.SqlDbType.NVarChar).Value = filtroStatus;
                }

                sql += " ORDER BY data_processamento DESC";

                command.CommandText = sql;
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresaId;

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read()) lista.Add(Mapear(dr));
                }
            }

            return lista;
        }

        /// <summary>
        /// Builds a model from the current reader row. Nullable text columns become empty strings
        /// and nullable numbers become 0; only the two dates can come back null. chave_nfe and
        /// status use ToString, which gives an empty string for NULL. id, empresa_id, total_itens
        /// and the three item counters are converted without a DBNull check, so these columns need
        /// values in the row.
        /// </summary>
        private IALogProcessamento Mapear(SqlDataReader dr)
        {
            return new IALogProcessamento
            {
                id = Convert.ToInt32(dr["id"]),
                empresa_id = Convert.ToInt32(dr["empresa_id"]),
                chave_nfe = dr["chave_nfe"].ToString(),
                numero_nota = dr["numero_nota"] == DBNull.Value ? 0 : Convert.ToInt32(dr["numero_nota"]),
                serie = dr["serie"] == DBNull.Value ? "" : dr["serie"].ToString(),
                fornecedor_id = dr["fornecedor_id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["fornecedor_id"]),
                razao_social_emitente = dr["razao_social_emitente"] == DBNull.Value ? "" : dr["razao_social_emitente"].ToString(),
                cnpj_emitente = dr["cnpj_emitente"] == DBNull.Value ? "" : dr["cnpj_emitente"].ToString(),
                valor_nf = dr["valor_nf"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["valor_nf"]),
                total_itens = Convert.ToInt32(dr["total_itens"]),
                itens_associados_auto = Convert.ToInt32(dr["itens_associados_auto"]),
                itens_associados_ia = Convert.ToInt32(dr["itens_associados_ia"]),
                itens_sem_associacao = Convert.ToInt32(dr["itens_sem_associacao"]),
                confianca_media = dr["confianca_media"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["confianca_media"]),
                nf_entrada_id = dr["nf_entrada_id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["nf_entrada_id"]),
                status = dr["status"].ToString(),
                erro_mensagem = dr["erro_mensagem"] == DBNull.Value ? "" : dr["erro_mensagem"].ToString(),
                custo_ia_usd = dr["custo_ia_usd"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["custo_ia_usd"]),
                data_processamento = dr["data_processamento"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["data_processamento"]),
                data_finalizacao = dr["data_finalizacao"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["data_finalizacao"])
            };
        }
    }
}
