/*
 * Caches, per company, how a normalized question was interpreted: the chosen consulta and its
 * parameters as JSON. Buscar looks up a usable entry, Salvar replaces any entry for the same
 * question, and IncrementarUso records a reuse of the entry whose id Buscar returned. Entries
 * flagged with termo_relativo_tempo are served only on the day they were created.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class IAInterpretacaoCacheDAO
    {
        private SqlConnection _connection;

        public IAInterpretacaoCacheDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns null on a miss. The date filter lets entries without the time flag match at any
        /// age, while flagged entries match only when data_criacao falls on the server's current
        /// date. Example: a flagged entry created yesterday is not returned, so the lookup is a
        /// miss.
        /// </summary>
        public IAInterpretacaoCache Buscar(int empresaId, string perguntaNormalizada)
        {
            IAInterpretacaoCache retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT TOP 1 * FROM ia_interpretacao_cache (NOLOCK) " +
                        "WHERE empresa_id = @empresa_id AND pergunta_normalizada = @pergunta " +
                        "AND (termo_relativo_tempo = 0 OR CONVERT(date, data_criacao) = CONVERT(date, GETDATE()))";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                    command.Parameters.Add("@pergunta", SqlDbType.VarChar, 300).Value = perguntaNormalizada;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            retorno = new IAInterpretacaoCache
                            {
                                id = Convert.ToInt32(reader["id"]),
                                empresa_id = Convert.ToInt32(reader["empresa_id"]),
                                pergunta_normalizada = reader["pergunta_normalizada"].ToString(),
                                consulta = reader["consulta"].ToString(),
                                parametros_json = reader["parametros_json"] == DBNull.Value ? null : reader["parametros_json"].ToString(),
                                termo_relativo_tempo = Convert.ToBoolean(reader["termo_relativo_tempo"]),
                                qtd_usos = Convert.ToInt32(reader["qtd_usos"]),
                                data_criacao = Convert.ToDateTime(reader["data_criacao"]),
                                data_ultimo_uso = Convert.ToDateTime(reader["data_ultimo_uso"])
                            };
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes and then inserts in one batch, so a save leaves a single fresh row for the
        /// company and question, with qtd_usos reset to 1 and both dates set to now; any earlier
        /// use count is discarded. The model's id, qtd_usos and dates are not read.
        /// </summary>
        public void Salvar(IAInterpretacaoCache model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM ia_interpretacao_cache WHERE empresa_id = @empresa_id AND pergunta_normalizada = @pergunta; " +
                        "INSERT INTO ia_interpretacao_cache (empresa_id, pergunta_normalizada, consulta, parametros_json, termo_relativo_tempo, qtd_usos, data_criacao, data_ultimo_uso) " +
                        "VALUES (@empresa_id, @pergunta, @consulta, @parametros_json, @termo_relativo_tempo, 1, GETDATE(), GETDATE())";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@pergunta", SqlDbType.VarChar, 300).Value = model.pergunta_normalizada;
                    command.Parameters.Add("@consulta", SqlDbType.VarChar, 60).Value = model.consulta;
                    command.Parameters.Add("@parametros_json", SqlDbType.VarChar, 1000).Value = (object)model.parametros_json ?? DBNull.Value;
                    command.Parameters.Add("@termo_relativo_tempo", SqlDbType.Bit).Value = model.termo_relativo_tempo;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Adds one to qtd_usos and stamps data_ultimo_uso on a single row; an unknown id changes
        /// nothing.
        /// </summary>
        public void IncrementarUso(int id)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE ia_interpretacao_cache SET qtd_usos = qtd_usos + 1, data_ultimo_uso = GETDATE() WHERE id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = id;
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                // falha de contagem nunca deve quebrar a resposta
            }
        }
    }
}
