/*
 * Maps the trib_regime_especial table to TribRegimeEspecial objects through the IDao contract,
 * with an extra lookup from the business codigo to the numeric key. Inserts let the database
 * assign regime_especial_id and copy it back into the model through an output parameter; updates,
 * deletes and LocalizarRegistro then address the row by that id. All parameters go through the
 * private Add helper, which turns null values into DBNull and applies size, precision and scale.
 * The injected connection is used but never opened, closed or disposed here, so it must be open
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class TribRegimeEspecialDAO : IDao<POJOS.TribRegimeEspecial>, IDisposable
    {
        private readonly SqlConnection _connection;

        /// <summary>
        /// Column order fixes the reader ordinals: 0 id, 1 codigo, 2 nome, 3 tipo, 4 descricao, 5
        /// to 7 the aplica flags, 8 perc_reducao, 9 lc_referencia, 10 vigencia_inicio, 11 ativo.
        /// </summary>
        private readonly string sSqlPadrao = @"SELECT regime_especial_id, codigo, nome, tipo, descricao,        aplica_ibs, aplica_cbs, aplica_is, perc_reducao,        lc_referencia, vigencia_inicio, ativo   FROM trib_regime_especial (NOLOCK)";

        public TribRegimeEspecialDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        // --- helpers
        private static SqlParameter Add(SqlParameterCollection p, string name, SqlDbType type, object value,
                                        int size = 0, byte precision = 0, byte scale = 0)
        {
            // A size is given only when it is positive, so fixed-width types such as Bit, Int,
            // Date and Decimal are added without one.
            SqlParameter prm;
            if (size > 0) prm = p.Add(name, type, size);
            else prm = p.Add(name, type);

            // Precision and scale are applied together and only when precision is positive; a
            // scale passed alone is ignored.
            if (precision > 0)
            {
                prm.Precision = precision;
                prm.Scale = scale;
            }

            // A null value becomes DBNull.Value so SQL receives NULL instead of the parameter
            // being treated as not supplied.
            prm.Value = value ?? DBNull.Value;
            return prm;
        }

        /// <summary>
        /// Returns the regime_especial_id of the first row whose codigo matches, or 0 when none
        /// does, so callers must treat 0 as not found. It reuses the full base SELECT but reads
        /// only ordinal 0.
        /// </summary>
        public int LocalizarIdPorCodigo(string codigo)
        {
            var iRecordKey = 0;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE codigo=@codigo";
                    Add(cmd.Parameters, "@codigo", SqlDbType.VarChar, codigo, 30);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            iRecordKey = reader.GetInt32(0); // regime_especial_id
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return iRecordKey;
        }

        public POJOS.TribRegimeEspecial InserirRegistro(POJOS.TribRegimeEspecial model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The batch inserts the row and then stores SCOPE_IDENTITY() in the @id output
                    // parameter, which gives the identity generated by this insert in this scope
                    // rather than one produced by a trigger or another session.
                    cmd.CommandText = @"INSERT INTO trib_regime_especial  (codigo, nome, tipo, descricao, aplica_ibs, aplica_cbs, aplica_is,   perc_reducao, lc_referencia, vigencia_inicio, ativo) VALUES  (@codigo, @nome, @tipo, @descricao, @aplica_ibs, @aplica_cbs, @aplica_is,   @perc_reducao, @lc_referencia, @vigencia_inicio, @ativo) ; SET @id = SCOPE_IDENTITY();";

                    Add(cmd.Parameters, "@codigo", SqlDbType.VarChar, model.Codigo, 30);
                    Add(cmd.Parameters, "@nome", SqlDbType.VarChar, model.Nome, 120);
                    Add(cmd.Parameters, "@tipo", SqlDbType.VarChar, model.Tipo, 30);
                    Add(cmd.Parameters, "@descricao", SqlDbType.NVarChar, model.Descricao, 1000);
                    Add(cmd.Parameters, "@aplica_ibs", SqlDbType.Bit, model.AplicaIbs);
                    Add(cmd.Parameters, "@aplica_cbs", SqlDbType.Bit, model.AplicaCbs);
                    Add(cmd.Parameters, "@aplica_is", SqlDbType.Bit, model.AplicaIs);
                    // Add is called without precision, so Precision 6 and Scale 2 are set
                    // afterwards on the returned parameter, allowing values up to 9999.99.
                    var prmPct = Add(cmd.Parameters, "@perc_reducao", SqlDbType.Decimal, (object)model.PercReducao ?? DBNull.Value); prmPct.Precision = 6; prmPct.Scale = 2;
                    Add(cmd.Parameters, "@lc_referencia", SqlDbType.VarChar, model.LcReferencia, 200);
                    Add(cmd.Parameters, "@vigencia_inicio", SqlDbType.Date, (object)model.VigenciaInicio ?? DBNull.Value);
                    Add(cmd.Parameters, "@ativo", SqlDbType.Bit, model.Ativo);

                    // Declared Output and given no input value; once ExecuteNonQuery returns, its
                    // Value holds the new identity.
                    var pId = cmd.Parameters.Add("@id", SqlDbType.Int); pId.Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // The same model instance is returned with its key filled in, and later calls
                    // to AtualizarRegistro and ExcluirRegistro rely on that key.
                    model.RegimeEspecialId = Convert.ToInt32(pId.Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TribRegimeEspecialDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Rewrites every column except the key, including codigo, for the row whose
        /// regime_especial_id equals model.RegimeEspecialId. It returns normally even when no row
        /// matches, and failures are logged through MsgErroException.GeraMsgException and rethrown.
        /// </summary>
        public void AtualizarRegistro(POJOS.TribRegimeEspecial model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"UPDATE trib_regime_especial SET   codigo=@codigo, nome=@nome, tipo=@tipo, descricao=@descricao,   aplica_ibs=@aplica_ibs, aplica_cbs=@aplica_cbs, aplica_is=@aplica_is,   perc_reducao=@perc_reducao, lc_referencia=@lc_referencia,   vigencia_inicio=@vigencia_inicio, ativo=@ativo WHERE regime_especial_id=@id";

                    Add(cmd.Parameters, "@codigo", SqlDbType.VarChar, model.Codigo, 30);
                    Add(cmd.Parameters, "@nome", SqlDbType.VarChar, model.Nome, 120);
                    Add(cmd.Parameters, "@tipo", SqlDbType.VarChar, model.Tipo, 30);
                    Add(cmd.Parameters, "@descricao", SqlDbType.NVarChar, model.Descricao, 1000);
                    Add(cmd.Parameters, "@aplica_ibs", SqlDbType.Bit, model.AplicaIbs);
                    Add(cmd.Parameters, "@aplica_cbs", SqlDbType.Bit, model.AplicaCbs);
                    Add(cmd.Parameters, "@aplica_is", SqlDbType.Bit, model.AplicaIs);
                    var prmPct = Add(cmd.Parameters, "@perc_reducao", SqlDbType.Decimal, (object)model.PercReducao ?? DBNull.Value); prmPct.Precision = 6; prmPct.Scale = 2;
                    Add(cmd.Parameters, "@lc_referencia", SqlDbType.VarChar, model.LcReferencia, 200);
                    Add(cmd.Parameters, "@vigencia_inicio", SqlDbType.Date, (object)model.VigenciaInicio ?? DBNull.Value);
                    Add(cmd.Parameters, "@ativo", SqlDbType.Bit, model.Ativo);
                    Add(cmd.Parameters, "@id", SqlDbType.Int, model.RegimeEspecialId);

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TribRegimeEspecialDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by RegimeEspecialId and returns true only when a row was removed, false when the
        /// id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(POJOS.TribRegimeEspecial model)
        {
            var resultado = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM trib_regime_especial WHERE regime_especial_id=@id";
                    Add(cmd.Parameters, "@id", SqlDbType.Int, model.RegimeEspecialId);
                    resultado = cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }

        /// <summary>
        /// Looks up by the numeric id in Keys[0]; extra keys are ignored, an empty Keys array
        /// throws before the query, and null is returned when no row matches.
        /// </summary>
        public POJOS.TribRegimeEspecial LocalizarRegistro(params object[] Keys)
        {
            POJOS.TribRegimeEspecial model = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE regime_especial_id=@id";
                    Add(cmd.Parameters, "@id", SqlDbType.Int, Keys[0]);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // codigo, nome, tipo and the four bit columns are read without NULL
                            // checks, so they must never be NULL; descricao, perc_reducao,
                            // lc_referencia and vigencia_inicio map a NULL to a null property.
                            model = new POJOS.TribRegimeEspecial
                            {
                                RegimeEspecialId = reader.GetInt32(0),
                                Codigo = reader.GetString(1),
                                Nome = reader.GetString(2),
                                Tipo = reader.GetString(3),
                                Descricao = reader.IsDBNull(4) ? null : reader.GetString(4),
                                AplicaIbs = reader.GetBoolean(5),
                                AplicaCbs = reader.GetBoolean(6),
                                AplicaIs = reader.GetBoolean(7),
                                PercReducao = reader.IsDBNull(8) ? (Nullable<decimal>)null : reader.GetDecimal(8),
                                LcReferencia = reader.IsDBNull(9) ? null : reader.GetString(9),
                                VigenciaInicio = reader.IsDBNull(10) ? (Nullable<DateTime>)null : reader.GetDateTime(10),
                                Ativo = reader.GetBoolean(11)
                            };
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
        /// Streams rows lazily like the other iterators: the query runs only when enumeration
        /// begins and keeps its reader open on the connection until enumeration ends. A null or
        /// blank cWHERE returns the whole table; any other text follows a space, so "WHERE ativo =
        /// 1" yields only rows whose ativo is 1. Rows are mapped exactly as in LocalizarRegistro.
        /// </summary>
        public IEnumerable<POJOS.TribRegimeEspecial> TodosRegistros(string cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.IsNullOrWhiteSpace(cWHERE) ? sSqlPadrao : sSqlPadrao + " " + cWHERE;
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        yield return new POJOS.TribRegimeEspecial
                        {
                            RegimeEspecialId = r.GetInt32(0),
                            Codigo = r.GetString(1),
                            Nome = r.GetString(2),
                            Tipo = r.GetString(3),
                            Descricao = r.IsDBNull(4) ? null : r.GetString(4),
                            AplicaIbs = r.GetBoolean(5),
                            AplicaCbs = r.GetBoolean(6),
                            AplicaIs = r.GetBoolean(7),
                            PercReducao = r.IsDBNull(8) ? (Nullable<decimal>)null : r.GetDecimal(8),
                            LcReferencia = r.IsDBNull(9) ? null : r.GetString(9),
                            VigenciaInicio = r.IsDBNull(10) ? (Nullable<DateTime>)null : r.GetDateTime(10),
                            Ativo = r.GetBoolean(11)
                        };
                    }
                }
            }
        }

        public void Dispose()
        {
            // The connection is injected and owned outside of the DAO, so we do not dispose it here.
        }
    }
}
