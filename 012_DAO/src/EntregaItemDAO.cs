using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
namespace DAO
{
    public class EntregaItemDAO
    {
        /// <summary>
        /// Every method creates its commands from this connection, and the constructor does not
        /// open it. ExecuteNonQuery and ExecuteReader need it open before the call. getDataTable is
        /// the exception, because SqlDataAdapter.Fill opens a closed connection itself and closes
        /// it again afterwards.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column positions here are the ordinals the readers use: 0 entrega_item_id through 9
        /// usuario_alteracao_id. The text ends right after the table name with no trailing space,
        /// so any filter appended to it must start with a space.
        /// </summary>
        string sSqlPadrao = " SELECT entrega_item_id , " +
                                                    " entrega_id, " +
                                                    " quantidade, " +
                                                    " data_entrega, " +
                                                    " observacao, " +
                                                    " status_entrega, " +
                                                    " data_cadastro, " +
                                                    " usuario_cadastro_id, " +
                                                    " data_ultima_alteracao, " +
                                                    " usuario_alteracao_id , " +
                                                    "   produto_id " +
                                                      "  FROM entrega_item";
        public EntregaItemDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Runs the INSERT and the identity lookup as one batch, so SCOPE_IDENTITY returns the key
        /// created by this statement in this scope. The same model instance comes back with
        /// entrega_item_id filled in.
        /// </summary>
        public EntregaItem InserirRegistro(EntregaItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText =" INSERT INTO entrega_item " +
                                                                     " (entrega_id , " +
                                                                     " quantidade , " +
                                                                     " data_entrega, " +
                                                                     " observacao, " +
                                                                     " nome_motorista, " +
                                                                     " status_entrega, " +
                                                                     " produto_id , " +
                                                                     " usuario_cadastro_id ) " +
                                                                     "VALUES " +
                                                                     " (@entrega_id , " +
                                                                     " @quantidade , " +
                                                                     " @data_entrega, " +
                                                                     " @observacao, " +
                                                                     " @nome_motorista, " +
                                                                     " @status_entrega, " +
                                                                     " @produto_id , " +
                                                                     " @usuario_cadastro_id ) " +
                                                                     "SET @id = SCOPE_IDENTITY()";

                    cm.Parameters.Add("@entrega_id", SqlDbType.Int).Value = model.entrega_id;                   
                    cm.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cm.Parameters.Add("@data_entrega", SqlDbType.DateTime).Value = model.data_entrega;
                    cm.Parameters.Add("@nome_motorista", SqlDbType.NVarChar).Value = model.nome_motorista;
                    cm.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cm.Parameters.Add("@status_entrega", SqlDbType.NVarChar).Value = model.status_entrega;                    
                    cm.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cm.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 infers an Int parameter. Marking it Output lets the
                    // server write the new identity into it when the batch runs.
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // A null Tran runs the command outside any transaction. If the connection
                    // already has a pending local transaction, SqlClient rejects a command that is
                    // not enlisted in it, so callers working inside a transaction must pass it
                    // here.
                    if (Tran != null)
                    {
                        cm.Transaction = Tran;
                    }
                    cm.ExecuteNonQuery();
                    // The output value exists only after ExecuteNonQuery returns. Reading it
                    // earlier would give the initial 0.
                    model.entrega_item_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The message is handed to MsgErroException.GeraMsgException and the exception is
                // then rethrown, so the caller still receives the failure and nothing is returned.
                MsgErroException.GeraMsgException("Metodo : EntregaItemDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites entrega_id, quantidade, data_entrega, observacao, status_entrega and the
        /// last-change columns of the row with matching entrega_item_id. produto_id, nome_motorista
        /// and the creation columns keep their values. data_ultima_alteracao comes from the model,
        /// not from the server clock. An id with no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(EntregaItem model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = " UPDATE entrega_item " +
                                                     "  SET entrega_id = @entrega_id, " +
                                                     "          quantidade = @quantidade , " +
                                                     "         data_entrega = @data_entrega , " +
                                                     "         observacao = @observacao , " +
                                                     "         status_entrega = @status_entrega , " +
                                                     "         data_ultima_alteracao=@DataUltimaAlteracao, " +
                                                     "         usuario_alteracao_id=@usuario_alteracao_id " +
                                                     "  WHERE entrega_item_id = @entrega_item_id";
                    cm.Parameters.Add("@entrega_id", SqlDbType.Int).Value = model.entrega_id;
                    cm.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cm.Parameters.Add("@data_entrega", SqlDbType.DateTime).Value = model.data_entrega;
                    cm.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cm.Parameters.Add("@status_entrega", SqlDbType.NVarChar).Value = model.status_entrega;                                       
                    cm.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cm.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cm.Parameters.Add("@entrega_item_id", SqlDbType.Int).Value = model.entrega_item_id;
                    cm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when at least one row was deleted. A key with no row gives false
        /// rather than an exception.
        /// </summary>
        public bool ExcluirRegistro(EntregaItem model, SqlTransaction Tran)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM entrega_item " +
                                     " WHERE entrega_item_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = model.entrega_item_id;
                    if (Tran != null)
                    {
                        cm.Transaction = Tran;
                    }

                    if (cm.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRetorno;
        }

        /// <summary>
        /// Only Keys[0] is used, as the entrega_item_id. An empty array throws
        /// IndexOutOfRangeException before any query runs. The method returns null when no row
        /// matches.
        /// </summary>
        public EntregaItem LocalizarRegistro(params object[] Keys)
        {
            EntregaItem model = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sSqlPadrao + " WHERE entrega_item_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        // HasRows followed by a single Read maps only the first row. Any further
                        // rows are ignored.
                        if (dr.HasRows)
                        {
                            model = new EntregaItem();
                            dr.Read();
                            model.entrega_item_id = dr.GetInt32(0);
                            model.entrega_id = dr.GetInt32(1);
                            model.quantidade = dr.GetInt32(2);
                            // Only the three date columns (3, 6, 8) are checked for NULL and
                            // mapped to null. The other columns are read directly, so a NULL in
                            // any of them raises an exception while mapping.
                            model.data_entrega = dr.IsDBNull(3) ? (DateTime?)null : dr.GetDateTime(3);
                            model.observacao = dr.GetString(4);
                            model.status_entrega = dr.GetString(5);                           
                            model.data_cadastro = dr.IsDBNull(6) ? (DateTime?)null : dr.GetDateTime(6);
                            model.usuario_cadastro_id = dr.GetInt32(7);
                            model.data_ultima_alteracao = dr.IsDBNull(8) ? (DateTime?)null : dr.GetDateTime(8);
                            model.usuario_alteracao_id = dr.GetInt32(9);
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
        /// Executes the given SQL text verbatim and returns all its result columns untyped in a
        /// DataTable. Nothing is parameterized, so the caller builds the full statement.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand cm = _connection.CreateCommand())
            {
                cm.CommandType = CommandType.Text;
                cm.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cm);
                    DataTable dtb = new DataTable();
                    da.Fill(dtb);
                    return dtb;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// This is an iterator, so no command runs until enumeration starts. The reader stays open
        /// until enumeration ends or the enumerator is disposed. cWHERE is appended as is: " WHERE
        /// entrega_id = 5" yields "... FROM entrega_item WHERE entrega_id = 5". A null cWHERE fails
        /// the == "" test but concatenates to the same plain query.
        /// </summary>
        public IEnumerable<EntregaItem> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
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
                        // Each row becomes a new object using the same ordinal mapping and NULL
                        // handling as LocalizarRegistro.
                        yield return new EntregaItem
                        {
                            entrega_item_id = reader.GetInt32(0),
                            entrega_id = reader.GetInt32(1),
                            quantidade = reader.GetInt32(2),
                            data_entrega = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            observacao = reader.GetString(4),
                            status_entrega = reader.GetString(5),                          
                            data_cadastro = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            usuario_cadastro_id = reader.GetInt32(7),
                            data_ultima_alteracao = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8),
                            usuario_alteracao_id = reader.GetInt32(9)
                        };
                    }
                }
            }
        }
    }
    
    }
