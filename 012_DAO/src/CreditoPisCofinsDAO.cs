using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;


namespace DAO
{
    /// <summary>
    /// Implements IDao for CreditoPisCofins, keyed by tipo_credito_pis_cofins_id, plus two extra
    /// methods that work on the separate credito_pis_cofins table.
    /// </summary>
    public class CreditoPisCofinsDAO : IDao<CreditoPisCofins>
    {
        /// <summary>
        /// Only stored here and never opened, closed or disposed by this class, so the caller must
        /// open it before any call and owns its lifetime.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT tipo_credito_pis_cofins_id         ,credito_pis_cofins_id         ,data_competencia          ,descricao         ,valor_pis         ,valor_cofins         ,empresa_id        ,data_cadastro         ,data_ultima_alteracao        ,usuario_cadastro_id        ,usuario_alteracao_id    FROM tipo_credito_pis_cofins_apuracao (NOLOCK) ";

        public CreditoPisCofinsDAO(SqlConnection connection)
        {
            _connection = connection;
        }



        /// <summary>
        /// Inserts one row and returns the same model instance with its new key filled in;
        /// data_cadastro and usuario_alteracao_id are not in the column list, so the table supplies
        /// them.
        /// </summary>
        public CreditoPisCofins InserirRegistro(CreditoPisCofins model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch as the INSERT, so it yields the
                    // identity created by this statement rather than one made by another scope.
                    cmd.CommandText = "INSERT INTO tipo_credito_pis_cofins_apuracao(credito_pis_cofins_id,data_competencia,descricao, valor_pis , valor_cofins,  empresa_id ,usuario_cadastro_id)  VALUES(@credito_pis_cofins_id,@data_competencia,@descricao, @valor_pis , @valor_cofins , @empresa_id  , @usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@credito_pis_cofins_id", SqlDbType.Int).Value = model.credito_pis_cofins_id;
                    cmd.Parameters.Add("@data_competencia", SqlDbType.DateTime).Value = model.data_competencia;
                    cmd.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;

                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with the int 0 makes the output parameter an integer; the value
                    // 0 only fixes the type and is overwritten by the SET.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // The identity comes back as the output parameter's value and is converted to
                    // int before it is written onto the model, the object the caller gets back.
                    model.tipo_credito_pis_cofins_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception error)
            {
                // The message names the method and carries the database error text; the same
                // exception is then rethrown, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : TipoCreditoPisCofinsDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;


        }

        /// <summary>
        /// Rewrites every editable column of the row whose tipo_credito_pis_cofins_id matches the
        /// model; empresa_id and the creation audit columns are left untouched. If no row matches,
        /// nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(CreditoPisCofins model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE tipo_credito_pis_cofins_apuracao      SET credito_pis_cofins_id = @credito_pis_cofins_id,           data_competencia = @data_competencia,           descricao = @descricao,           valor_pis = @valor_pis,           valor_cofins = @valor_cofins,           data_ultima_alteracao=@data_ultima_alteracao,          usuario_alteracao_id=@usuario_alteracao_id   WHERE tipo_credito_pis_cofins_id = @tipo_credito_pis_cofins_id";
                    cmd.Parameters.Add("@tipo_credito_pis_cofins_id", SqlDbType.Int).Value = model.tipo_credito_pis_cofins_id;
                    cmd.Parameters.Add("@credito_pis_cofins_id", SqlDbType.Int).Value = model.credito_pis_cofins_id;
                    cmd.Parameters.Add("@data_competencia", SqlDbType.DateTime).Value = model.data_competencia;
                    cmd.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    cmd.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmd.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;

                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // The timestamp is taken from the model, not from the database clock, so the
                    // caller must set data_ultima_alteracao before calling.
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : TipoCreditoPisCofinsDAO.AtualizarRegistro\n Erro :" + error.Message);
                throw error;
            }

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by tipo_credito_pis_cofins_id alone; no other field of the model is used.
        /// </summary>
        public bool ExcluirRegistro(CreditoPisCofins model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM tipo_credito_pis_cofins_apuracao WHERE tipo_credito_pis_cofins_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.tipo_credito_pis_cofins_id;

                    // ExecuteNonQuery returns the affected row count: 1 when the key existed gives
                    // true, 0 when it did not gives false.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }

        /// <summary>
        /// Copying the iterator into a List runs the query and reads every row before returning, so
        /// the data reader is closed by the time the caller gets the list.
        /// </summary>
        public List<CreditoPisCofins> ListaTodosRegistros(CreditoPisCofins model)
        {
            return new List<CreditoPisCofins>(TodosRegistros(""));
        }


        /// <summary>
        /// TIPO DE CREDITO QUE CONSTA NA TABELA INICIAL DO CREDITO
        /// </summary>
        public CreditoPisCofins LocalizarRegistro(params object[] Keys)
        {
            // Stays null when the key matches no row, so callers must check for null.
            CreditoPisCofins retorno = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + " WHERE tipo_credito_pis_cofins_id=@tipo_credito_pis_cofins_id";

                    // Only the first key is used; an empty Keys array throws
                    // IndexOutOfRangeException inside the try, and that exception is rethrown.
                    cmd.Parameters.Add("@tipo_credito_pis_cofins_id", SqlDbType.Int).Value = Keys[0];

                    using (var reader = cmd.ExecuteReader())
                    {
                        // HasRows followed by a single Read maps only the first matching row.
                        if (reader.HasRows)
                        {
                            retorno = new CreditoPisCofins();

                            reader.Read();

                            retorno.tipo_credito_pis_cofins_id = reader.GetInt32(0);
                            retorno.credito_pis_cofins_id = reader.GetInt32(1);
                            // Only data_competencia is checked for DBNull; the other mapped
                            // columns must hold values, because GetString, GetDecimal and GetInt32
                            // throw on NULL. The audit columns are selected but not copied.
                            retorno.data_competencia = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            retorno.descricao = reader.GetString(3);
                            retorno.valor_pis = reader.GetDecimal(4);
                            retorno.valor_cofins = reader.GetDecimal(5);
                            retorno.empresa_id = reader.GetInt32(6);

                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }

        /// <summary>
        /// Because of yield return, nothing runs until enumeration starts. The command and reader
        /// stay open on the connection until the loop ends or the enumerator is disposed, and while
        /// that is going on the same connection cannot run another command.
        /// </summary>
        public IEnumerable<CreditoPisCofins> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                // cWHERE is appended as raw SQL text. For example, " WHERE empresa_id = 3" becomes
                // "... (NOLOCK)  WHERE empresa_id = 3". A null cWHERE takes the else branch, where
                // concatenating it adds nothing.
                if (cWHERE == "")
                {
                    cmd.CommandText = this.sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CreditoPisCofins newRegistro = new CreditoPisCofins()
                        {
                            tipo_credito_pis_cofins_id = reader.GetInt32(0),
                            credito_pis_cofins_id = reader.GetInt32(1),
                            data_competencia = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            descricao = reader.GetString(3),
                            valor_pis = reader.GetDecimal(4),
                            valor_cofins = reader.GetDecimal(5),
                            empresa_id = reader.GetInt32(6)
                        };

                        // Each row is handed to the caller as soon as it is read, before the next
                        // Read.
                        yield return newRegistro;
                    }

                }
            }

        }


        //CREDITO PIS PISCOFINS DAO
        public bool ApagaTabelaCredito()
        {
            // Removes every row of credito_pis_cofins because the statement has no WHERE clause;
            // the result is true if at least one row was deleted and false if the table was
            // already empty.
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM credito_pis_cofins ";
            

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }

        /// <summary>
        /// Inserts into credito_pis_cofins using a TipoCreditoPisCofins model. dt_ini and dt_fim
        /// are bound as NVarChar, so the model's date values reach the table as text.
        /// </summary>
        public TipoCreditoPisCofins InsereTabelaCreditoPisCofins(TipoCreditoPisCofins model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "INSERT INTO credito_pis_cofins (cod_cred,desc_cred,dt_ini, dt_fim)  VALUES(@cod_cred, @desc_cred, @dt_ini, @dt_fim); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@cod_cred", SqlDbType.NVarChar).Value = model.cod_cred;
                    cmd.Parameters.Add("@desc_cred", SqlDbType.NVarChar).Value = model.desc_cred;
                    cmd.Parameters.Add("@dt_ini", SqlDbType.NVarChar).Value = model.dt_ini;
                    cmd.Parameters.Add("@dt_fim", SqlDbType.NVarChar).Value = model.dt_fim;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // The generated identity goes into the model's credito_pis_cofins_id, and the
                    // updated model is returned.
                    model.credito_pis_cofins_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : TipoCreditoPisCofinsDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;


        }

    }
}
