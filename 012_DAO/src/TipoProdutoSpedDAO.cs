/*
 * Maps rows of the tipo_produto_sped table to TipoProdutoSped objects and back, using plain SQL
 * text over a SqlConnection that the caller supplies. Each method creates its own SqlCommand on
 * that shared connection, runs it and disposes it, so the connection must already be open when any
 * method runs. Reads share the column list in sSqlPadrao, and the readers map columns by position,
 * so the SELECT order and the GetXxx ordinals must stay in step. The key cod_tipo_produto_sped is
 * a text code that the caller supplies rather than a generated number.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class TipoProdutoSpedDAO : IDao<TipoProdutoSped>, IDisposable
    {

        private SqlConnection _connection;
        /// <summary>
        /// Column order is fixed: 0 code, 1 name, 2 creation date, 3 creator id, 4 last change
        /// date, 5 changer id. The string ends right after the table name with no trailing space,
        /// so any text appended to it must start with a space.
        /// </summary>
        private string sSqlPadrao = "SELECT "+
                                      "  cod_tipo_produto_sped, " +
                                      "  nome_tipo_produto_sped, "+
                                      "  data_cadastro, " +
                                      " usuario_cadastro_id, " +
                                      " data_ultima_alteracao, " +
                                      "  usuario_alteracao_id "+
                                    "  FROM tipo_produto_sped";
        /// <summary>
        /// Only the reference is stored. The connection is never opened, closed or disposed here,
        /// so its lifetime belongs to the caller.
        /// </summary>
        public TipoProdutoSpedDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Sends only the code, the name and the creator id. data_cadastro and the change columns
        /// are left to whatever the table provides. The same model instance is returned without
        /// being read back from the database.
        /// </summary>
        public TipoProdutoSped InserirRegistro(TipoProdutoSped model)
        {
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = "INSERT INTO tipo_produto_sped"+
                                      "(cod_tipo_produto_sped,"+
                                      "nome_tipo_produto_sped, " + 
                                     " usuario_cadastro_id ) " +
                                     " VALUES( "+
                                     " @cod_tipo_produto_sped, " +
                                      "@nome_tipo_produto_sped, @usuario_cadastro_id)";
                    Cmd.Parameters.Add("@cod_tipo_produto_sped", SqlDbType.NVarChar).Value = model.cod_tipo_produto_sped;
                    Cmd.Parameters.Add("@nome_tipo_produto_sped", SqlDbType.NVarChar).Value = model.nome_tipo_produto_sped;
                    Cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    Cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Before the exception is rethrown, the method name and error text are passed to
                // GeraMsgException, so the caller still receives the failure.
                MsgErroException.GeraMsgException("Metodo : TipoProdutoSpedDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Matches on the text code and rewrites the name and the change columns, leaving the
        /// creation columns untouched. The affected-row count is ignored, so an unknown code
        /// completes without error.
        /// </summary>
        public void AtualizarRegistro(TipoProdutoSped model)
        {
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = " UPDATE tipo_produto_sped " +
                     "  SET " +
                     "      nome_tipo_produto_sped = @nome_tipo_produto_sped, " + 
                     "      data_ultima_alteracao=@DataUltimaAlteracao, "+
                     "      usuario_alteracao_id=@UsuarioAlteracaoId "+  
                     "WHERE cod_tipo_produto_sped = @cod_tipo_produto_sped";

                    Cmd.Parameters.Add("@cod_tipo_produto_sped", SqlDbType.NVarChar).Value = model.cod_tipo_produto_sped;
                    Cmd.Parameters.Add("@nome_tipo_produto_sped", SqlDbType.NVarChar).Value = model.nome_tipo_produto_sped;
                    Cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    Cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TipoProdutoSpedDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Has an empty body, so wrapping this DAO in a using block does not close the shared
        /// connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when ExecuteNonQuery reports at least one deleted row. When no row has
        /// that code, it returns false.
        /// </summary>
        public bool ExcluirRegistro(TipoProdutoSped model)
        {
            bool flag = false;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = "DELETE FROM tipo_produto_sped " +
                                      " WHERE cod_tipo_produto_sped=@cod_tipo_produto_sped";

                    Cmd.Parameters.Add("@cod_tipo_produto_sped", SqlDbType.Int).Value = model.cod_tipo_produto_sped;

                    if (Cmd.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Ignores the model argument. Copying the iterator into a List runs the whole query at
        /// once, so the reader is closed by the time the list is returned.
        /// </summary>
        public List<TipoProdutoSped> ListaTodosRegistros(TipoProdutoSped model)
        {
            return new List<TipoProdutoSped>(TodosRegistros(""));
        }

        /// <summary>
        /// Uses only Keys[0] and ignores any further keys. An empty array throws
        /// IndexOutOfRangeException before any SQL runs.
        /// </summary>
        public TipoProdutoSped LocalizarRegistro(params Object[] Keys)
        {
            TipoProdutoSped model = null;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = sSqlPadrao + " WHERE cod_tipo_produto_sped=@Id";
                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = Cmd.ExecuteReader())
                    {
                        // Reads a single row, so only the first match is mapped. With no match,
                        // the method returns null instead of an empty object.
                        if (reader.HasRows)
                        {
                            model = new TipoProdutoSped();
                            reader.Read();
                            model.cod_tipo_produto_sped = reader.GetString(0);
                            model.nome_tipo_produto_sped = reader.GetString(1);
                            // A NULL date becomes a null DateTime?. A NULL user id becomes 0, so 0
                            // in the model means no user recorded.
                            model.data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            model.usuario_cadastro_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);
                            model.data_ultima_alteracao = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4);
                            model.usuario_alteracao_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5);
                             
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Runs the given SQL text as is and returns every row of the first result set.
        /// SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = this._connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter adap = new SqlDataAdapter(cmd);
                    DataTable table = new DataTable();
                    adap.Fill(table);
                    return table;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This is an iterator: no SQL runs until the caller starts enumerating. The command and
        /// the reader stay open on the shared connection until enumeration ends or the enumerator
        /// is disposed.
        /// </summary>
        public IEnumerable<TipoProdutoSped> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    // The filter is appended verbatim. For example, " WHERE nome_tipo_produto_sped
                    // = 'X'" yields "...FROM tipo_produto_sped WHERE nome_tipo_produto_sped =
                    // 'X'". Because concatenating null adds nothing, a null filter also returns
                    // the whole table.
                    command.CommandText = this.sSqlPadrao + cWHERE;

                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        TipoProdutoSped model = new TipoProdutoSped
                        {
                            cod_tipo_produto_sped = reader.GetString(0),
                            nome_tipo_produto_sped = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            usuario_cadastro_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3),
                            data_ultima_alteracao = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            usuario_alteracao_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5)
                           
                        };
                        // Each row produces a fresh instance, handed out as soon as it is read
                        // rather than after the whole result is loaded.
                        yield return model;
                    }
                }
            }
        }


    }
}
