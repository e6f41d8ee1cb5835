/*
 * Stores and reads SNGPC inventory rows through a SqlConnection that the caller supplies and
 * opens, and that this class never opens or closes. Each method builds its own command on that
 * shared connection, so the connection must already be open before any call. The two read methods
 * share the sSqlPadrao query and map its nine columns by position into SNGPC_Inventario objects.
 * Insert and update failures are reported through MsgErroException and then rethrown. Delete and
 * read failures are only rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;
using DB;
using System.Collections.Generic;

namespace DAO
{
    public class SNGPC_InventarioDAO : IDao<SNGPC_Inventario>, IDisposable
    {
        /// <summary>
        /// Connection owned by the caller; every command in this class runs on it.
        /// </summary>
        SqlConnection _connection;

        private string sSqlPadrao = "SELECT a.sngpc_inventario_id   "
                                         + ",a.produto_id,   P.nome_produto,  "
                                         + "  b.unidade_medida_id,   "
                                         + "  b.registro_ms,   "
                                         + "  b.classe_terapeutica,  "
                                         + "  a.lote,  "
                                         + "  a.data_inventario,"
                                         + "  a.quantidade"
                                         + "  FROM SNGPC_INVENTARIO A(NOLOCK)"
                                        + "  INNER JOIN PRODUTO P(NOLOCK) ON A.PRODUTO_ID = P.PRODUTO_ID"
                                        + "  INNER JOIN PRODUTO_MEDICAMENTO B (NOLOCK) ON A.PRODUTO_ID = B.PRODUTO_ID"
                                        + "  INNER JOIN UNIDADE_MEDIDA U (NOLOCK) ON B.UNIDADE_MEDIDA_ID = U.UNIDADE_MEDIDA_ID ";

        public SNGPC_InventarioDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        #region Metodos da Classe


        public SNGPC_Inventario InserirRegistro(SNGPC_Inventario model)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Both statements run as one batch. SCOPE_IDENTITY returns the identity
                    // generated by this INSERT, and SET copies it into the output parameter @id.
                    command.CommandText = "INSERT INTO sngpc_inventario(produto_id,lote,quantidade,data_inventario,empresa_id,usuario_cadastro_id )" +
                    "  VALUES(@produto_id,@lote,@quantidade,@data_inventario,@empresa_id,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.lote;
                    command.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = model.data_inventario;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    // AddWithValue with 0 makes @id an Int parameter, and Direction turns it into
                    // an output that the server fills after the batch runs.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();

                    // The generated key is written back into the same model object, which is then
                    // returned. A caller holding the original reference sees the new id too.
                    model.sngpc_inventario_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }


            }
            catch (Exception ex)
            {
                // The error is shown or logged first, then rethrown, so the caller still gets the
                // failure.
                MsgErroException.GeraMsgException("Metodo : sngpc_inventario.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;



        }

        public void AtualizarRegistro(SNGPC_Inventario model)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;


                    // Only quantity, product, batch and date change. empresa_id and
                    // usuario_cadastro_id keep their inserted values. If no row has the given id,
                    // nothing is updated and no error is raised.
                    command.CommandText = " UPDATE SNGPC_Inventario" +
                                          "     SET quantidade = @quantidade," +
                                          "       produto_id = @produto_id," +
                                          "       lote = @lote," +
                                          "       data_inventario = @data_inventario" +
                                          "   WHERE sngpc_inventario_id = @sngpc_inventario_id";





                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.lote;
                    command.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = model.data_inventario;
                    command.Parameters.Add("@sngpc_inventario_id", SqlDbType.Int).Value = model.sngpc_inventario_id;
                    command.ExecuteNonQuery();

                }


            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : sngpc_inventario.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes a single row by its key. The result is true when at least one row was removed,
        /// and false for an id that no longer exists.
        /// </summary>
        public bool ExcluirRegistro(SNGPC_Inventario model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "DELETE FROM sngpc_inventario WHERE sngpc_inventario_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.sngpc_inventario_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Removes every inventory row of one company. The result is false only when that company
        /// had no rows, not when the delete fails; a failure throws instead.
        /// </summary>
        public bool ExcluirRegistroTudo(int EmpresaID)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "DELETE FROM sngpc_inventario WHERE empresa_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = EmpresaID;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Only Keys[0] is used, as the inventory id. An empty Keys array raises an index error,
        /// which is rethrown.
        /// </summary>
        public SNGPC_Inventario LocalizarRegistro(params object[] Keys)
        {
            SNGPC_Inventario ret = null;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE sngpc_inventario_id=@Id";

                    // The boxed key goes straight into an Int parameter. A value that cannot
                    // convert to int fails when the command executes.
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader sqlDataReader = command.ExecuteReader())
                    {
                        // Check is the reader has any rows at all before starting to read.
                        if (sqlDataReader.HasRows)
                        {

                            // The result stays null when no row matches. Otherwise only the first
                            // row is read, which matches at most one row per id.
                            ret = new SNGPC_Inventario();
                            // Read advances to the next row.
                            sqlDataReader.Read();

                            ret.sngpc_inventario_id = sqlDataReader.GetInt32(0);
                            ret.produto_id = sqlDataReader.GetInt32(1);
                            ret.nome_produto = !sqlDataReader.IsDBNull(2) ? sqlDataReader.GetString(2) : "";
                            // The unit of measure id from PRODUTO_MEDICAMENTO is stored as
                            // unidade_anvisa. NULL becomes 0, and string columns become "" rather
                            // than null.
                            ret.unidade_anvisa = !sqlDataReader.IsDBNull(3) ? sqlDataReader.GetInt32(3) : 0;
                            ret.registro_ms = !sqlDataReader.IsDBNull(4) ? sqlDataReader.GetString(4) : "";
                            ret.classe_terapeutica = !sqlDataReader.IsDBNull(5) ? sqlDataReader.GetString(5) : "";
                            ret.lote = !sqlDataReader.IsDBNull(6) ? sqlDataReader.GetString(6) : "";
                            // A NULL date stays null instead of a default DateTime, so callers can
                            // tell a missing date apart.
                            ret.data_inventario = !sqlDataReader.IsDBNull(7) ? sqlDataReader.GetDateTime(7) : (DateTime?)null;
                            ret.quantidade = !sqlDataReader.IsDBNull(8) ? sqlDataReader.GetDecimal(8) : 0;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Returns data_inventario from the first row the server returns. The query has no company
        /// filter. The result is null both when the table is empty and when that row's date is
        /// NULL.
        /// </summary>
        public DateTime? UltimaDataInventario()
        {
            DateTime? ret = null;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    string cSql = "SELECT TOP 1  data_inventario FROM sngpc_inventario (nolock)";

                    command.CommandText = cSql;

                    using (SqlDataReader sqlDataReader = command.ExecuteReader())
                    {
                        // Check is the reader has any rows at all before starting to read.
                        if (sqlDataReader.HasRows)
                        {
                            // Read advances to the next row.
                            sqlDataReader.Read();
                            ret = !sqlDataReader.IsDBNull(0) ? sqlDataReader.GetDateTime(0) : (DateTime?)null;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// This is an iterator, so the query runs only when enumeration starts, not when the method
        /// is called. The command and reader stay open on the shared connection until enumeration
        /// finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<SNGPC_Inventario> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;

                // An empty cWHERE returns every row. A non-empty one is appended verbatim, so it
                // must bring its own leading space and keyword, for example " WHERE a.lote = 'X'".
                // A null cWHERE also yields the unfiltered query, because concatenating null adds
                // nothing.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                // Rows are streamed. Each object is built and handed out before the next Read, so
                // a caller that stops early leaves the remaining rows unread.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        SNGPC_Inventario o = new SNGPC_Inventario();
                        o.sngpc_inventario_id = reader.GetInt32(0);
                        o.produto_id = reader.GetInt32(1);
                        o.nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                        o.unidade_anvisa = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0;
                        o.registro_ms = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                        o.classe_terapeutica = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                        o.lote = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                        o.data_inventario = !reader.IsDBNull(7) ? reader.GetDateTime(7) : (DateTime?)null;
                        o.quantidade = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;

                        // Each row becomes a new object. The mapping mirrors LocalizarRegistro, so
                        // both must change together.
                        yield return o;
                    }
                }
            }
        }

        public List<SNGPC_Inventario> ListaTodosRegistros(SNGPC_Inventario model)
        {
            return new List<SNGPC_Inventario>();
        }

        #endregion



    }
}
