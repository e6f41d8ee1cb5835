using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class LoginSenhasDAO : IDao<LoginSenhas>, IDisposable
    {
        string sSqlPadrao = " SELECT login_senhas_id " +
    		" ,         pessoa_id  " +
    		" ,         senha " +
    		" ,         data" +
    		" FROM login_senhas (NOLOCK) "; SqlConnection _connection = null;
        /// <summary>
        /// Keeps the given connection as is; a null one only fails later, when a method calls
        /// CreateCommand.
        /// </summary>
        public LoginSenhasDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public LoginSenhas InserirRegistro(LoginSenhas model)
        {
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = "INSERT INTO login_senhas(pessoa_id,senha,data )" +
                                         " VALUES(@pessoa_id,@senha,@data); " +
                                         " SET @id = SCOPE_IDENTITY()";

				    Comando.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.IdPessoa;
				    Comando.Parameters.Add("@senha", SqlDbType.NVarChar).Value = model.Senha;
				    Comando.Parameters.Add("@data", SqlDbType.DateTime).Value = model.Data;
				    // @id is an output parameter whose type AddWithValue infers as Int from the 0.
				    // After ExecuteNonQuery it holds the SCOPE_IDENTITY() value set at the end of
				    // the batch, which is the key this insert created.
				    Comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Comando.ExecuteNonQuery();
					
                    // The key is written into the same instance that is returned, so the caller's
                    // object carries IdLoginSenhas afterwards.
                    model.IdLoginSenhas = Convert.ToInt32(Comando.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        public void AtualizarRegistro(LoginSenhas model)
        {
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    // Overwrites all three data columns of the row whose key is IdLoginSenhas; if
                    // no row has that key, nothing changes and no error is raised.
                    Comando.CommandText = " UPDATE login_senhas " +
                                          "      SET pessoa_id = @pessoa_id," +
                                          "           senha = @senha," + 
                                          "            data=@data " +
                                          "   WHERE login_senhas_id = @login_senhas_id";

				    Comando.Parameters.Add("@pessoa_id", SqlDbType.NVarChar).Value = model.IdPessoa;
				    Comando.Parameters.Add("@senha", SqlDbType.NVarChar).Value = model.Senha;
				    Comando.Parameters.Add("@data", SqlDbType.DateTime).Value = model.Data;
				
				    Comando.Parameters.Add("@login_senhas_id", SqlDbType.Int).Value = model.IdLoginSenhas;

                    Comando.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Does nothing; the caller's connection is left untouched.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(LoginSenhas model)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = "DELETE FROM login_senhas WHERE login_senhas_id=@Id";
                    Comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdLoginSenhas;

                    // True only when a row with IdLoginSenhas existed and was removed; an unknown
                    // id returns false instead of throwing.
                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return OK;
        }

        public List<LoginSenhas> ListaTodosRegistros(LoginSenhas model)
        {
            throw new NotSupportedException();
        }

        public LoginSenhas ValidarEntrada(int IdFuncionario)
        {
            // Takes the single row with the highest login_senhas_id for the person: with rows 7
            // and 12 for person 3, row 12 is returned.
            string query = " SELECT TOP 1 data , senha  " +
                           "   FROM login_senhas " +
                           "  WHERE  pessoa_id = @pessoa_id " +
                           "  ORDER BY login_senhas_id DESC";

            LoginSenhas model = null;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = query;
                    Comando.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = IdFuncionario;
                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        // With no row for the person the method returns null. Otherwise only Data
                        // and Senha are filled and the id fields keep their defaults. A NULL data
                        // becomes a null Data, but senha is read with GetString, so a NULL there
                        // throws.
                        if (SdrResultado.HasRows)
                        {
                            model = new LoginSenhas();
                            SdrResultado.Read();
                            model.Data = SdrResultado.IsDBNull(0) ? (DateTime?)null : (DateTime?)SdrResultado.GetDateTime(0);
                            model.Senha = SdrResultado.GetString(1);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        public LoginSenhas LocalizarRegistro(params object[] Keys)
        {
            LoginSenhas model = null;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = sSqlPadrao + " WHERE login_senhas_id=@Id";
                    // Only Keys[0] is used, as the login_senhas_id; an empty Keys array throws
                    // IndexOutOfRangeException before the query runs, and a missing row yields
                    // null.
                    Comando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        if (SdrResultado.HasRows)
                        {
                            model = new LoginSenhas();
                            SdrResultado.Read();

				            model.IdLoginSenhas = SdrResultado.GetInt32(0);
				            model.IdPessoa = SdrResultado.GetInt32(1);
				            model.Senha = SdrResultado.GetString(2);
				            model.Data = SdrResultado.IsDBNull(3) ? (DateTime?)null : (DateTime?)SdrResultado.GetDateTime(3);
				
                        }
                    }
                } 
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Runs whatever SQL text it is given and returns the rows as a DataTable.
        /// SqlDataAdapter.Fill opens the connection if it is closed and restores that state
        /// afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// As an iterator, nothing runs until the sequence is enumerated, and the connection must
        /// still be open then. The command and reader stay alive until enumeration ends or the
        /// enumerator is disposed, which foreach does.
        /// </summary>
        public IEnumerable<LoginSenhas> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // cWHERE is appended verbatim after the FROM clause, so it must carry its own
                // WHERE keyword. An empty string returns every row, and null gives the same text,
                // because concatenating null adds nothing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var c = new LoginSenhas
                        {
				            		IdLoginSenhas = reader.GetInt32(0),
				            		IdPessoa = reader.GetInt32(1),
				            		Senha = reader.GetString(2),
				            		Data = reader.IsDBNull(3) ? (DateTime?)null : (DateTime?)reader.GetDateTime(3),
				

                        };
                        yield return c;
                    }
                }
            }
        }


    }
}
