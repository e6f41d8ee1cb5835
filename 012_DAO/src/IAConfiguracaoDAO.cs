/*
 * Keeps an assistant configuration per company in ia_configuracao: provider, model names, an
 * optional base URL, a token limit, an active flag and the api_key_encrypted value, which is
 * stored and returned as text with no encryption done here. BuscarPorEmpresa reads the row. Salvar
 * decides between insert and update by calling BuscarPorEmpresa first, so the lookup and the write
 * run as two separate commands on the caller's open connection. The insert stamps data_cadastro
 * and the update stamps data_ultima_alteracao, both from the server clock.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class IAConfiguracaoDAO
    {
        private SqlConnection _connection;

        public IAConfiguracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns null when the company has no row; otherwise it maps the first row read.
        /// modelo_simples, base_url and both dates map NULL to null, while the other columns are
        /// converted directly and expect a value.
        /// </summary>
        public IAConfiguracao BuscarPorEmpresa(int empresaId)
        {
            IAConfiguracao retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT TOP 1 * FROM ia_configuracao (NOLOCK) WHERE empresa_id = @empresa_id";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            retorno = new IAConfiguracao
                            {
                                id = Convert.ToInt32(reader["id"]),
                                empresa_id = Convert.ToInt32(reader["empresa_id"]),
                                api_key_encrypted = reader["api_key_encrypted"].ToString(),
                                provider = reader["provider"].ToString(),
                                modelo_padrao = reader["modelo_padrao"].ToString(),
                                modelo_simples = reader["modelo_simples"] == DBNull.Value ? null : reader["modelo_simples"].ToString(),
                                base_url = reader["base_url"] == DBNull.Value ? null : reader["base_url"].ToString(),
                                max_tokens = Convert.ToInt32(reader["max_tokens"]),
                                ativo = Convert.ToBoolean(reader["ativo"]),
                                data_cadastro = reader["data_cadastro"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(reader["data_cadastro"]),
                                data_ultima_alteracao = reader["data_ultima_alteracao"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(reader["data_ultima_alteracao"])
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
        /// Upsert keyed by empresa_id. When a row exists, its id is copied into the passed model,
        /// so the caller's object comes back with that id set, and that row is updated. For a new
        /// company the model's id is left as it was, since the insert does not send id.
        /// </summary>
        public void Salvar(IAConfiguracao model)
        {
            var existente = BuscarPorEmpresa(model.empresa_id);
            if (existente == null)
            {
                InserirRegistro(model);
            }
            else
            {
                model.id = existente.id;
                AtualizarRegistro(model);
            }
        }

        /// <summary>
        /// data_cadastro comes from GETDATE(), and data_ultima_alteracao is not set on insert.
        /// </summary>
        private void InserirRegistro(IAConfiguracao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO ia_configuracao (empresa_id, api_key_encrypted, provider, modelo_padrao, modelo_simples, base_url, max_tokens, ativo, data_cadastro) " +
                        "VALUES (@empresa_id, @api_key_encrypted, @provider, @modelo_padrao, @modelo_simples, @base_url, @max_tokens, @ativo, GETDATE())";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    // NVarChar parameters have no declared size, so each size is taken from its
                    // value. Only modelo_simples and base_url are mapped to DBNull when null.
                    command.Parameters.Add("@api_key_encrypted", SqlDbType.NVarChar).Value = model.api_key_encrypted;
                    command.Parameters.Add("@provider", SqlDbType.NVarChar).Value = model.provider;
                    command.Parameters.Add("@modelo_padrao", SqlDbType.NVarChar).Value = model.modelo_padrao;
                    command.Parameters.Add("@modelo_simples", SqlDbType.NVarChar).Value = (object)model.modelo_simples ?? DBNull.Value;
                    command.Parameters.Add("@base_url", SqlDbType.NVarChar).Value = (object)model.base_url ?? DBNull.Value;
                    command.Parameters.Add("@max_tokens", SqlDbType.Int).Value = model.max_tokens;
                    command.Parameters.Add("@ativo", SqlDbType.Bit).Value = model.ativo;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row with model.id and stamps
        /// data_ultima_alteracao, leaving empresa_id and data_cadastro untouched. An id that
        /// matches no row updates nothing and raises no error.
        /// </summary>
        private void AtualizarRegistro(IAConfiguracao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE ia_configuracao SET api_key_encrypted = @api_key_encrypted, provider = @provider, modelo_padrao = @modelo_padrao, modelo_simples = @modelo_simples, " +
                        "base_url = @base_url, max_tokens = @max_tokens, ativo = @ativo, data_ultima_alteracao = GETDATE() WHERE id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = model.id;
                    command.Parameters.Add("@api_key_encrypted", SqlDbType.NVarChar).Value = model.api_key_encrypted;
                    command.Parameters.Add("@provider", SqlDbType.NVarChar).Value = model.provider;
                    command.Parameters.Add("@modelo_padrao", SqlDbType.NVarChar).Value = model.modelo_padrao;
                    command.Parameters.Add("@modelo_simples", SqlDbType.NVarChar).Value = (object)model.modelo_simples ?? DBNull.Value;
                    command.Parameters.Add("@base_url", SqlDbType.NVarChar).Value = (object)model.base_url ?? DBNull.Value;
                    command.Parameters.Add("@max_tokens", SqlDbType.Int).Value = model.max_tokens;
                    command.Parameters.Add("@ativo", SqlDbType.Bit).Value = model.ativo;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
