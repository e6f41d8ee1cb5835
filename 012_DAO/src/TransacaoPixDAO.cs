using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public partial class TransacaoPixDAO
    {
        /// <summary>
        /// Nothing here opens or closes this connection, so it must already be open before any
        /// call.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT transcao_pix " +
                                   "      ,integradora " +
                                   "      ,valor " +
                                   "      ,data_cadastro " +
                                   "      ,nf_saida_id " +
                                   "      ,empresa_id " +
                                   "      ,sincronizado" +
                                   "  FROM transcao_pix (NOLOCK) ";

        public TransacaoPixDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public TransacaoPix InserirRegistro(TransacaoPix model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "INSERT INTO transcao_pix(integradora,valor,nf_saida_id, empresa_id ) "+
                                    " VALUES(@integradora,@valor,@nf_saida_id, @empresa_id);"+
                                    " SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@integradora", SqlDbType.NVarChar).Value = model.integradora;
                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();

                    model.transacao_pix_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : transcao_pix.InsereRegistro" + "\n Erro :" + e.Message);
                throw e;
            }

		return model;
        }

        /// <summary>
        /// Changes only nf_saida_id, on the row with the given key. When Tran is not null, the
        /// command joins that transaction, which SqlClient requires whenever the connection has a
        /// pending local transaction. When Tran is null, the command runs on its own and commits
        /// immediately.
        /// </summary>
        public void AtualizarRegistro(TransacaoPix model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE transcao_pix" +
                                    "      SET nf_saida_id = @nf_saida_id" +
                                    "    WHERE transacao_pix_id= @transacao_pix_id";
                    cmd.Parameters.Add("@transacao_pix_id", SqlDbType.Int).Value = model.transacao_pix_id;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TransacaoPix.AtualizarRegistro" + "\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Deferred iterator: the query runs only on first enumeration. cWHERE is appended
        /// verbatim, so it must include the WHERE keyword, and an empty string returns all rows.
        /// </summary>
        public IEnumerable<TransacaoPix> TodosRegistros(string cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                    cmd.CommandText = sSqlPadrao;
                else
                    cmd.CommandText = sSqlPadrao + cWHERE;
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // A NULL data_cadastro becomes null, NULL valor, nf_saida_id and
                        // empresa_id become 0, and a NULL sincronizado becomes "". The key and
                        // integradora are read without a NULL check, so a NULL in either of them
                        // throws and stops the enumeration.
                        yield return new TransacaoPix
                            {
                                 transacao_pix_id = dr.GetInt32(0)
                                ,integradora = dr.GetString(1)
                                , data_cadastro = !dr.IsDBNull(3) ? dr.GetDateTime(3) : (DateTime?)null
                                , valor = !dr.IsDBNull(2) ? dr.GetDecimal(2) : 0
                                , nf_saida_id = !dr.IsDBNull(4) ? dr.GetInt32(4) : 0
                                , empresa_id = !dr.IsDBNull(5) ? dr.GetInt32(5) : 0
                                , sincronizado = !dr.IsDBNull(6) ? dr.GetString(6) : ""
                            };
                    }
                }
            }
        }

    }
}
