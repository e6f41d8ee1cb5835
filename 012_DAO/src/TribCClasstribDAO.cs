/*
 * Maps rows of the trib_cclasstrib table to and from POJOS.TribCClasstrib objects over a
 * SqlConnection supplied by the caller. Insert, update and delete each build a parameterized
 * command, run it, and dispose it before returning. Every lookup and listing starts from the
 * shared column list in sSqlPadrao and appends its own filter. Each row is turned into an object
 * by the positional reader Ler. Errors in insert and update are reported through MsgErroException
 * and then rethrown, so callers still see the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Implements the generic IDao contract for TribCClasstrib and holds no state besides the
    /// connection and the base query, so one instance can be reused for many calls on the same
    /// connection.
    /// </summary>
    public class TribCClasstribDAO : IDao<POJOS.TribCClasstrib>, IDisposable
    {
        /// <summary>
        /// Every command is created from this connection and it is never opened or closed here. It
        /// must already be open before calling the methods that use ExecuteNonQuery or
        /// ExecuteReader.
        /// </summary>
        private readonly SqlConnection _connection;
        /// <summary>
        /// Base SELECT with 30 columns in a fixed order that Ler reads by ordinal (0 =
        /// cclasstrib_id … 29 = indNFSe). Adding, removing or reordering a column here requires the
        /// same change in Ler. The NOLOCK hint reads without shared locks, so results can include
        /// uncommitted changes. There is no WHERE clause, so each caller appends its own filter.
        /// </summary>
        private readonly string sSqlPadrao = @"SELECT cclasstrib_id, cst_codigo, cst_descricao, cclasstrib_codigo, cclasstrib_nome, cclasstrib_desc,        lc_referencia, tipo_aliquota, pred_ibs, pred_cbs, ind_trib_regular, ind_credito_pres,        ind_mono, ind_mono_reten, ind_mono_ret, ind_mono_dif, credito_para,        vigencia_inicio, vigencia_fim, data_atualizacao, criado_em,        indNFe, indNFCe, indCTe, indCteOS, indBPe, indBPeTM, indNF3e, indNFCom, indNFSe   FROM trib_cclasstrib (NOLOCK)";

        public TribCClasstribDAO(SqlConnection connection)
        {
            // A null connection is rejected at construction so later calls fail early instead of
            // on the first CreateCommand.
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        /// Inserts the model, then writes the new identity back into model.cclasstrib_id and
        /// returns the same instance. criado_em is not part of the column list, so whatever the
        /// model holds for it is not sent.
        /// </summary>
        public POJOS.TribCClasstrib InserirRegistro(POJOS.TribCClasstrib model)
        {
            try
            {
                using (var m_cmd = _connection.CreateCommand())
                {
                    m_cmd.CommandType = CommandType.Text;
                    // Both statements run in one batch, so SCOPE_IDENTITY returns the identity
                    // generated by this INSERT in this scope. That value is handed back through
                    // the @new_id output parameter.
                    m_cmd.CommandText =
                        @"INSERT INTO trib_cclasstrib (cst_codigo, cst_descricao, cclasstrib_codigo, cclasstrib_nome, cclasstrib_desc,  lc_referencia, tipo_aliquota, pred_ibs, pred_cbs, ind_trib_regular, ind_credito_pres,  ind_mono, ind_mono_reten, ind_mono_ret, ind_mono_dif, credito_para,  vigencia_inicio, vigencia_fim, data_atualizacao,  indNFe, indNFCe, indCTe, indCteOS, indBPe, indBPeTM, indNF3e, indNFCom, indNFSe) VALUES (@cst_codigo, @cst_descricao, @cclasstrib_codigo, @cclasstrib_nome, @cclasstrib_desc,  @lc_referencia, @tipo_aliquota, @pred_ibs, @pred_cbs, @ind_trib_regular, @ind_credito_pres,  @ind_mono, @ind_mono_reten, @ind_mono_ret, @ind_mono_dif, @credito_para,  @vigencia_inicio, @vigencia_fim, @data_atualizacao, @indNFe, @indNFCe, @indCTe, @indCteOS, @indBPe, @indBPeTM, @indNF3e, @indNFCom, @indNFSe ); SET @new_id = SCOPE_IDENTITY();";

                    // Obrigatórios
                    m_cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = model.cst_codigo;

                    // Opcionais
                    m_cmd.Parameters.Add("@cst_descricao", SqlDbType.VarChar, 250).Value = (object)model.cst_descricao ?? DBNull.Value;

                    // *** Campos obrigatórios no schema ***
                    m_cmd.Parameters.Add("@cclasstrib_codigo", SqlDbType.VarChar, 20).Value = model.cclasstrib_codigo;

                    // Nullable fields use the pattern (object)value ?? DBNull.Value because a null
                    // parameter Value is not sent as SQL NULL. cst_codigo and cclasstrib_codigo
                    // above skip this conversion, so the model must supply them.
                    m_cmd.Parameters.Add("@cclasstrib_nome", SqlDbType.VarChar, 250).Value = (object)model.cclasstrib_nome ?? DBNull.Value;
                    m_cmd.Parameters.Add("@cclasstrib_desc", SqlDbType.VarChar, 1000).Value = (object)model.cclasstrib_desc ?? DBNull.Value;

                    m_cmd.Parameters.Add("@lc_referencia", SqlDbType.VarChar, 200).Value = (object)model.lc_referencia ?? DBNull.Value;
                    m_cmd.Parameters.Add("@tipo_aliquota", SqlDbType.VarChar, 50).Value = (object)model.tipo_aliquota ?? DBNull.Value;

                    // Sent as decimal(10,4), which allows at most six integer digits and four
                    // decimal places, for example 999999.9999.
                    m_cmd.Parameters.Add("@pred_ibs", SqlDbType.Decimal).Value = (object)model.pred_ibs ?? DBNull.Value;
                    m_cmd.Parameters["@pred_ibs"].Precision = 10; m_cmd.Parameters["@pred_ibs"].Scale = 4;

                    m_cmd.Parameters.Add("@pred_cbs", SqlDbType.Decimal).Value = (object)model.pred_cbs ?? DBNull.Value;
                    m_cmd.Parameters["@pred_cbs"].Precision = 10; m_cmd.Parameters["@pred_cbs"].Scale = 4;

                    // These six bit flags are nullable on the model. A null flag is stored as
                    // NULL, but Ler turns NULL back into false.
                    m_cmd.Parameters.Add("@ind_trib_regular", SqlDbType.Bit).Value = (object)model.ind_trib_regular ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_credito_pres", SqlDbType.Bit).Value = (object)model.ind_credito_pres ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono", SqlDbType.Bit).Value = (object)model.ind_mono ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono_reten", SqlDbType.Bit).Value = (object)model.ind_mono_reten ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono_ret", SqlDbType.Bit).Value = (object)model.ind_mono_ret ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono_dif", SqlDbType.Bit).Value = (object)model.ind_mono_dif ?? DBNull.Value;

                    m_cmd.Parameters.Add("@credito_para", SqlDbType.VarChar, 100).Value = (object)model.credito_para ?? DBNull.Value;

                    // Sent as SqlDbType.Date, so any time-of-day part of the DateTime values is
                    // not kept in these columns.
                    m_cmd.Parameters.Add("@vigencia_inicio", SqlDbType.Date).Value = (object)model.vigencia_inicio ?? DBNull.Value;
                    m_cmd.Parameters.Add("@vigencia_fim", SqlDbType.Date).Value = (object)model.vigencia_fim ?? DBNull.Value;
                    m_cmd.Parameters.Add("@data_atualizacao", SqlDbType.Date).Value = (object)model.data_atualizacao ?? DBNull.Value;

                    // The usage flags are sent as TinyInt, while Ler reads the same columns with
                    // GetBoolean.
                    m_cmd.Parameters.Add("@indNFe", SqlDbType.TinyInt).Value = (object)model.indNFe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNFCe", SqlDbType.TinyInt).Value = (object)model.indNFCe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indCTe", SqlDbType.TinyInt).Value = (object)model.indCTe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indCteOS", SqlDbType.TinyInt).Value = (object)model.indCteOS ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indBPe", SqlDbType.TinyInt).Value = (object)model.indBPe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indBPeTM", SqlDbType.TinyInt).Value = (object)model.indBPeTM ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNF3e", SqlDbType.TinyInt).Value = (object)model.indNF3e ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNFCom", SqlDbType.TinyInt).Value = (object)model.indNFCom ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNFSe", SqlDbType.TinyInt).Value = (object)model.indNFSe ?? DBNull.Value;


                    // Receives the SCOPE_IDENTITY value. Its BigInt type matches the Int64 that
                    // Ler reads for cclasstrib_id.
                    var outId = m_cmd.Parameters.Add("@new_id", SqlDbType.BigInt);
                    outId.Direction = ParameterDirection.Output;

                    m_cmd.ExecuteNonQuery();
                    // Convert.ToInt64 throws InvalidCastException if the output value is DBNull,
                    // so the model id is set only when an identity was produced.
                    model.cclasstrib_id = Convert.ToInt64(outId.Value);
                }
            }
            catch (Exception ex)
            {
                // The method name and the exception message are passed on for reporting. The bare
                // throw that follows keeps the original exception and stack trace for the caller.
                MsgErroException.GeraMsgException("Metodo : TribCClasstribDAO.InserirRegistro\nErro: " + ex.Message);
                throw;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row whose cclasstrib_id matches the model. If no
        /// row matches, nothing changes and no error is raised, because the affected-row count is
        /// ignored. criado_em is not part of the SET list.
        /// </summary>
        public void AtualizarRegistro(POJOS.TribCClasstrib model)
        {
            try
            {
                using (var m_cmd = _connection.CreateCommand())
                {
                    m_cmd.CommandType = CommandType.Text;
                    m_cmd.CommandText =
                        @"UPDATE trib_cclasstrib SET  cst_codigo=@cst_codigo, cst_descricao=@cst_descricao,  cclasstrib_codigo=@cclasstrib_codigo, cclasstrib_nome=@cclasstrib_nome, cclasstrib_desc=@cclasstrib_desc,  lc_referencia=@lc_referencia, tipo_aliquota=@tipo_aliquota, pred_ibs=@pred_ibs, pred_cbs=@pred_cbs,  ind_trib_regular=@ind_trib_regular, ind_credito_pres=@ind_credito_pres, ind_mono=@ind_mono, ind_mono_reten=@ind_mono_reten,  ind_mono_ret=@ind_mono_ret, ind_mono_dif=@ind_mono_dif, credito_para=@credito_para,  indNFe=@indNFe, indNFCe=@indNFCe, indCTe=@indCTe, indCteOS=@indCteOS, indBPe=@indBPe, indBPeTM=@indBPeTM, indNF3e=@indNF3e, indNFCom=@indNFCom, indNFSe=@indNFSe,  vigencia_inicio=@vigencia_inicio, vigencia_fim=@vigencia_fim, data_atualizacao=@data_atualizacao WHERE cclasstrib_id=@cclasstrib_id";

                    // Parameters are bound by name, so their order here does not need to follow
                    // the order of the SET list in the SQL text.
                    m_cmd.Parameters.Add("@cclasstrib_id", SqlDbType.BigInt).Value = model.cclasstrib_id;
                    m_cmd.Parameters.Add("@indNFe", SqlDbType.TinyInt).Value = (object)model.indNFe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNFCe", SqlDbType.TinyInt).Value = (object)model.indNFCe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indCTe", SqlDbType.TinyInt).Value = (object)model.indCTe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indCteOS", SqlDbType.TinyInt).Value = (object)model.indCteOS ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indBPe", SqlDbType.TinyInt).Value = (object)model.indBPe ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indBPeTM", SqlDbType.TinyInt).Value = (object)model.indBPeTM ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNF3e", SqlDbType.TinyInt).Value = (object)model.indNF3e ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNFCom", SqlDbType.TinyInt).Value = (object)model.indNFCom ?? DBNull.Value;
                    m_cmd.Parameters.Add("@indNFSe", SqlDbType.TinyInt).Value = (object)model.indNFSe ?? DBNull.Value;

                    // As in the insert, the two code columns are assigned directly without the
                    // DBNull conversion.
                    m_cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = model.cst_codigo;

                    m_cmd.Parameters.Add("@cst_descricao", SqlDbType.VarChar, 250).Value = (object)model.cst_descricao ?? DBNull.Value;

                    m_cmd.Parameters.Add("@cclasstrib_codigo", SqlDbType.VarChar, 20).Value = model.cclasstrib_codigo;

                    m_cmd.Parameters.Add("@cclasstrib_nome", SqlDbType.VarChar, 250).Value = (object)model.cclasstrib_nome ?? DBNull.Value;
                    m_cmd.Parameters.Add("@cclasstrib_desc", SqlDbType.VarChar, 1000).Value = (object)model.cclasstrib_desc ?? DBNull.Value;

                    m_cmd.Parameters.Add("@lc_referencia", SqlDbType.VarChar, 200).Value = (object)model.lc_referencia ?? DBNull.Value;
                    m_cmd.Parameters.Add("@tipo_aliquota", SqlDbType.VarChar, 50).Value = (object)model.tipo_aliquota ?? DBNull.Value;

                    m_cmd.Parameters.Add("@pred_ibs", SqlDbType.Decimal).Value = (object)model.pred_ibs ?? DBNull.Value;
                    m_cmd.Parameters["@pred_ibs"].Precision = 10; m_cmd.Parameters["@pred_ibs"].Scale = 4;

                    m_cmd.Parameters.Add("@pred_cbs", SqlDbType.Decimal).Value = (object)model.pred_cbs ?? DBNull.Value;
                    m_cmd.Parameters["@pred_cbs"].Precision = 10; m_cmd.Parameters["@pred_cbs"].Scale = 4;

                    m_cmd.Parameters.Add("@ind_trib_regular", SqlDbType.Bit).Value = (object)model.ind_trib_regular ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_credito_pres", SqlDbType.Bit).Value = (object)model.ind_credito_pres ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono", SqlDbType.Bit).Value = (object)model.ind_mono ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono_reten", SqlDbType.Bit).Value = (object)model.ind_mono_reten ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono_ret", SqlDbType.Bit).Value = (object)model.ind_mono_ret ?? DBNull.Value;
                    m_cmd.Parameters.Add("@ind_mono_dif", SqlDbType.Bit).Value = (object)model.ind_mono_dif ?? DBNull.Value;

                    m_cmd.Parameters.Add("@credito_para", SqlDbType.VarChar, 100).Value = (object)model.credito_para ?? DBNull.Value;

                    m_cmd.Parameters.Add("@vigencia_inicio", SqlDbType.Date).Value = (object)model.vigencia_inicio ?? DBNull.Value;
                    m_cmd.Parameters.Add("@vigencia_fim", SqlDbType.Date).Value = (object)model.vigencia_fim ?? DBNull.Value;
                    m_cmd.Parameters.Add("@data_atualizacao", SqlDbType.Date).Value = (object)model.data_atualizacao ?? DBNull.Value;

                    // The affected-row count is discarded, so this method gives no signal about
                    // whether the id existed.
                    m_cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TribCClasstribDAO.AtualizarRegistro\nErro: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Deletes by model.cclasstrib_id only and reports whether at least one row was removed. An
        /// id that is not in the table returns false rather than throwing.
        /// </summary>
        public bool ExcluirRegistro(POJOS.TribCClasstrib model)
        {
            bool done = false;
            try
            {
                using (var m_cmd = _connection.CreateCommand())
                {
                    m_cmd.CommandType = CommandType.Text;
                    m_cmd.CommandText = "DELETE FROM trib_cclasstrib WHERE cclasstrib_id=@id";
                    m_cmd.Parameters.Add("@id", SqlDbType.BigInt).Value = model.cclasstrib_id;
                    done = m_cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception)
            {
                // No logging happens here, unlike insert and update. The exception reaches the
                // caller unchanged.
                throw;
            }
            return done;
        }

        /// <summary>
        /// Lookup through the IDao contract. Keys[0] must be the cclasstrib code and Keys[1] the
        /// CST code, which is the reverse of the parameter order in LocalizarPorChave. Passing
        /// fewer than two keys throws IndexOutOfRangeException before any query runs.
        /// </summary>
        public POJOS.TribCClasstrib LocalizarRegistro(params object[] Keys)
        {
            POJOS.TribCClasstrib obj = null;
            try
            {
                using (var m_cmd = _connection.CreateCommand())
                {
                    m_cmd.CommandType = CommandType.Text;
                    m_cmd.CommandText = sSqlPadrao+ " WHERE cclasstrib_codigo = @id and cst_codigo=@cst";
                    // NVarChar parameters given without a size take their length from the value
                    // passed in.
                    m_cmd.Parameters.Add("@id", SqlDbType.NVarChar).Value = Keys[0];
                    m_cmd.Parameters.Add("@cst", SqlDbType.NVarChar).Value = Keys[1];
                    using (var reader = m_cmd.ExecuteReader())
                    {
                        // Only the first matching row is mapped. If no row matches, null is
                        // returned.
                        if (reader.Read()) obj = Ler(reader);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return obj;
        }

        /// <summary>
        /// Same filter as LocalizarRegistro but with typed string arguments in the order CST, then
        /// cclasstrib. It has no try/catch, so exceptions propagate without the error message step.
        /// </summary>
        public POJOS.TribCClasstrib LocalizarPorChave(string cstCodigo, string cclasstribCodigo)
        {
            POJOS.TribCClasstrib obj = null;
            using (var m_cmd = _connection.CreateCommand())
            {
                m_cmd.CommandType = CommandType.Text;
                m_cmd.CommandText = sSqlPadrao + " WHERE cst_codigo=@cst AND cclasstrib_codigo=@clas";
                m_cmd.Parameters.Add("@cst", SqlDbType.VarChar, 10).Value = cstCodigo;
                m_cmd.Parameters.Add("@clas", SqlDbType.VarChar, 20).Value = cclasstribCodigo;
                using (var reader = m_cmd.ExecuteReader())
                {
                    if (reader.Read()) obj = Ler(reader);
                }
            }
            return obj;
        }

        /// <summary>
        /// cWHERE is appended verbatim after a single space, so it must include its own keyword.
        /// For example, "WHERE cst_codigo = '000'" or "ORDER BY cclasstrib_codigo" both work. A
        /// null or blank value returns the whole table.
        /// </summary>
        public IEnumerable<POJOS.TribCClasstrib> TodosRegistros(string cWHERE)
        {
            // Because this is an iterator, the query runs only when enumeration starts. The reader
            // and command stay open until enumeration finishes or the enumerator is disposed.
            // Another reader on the same connection during that time fails unless the connection
            // allows multiple active result sets.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = string.IsNullOrWhiteSpace(cWHERE) ? sSqlPadrao : sSqlPadrao + " " + cWHERE;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        yield return Ler(reader);
                }
            }
        }

        /// <summary>
        /// Reads columns strictly by position, advancing i after each one, so it only works with
        /// the column order of sSqlPadrao. cclasstrib_id, cst_codigo and cclasstrib_codigo are read
        /// without a null check.
        /// </summary>
        private static POJOS.TribCClasstrib Ler(SqlDataReader reader)
        {
            var obj = new POJOS.TribCClasstrib();
            int i = 0;
            obj.cclasstrib_id = reader.GetInt64(i++);
            obj.cst_codigo = reader.GetString(i++);
            obj.cst_descricao = reader.IsDBNull(i) ? null : reader.GetString(i); i++;
            obj.cclasstrib_codigo = reader.GetString(i++);
            obj.cclasstrib_nome = reader.IsDBNull(i) ? null : reader.GetString(i); i++;
            obj.cclasstrib_desc = reader.IsDBNull(i) ? null : reader.GetString(i); i++;
            obj.lc_referencia = reader.IsDBNull(i) ? null : reader.GetString(i); i++;
            obj.tipo_aliquota = reader.IsDBNull(i) ? null : reader.GetString(i); i++;
            // A NULL reduction is returned as 0.0000 rather than null. The object therefore cannot
            // tell a missing value from an explicit zero.
            obj.pred_ibs = reader.IsDBNull(i) ? (decimal?)0.0000m : reader.GetDecimal(i); i++;
            obj.pred_cbs = reader.IsDBNull(i) ? (decimal?)0.0000m : reader.GetDecimal(i); i++;
            // NULL bit columns become false here, even though the insert and update methods can
            // store NULL for them.
            obj.ind_trib_regular = reader.IsDBNull(i) ? false : reader.GetBoolean(i); i++;
            obj.ind_credito_pres = reader.IsDBNull(i) ? false : reader.GetBoolean(i); i++;
            obj.ind_mono = reader.IsDBNull(i) ? false : reader.GetBoolean(i); i++;
            obj.ind_mono_reten = reader.IsDBNull(i) ? false : reader.GetBoolean(i); i++;
            obj.ind_mono_ret = reader.IsDBNull(i) ? false : reader.GetBoolean(i); i++;
            obj.ind_mono_dif = reader.IsDBNull(i) ? false : reader.GetBoolean(i); i++;
            // Unlike the other optional text columns, which stay null, a NULL credito_para becomes
            // an empty string.
            obj.credito_para = reader.IsDBNull(i) ? "" : reader.GetString(i); i++;
            obj.vigencia_inicio = reader.IsDBNull(i) ? (DateTime?)null : reader.GetDateTime(i); i++;
            obj.vigencia_fim = reader.IsDBNull(i) ? (DateTime?)null : reader.GetDateTime(i); i++;
            obj.data_atualizacao = reader.IsDBNull(i) ? (DateTime?)null : reader.GetDateTime(i); i++;
            obj.criado_em = reader.IsDBNull(i) ? (DateTime?)null : reader.GetDateTime(i); i++;

            // NOVOS FLAGS USO
            obj.indNFe = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indNFCe = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indCTe = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indCteOS = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indBPe = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indBPeTM = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indNF3e = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            obj.indNFCom = !reader.IsDBNull(i) && reader.GetBoolean(i); i++;
            // The last column (index 29) has no i++ because nothing is read after it.
            obj.indNFSe = !reader.IsDBNull(i) && reader.GetBoolean(i);

            return obj;
        }

        /// <summary>
        /// Runs the given SQL text as is and buffers the whole result into a new DataTable.
        /// SqlDataAdapter.Fill opens a closed connection for the call and closes it again
        /// afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                using (var adapter = new SqlDataAdapter(command))
                {
                    var table = new DataTable();
                    adapter.Fill(table);
                    return table;
                }
            }
        }

        /// <summary>
        /// Disposing the DAO releases nothing, because every command and reader is already disposed
        /// inside the method that created it.
        /// </summary>
        public void Dispose()
        {
            // O SqlConnection não é de propriedade deste DAO, portanto não o fechamos aqui.
        }
    }
}
