using System;
using System.Collections.Generic;
using System.Text;
using POJOS;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class TipoDocumentoFiscalDAO : IDao<TipoDocumentoFiscal>, IDisposable
    {

        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT tipo_documento_fiscal_id, cod_tipo_documento_fiscal, nome_tipo_documento_fiscal, data_cadastro,      usuario_cadastro_id, data_ultima_alteracao, usuario_alteracao_id   FROM tipo_documento_fiscal";

        public TipoDocumentoFiscalDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the code, the name and the creating user, and lets the database fill the key.
        /// The new identity is then written back into the same model instance, which is returned.
        /// </summary>
        public TipoDocumentoFiscal InserirRegistro(TipoDocumentoFiscal model)
        {

            try
            {


                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY() in the same batch returns the identity generated by this
                    // INSERT in this scope, so an identity created by a trigger in another table
                    // cannot end up in @id.
                    command.CommandText = "INSERT INTO tipo_documento_fiscal(cod_tipo_documento_fiscal, nome_tipo_documento_fiscal,  usuario_cadastro_id )  VALUES(  @cod_tipo_documento_fiscal, @nome_tipo_documento_fiscal , @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome_tipo_documento_fiscal", SqlDbType.NVarChar).Value = model.nome_tipo_documento_fiscal;

                    command.Parameters.Add("@cod_tipo_documento_fiscal", SqlDbType.NVarChar).Value = model.cod_tipo_documento_fiscal;

                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // Passing 0 to AddWithValue types the parameter as Int. The Output direction
                    // is what lets the value assigned in SQL come back after ExecuteNonQuery.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    // This can only be read after ExecuteNonQuery; before execution the parameter
                    // still holds 0.
                    model.tipo_documento_fiscal_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }

            }
            catch (Exception err)
            {
                throw err;
            }
            return model;

        }

        /// <summary>
        /// Overwrites the code, the name and the last-change audit pair of the row whose key equals
        /// model.tipo_documento_fiscal_id, leaving the creation columns untouched. A key that
        /// matches no row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(TipoDocumentoFiscal model)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE tipo_documento_fiscal " +
                                          "     SET cod_tipo_documento_fiscal = @cod_tipo_documento_fiscal,           " +
                                          "         nome_tipo_documento_fiscal = @nome_tipo_documento_fiscal ,         " +
                                          "         data_ultima_alteracao=@data_ultima_alteracao,         " +
                                          "         usuario_alteracao_id=@usuario_alteracao_id   WHERE tipo_documento_fiscal_id = @tipo_documento_fiscal_id";



                    command.Parameters.Add("@nome_tipo_documento_fiscal", SqlDbType.NVarChar).Value = model.nome_tipo_documento_fiscal;
                    command.Parameters.Add("@cod_tipo_documento_fiscal", SqlDbType.NVarChar).Value = model.cod_tipo_documento_fiscal;

                    // The change timestamp comes from the model, not from the database clock, so
                    // the caller must set it before calling.
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;

                    command.Parameters.Add("@tipo_documento_fiscal_id", SqlDbType.Int).Value = model.tipo_documento_fiscal_id;

                    command.ExecuteNonQuery();
                }



            }
            catch (Exception err)
            {
                throw err;
            }

        }

        /// <summary>
        /// Does nothing, because the connection belongs to the caller and stays open after the DAO
        /// is disposed.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by key only. Returns true when at least one row was removed, and false when no
        /// row has that id, for example a model whose key is still 0 because it was never inserted.
        /// </summary>
        public bool ExcluirRegistro(TipoDocumentoFiscal model)
        {
            bool lResult = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM tipo_documento_fiscal  WHERE tipo_documento_fiscal_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.tipo_documento_fiscal_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        lResult = true;
                    }


                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return lResult;

        }

        public List<TipoDocumentoFiscal> ListaTodosRegistros(TipoDocumentoFiscal model)
        {
            return null;
        }

        /// <summary>
        /// Looks up a record by primary key, using only Keys[0]; an empty Keys array throws before
        /// the query runs. Returns null when nothing matches.
        /// </summary>
        public TipoDocumentoFiscal LocalizarRegistro(params object[] Keys)
        {
            TipoDocumentoFiscal model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE tipo_documento_fiscal_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader leitor = command.ExecuteReader())
                    {

                        if (leitor.HasRows)
                        {
                            model = new TipoDocumentoFiscal();
                            // HasRows is checked first so that Read is only called when a row
                            // exists, and only that first row is mapped.
                            leitor.Read();

                            // Only the key, code and name are copied, so the audit columns
                            // selected by sSqlPadrao keep their default values in the returned
                            // model. GetString throws if the code or the name is NULL.
                            model.tipo_documento_fiscal_id = leitor.GetInt32(0);


                            model.cod_tipo_documento_fiscal = leitor.GetString(1);
                            model.nome_tipo_documento_fiscal = leitor.GetString(2);

                        }
                    }


                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;

        }


        /// <summary>
        /// Uses the same mapping as LocalizarRegistro but filters on the code column. If several
        /// rows share a code, the one returned is whichever the server yields first, since the
        /// query has no ORDER BY.
        /// </summary>
        public TipoDocumentoFiscal LocalizarRegistroModelo(params object[] Keys)
        {
            TipoDocumentoFiscal model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE cod_tipo_documento_fiscal=@cod_tipo_documento_fiscal";

                    command.Parameters.Add("@cod_tipo_documento_fiscal", SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader leitor = command.ExecuteReader())
                    {

                        if (leitor.HasRows)
                        {
                            model = new TipoDocumentoFiscal();
                            leitor.Read();

                            model.tipo_documento_fiscal_id = leitor.GetInt32(0);


                            model.cod_tipo_documento_fiscal = leitor.GetString(1);
                            model.nome_tipo_documento_fiscal = leitor.GetString(2);

                        }
                    }


                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;

        }

        /// <summary>
        /// Runs the given SQL text as it stands and loads the whole result into a new DataTable.
        /// SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = sqlConsulta;

                try
                {

                    SqlDataAdapter dataAdapter = new SqlDataAdapter(command);

                    DataTable dataTable = new DataTable();

                    dataAdapter.Fill(dataTable);

                    return dataTable;

                }
                catch (Exception err)
                {
                    throw err;
                }

            }


        }

        /// <summary>
        /// Iterator: nothing runs until enumeration starts. The command and the reader stay alive,
        /// holding the connection, until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<TipoDocumentoFiscal> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // The filter is appended verbatim, so it must carry its own leading space and
                // WHERE keyword. For example, " WHERE usuario_cadastro_id = 5" produces "...FROM
                // tipo_documento_fiscal WHERE usuario_cadastro_id = 5". A null filter also returns
                // every row, because concatenating null adds nothing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }


                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULL audit dates become null and NULL user ids become 0, so 0 here means
                        // no user was recorded. Code and name must not be NULL, or GetString
                        // throws partway through enumeration.
                        yield return new TipoDocumentoFiscal()
                        {
                            tipo_documento_fiscal_id = reader.GetInt32(0),

                            cod_tipo_documento_fiscal = reader.GetString(1),
                            nome_tipo_documento_fiscal = reader.GetString(2),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),

                            usuario_cadastro_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),

                            data_ultima_alteracao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),

                            usuario_alteracao_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6)


                        };
                    }
                }
            }
        }
    }
}
