/*
 * Reads and writes rows of the tipo_venda table as TipoVenda objects, using SQL text run on a
 * caller-owned SqlConnection that must already be open. Inserts return the database-generated key
 * by running SCOPE_IDENTITY() in the same batch and reading it back through an output parameter.
 * Updates and deletes match on that integer key, tipo_venda_id. All reads share the column list in
 * sSqlPadrao and map columns by position, so the SELECT order and the reader ordinals must stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class TipoVendaDAO : IDao<TipoVenda>, IDisposable
    {

        private SqlConnection _connection;
        /// <summary>
        /// Column order is fixed: 0 id, 1 name, 2 tipo_venda, 3 tipo_preco, 4 price table id, 5
        /// creation date, 6 last change date, 7 creator id, 8 changer id. The date and user columns
        /// come in a different order than in the other DAOs. The NOLOCK hint makes SQL Server read
        /// without shared locks, so uncommitted changes can be seen.
        /// </summary>
        private string sSqlPadrao = "SELECT  tipo_venda_id, " +
                                     " nome_tipo_venda, " +
                                     " tipo_venda, " +
                                     " tipo_preco," +
                                     " tabela_preco_id, "+   
                                      "  data_cadastro, " +
                                     " data_ultima_alteracao, " +
                                     " usuario_cadastro_id, " +
                                     " usuario_alteracao_id " +
                                   "  FROM tipo_venda (NOLOCK)";
        /// <summary>
        /// Stores the reference only. Opening and closing the connection are left to the caller.
        /// </summary>
        public TipoVendaDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        public TipoVenda InserirRegistro(TipoVenda model)
        {
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the
                    // identity value generated by this INSERT in the same scope, excluding any
                    // inserted by triggers.
                    Cmd.CommandText = "INSERT INTO tipo_venda" +
                                      "(nome_tipo_venda, " + 
                                      "tipo_venda , "+
                                      "tipo_preco , " +
                                      "tabela_preco_id, " +
                                     " usuario_cadastro_id ) " +
                                     " VALUES( "+
                                     " @nome_tipo_venda, " + 
                                      "@tipo_venda , "+
                                      "@tipo_preco , "+ 
                                      "@tabela_preco_id, "+
                                      "@usuario_cadastro_id ) "+
                                   "SET @id = SCOPE_IDENTITY()";
                    Cmd.Parameters.Add("@tipo_venda", SqlDbType.NVarChar).Value = model.tipo_venda;
                    Cmd.Parameters.Add("@nome_tipo_venda", SqlDbType.NVarChar).Value = model.nome_tipo_venda;
                    Cmd.Parameters.Add("@tipo_preco", SqlDbType.NVarChar).Value = model.tipo_preco;
                    Cmd.Parameters.Add("@tabela_preco_id", SqlDbType.Int).Value = model.tabela_preco_id;
                    Cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 makes the parameter an int. The Output direction lets
                    // SQL Server write the new key into it when the batch runs.
                    Cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    Cmd.ExecuteNonQuery();

                    // Copies the generated key into the model, so the returned instance carries
                    // its new id. For example, if the identity column produced 57, tipo_venda_id
                    // becomes 57.
                    model.tipo_venda_id = Convert.ToInt32(Cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TipoVendaDAO.InserirRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Rewrites every editable column of the row whose tipo_venda_id matches. The creation
        /// columns are never touched.
        /// </summary>
        public void AtualizarRegistro(TipoVenda model)
        {
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = " UPDATE tipo_venda " +
                     "  SET " +
                     "nome_tipo_venda = @nome_tipo_venda, "+
                          "tipo_venda = @tipo_venda , "+
                          "tipo_preco = @tipo_preco , "+
                          "tabela_preco_id = @tabela_preco_id , "+
                     "      data_ultima_alteracao=@DataUltimaAlteracao, "+
                     "      usuario_alteracao_id=@UsuarioAlteracaoId " +
                     "WHERE tipo_venda_id = @tipo_venda_id";

                    Cmd.Parameters.Add("@nome_tipo_venda", SqlDbType.NVarChar).Value = model.nome_tipo_venda;
                    Cmd.Parameters.Add("@tipo_venda", SqlDbType.NVarChar).Value = model.tipo_venda;
                    Cmd.Parameters.Add("@tipo_preco", SqlDbType.NVarChar).Value = model.tipo_preco;
                    Cmd.Parameters.Add("@tabela_preco_id", SqlDbType.Int).Value = model.tabela_preco_id;
                    Cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    Cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    Cmd.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                    // The affected-row count is discarded, so an id with no matching row finishes
                    // silently.
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // The method name and error text go to GeraMsgException before the original
                // exception is rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : TipoVendaDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Has an empty body, so disposing the DAO leaves the shared connection open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by tipo_venda_id alone. Returns true when at least one row was removed and false
        /// when the id did not exist.
        /// </summary>
        public bool ExcluirRegistro(TipoVenda model)
        {
            bool flag = false;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = "DELETE FROM tipo_venda " +
                                      " WHERE tipo_venda_id=@Id";

                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.tipo_venda_id;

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
        /// Ignores the model parameter. Building the List drains the iterator, so the reader is
        /// closed before the list is returned.
        /// </summary>
        public List<TipoVenda> ListaTodosRegistros(TipoVenda model)
        {
            return new List<TipoVenda>(TodosRegistros(""));
        }

        /// <summary>
        /// Only the first key is used, bound as an int. Calling with no keys throws
        /// IndexOutOfRangeException.
        /// </summary>
        public TipoVenda LocalizarRegistro(params Object[] Keys)
        {
            TipoVenda model = null;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = sSqlPadrao + " WHERE tipo_venda_id=@Id";
                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = Cmd.ExecuteReader())
                    {
                        // Maps at most one row. When nothing matches, the method returns null.
                        if (reader.HasRows)
                        {
                            model = new TipoVenda();
                            reader.Read();
                            model.tipo_venda_id = reader.GetInt32(0);
                            model.nome_tipo_venda = reader.GetString(1);
                            model.tipo_venda = reader.GetString(2);
                            model.tipo_preco = reader.GetString(3);
                            // Here a NULL price table id becomes 0. A NULL creation or change date
                            // becomes null, and a NULL user id becomes 0.
                            model.tabela_preco_id =reader.IsDBNull(4) ? 0 : reader.GetInt32(4);
                            model.data_cadastro = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                            model.data_ultima_alteracao = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            model.usuario_cadastro_id = reader.IsDBNull(7) ? 0 : reader.GetInt32(7);
                            model.usuario_alteracao_id = reader.IsDBNull(8) ? 0 : reader.GetInt32(8);
                             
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
        /// Deferred iterator: the query starts only when enumeration begins. It keeps its reader
        /// open on the shared connection until enumeration finishes or is abandoned.
        /// </summary>
        public IEnumerable<TipoVenda> TodosRegistros(string cWHERE)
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
                    // The filter text is appended unchanged and must begin with a space, for
                    // example " WHERE tipo_venda = 'V'". A null filter adds nothing, so it returns
                    // every row.
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        TipoVenda model = new TipoVenda
                        {
                            tipo_venda_id = reader.GetInt32(0),
                            nome_tipo_venda = reader.GetString (1),
                            tipo_venda = reader.GetString(2),
                            tipo_preco = reader.GetString(3),
                            tabela_preco_id = reader.GetInt32(4),  
                            data_cadastro = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            data_ultima_alteracao = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            usuario_cadastro_id = reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                            usuario_alteracao_id = reader.IsDBNull(8) ? 0 : reader.GetInt32(8)
                           
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Executes arbitrary SQL text and loads all rows of the first result set into a new
        /// DataTable. Fill opens a closed connection for the call and closes it afterwards.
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
    }
}
