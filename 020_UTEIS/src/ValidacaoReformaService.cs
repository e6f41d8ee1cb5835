/*
 * Checks invoice items against tax tables in SQL Server before they are saved, gathering messages
 * into a ValidacaoResult's Errors and Warnings lists. ValidateItemReforma checks required fields,
 * then CST/cClassTrib consistency (through a stored procedure when the database has it, otherwise
 * through direct table lookups), then the NCM treatment returned by a table-valued function.
 * ValidateNotaReforma loads every item of one invoice and runs the item check on each, prefixing
 * the messages with the item number. All commands run on the connection passed in; the service
 * never opens, closes or disposes it. ReformaValidationGate wraps the item check with optional
 * zero-rate correction and message boxes for the operator.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace UTEIS
{
    /// <summary>
    /// Camada de validação da Reforma Tributária (EC 132/2023, LC 214/2025).
    /// Uso: instanciar com a SqlConnection já aberta no ponto de gravação do item.
    /// </summary>
    public class ValidacaoReformaService : IDisposable
    {
        /// <summary>
        /// Borrowed connection: every command is created on it and Dispose leaves it alone, so it
        /// has to stay open for as long as the service is used.
        /// </summary>
        private readonly SqlConnection _cn;

        public ValidacaoReformaService(SqlConnection cn)
        {
            if (cn == null) throw new ArgumentNullException(nameof(cn));
            _cn = cn;
        }

        // -------------------------------------------------------------
        // 1) Validação de UM item antes de gravar em nf_saida_itens
        // -------------------------------------------------------------
        public ValidacaoResult ValidateItemReforma(NfItemContext ctx)
        {
            if (ctx == null) throw new ArgumentNullException(nameof(ctx));
            var r = new ValidacaoResult();

            // (a) Campos mínimos
            if (string.IsNullOrWhiteSpace(ctx.cst_codigo))
                r.Errors.Add("CST do item não informado.");
            if (string.IsNullOrWhiteSpace(ctx.cclasstrib_codigo))
                r.Errors.Add("cClassTrib (classificação) do item não informado.");
            if (string.IsNullOrWhiteSpace(ctx.ncm))
                r.Errors.Add("NCM do item não informado.");

            // Returns before any database work when r.Ok is false.
            if (!r.Ok) return r;

            // (b) Consistência CST x cClassTrib (usa a SP, se existir no banco)
            if (ProcedureExists("dbo.sp_validar_cst_cclasstrib"))
            {
                string msg = CallSpValidarCstCClassTrib(ctx);
                if (!string.IsNullOrEmpty(msg))
                {
                    // Each non-blank line of the procedure's text is sorted by prefix: a line
                    // starting with ERRO in any case becomes an error, and every other line,
                    // WARN-prefixed or not, becomes a warning. For example, "erro: CST" goes to
                    // Errors and "info x" goes to Warnings.
                    foreach (var linha in msg.Replace("\r", "").Split('\n'))
                    {
                        var l = linha.Trim();
                        if (l.Length == 0) continue;
                        if (l.StartsWith("ERRO", StringComparison.OrdinalIgnoreCase)) r.Errors.Add(l);
                        else if (l.StartsWith("WARN", StringComparison.OrdinalIgnoreCase)) r.Warnings.Add(l);
                        else r.Warnings.Add(l);
                    }
                }
            }
            else
            {
                // fallback: pelo menos checa existência na trib_cst
                if (!CstExiste(ctx.cst_codigo))
                    r.Errors.Add("CST inexistente em trib_cst: " + ctx.cst_codigo);
                // Both lookups run even when the CST is unknown, so such an item gets two errors.
                // SQL failures here and in the procedure branch are not caught and reach the
                // caller.
                if (!CClassTribVigente(ctx.cst_codigo, ctx.cclasstrib_codigo, ctx.emissao_data))
                    r.Errors.Add("cClassTrib não encontrada/vigente para o CST " + ctx.cst_codigo + " na data " + ctx.emissao_data.ToString("yyyy-MM-dd") + ".");
            }

            // (c) NCM x tratamento (alíquota zero implícito / redução / onerado)
            try
            {
                using (var cmd = _cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // TOP 1 keeps only the first row; when the function returns no row, the Regra
                    // fields are not assigned and no NCM rule is checked.
                    cmd.CommandText = "SELECT TOP 1 tratamento, perc_reducao, aplica_ibs, aplica_cbs, base_legal, descricao_curta " +
                                      "FROM dbo.fn_trib_ncm_resolver(@ncm, @dt);";
                    cmd.Parameters.Add("@ncm", SqlDbType.VarChar, 20).Value = ctx.ncm;
                    cmd.Parameters.Add("@dt", SqlDbType.Date).Value = ctx.emissao_data;

                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            // Ordinals 0 to 5 follow the SELECT list order; each NULL column
                            // becomes a null value.
                            r.RegraTratamento = rd.IsDBNull(0) ? (string)null : rd.GetString(0);
                            r.RegraPercReducao = rd.IsDBNull(1) ? (decimal?)null : rd.GetDecimal(1);
                            r.RegraAplicaIBS = rd.IsDBNull(2) ? (bool?)null : rd.GetBoolean(2);
                            r.RegraAplicaCBS = rd.IsDBNull(3) ? (bool?)null : rd.GetBoolean(3);
                            r.RegraBaseLegal = rd.IsDBNull(4) ? (string)null : rd.GetString(4);
                            r.RegraDescricao = rd.IsDBNull(5) ? (string)null : rd.GetString(5);
                        }
                    }
                }

                // Alíquota "zero" implícita no NCM mas item trouxe alíquota > 0?
                if (string.Equals(r.RegraTratamento, "ZERO", StringComparison.OrdinalIgnoreCase))
                {
                    // A ZERO treatment is enforced only for taxes whose flag is true; a null flag
                    // counts as not applying.
                    bool usuartZero = r.RegraAplicaIBS == true || r.RegraAplicaCBS == true;
                    if (usuartZero)
                    {
                        // A null item rate counts as 0, so only a positive rate fails: with IBS
                        // applying, ibs_aliquota 0.5 adds an error, while null or 0 passes.
                        if (r.RegraAplicaIBS == true && ctx.ibs_aliquota.GetValueOrDefault() > 0m)
                            r.Errors.Add("NCM em alíquota ZERO para IBS (" + Safe(r.RegraBaseLegal) + ") mas o item tem IBS_aliquota > 0.");
                        if (r.RegraAplicaCBS == true && ctx.cbs_aliquota.GetValueOrDefault() > 0m)
                            r.Errors.Add("NCM em alíquota ZERO para CBS (" + Safe(r.RegraBaseLegal) + ") mas o item tem CBS_aliquota > 0.");
                    }
                }
                else if (string.Equals(r.RegraTratamento, "RED", StringComparison.OrdinalIgnoreCase))
                {
                    // A reduction is only reported as a warning; the item's rates are not compared
                    // with perc_reducao.
                    r.Warnings.Add("NCM com tratamento de REDUÇÃO" +
                                   (r.RegraPercReducao.HasValue ? " (" + r.RegraPercReducao.Value + "%)" : "") +
                                   ". Verifique se a cClassTrib/benefício aplicado implementa a redução. Base legal: " +
                                   Safe(r.RegraBaseLegal) + ".");
                }
            }
            catch (SqlException ex)
            {
                // Only SQL errors from the NCM step are downgraded to a warning, so a missing
                // function or table does not block the item.
                r.Warnings.Add("Validação por NCM não executada: " + ex.Message);
            }

            return r;
        }

        // -------------------------------------------------------------
        // 2) Validação da NOTA inteira (todos os itens)
        // -------------------------------------------------------------
        public ValidacaoResult ValidateNotaReforma(long nfId)
        {
            var r = new ValidacaoResult();

            // An invoice with no items yields a result with empty lists.
            using (var cmd = _cn.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT i.nf_id, i.item_numero, n.modelo, n.emissao_data, n.destino_uf, n.consumidor_final, " +
                                  "       i.ncm, i.cst_codigo, i.cclasstrib_codigo, i.ibs_aliquota, i.cbs_aliquota, " +
                                  "       n.ind_compra_gov, n.compra_gov_tp_ent, n.compra_gov_tp_oper, n.compra_gov_predutor " +
                                  "  FROM nf_saida_itens i " +
                                  "  JOIN nf_saida n ON n.nf_id = i.nf_id " +
                                  " WHERE i.nf_id = @id " +
                                  " ORDER BY i.item_numero;";
                cmd.Parameters.Add("@id", SqlDbType.BigInt).Value = nfId;

                // This reader stays open while ValidateItemReforma runs further commands on the
                // same connection, which SQL Server allows only when MultipleActiveResultSets is
                // enabled on that connection.
                using (var rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        // Ordinals 0, 1 and 3 are read without null checks, so those columns must
                        // be non-null bigint, int and date values; a NULL consumidor_final is read
                        // as false.
                        var ctx = new NfItemContext
                        {
                            nf_id = rd.GetInt64(0),
                            item_numero = rd.GetInt32(1),
                            modelo = rd.IsDBNull(2) ? (string)null : rd.GetString(2),
                            emissao_data = rd.GetDateTime(3),
                            destino_uf = rd.IsDBNull(4) ? (string)null : rd.GetString(4),
                            consumidor_final = !rd.IsDBNull(5) && rd.GetBoolean(5),
                            ncm = rd.IsDBNull(6) ? (string)null : rd.GetString(6),
                            cst_codigo = rd.IsDBNull(7) ? (string)null : rd.GetString(7),
                            cclasstrib_codigo = rd.IsDBNull(8) ? (string)null : rd.GetString(8),
                            ibs_aliquota = rd.IsDBNull(9) ? (decimal?)null : rd.GetDecimal(9),
                            cbs_aliquota = rd.IsDBNull(10) ? (decimal?)null : rd.GetDecimal(10),
                            // Compra Governamental (colunas não usadas aqui, mas preenchidas)
                            ind_compra_gov = rd.IsDBNull(11) ? (bool?)null : rd.GetBoolean(11),
                            compra_gov_tp_ent = rd.IsDBNull(12) ? (byte?)null : rd.GetByte(12),
                            compra_gov_tp_oper = rd.IsDBNull(13) ? (byte?)null : rd.GetByte(13),
                            compra_gov_predutor = rd.IsDBNull(14) ? (decimal?)null : rd.GetDecimal(14),
                        };

                        var rr = ValidateItemReforma(ctx);
                        // Each item's errors and warnings are copied in item_numero order with an
                        // "Item n: " prefix; the per-item Regra fields are not carried into the
                        // invoice result.
                        for (int i = 0; i < rr.Errors.Count; i++) r.Errors.Add("Item " + ctx.item_numero + ": " + rr.Errors[i]);
                        for (int i = 0; i < rr.Warnings.Count; i++) r.Warnings.Add("Item " + ctx.item_numero + ": " + rr.Warnings[i]);
                    }
                }
            }

            return r;
        }

        // -------------------------------------------------------------
        // Helpers internos
        // -------------------------------------------------------------
        private bool ProcedureExists(string fullName)
        {
            // OBJECT_ID resolves the schema-qualified name; types P and PC cover T-SQL and CLR
            // procedures. An unknown name yields no row, and ExecuteScalar returns null.
            using (var cmd = _cn.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(@p) AND type IN ('P','PC');";
                cmd.Parameters.Add("@p", SqlDbType.NVarChar, 256).Value = fullName;
                object o = cmd.ExecuteScalar();
                return o != null && o != DBNull.Value;
            }
        }

        private string CallSpValidarCstCClassTrib(NfItemContext ctx)
        {
            using (var cmd = _cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "dbo.sp_validar_cst_cclasstrib";

                cmd.Parameters.Add("@cst_codigo", SqlDbType.VarChar, 10).Value = (object)ctx.cst_codigo ?? DBNull.Value;
                cmd.Parameters.Add("@cclasstrib_codigo", SqlDbType.VarChar, 20).Value = (object)ctx.cclasstrib_codigo ?? DBNull.Value;
                cmd.Parameters.Add("@modelo", SqlDbType.VarChar, 2).Value = (object)ctx.modelo ?? DBNull.Value;
                cmd.Parameters.Add("@emissao_data", SqlDbType.Date).Value = ctx.emissao_data;
                cmd.Parameters.Add("@destino_uf", SqlDbType.Char, 2).Value = (object)ctx.destino_uf ?? DBNull.Value;

                // Sent as NULL and read back only when the result set gives no text.
                var prm = cmd.Parameters.Add("@mensagem", SqlDbType.NVarChar, 4000);
                prm.Direction = ParameterDirection.InputOutput;
                prm.Value = DBNull.Value;

                // 1) Preferir result set (mais robusto para log).
                try
                {
                    using (var rd = cmd.ExecuteReader())
                    {
                        var sb = new System.Text.StringBuilder();
                        while (rd.Read())
                        {
                            if (!rd.IsDBNull(0)) sb.AppendLine(rd.GetValue(0).ToString());
                        }
                        if (sb.Length > 0) return sb.ToString();
                    }
                }
                catch
                {
                    throw;
                }

                // 2) Fallback OUTPUT @mensagem
                object o = cmd.Parameters["@mensagem"].Value;
                // Returns null when the procedure left @mensagem unset, which ValidateItemReforma
                // treats as no messages.
                return o == null || o == DBNull.Value ? (string)null : o.ToString();
            }
        }

        private bool CstExiste(string cst)
        {
            using (var cmd = _cn.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // NOLOCK reads can see rows that are not yet committed.
                cmd.CommandText = "SELECT 1 FROM trib_cst WITH (NOLOCK) WHERE cst_codigo=@c";
                cmd.Parameters.Add("@c", SqlDbType.VarChar, 10).Value = cst;
                object o = cmd.ExecuteScalar();
                return o != null && o != DBNull.Value;
            }
        }

        private bool CClassTribVigente(string cst, string clas, DateTime data)
        {
            using (var cmd = _cn.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // NULL validity bounds count as open-ended and both bounds are inclusive, so an
                // emission on the start day passes, and a class with no end date stays valid for
                // every later date.
                cmd.CommandText = "SELECT 1 " +
                                  "  FROM trib_cclasstrib WITH (NOLOCK) " +
                                  " WHERE cst_codigo=@cst AND cclasstrib_codigo=@clas " +
                                  "   AND (@dt >= ISNULL(vigencia_inicio,'0001-01-01')) " +
                                  "   AND (@dt <= ISNULL(vigencia_fim,'9999-12-31'))";
                cmd.Parameters.Add("@cst", SqlDbType.VarChar, 10).Value = cst;
                cmd.Parameters.Add("@clas", SqlDbType.VarChar, 20).Value = clas;
                cmd.Parameters.Add("@dt", SqlDbType.Date).Value = data;
                object o = cmd.ExecuteScalar();
                return o != null && o != DBNull.Value;
            }
        }

        /// <summary>
        /// Placeholder shown in messages when the rule carries no legal reference.
        /// </summary>
        private static string Safe(string s) { return string.IsNullOrEmpty(s) ? "(s/ ref.)" : s; }

        public void Dispose() { /* nothing, conn é externa */ }


        // -------------------------------------------------------------
        // UI Gate (opt-in): valida o item ANTES do gravar e mostra uma
        // mensagem padrão para o operador.
        // -------------------------------------------------------------
        public static class ReformaValidationGate
        {
            /// <summary>
            /// Validates the item, optionally zeroes the IBS/CBS rates that the NCM rule marks as
            /// zero-rated, and validates again. Errors are shown in an error box and the method
            /// returns false; warnings alone are shown in a warning box and it returns true. The
            /// rates are changed on ctx itself, so the caller saves the corrected values.
            /// </summary>
            public static bool TryValidarItemAntesDeGravar(System.Data.SqlClient.SqlConnection conn,
                                                          POJOS.NfItemContext ctx,
                                                          System.Windows.Forms.IWin32Window owner,
                                                          bool autoAjustarZero = true)
            {
                using (var svc = new UTEIS.ValidacaoReformaService(conn))
                {
                    var r = svc.ValidateItemReforma(ctx);

                    // Se o NCM indica alíquota ZERO implícita e o item veio com alíquota > 0,
                    // podemos auto-corrigir (zerar) antes de avisar.
                    if (autoAjustarZero && string.Equals(r.RegraTratamento, "ZERO", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only taxes flagged true are zeroed, even if they were already 0. The
                        // second validation reruns every database check on the changed ctx.
                        if (r.RegraAplicaIBS == true) ctx.ibs_aliquota = 0m;
                        if (r.RegraAplicaCBS == true) ctx.cbs_aliquota = 0m;

                        // Revalida após auto-correção
                        r = svc.ValidateItemReforma(ctx);
                    }

                    if (!r.Ok)
                    {
                        // For two errors and one warning the text reads "Não foi possível salvar o
                        // item:", a blank line, "- E1", "- E2", then "Avisos:" and "- W1".
                        string msg = "Não foi possível salvar o item:\n\n- " + string.Join("\n- ", r.Errors);
                        if (r.Warnings.Count > 0)
                            msg += "\n\nAvisos:\n- " + string.Join("\n- ", r.Warnings);

                        System.Windows.Forms.MessageBox.Show(owner, msg, "Validação RTC",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }

                    if (r.Warnings.Count > 0)
                    {
                        // The legal reference is appended only in this warnings box, and only when
                        // the NCM rule supplied one.
                        string msg = "Validação OK com avisos:\n- " + string.Join("\n- ", r.Warnings) +
                                     (string.IsNullOrEmpty(r.RegraBaseLegal) ? "" : "\n\nBase legal: " + r.RegraBaseLegal);

                        System.Windows.Forms.MessageBox.Show(owner, msg, "Validação RTC",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                    }

                    return true;
                }
            }
        }
    }
}
