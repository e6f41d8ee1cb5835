/*
 * Maps rows of the trib_beneficio table to TribBeneficio objects and back, over a SqlConnection
 * that the caller supplies, behind the IDao<TribBeneficio> contract. Every statement runs on a
 * command created from that one connection, which this class never opens or closes, so the caller
 * must open it before any call. Both lookups and the listing build on the shared column list in
 * sSqlPadrao, and the readers depend on its column order. Inserts write the generated identity
 * back into the model. Updates and deletes find their row by BeneficioId.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    public class TribBeneficioDAO : IDao<TribBeneficio>
    {
        /// <summary>
        /// Caller-owned connection. Dispose leaves it untouched, so its lifetime is managed outside
        /// this class.
        /// </summary>
        private readonly SqlConnection _connection;

        private readonly string sSqlPadrao =
            "SELECT beneficio_id, codigo, nome, tipo, descricao, " +
            "       aplica_ibs, aplica_cbs, aplica_is, perc_reducao, perc_credito, " +
            "       lc_referencia, vigencia_inicio, ativo " +
            "  FROM trib_beneficio (NOLOCK)";

        public TribBeneficioDAO(SqlConnection connection) => _connection = connection;

        /// <summary>
        /// Creates a typed parameter and sets its value. The size is applied only when it is
        /// positive, and precision and scale only when precision is positive. A null value is sent
        /// as DBNull. For example, precision 6 with scale 2 describes decimal(6,2), which holds at
        /// most 9999.99.
        /// </summary>
        private static SqlParameter Add(SqlParameterCollection p, string name, System.Data.SqlDbType type,
                                        object value, int size = 0, byte precision = 0, byte scale = 0)
        {
            SqlParameter sp;
            if (size > 0) sp = p.Add(name, type, size);
            else sp = p.Add(name, type);
            if (precision > 0) { sp.Precision = precision; sp.Scale = scale; }
            sp.Value = value ?? DBNull.Value;
            return sp;
        }

        /// <summary>
        /// Turns a null reference into DBNull.Value and passes any other value through unchanged.
        /// </summary>
        private static object Db(object val) => val ?? DBNull.Value;

        /// <summary>
        /// Returns the beneficio_id of the first row whose codigo matches, or 0 when no row
        /// matches. Only column 0 of the shared SELECT is read.
        /// </summary>
        public int LocalizarIdPorCodigo(string codigo)
        {
            int id = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE codigo=@codigo";
                    // The length of 30 matches the codigo parameter in InserirRegistro and
                    // AtualizarRegistro.
                    Add(cmd.Parameters, "@codigo", System.Data.SqlDbType.VarChar, codigo, 30, 0, 0);
                    using (SqlDataReader r = cmd.ExecuteReader())
                        if (r.Read()) id = r.GetInt32(0);
                }
            }
            catch (Exception ex) { throw ex; }
            return id;
        }

        /// <summary>
        /// Inserts the model's fields and returns the same instance with BeneficioId set to the new
        /// identity value.
        /// </summary>
        public TribBeneficio InserirRegistro(TribBeneficio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // SCOPE_IDENTITY in the same batch returns the identity generated by this
                    // INSERT in this scope, so identities produced by triggers on the table are
                    // not picked up.
                    cmd.CommandText =
                        "INSERT INTO trib_beneficio " +
                        " (codigo, nome, tipo, descricao, aplica_ibs, aplica_cbs, aplica_is, " +
                        "  perc_reducao, perc_credito, lc_referencia, vigencia_inicio, ativo) VALUES " +
                        " (@codigo, @nome, @tipo, @descricao, @aplica_ibs, @aplica_cbs, @aplica_is, " +
                        "  @perc_reducao, @perc_credito, @lc_referencia, @vigencia_inicio, @ativo) " +
                        "; SET @id = SCOPE_IDENTITY();";

                    Add(cmd.Parameters, "@codigo", System.Data.SqlDbType.VarChar, model.Codigo, 30, 0, 0);
                    Add(cmd.Parameters, "@nome", System.Data.SqlDbType.VarChar, model.Nome, 120, 0, 0);
                    Add(cmd.Parameters, "@tipo", System.Data.SqlDbType.VarChar, model.Tipo, 30, 0, 0);
                    Add(cmd.Parameters, "@descricao", System.Data.SqlDbType.NVarChar, model.Descricao, 1000, 0, 0);
                    Add(cmd.Parameters, "@aplica_ibs", System.Data.SqlDbType.Bit, model.AplicaIbs, 0, 0, 0);
                    Add(cmd.Parameters, "@aplica_cbs", System.Data.SqlDbType.Bit, model.AplicaCbs, 0, 0, 0);
                    Add(cmd.Parameters, "@aplica_is", System.Data.SqlDbType.Bit, model.AplicaIs, 0, 0, 0);
                    // The cast to object is needed for the null-coalescing: a nullable decimal
                    // with no value boxes to null, which then becomes DBNull and is stored as SQL
                    // NULL.
                    var pRed = Add(cmd.Parameters, "@perc_reducao", System.Data.SqlDbType.Decimal, (object)model.PercReducao ?? DBNull.Value, 0, 6, 2);
                    var pCre = Add(cmd.Parameters, "@perc_credito", System.Data.SqlDbType.Decimal, (object)model.PercCredito ?? DBNull.Value, 0, 6, 2);
                    Add(cmd.Parameters, "@lc_referencia", System.Data.SqlDbType.VarChar, model.LcReferencia, 200, 0, 0);
                    Add(cmd.Parameters, "@vigencia_inicio", System.Data.SqlDbType.Date, (object)model.VigenciaInicio ?? DBNull.Value, 0, 0, 0);
                    Add(cmd.Parameters, "@ativo", System.Data.SqlDbType.Bit, model.Ativo, 0, 0, 0);
                    // Output parameter that receives SCOPE_IDENTITY. Its value can only be read
                    // after the command has run.
                    cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    model.BeneficioId = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Passes the method name and the driver message to
                // MsgErroException.GeraMsgException, then rethrows the exception to the caller.
                MsgErroException.GeraMsgException($"Metodo : TribBeneficioDAO.InserirRegistro\n Erro :{ex.Message}");
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites all twelve data columns of the row whose beneficio_id equals
        /// model.BeneficioId. The affected row count is not checked, so an id that doesn't exist
        /// changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(TribBeneficio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText =
                        "UPDATE trib_beneficio SET " +
                        "  codigo=@codigo, nome=@nome, tipo=@tipo, descricao=@descricao, " +
                        "  aplica_ibs=@aplica_ibs, aplica_cbs=@aplica_cbs, aplica_is=@aplica_is, " +
                        "  perc_reducao=@perc_reducao, perc_credito=@perc_credito, " +
                        "  lc_referencia=@lc_referencia, vigencia_inicio=@vigencia_inicio, ativo=@ativo " +
                        "WHERE beneficio_id=@id";

                    Add(cmd.Parameters, "@codigo", System.Data.SqlDbType.VarChar, model.Codigo, 30, 0, 0);
                    Add(cmd.Parameters, "@nome", System.Data.SqlDbType.VarChar, model.Nome, 120, 0, 0);
                    Add(cmd.Parameters, "@tipo", System.Data.SqlDbType.VarChar, model.Tipo, 30, 0, 0);
                    Add(cmd.Parameters, "@descricao", System.Data.SqlDbType.NVarChar, model.Descricao, 1000, 0, 0);
                    Add(cmd.Parameters, "@aplica_ibs", System.Data.SqlDbType.Bit, model.AplicaIbs, 0, 0, 0);
                    Add(cmd.Parameters, "@aplica_cbs", System.Data.SqlDbType.Bit, model.AplicaCbs, 0, 0, 0);
                    Add(cmd.Parameters, "@aplica_is", System.Data.SqlDbType.Bit, model.AplicaIs, 0, 0, 0);
                    var pRed = Add(cmd.Parameters, "@perc_reducao", System.Data.SqlDbType.Decimal, (object)model.PercReducao ?? DBNull.Value, 0, 6, 2);
                    var pCre = Add(cmd.Parameters, "@perc_credito", System.Data.SqlDbType.Decimal, (object)model.PercCredito ?? DBNull.Value, 0, 6, 2);
                    Add(cmd.Parameters, "@lc_referencia", System.Data.SqlDbType.VarChar, model.LcReferencia, 200, 0, 0);
                    Add(cmd.Parameters, "@vigencia_inicio", System.Data.SqlDbType.Date, (object)model.VigenciaInicio ?? DBNull.Value, 0, 0, 0);
                    Add(cmd.Parameters, "@ativo", System.Data.SqlDbType.Bit, model.Ativo, 0, 0, 0);
                    // The key is bound last, but SQL Server matches parameters by name, so the
                    // order of Add calls doesn't matter.
                    Add(cmd.Parameters, "@id", System.Data.SqlDbType.Int, model.BeneficioId, 0, 0, 0);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException($"Metodo : TribBeneficioDAO.AtualizarRegistro\n Erro :{ex.Message}");
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when at least one row was deleted, and false when no row has
        /// model.BeneficioId.
        /// </summary>
        public bool ExcluirRegistro(TribBeneficio model)
        {
            bool b = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM trib_beneficio WHERE beneficio_id=@id";
                    Add(cmd.Parameters, "@id", System.Data.SqlDbType.Int, model.BeneficioId, 0, 0, 0);
                    b = cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex) { throw ex; }
            return b;
        }

        /// <summary>
        /// Only Keys[0] is used. An empty array throws IndexOutOfRangeException before any SQL
        /// runs. Returns null when no row matches.
        /// </summary>
        public TribBeneficio LocalizarRegistro(params object[] Keys)
        {
            TribBeneficio obj = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE beneficio_id=@id";
                    Add(cmd.Parameters, "@id", System.Data.SqlDbType.Int, Keys[0], 0, 0, 0);
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        // Only descricao, perc_reducao, perc_credito, lc_referencia and
                        // vigencia_inicio are checked with IsDBNull. A NULL in any other column
                        // makes the typed getter throw.
                        if (r.Read())
                            obj = new TribBeneficio
                            {
                                BeneficioId = r.GetInt32(0),
                                Codigo = r.GetString(1),
                                Nome = r.GetString(2),
                                Tipo = r.GetString(3),
                                Descricao = r.IsDBNull(4) ? null : r.GetString(4),
                                AplicaIbs = r.GetBoolean(5),
                                AplicaCbs = r.GetBoolean(6),
                                AplicaIs = r.GetBoolean(7),
                                PercReducao = r.IsDBNull(8) ? (decimal?)null : r.GetDecimal(8),
                                PercCredito = r.IsDBNull(9) ? (decimal?)null : r.GetDecimal(9),
                                LcReferencia = r.IsDBNull(10) ? null : r.GetString(10),
                                VigenciaInicio = r.IsDBNull(11) ? (DateTime?)null : r.GetDateTime(11),
                                Ativo = r.GetBoolean(12)
                            };
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return obj;
        }

        /// <summary>
        /// Iterator method: no SQL runs until the caller starts enumerating. The command and reader
        /// stay open while the caller iterates, and are disposed when enumeration ends or the
        /// enumerator is disposed. Because of this, another command on the same connection during
        /// iteration needs the connection to allow multiple active result sets. The text of cWHERE
        /// is appended verbatim, so it must carry its own keyword, for example "WHERE ativo = 1" or
        /// "ORDER BY nome".
        /// </summary>
        public IEnumerable<TribBeneficio> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // A null, empty or whitespace-only filter returns every row of the table.
                cmd.CommandText = string.IsNullOrWhiteSpace(cWHERE) ? sSqlPadrao : sSqlPadrao + " " + cWHERE;
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Builds a new object for each row, using the same ordinals and null
                        // handling as LocalizarRegistro.
                        yield return new TribBeneficio
                        {
                            BeneficioId = r.GetInt32(0),
                            Codigo = r.GetString(1),
                            Nome = r.GetString(2),
                            Tipo = r.GetString(3),
                            Descricao = r.IsDBNull(4) ? null : r.GetString(4),
                            AplicaIbs = r.GetBoolean(5),
                            AplicaCbs = r.GetBoolean(6),
                            AplicaIs = r.GetBoolean(7),
                            PercReducao = r.IsDBNull(8) ? (decimal?)null : r.GetDecimal(8),
                            PercCredito = r.IsDBNull(9) ? (decimal?)null : r.GetDecimal(9),
                            LcReferencia = r.IsDBNull(10) ? null : r.GetString(10),
                            VigenciaInicio = r.IsDBNull(11) ? (DateTime?)null : r.GetDateTime(11),
                            Ativo = r.GetBoolean(12)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing. The connection belongs to the caller, and each command is disposed by its
        /// own using block.
        /// </summary>
        public void Dispose() { }
    }
}
