/*
 * Gives create, read, update and delete access to the trib_cst table through the IDao contract,
 * plus a raw-SQL DataTable helper, all on a SqlConnection injected by the caller. Each method
 * builds and disposes its own SqlCommand while the connection stays open and owned elsewhere,
 * which is why Dispose does nothing. Every statement keys the row by cst_codigo. Writes bind the
 * code as VarChar(10), the description as VarChar(250) and the six indicator fields as TinyInt,
 * and reads map those indicators back to booleans with NULL read as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class TribCstDAO : IDao<POJOS.TribCst>, IDisposable
    {
        /// <summary>
        /// Readonly and null-checked in the constructor, so every method can use it without a null
        /// test; it must already be open when a command runs.
        /// </summary>
        private readonly SqlConnection _connection;

        private readonly string sSqlPadrao = @"SELECT cst_codigo, cst_descricao, ind_gIBSCBS, ind_gIBSCBSMono, ind_gRed, ind_gDif, ind_gTransfCred, IndRedBC   FROM trib_cst (NOLOCK)";

        public TribCstDAO(SqlConnection connection)
        {
            // Fails at construction rather than on the first query.
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        /// Inserts one row and returns the same model instance; on error the message goes to
        /// MsgErroException.GeraMsgException and the exception is rethrown with throw; so its
        /// original stack trace is kept.
        /// </summary>
        public POJOS.TribCst InserirRegistro(POJOS.TribCst model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"INSERT INTO trib_cst (cst_codigo, cst_descricao, ind_gIBSCBS, ind_gIBSCBSMono, ind_gRed, ind_gDif, ind_gTransfCred, IndRedBC   ) VALUES (@cst_codigo, @cst_descricao, @ind_gIBSCBS, @ind_gIBSCBSMono, @ind_gRed, @ind_gDif, @ind_gTransfCred, @IndRedBC) ";
                    cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = model.cst_codigo;
                    // The cast to object lets ?? substitute DBNull.Value for a null description; a
                    // SqlParameter whose Value is null is treated as not supplied rather than as
                    // SQL NULL.
                    cmd.Parameters.Add("@cst_descricao", SqlDbType.VarChar, 250).Value = (object)model.cst_descricao ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gIBSCBS", SqlDbType.TinyInt).Value = (object)model.ind_gIBSCBS ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gIBSCBSMono", SqlDbType.TinyInt).Value = (object)model.ind_gIBSCBSMono ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gRed", SqlDbType.TinyInt).Value = (object)model.ind_gRed ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gDif", SqlDbType.TinyInt).Value = (object)model.ind_gDif ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gTransfCred", SqlDbType.TinyInt).Value = (object)model.ind_gTransfCred ?? DBNull.Value;
                    cmd.Parameters.Add("@IndRedBC", SqlDbType.TinyInt).Value = (object)model.IndRedBC ?? DBNull.Value;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TribCstDAO.InserirRegistro\nErro: " + ex.Message);
                throw;
            }
            return model;
        }

        /// <summary>
        /// Overwrites the description and all six flags of the row whose cst_codigo matches the
        /// model, so the key itself cannot be changed here. The method returns normally whether or
        /// not any row matched; errors are logged and rethrown as in InserirRegistro.
        /// </summary>
        public void AtualizarRegistro(POJOS.TribCst model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The SET list names IndRedBC before ind_gTransfCred while the parameters are
                    // added in the other order; SqlClient binds parameters by name, so the
                    // sequence does not matter.
                    cmd.CommandText = @"UPDATE trib_cst SET  cst_descricao = @cst_descricao,  ind_gIBSCBS = @ind_gIBSCBS, ind_gIBSCBSMono = @ind_gIBSCBSMono, ind_gRed=@ind_gRed, ind_gDif=@ind_gDif,  IndRedBC = @IndRedBC, ind_gTransfCred=@ind_gTransfCred WHERE cst_codigo = @cst_codigo";
                    cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = model.cst_codigo;
                    cmd.Parameters.Add("@cst_descricao", SqlDbType.VarChar, 250).Value = (object)model.cst_descricao ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gIBSCBS", SqlDbType.TinyInt).Value = (object)model.ind_gIBSCBS ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gIBSCBSMono", SqlDbType.TinyInt).Value = (object)model.ind_gIBSCBSMono ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gRed", SqlDbType.TinyInt).Value = (object)model.ind_gRed ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gDif", SqlDbType.TinyInt).Value = (object)model.ind_gDif ?? DBNull.Value;
                    cmd.Parameters.Add("@ind_gTransfCred", SqlDbType.TinyInt).Value = (object)model.ind_gTransfCred ?? DBNull.Value;
                    cmd.Parameters.Add("@IndRedBC", SqlDbType.TinyInt).Value = (object)model.IndRedBC ?? DBNull.Value;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TribCstDAO.AtualizarRegistro\nErro: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Deletes by cst_codigo and returns true only when at least one row was removed, so an
        /// unknown code gives false rather than an exception. Unlike the two write methods,
        /// failures here are rethrown without being logged.
        /// </summary>
        public bool ExcluirRegistro(POJOS.TribCst model)
        {
            var resultado = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM trib_cst WHERE cst_codigo=@cst_codigo";
                    cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = model.cst_codigo;
                    resultado = cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return resultado;
        }

        /// <summary>
        /// Fetches one CST by the code in Keys[0], bound as VarChar(10); extra keys are ignored, an
        /// empty Keys array throws before the query, and null is returned when nothing matches.
        /// </summary>
        public POJOS.TribCst LocalizarRegistro(params object[] Keys)
        {
            POJOS.TribCst model = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE cst_codigo=@cst_codigo";
                    cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = Keys[0];
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // cst_codigo is read with GetString and must not be NULL. Each flag is
                            // true only when its column is non-NULL and reads as true, so a NULL
                            // comes back as false and cannot be told apart from a stored false.
                            model = new POJOS.TribCst
                            {
                                cst_codigo = reader.GetString(0),
                                cst_descricao = reader.IsDBNull(1) ? null : reader.GetString(1),
                                ind_gIBSCBS = !reader.IsDBNull(2) && reader.GetBoolean(2) == true,
                                ind_gIBSCBSMono = !reader.IsDBNull(3) && reader.GetBoolean(3) == true,
                                ind_gRed = !reader.IsDBNull(4) && reader.GetBoolean(4) == true,
                                ind_gDif = !reader.IsDBNull(5) && reader.GetBoolean(5) == true,
                                ind_gTransfCred = !reader.IsDBNull(6) && reader.GetBoolean(6) == true,
                                IndRedBC = !reader.IsDBNull(7) && reader.GetBoolean(7) == true
                            };
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return model;
        }

        /// <summary>
        /// Lazily streams every matching row: nothing executes until enumeration starts, and the
        /// open reader keeps the connection busy until enumeration finishes or is disposed. A null,
        /// empty or whitespace cWHERE runs the bare SELECT; otherwise the text follows a single
        /// space after the FROM clause, so it must begin with a clause valid there, for example
        /// "WHERE cst_codigo LIKE '0%'" or "ORDER BY cst_codigo". Rows are mapped exactly as in
        /// LocalizarRegistro.
        /// </summary>
        public IEnumerable<POJOS.TribCst> TodosRegistros(string cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.IsNullOrWhiteSpace(cWHERE) ? sSqlPadrao : sSqlPadrao + " " + cWHERE;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.TribCst
                        {
                            cst_codigo = reader.GetString(0),
                            cst_descricao = reader.IsDBNull(1) ? null : reader.GetString(1),
                            ind_gIBSCBS = !reader.IsDBNull(2) && reader.GetBoolean(2) == true,
                            ind_gIBSCBSMono = !reader.IsDBNull(3) && reader.GetBoolean(3) == true,
                            ind_gRed = !reader.IsDBNull(4) && reader.GetBoolean(4) == true,
                            ind_gDif = !reader.IsDBNull(5) && reader.GetBoolean(5) == true,
                            ind_gTransfCred = !reader.IsDBNull(6) && reader.GetBoolean(6) == true,
                            IndRedBC = !reader.IsDBNull(7) && reader.GetBoolean(7) == true
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Runs any SQL text and returns its first result set as a new DataTable;
        /// SqlDataAdapter.Fill opens the connection itself only if it finds it closed and then
        /// restores that state.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                using (var adapter = new SqlDataAdapter(cmd))
                {
                    var tabela = new DataTable();
                    adapter.Fill(tabela);
                    return tabela;
                }
            }
        }

        /// <summary>
        /// A using block around the DAO therefore leaves the shared connection open for whatever
        /// else uses it.
        /// </summary>
        public void Dispose()
        {
            // SqlConnection injected; do not dispose here.
        }
    }
}
