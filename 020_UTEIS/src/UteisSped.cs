/*
 * Builds pipe-delimited tax record lines for the notes found by an invoice id and type, and stores
 * each line as a RegistroSped row inside one database transaction. A public Gera method opens the
 * transaction connection, puts the transaction and a RegistroSpedDAO into static fields, runs the
 * matching generator and then commits. Every generated line reaches the database through
 * InsereRegistro, which reads those static fields, so a generator must run only after they are
 * set. The "P" path writes a C100 header per note followed by C170 or C175 lines, while the "F"
 * path writes C100 followed by C170 and/or C190 lines. Notes and items are read on their own
 * short-lived connections, separate from the one holding the transaction, and FormataValor and
 * FormataData turn amounts and dates into field text.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace UTEIS
{
    /// <summary>
    /// Static helper: all shared state lives in the four static fields below, so one generation at
    /// a time uses them, and each Gera call replaces whatever the previous call left there.
    /// </summary>
    public class UteisSped
    {
        /// <summary>
        /// Transaction that every InsereRegistro call writes into; a Gera method starts it and
        /// commits it after its generator returns.
        /// </summary>
        static SqlTransaction tran;
        /// <summary>
        /// Connection factory for the transaction connection; it is only used by a Gera method to
        /// open conn_TRAN.
        /// </summary>
        static ConexaoSql conexaoSQL_TRAN;
        /// <summary>
        /// Connection that owns tran; the using block in each Gera method closes it, so tran cannot
        /// be used once that method has returned.
        /// </summary>
        static SqlConnection conn_TRAN;
        /// <summary>
        /// DAO bound to conn_TRAN; InsereRegistro hands it each line together with tran.
        /// </summary>
        static RegistroSpedDAO rmRegistroSpedDAO;

        #region Historico de Vendas

        /// <summary>
        /// Entry point for the "P" records of one note: opens a connection, starts a
        /// ReadUncommitted transaction, generates through RegistroC100SpedFiscalPisCofins and
        /// commits. Both static fields must be assigned before the generator runs, because every
        /// insert it triggers goes through rmRegistroSpedDAO and tran. Errors inside the generator
        /// are shown in a message box there and are not thrown, so Commit here still runs and keeps
        /// whatever lines were inserted before the error.
        /// </summary>
        public static void GeraBlocoC100SpedPisCofins(int IdNota, String Tipo)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmRegistroSpedDAO = new RegistroSpedDAO(conn_TRAN);
                    // The transaction is started on the same connection the DAO was built on; if
                    // Commit is not reached, the using block closes the connection with the
                    // transaction still open, and none of its lines are committed.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                    RegistroC100SpedFiscalPisCofins(IdNota, Tipo);
                    tran.Commit();
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException passes through this catch; other exception types propagate
                // without it.
                throw ex;
            }
        }


        /// <summary>
        /// For each note the DAO returns for Tipo and IdNota, writes one C100 line and then that
        /// note's detail lines: one C170 per item for any model other than 65, or C175 lines from
        /// RegistroC175 for model 65. It is public but writes through the static transaction, so a
        /// Gera method must have set that first; called on its own, it uses whatever DAO and
        /// transaction were left in the fields. Any exception, a failed insert included, ends the
        /// loop and shows a message box instead of propagating.
        /// </summary>
        public static void RegistroC100SpedFiscalPisCofins(int IdNota, String Tipo)
        {
            // Date stamped on every stored line of the current note; it is reassigned at the top
            // of each iteration.
            DateTime? Data = null;
            // Copy of the note's Tipo, used as the stored type for the status-101 C100 line and
            // for the C175 lines.
            string TIPO_ENTRADA = "";
            try
            {
                // Notes are read on a connection of their own, outside the transaction that
                // receives the lines; it stays open for the whole loop.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // The DAO may return more than one note; each one is processed fully, header
                    // and then detail lines, before the next.
                    foreach (POJOS.NfSaida NF in new SpedFiscalDAO(conn).GeraNotaBlocoC100_Sped_Pis_Cofins(Tipo, IdNota))
                    {
                        // tipo_operacao "1" takes the emission date and any other value takes the
                        // exit/entry date; the regular branch below repeats this choice.
                        if (NF.tipo_operacao == "1")
                        {
                            Data = NF.data_emissao;
                        }
                        else
                        {
                            Data = NF.data_saida;
                        }
                        // A new header object per note, so no field carries over from the previous
                        // note.
                        RegistroC100 CabecalhoNF = new RegistroC100();
                        CabecalhoNF.REG = "C100";
                        TIPO_ENTRADA = NF.Tipo;
                        // Only Tipo "E" gives IND_OPER "0"; any other value, null included, gives
                        // "1".
                        if (NF.Tipo == "E")
                        { CabecalhoNF.IND_OPER = "0"; }//entrada
                        else { CabecalhoNF.IND_OPER = "1"; }//saída
                        // IND_EMIT is forced to "0" for model 65 and for model 55 with IND_OPER
                        // "1"; other cases copy the note's TipoEmitente. Example: model 55 with
                        // Tipo "E" gives IND_OPER "0", so TipoEmitente is used.
                        if (NF.modelo == "65")
                        {
                            CabecalhoNF.IND_EMIT = "0";
                        }
                        else if (NF.modelo == "55" && CabecalhoNF.IND_OPER == "1")
                        {
                            CabecalhoNF.IND_EMIT = "0";
                        }
                        else
                        { CabecalhoNF.IND_EMIT = NF.TipoEmitente; }
                        // Model 65 lines carry no participant code; other models use pessoa_id as
                        // text.
                        if (NF.modelo == "65")
                        { CabecalhoNF.COD_PART = ""; }
                        else
                        { CabecalhoNF.COD_PART = NF.pessoa_id.ToString(); }
                        // These values are overwritten with empty text by the status-101 branch
                        // and kept only in the regular branch; PIS_ST and COFINS_ST get literal
                        // zeros, not values from the note.
                        if (NF.modelo == "65")
                        {
                            CabecalhoNF.VL_BC_ICMS_ST = "";
                            CabecalhoNF.VL_ICMS_ST = "";
                            CabecalhoNF.VL_IPI = "";
                            CabecalhoNF.VL_PIS_ST = "";
                            CabecalhoNF.VL_COFINS_ST = "";
                        }
                        else
                        {
                            CabecalhoNF.VL_BC_ICMS_ST = FormataValor(NF.base_icms_st);
                            CabecalhoNF.VL_ICMS_ST = FormataValor(NF.valor_icms_st);
                            CabecalhoNF.VL_IPI = FormataValor(NF.valor_ipi);
                            CabecalhoNF.VL_PIS_ST = "0,00";
                            CabecalhoNF.VL_COFINS_ST = "0,00";
                        }
                        // status_sefaz 101 produces a C100 with COD_SIT "02" that keeps only
                        // model, series, number and key; every date and amount field is emptied
                        // and no detail lines follow.
                        if (NF.status_sefaz == 101)
                        {
                            // Clears the participant code even when it was set above for a non-65
                            // model.
                            CabecalhoNF.COD_PART = "";
                            // Unlike the regular branch, the model is not left-padded here.
                            CabecalhoNF.COD_MOD = NF.modelo;
                            CabecalhoNF.COD_SIT = "02";
                            CabecalhoNF.SER = NF.serie;
                            CabecalhoNF.NUM_DOC = NF.numero_nota.ToString();
                            CabecalhoNF.CHV_NFE = NF.chavenfe;
                            CabecalhoNF.DT_DOC = "";
                            CabecalhoNF.DT_E_S = "";
                            CabecalhoNF.VL_DOC = "";
                            CabecalhoNF.IND_PGTO = "";
                            CabecalhoNF.VL_DESC = "";
                            CabecalhoNF.VL_ABAT_NT = "";
                            CabecalhoNF.VL_MERC = "";
                            CabecalhoNF.IND_FRT = "";
                            CabecalhoNF.VL_FRT = "";
                            CabecalhoNF.VL_SEG = "";
                            CabecalhoNF.VL_OUT_DA = "";
                            CabecalhoNF.VL_BC_ICMS = "";
                            CabecalhoNF.VL_ICMS = "";
                            CabecalhoNF.VL_BC_ICMS_ST = "";
                            CabecalhoNF.VL_ICMS_ST = "";
                            CabecalhoNF.VL_IPI = "";
                            CabecalhoNF.VL_PIS = "";
                            CabecalhoNF.VL_COFINS = "";
                            CabecalhoNF.VL_PIS_ST = "";
                            CabecalhoNF.VL_COFINS_ST = "";
                            // 29 fields, the line starting with "|" and each field followed by
                            // "|", giving for example "|C100|1|0||65|02|..." for a model 65 exit
                            // note. IdNota here is the method's argument, or the id of the last
                            // regular note already handled in this loop, since the regular branch
                            // overwrites it.
                            InsereRegistro("|" + CabecalhoNF.REG + "|" + CabecalhoNF.IND_OPER + "|" + CabecalhoNF.IND_EMIT + "|" + CabecalhoNF.COD_PART + "|"
                                + CabecalhoNF.COD_MOD + "|" + CabecalhoNF.COD_SIT + "|" + CabecalhoNF.SER + "|" + CabecalhoNF.NUM_DOC + "|" + CabecalhoNF.CHV_NFE + "|"
                                + CabecalhoNF.DT_DOC + "|" + CabecalhoNF.DT_E_S + "|" + CabecalhoNF.VL_DOC + "|" + CabecalhoNF.IND_PGTO + "|" + CabecalhoNF.VL_DESC + "|"
                                + CabecalhoNF.VL_ABAT_NT + "|" + CabecalhoNF.VL_MERC + "|" + CabecalhoNF.IND_FRT + "|" + CabecalhoNF.VL_FRT + "|" + CabecalhoNF.VL_SEG + "|"
                                + CabecalhoNF.VL_OUT_DA + "|" + CabecalhoNF.VL_BC_ICMS + "|" + CabecalhoNF.VL_ICMS + "|" + CabecalhoNF.VL_BC_ICMS_ST + "|"
                                + CabecalhoNF.VL_ICMS_ST + "|" + CabecalhoNF.VL_IPI + "|" + CabecalhoNF.VL_PIS + "|" + CabecalhoNF.VL_COFINS + "|" + CabecalhoNF.VL_PIS_ST + "|"
                                + CabecalhoNF.VL_COFINS_ST + "|", TIPO_ENTRADA, IdNota, Data, "C100", "P");
                        }
                        else
                        {
                            // Left-pads the model to two characters, so "1" becomes "01"; the
                            // model-65 checks below compare against this padded value.
                            CabecalhoNF.COD_MOD = NF.modelo.PadLeft(2, '0');
                            CabecalhoNF.COD_SIT = "00";
                            CabecalhoNF.SER = NF.serie;
                            CabecalhoNF.NUM_DOC = NF.numero_nota.ToString();
                            CabecalhoNF.CHV_NFE = NF.chavenfe;
                            // DT_DOC always holds the emission date; FormataData needs a non-null
                            // date here.
                            CabecalhoNF.DT_DOC = FormataData(NF.data_emissao);
                            // For tipo_operacao "1" both inner branches yield the formatted
                            // emission date, because the second runs only when the emission and
                            // exit dates are equal.
                            if (NF.tipo_operacao == "1")
                            {
                                if (NF.data_emissao != NF.data_saida)
                                {
                                    CabecalhoNF.DT_E_S = FormataData(NF.data_emissao);
                                }
                                else
                                {
                                    CabecalhoNF.DT_E_S = FormataData(NF.data_saida);
                                }
                            }
                            else
                            {
                                // DT_DOC is set again to the value it already got above, and Data
                                // is reassigned to the exit date it already holds.
                                CabecalhoNF.DT_E_S = FormataData(NF.data_saida);
                                CabecalhoNF.DT_DOC = FormataData(NF.data_emissao);
                                Data = NF.data_saida;
                            }
                            // Amounts go through FormataValor, so each field shows comma decimals
                            // with at most two places.
                            CabecalhoNF.VL_DOC = FormataValor(NF.valor_nf);
                            // The payment indicator is fixed at "0" on this path, whereas the "F"
                            // path asks UteisForms.IND_PGTO.
                            CabecalhoNF.IND_PGTO = "0";
                            CabecalhoNF.VL_DESC = FormataValor(NF.valor_desconto);
                            CabecalhoNF.VL_ABAT_NT = "0,00";
                            CabecalhoNF.VL_MERC = FormataValor(NF.valor_produtos);
                            // tipo_frete is copied as it is; a null gives an empty field when the
                            // line is concatenated.
                            CabecalhoNF.IND_FRT = NF.tipo_frete;
                            CabecalhoNF.VL_FRT = FormataValor(NF.valor_frete);
                            CabecalhoNF.VL_SEG = FormataValor(NF.valor_seguro);
                            CabecalhoNF.VL_OUT_DA = FormataValor(NF.valor_despesas);
                            CabecalhoNF.VL_BC_ICMS = FormataValor(NF.base_icms);
                            CabecalhoNF.VL_ICMS = FormataValor(NF.valor_icms);
                            CabecalhoNF.VL_PIS = FormataValor(NF.valor_pis);
                            CabecalhoNF.VL_COFINS = FormataValor(NF.valor_cofins);
                            // From here IdNota is this note's own id: the item query and the
                            // stored lines use it, and it stays changed for later notes in the
                            // loop.
                            IdNota = NF.nf_saida_id;
                            // Inserted before any detail line, so the header precedes its C170 or
                            // C175 lines in the transaction; the stored type comes from NF.Tipo.
                            InsereRegistro("|" + CabecalhoNF.REG + "|" + CabecalhoNF.IND_OPER + "|" + CabecalhoNF.IND_EMIT + "|" + CabecalhoNF.COD_PART + "|"
                                + CabecalhoNF.COD_MOD + "|" + CabecalhoNF.COD_SIT + "|" + CabecalhoNF.SER + "|" + CabecalhoNF.NUM_DOC + "|" + CabecalhoNF.CHV_NFE + "|"
                                + CabecalhoNF.DT_DOC + "|" + CabecalhoNF.DT_E_S + "|" + CabecalhoNF.VL_DOC + "|" + CabecalhoNF.IND_PGTO + "|" + CabecalhoNF.VL_DESC + "|"
                                + CabecalhoNF.VL_ABAT_NT + "|" + CabecalhoNF.VL_MERC + "|" + CabecalhoNF.IND_FRT + "|" + CabecalhoNF.VL_FRT + "|" + CabecalhoNF.VL_SEG + "|"
                                + CabecalhoNF.VL_OUT_DA + "|" + CabecalhoNF.VL_BC_ICMS + "|" + CabecalhoNF.VL_ICMS + "|" + CabecalhoNF.VL_BC_ICMS_ST + "|"
                                + CabecalhoNF.VL_ICMS_ST + "|" + CabecalhoNF.VL_IPI + "|" + CabecalhoNF.VL_PIS + "|" + CabecalhoNF.VL_COFINS + "|" + CabecalhoNF.VL_PIS_ST + "|"
                                + CabecalhoNF.VL_COFINS_ST + "|", NF.Tipo, IdNota, Data, "C100", "P");
                            // Every model other than 65 gets one C170 per item; the comparison
                            // uses the padded COD_MOD.
                            if (CabecalhoNF.COD_MOD != "65")
                            {
                                // The item number restarts at zero for each note and is
                                // incremented before use, so the first item is numbered "1".
                                int NUM_ITEM = 0;
                                // Separate read connection for the items, opened while the outer
                                // note connection is still open.
                                using (SqlConnection conn_item = new ConexaoSql().Open())
                                {
                                    // Items are fetched by the note's tipo_operacao and the note
                                    // id set above.
                                    foreach (POJOS.NfSaidaItens ItensNota in new SpedFiscalDAO(conn_item).RegistroC170_PIS_COFINS(NF.tipo_operacao, IdNota))
                                    {
                                        NUM_ITEM = NUM_ITEM + 1;
                                        RegistroC170 LinhaReg = new RegistroC170();
                                        LinhaReg.REG = "C170";
                                        LinhaReg.NUM_ITEM = NUM_ITEM.ToString();
                                        LinhaReg.COD_ITEM = ItensNota.produto_id.ToString();
                                        // The product name is copied without trimming here, unlike
                                        // on the "F" path.
                                        LinhaReg.DESCR_COMPL = ItensNota.NomeProduto;
                                        LinhaReg.QTD = FormataValor(ItensNota.quantidade);
                                        // UNID holds the unit id as text, just as COD_ITEM holds
                                        // the product id.
                                        LinhaReg.UNID = ItensNota.unidademedida_id.ToString();
                                        LinhaReg.VL_ITEM = FormataValor(ItensNota.valor_total);
                                        LinhaReg.VL_DESC = FormataValor(ItensNota.valor_desconto);
                                        LinhaReg.IND_MOV = "0"; //movimenta estoque fisico
                                        LinhaReg.CST_ICMS = ItensNota.cod_cst_icms;
                                        LinhaReg.CFOP = ItensNota.cfop;
                                        LinhaReg.COD_NAT = "";
                                        LinhaReg.VL_BC_ICMS = FormataValor(ItensNota.base_calc_icms);
                                        LinhaReg.ALIQ_ICMS = FormataValor(ItensNota.aliquota_icms_debito);
                                        LinhaReg.VL_ICMS = FormataValor(ItensNota.valor_icms);
                                        // The ICMS ST and IPI fields are written as fixed zeros or
                                        // empty text, whatever the item holds.
                                        LinhaReg.VL_BC_ICMS_ST = "0,00";
                                        LinhaReg.ALIQ_ST = "0,00";
                                        LinhaReg.VL_ICMS_ST = "0,00";
                                        LinhaReg.IND_APUR = "0";
                                        LinhaReg.CST_IPI = "";
                                        LinhaReg.COD_ENQ = "";
                                        LinhaReg.VL_BC_IPI = "0,00";
                                        LinhaReg.ALIQ_IPI = "0,00";
                                        LinhaReg.VL_IPI = "0,00";
                                        // The same cst_pis_cofins value fills both the PIS CST and
                                        // the COFINS CST fields.
                                        LinhaReg.CST_PIS = ItensNota.cst_pis_cofins;
                                        LinhaReg.VL_BC_PIS = FormataValor(ItensNota.base_pis);
                                        LinhaReg.ALIQ_PIS_PER = FormataValor(ItensNota.aliquota_pis);
                                        LinhaReg.QUANT_BC_PIS = "";
                                        LinhaReg.ALIQ_PIS_REAL = "";
                                        LinhaReg.VL_PIS = FormataValor(ItensNota.valor_pis);
                                        LinhaReg.CST_COFINS = ItensNota.cst_pis_cofins;
                                        LinhaReg.VL_BC_COFINS = FormataValor(ItensNota.base_cofins);
                                        LinhaReg.ALIQ_COFINS_PER = FormataValor(ItensNota.aliquota_cofins);
                                        LinhaReg.QUANT_BC_COFINS = "";
                                        LinhaReg.ALIQ_COFINS_REAL = "";
                                        LinhaReg.VL_COFINS = FormataValor(ItensNota.valor_cofins);
                                        LinhaReg.COD_CTA = ItensNota.cod_cta;
                                        // 37 fields in the same order as the assignments above,
                                        // stored as "C170" under the note's id and date.
                                        InsereRegistro("|" + LinhaReg.REG + "|" + LinhaReg.NUM_ITEM + "|" + LinhaReg.COD_ITEM + "|"
                                            + LinhaReg.DESCR_COMPL + "|" + LinhaReg.QTD + "|" + LinhaReg.UNID + "|" + LinhaReg.VL_ITEM + "|" + LinhaReg.VL_DESC + "|"
                                            + LinhaReg.IND_MOV + "|" + LinhaReg.CST_ICMS + "|" + LinhaReg.CFOP + "|" + LinhaReg.COD_NAT + "|" + LinhaReg.VL_BC_ICMS + "|"
                                            + LinhaReg.ALIQ_ICMS + "|" + LinhaReg.VL_ICMS + "|" + LinhaReg.VL_BC_ICMS_ST + "|" + LinhaReg.ALIQ_ST + "|" + LinhaReg.VL_ICMS_ST + "|"
                                            + LinhaReg.IND_APUR + "|" + LinhaReg.CST_IPI + "|" + LinhaReg.COD_ENQ + "|" + LinhaReg.VL_BC_IPI + "|" + LinhaReg.ALIQ_IPI + "|"
                                            + LinhaReg.VL_IPI + "|" + LinhaReg.CST_PIS + "|" + LinhaReg.VL_BC_PIS + "|" + LinhaReg.ALIQ_PIS_PER + "|"
                                            + LinhaReg.QUANT_BC_PIS + "|" + LinhaReg.ALIQ_PIS_REAL + "|" + LinhaReg.VL_PIS + "|" + LinhaReg.CST_COFINS + "|"
                                            + LinhaReg.VL_BC_COFINS + "|" + LinhaReg.ALIQ_COFINS_PER + "|" + LinhaReg.QUANT_BC_COFINS + "|" + LinhaReg.ALIQ_COFINS_REAL + "|"
                                            + LinhaReg.VL_COFINS + "|" + LinhaReg.COD_CTA + "|", NF.Tipo, IdNota, Data, "C170", "P");
                                    }
                                }
                            }
                            // Model 65 notes get C175 lines instead of C170.
                            if (CabecalhoNF.COD_MOD == "65")
                            {
                                // Passes the note id set above, TIPO_ENTRADA (equal to NF.Tipo for
                                // this note) and the note's date.
                                RegistroC175(IdNota, TIPO_ENTRADA, Data);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from a read, a formatting step or an insert, ends
                // generation for all remaining notes and is only reported on screen; the calling
                // Gera method then continues to its Commit.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes one C175 line per row that RegistroC175 returns for the note, all sharing the
        /// note's type and date. It writes through InsereRegistro and the static transaction, and
        /// it has no catch of its own, so its errors reach the caller's catch.
        /// </summary>
        private static void RegistroC175(int IdNota, String Tipo, DateTime? Data)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                foreach (POJOS.NfSaidaItens ItensNota in new SpedFiscalDAO(conn).RegistroC175(IdNota))
                {
                    RegistroC175 LinhaReg = new RegistroC175();
                    LinhaReg.REG = "C175";
                    LinhaReg.CFOP = ItensNota.cfop;
                    LinhaReg.VL_OPR = FormataValor(ItensNota.valor_total);
                    LinhaReg.VL_DESC = FormataValor(ItensNota.valor_desconto);
                    // ItensNota.cst fills both CST fields; the quantity-based base and rate fields
                    // stay empty while the percentage fields carry values.
                    LinhaReg.CST_PIS = ItensNota.cst;
                    LinhaReg.VL_BC_PIS = FormataValor(ItensNota.base_pis);
                    LinhaReg.ALIQ_PIS = FormataValor(ItensNota.aliquota_pis);
                    LinhaReg.QUANT_BC_PIS = "";
                    LinhaReg.ALIQ_PIS_QUANT = "";
                    LinhaReg.VL_PIS = FormataValor(ItensNota.valor_pis);
                    LinhaReg.CST_COFINS = ItensNota.cst;
                    LinhaReg.VL_BC_COFINS = FormataValor(ItensNota.base_cofins);
                    LinhaReg.ALIQ_COFINS = FormataValor(ItensNota.aliquota_cofins);
                    LinhaReg.QUANT_BC_COFINS = "";
                    LinhaReg.ALIQ_COFINS_QUANT = "";
                    LinhaReg.VL_COFINS = FormataValor(ItensNota.valor_cofins);
                    LinhaReg.COD_CTA = ItensNota.cod_cta;
                    LinhaReg.INFO_COMPL = "";
                    // 18 fields; INFO_COMPL is empty, so each line ends with "||".
                    InsereRegistro("|" + LinhaReg.REG + "|" + LinhaReg.CFOP + "|" + LinhaReg.VL_OPR + "|" + LinhaReg.VL_DESC + "|" + LinhaReg.CST_PIS + "|"
                        + LinhaReg.VL_BC_PIS + "|" + LinhaReg.ALIQ_PIS + "|" + LinhaReg.QUANT_BC_PIS + "|" + LinhaReg.ALIQ_PIS_QUANT + "|" 
                        + LinhaReg.VL_PIS + "|" + LinhaReg.CST_COFINS + "|" + LinhaReg.VL_BC_COFINS + "|" + LinhaReg.ALIQ_COFINS + "|"
                        + LinhaReg.QUANT_BC_COFINS + "|" + LinhaReg.ALIQ_COFINS_QUANT + "|" + LinhaReg.VL_COFINS + "|" + LinhaReg.COD_CTA + "|"
                        + LinhaReg.INFO_COMPL + "|", Tipo, IdNota, Data, "C175", "P");
                }
            }
        }
        #endregion

        #region Historico de Compra

        /// <summary>
        /// Entry point for the "F" records, with the same transaction setup and commit order as
        /// GeraBlocoC100SpedPisCofins but generating through RegistroC100SpedFiscal; that generator
        /// also catches its own errors, so Commit still runs after a failure and keeps the earlier
        /// lines.
        /// </summary>
        public static void GeraBlocoC100SpedFiscal(int IdNota, String Tipo)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmRegistroSpedDAO = new RegistroSpedDAO(conn_TRAN);
                    // Same ReadUncommitted isolation for the insert transaction as on the "P"
                    // path.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                    RegistroC100SpedFiscal(IdNota, Tipo);
                    tran.Commit();
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a chart-of-accounts row by PlanoContaID plus the literal "1" and returns its
        /// cod_cta, or an empty string when no row is found. It opens its own connection and does
        /// not use the static transaction.
        /// </summary>
        public static string RetornaCod_CTA_PlanoContaSped(int PlanoContaID)
        {
            string cod_CTA = "";
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PlanoContaContabilDAO rmLocaliza = new PlanoContaContabilDAO(conn);
                    PlanoContaContabil rmRegistro = new PlanoContaContabil();
                    
                    // The second key value is the text "1"; how it is matched is decided by
                    // LocalizarRegistro.
                    rmRegistro = rmLocaliza.LocalizarRegistro(new object[] { PlanoContaID, "1"});

                    if (rmRegistro != null)
                    {
                        cod_CTA = rmRegistro.cod_cta;
                    }
                }
            }
            catch (SqlException ex)
            {
                // On this path the SqlException reaches the caller and no value is returned.
                throw ex;
            }

            return cod_CTA;
        }

        /// <summary>
        /// For each note the DAO returns, writes one C100 line stored with tipo_sped "F" and then
        /// its detail lines. Model 65 notes, and model 55 notes with IND_OPER "1", get only C190
        /// lines; every other note gets C170 item lines followed by C190 lines. Notes with
        /// status_sefaz 101 get only the C100 line, and errors stop the loop and are shown in a
        /// message box.
        /// </summary>
        private static void RegistroC100SpedFiscal(int IdNota, String Tipo)
        {
            // Reduced-base amount for the current C190 row; it is reset to zero before each row,
            // so a previous CST "020" row cannot carry over.
            decimal VLICMSST = 0;
            DateTime? Data = null;
            try
            {
                using (SqlConnection conn_A = new ConexaoSql().Open())
                {
                    // Notes come from GeraNotaBlocoC100_SpedFiscal, a different query from the "P"
                    // path, called with the same Tipo and IdNota arguments.
                    foreach (POJOS.NfSaida NF in new SpedFiscalDAO(conn_A).GeraNotaBlocoC100_SpedFiscal(Tipo, IdNota))
                    {
                        RegistroC100 CabecalhoNF = new RegistroC100();
                        CabecalhoNF.REG = "C100";
                        if (NF.Tipo == "E")
                        { CabecalhoNF.IND_OPER = "0"; }//entrada
                        else { CabecalhoNF.IND_OPER = "1"; }//saída

                        // Same date choice as on the "P" path; the regular branch below sets Data
                        // again to the same value.
                        if (NF.tipo_operacao == "1")
                        {
                            Data = NF.data_emissao;
                        }
                        else
                        {
                            Data = NF.data_saida;
                        }

                        if (NF.modelo == "65")
                        {
                            CabecalhoNF.IND_EMIT = "0";
                        }
                        else if (NF.modelo == "55" && CabecalhoNF.IND_OPER == "1")
                        {
                            CabecalhoNF.IND_EMIT = "0";
                        }
                        else
                        { CabecalhoNF.IND_EMIT = NF.TipoEmitente; }
                        if (NF.modelo == "65")
                        { CabecalhoNF.COD_PART = ""; }
                        else
                        { CabecalhoNF.COD_PART = NF.pessoa_id.ToString(); }
                        // Same emptied C100 with COD_SIT "02" as on the "P" path, stored with "F".
                        if (NF.status_sefaz == 101)
                        {
                            CabecalhoNF.COD_PART = "";
                            CabecalhoNF.COD_MOD = NF.modelo;
                            CabecalhoNF.COD_SIT = "02";
                            CabecalhoNF.SER = NF.serie;
                            CabecalhoNF.NUM_DOC = NF.numero_nota.ToString();
                            CabecalhoNF.CHV_NFE = NF.chavenfe;
                            CabecalhoNF.DT_DOC = "";
                            CabecalhoNF.DT_E_S = "";
                            CabecalhoNF.VL_DOC = "";
                            CabecalhoNF.IND_PGTO = "";
                            CabecalhoNF.VL_DESC = "";
                            CabecalhoNF.VL_ABAT_NT = "";
                            CabecalhoNF.VL_MERC = "";
                            CabecalhoNF.IND_FRT = "";
                            CabecalhoNF.VL_FRT = "";
                            CabecalhoNF.VL_SEG = "";
                            CabecalhoNF.VL_OUT_DA = "";
                            CabecalhoNF.VL_BC_ICMS = "";
                            CabecalhoNF.VL_ICMS = "";
                            CabecalhoNF.VL_BC_ICMS_ST = "";
                            CabecalhoNF.VL_ICMS_ST = "";
                            CabecalhoNF.VL_IPI = "";
                            CabecalhoNF.VL_PIS = "";
                            CabecalhoNF.VL_COFINS = "";
                            CabecalhoNF.VL_PIS_ST = "";
                            CabecalhoNF.VL_COFINS_ST = "";
                            // Stored with the method's IdNota, or with the id left by the last
                            // regular note in this loop.
                            InsereRegistro("|" + CabecalhoNF.REG + "|" + CabecalhoNF.IND_OPER + "|" + CabecalhoNF.IND_EMIT + "|" + CabecalhoNF.COD_PART + "|"
                                + CabecalhoNF.COD_MOD + "|" + CabecalhoNF.COD_SIT + "|" + CabecalhoNF.SER + "|" + CabecalhoNF.NUM_DOC + "|" + CabecalhoNF.CHV_NFE + "|"
                                + CabecalhoNF.DT_DOC + "|" + CabecalhoNF.DT_E_S + "|" + CabecalhoNF.VL_DOC + "|" + CabecalhoNF.IND_PGTO + "|" + CabecalhoNF.VL_DESC + "|"
                                + CabecalhoNF.VL_ABAT_NT + "|" + CabecalhoNF.VL_MERC + "|" + CabecalhoNF.IND_FRT + "|" + CabecalhoNF.VL_FRT + "|" + CabecalhoNF.VL_SEG + "|"
                                + CabecalhoNF.VL_OUT_DA + "|" + CabecalhoNF.VL_BC_ICMS + "|" + CabecalhoNF.VL_ICMS + "|" + CabecalhoNF.VL_BC_ICMS_ST + "|"
                                + CabecalhoNF.VL_ICMS_ST + "|" + CabecalhoNF.VL_IPI + "|" + CabecalhoNF.VL_PIS + "|" + CabecalhoNF.VL_COFINS + "|" + CabecalhoNF.VL_PIS_ST + "|"
                                + CabecalhoNF.VL_COFINS_ST + "|", NF.Tipo, IdNota, Data, "C100", "F");
                        }
                        else
                        {
                            // The model is not padded here, so the "65" and "55" checks below
                            // compare the raw value.
                            CabecalhoNF.COD_MOD = NF.modelo;
                            CabecalhoNF.COD_SIT = "00"; //00-Documento regular
                            // The series is left-padded to three characters, so "1" becomes "001";
                            // a series of three or more characters is left unchanged.
                            CabecalhoNF.SER = NF.serie.PadLeft(3, '0');
                            CabecalhoNF.NUM_DOC = NF.numero_nota.ToString();
                            CabecalhoNF.CHV_NFE = NF.chavenfe;
                            // For tipo_operacao "1", DT_E_S again ends up as the formatted
                            // emission date in both inner branches.
                            if (NF.tipo_operacao == "1")
                            {
                                CabecalhoNF.DT_DOC = FormataData(NF.data_emissao);
                                if (NF.data_emissao != NF.data_saida)
                                {
                                    CabecalhoNF.DT_E_S = FormataData(NF.data_emissao);
                                }
                                else
                                {
                                    CabecalhoNF.DT_E_S = FormataData(NF.data_saida);
                                }
                                Data = NF.data_emissao;
                            }
                            else
                            {
                                CabecalhoNF.DT_E_S = FormataData(NF.data_saida);
                                CabecalhoNF.DT_DOC = FormataData(NF.data_emissao);
                                Data = NF.data_saida;
                            }
                            CabecalhoNF.VL_DOC = FormataValor(NF.valor_nf);
                            //0 - à vista; 1 - a prazo; 9 - sem pagamento 
                            CabecalhoNF.IND_PGTO = UteisForms.IND_PGTO(NF.tipo_operacao, NF.nf_saida_id);
                            CabecalhoNF.VL_DESC = FormataValor(NF.valor_desconto);
                            CabecalhoNF.VL_ABAT_NT = "0,00";
                            CabecalhoNF.VL_MERC = FormataValor(NF.valor_produtos);
                            CabecalhoNF.IND_FRT = NF.tipo_frete;
                            CabecalhoNF.VL_FRT = FormataValor(NF.valor_frete);
                            CabecalhoNF.VL_SEG = FormataValor(NF.valor_seguro);
                            CabecalhoNF.VL_OUT_DA = FormataValor(NF.valor_despesas);
                            CabecalhoNF.VL_BC_ICMS = FormataValor(NF.base_icms);
                            CabecalhoNF.VL_ICMS = FormataValor(NF.valor_icms);
                            // The ST base and value are always empty on this path, for every
                            // model.
                            CabecalhoNF.VL_BC_ICMS_ST = "";
                            CabecalhoNF.VL_ICMS_ST = "";
                            // Model 65 leaves IPI and all PIS/COFINS fields empty; other models
                            // carry the IPI value and zeros for PIS and COFINS.
                            if (NF.modelo == "65")
                            {
                                CabecalhoNF.VL_IPI = "";
                                CabecalhoNF.VL_PIS = "";
                                CabecalhoNF.VL_COFINS = "";
                                CabecalhoNF.VL_PIS_ST = "";
                                CabecalhoNF.VL_COFINS_ST = "";
                            }
                            else
                            {
                                CabecalhoNF.VL_IPI = FormataValor(NF.valor_ipi);
                                CabecalhoNF.VL_PIS = "0,00";
                                CabecalhoNF.VL_COFINS = "0,00";
                                CabecalhoNF.VL_PIS_ST = "0,00";
                                CabecalhoNF.VL_COFINS_ST = "0,00";
                            }
                            // From here IdNota is the note's own id, used by the detail queries
                            // and stored with every line of this note and with any later
                            // status-101 note.
                            IdNota = NF.nf_saida_id;
                            // Inserted first, so the header precedes its C170 and C190 lines in
                            // the transaction.
                            InsereRegistro("|" + CabecalhoNF.REG + "|" + CabecalhoNF.IND_OPER + "|" + CabecalhoNF.IND_EMIT + "|" + CabecalhoNF.COD_PART + "|"
                                + CabecalhoNF.COD_MOD + "|" + CabecalhoNF.COD_SIT + "|" + CabecalhoNF.SER + "|" + CabecalhoNF.NUM_DOC + "|" + CabecalhoNF.CHV_NFE + "|"
                                + CabecalhoNF.DT_DOC + "|" + CabecalhoNF.DT_E_S + "|" + CabecalhoNF.VL_DOC + "|" + CabecalhoNF.IND_PGTO + "|" + CabecalhoNF.VL_DESC + "|"
                                + CabecalhoNF.VL_ABAT_NT + "|" + CabecalhoNF.VL_MERC + "|" + CabecalhoNF.IND_FRT + "|" + CabecalhoNF.VL_FRT + "|" + CabecalhoNF.VL_SEG + "|"
                                + CabecalhoNF.VL_OUT_DA + "|" + CabecalhoNF.VL_BC_ICMS + "|" + CabecalhoNF.VL_ICMS + "|" + CabecalhoNF.VL_BC_ICMS_ST + "|"
                                + CabecalhoNF.VL_ICMS_ST + "|" + CabecalhoNF.VL_IPI + "|" + CabecalhoNF.VL_PIS + "|" + CabecalhoNF.VL_COFINS + "|" + CabecalhoNF.VL_PIS_ST + "|"
                                + CabecalhoNF.VL_COFINS_ST + "|", NF.Tipo, IdNota, Data, "C100", "F");
                            //Bloco C190 para nota 65 e para nota 55 de saída
                            if (CabecalhoNF.COD_MOD == "65")
                            {
                                // C190 rows are read per note and per company, using
                                // UteisEmpresa.IdEmpresa, on their own connection.
                                using (SqlConnection conn_A190 = new ConexaoSql().Open())
                                {
                                    foreach (POJOS.NfSaidaItens ItensNota in new SpedFiscalDAO(conn_A190).RegistroC190(NF.tipo_operacao, IdNota, UteisEmpresa.IdEmpresa))
                                    {
                                        RegistroC190 C190 = new RegistroC190();
                                        C190.REG = "C190";
                                        C190.CST_ICMS = ItensNota.cod_cst_icms;
                                        C190.CFOP = ItensNota.cfop;
                                        C190.ALIQ_ICMS = FormataValor(ItensNota.aliquota_icms_debito);
                                        C190.VL_OPR = FormataValor(ItensNota.valor_total);
                                        C190.VL_BC_ICMS = FormataValor(ItensNota.base_calc_icms);
                                        C190.VL_ICMS = FormataValor(ItensNota.valor_icms);
                                        C190.VL_BC_ICMS_ST = "0,00";
                                        C190.VL_ICMS_ST = "0,00";
                                        VLICMSST = 0;
                                        // Only CST "020", after trimming, gets a reduced-base
                                        // amount of total minus ICMS base: a total of 100.00 and a
                                        // base of 60.00 give 40.00, written "40,00". Other CSTs
                                        // keep the zero set above, which has no decimal places and
                                        // is therefore written "0".
                                        if (ItensNota.cod_cst_icms.Trim() == "020")
                                        {
                                            VLICMSST = ItensNota.valor_total - ItensNota.base_calc_icms;
                                        }
                                        C190.VL_RED_BC = FormataValor(VLICMSST);
                                        C190.VL_IPI = FormataValor(ItensNota.valor_ipi);
                                        C190.COD_OBS = "";
                                        // 12 fields ending with an empty COD_OBS, stored as "C190"
                                        // under the note's id and date.
                                        InsereRegistro("|" + C190.REG + "|" + C190.CST_ICMS + "|" + C190.CFOP + "|" + C190.ALIQ_ICMS + "|" + C190.VL_OPR + "|"
                                            + C190.VL_BC_ICMS + "|" + C190.VL_ICMS + "|" + C190.VL_BC_ICMS_ST + "|" + C190.VL_ICMS_ST + "|"
                                            + C190.VL_RED_BC + "|" + C190.VL_IPI + "|" + C190.COD_OBS + "|", NF.Tipo, IdNota, Data, "C190", "F");
                                    }
                                }
                            }
                            else if (CabecalhoNF.COD_MOD == "55" && CabecalhoNF.IND_OPER == "1")
                            {
                                // Model 55 with IND_OPER "1" produces the same C190 lines as model
                                // 65, with no C170 lines.
                                using (SqlConnection conn_A190 = new ConexaoSql().Open())
                                {
                                    foreach (POJOS.NfSaidaItens ItensNota in new SpedFiscalDAO(conn_A190).RegistroC190(NF.tipo_operacao, IdNota, UteisEmpresa.IdEmpresa))
                                    {
                                        RegistroC190 C190 = new RegistroC190();
                                        C190.REG = "C190";
                                        C190.CST_ICMS = ItensNota.cod_cst_icms;
                                        C190.CFOP = ItensNota.cfop;
                                        C190.ALIQ_ICMS = FormataValor(ItensNota.aliquota_icms_debito);
                                        C190.VL_OPR = FormataValor(ItensNota.valor_total);
                                        C190.VL_BC_ICMS = FormataValor(ItensNota.base_calc_icms);
                                        C190.VL_ICMS = FormataValor(ItensNota.valor_icms);
                                        C190.VL_BC_ICMS_ST = "0,00";
                                        C190.VL_ICMS_ST = "0,00";
                                        VLICMSST = 0;
                                        // Same CST "020" reduced-base rule as above.
                                        if (ItensNota.cod_cst_icms.Trim() == "020")
                                        {
                                            VLICMSST = ItensNota.valor_total - ItensNota.base_calc_icms;
                                        }
                                        C190.VL_RED_BC = FormataValor(VLICMSST);
                                        C190.VL_IPI = FormataValor(ItensNota.valor_ipi);
                                        C190.COD_OBS = "";
                                        InsereRegistro("|" + C190.REG + "|" + C190.CST_ICMS + "|" + C190.CFOP + "|" + C190.ALIQ_ICMS + "|" + C190.VL_OPR + "|"
                                        + C190.VL_BC_ICMS + "|" + C190.VL_ICMS + "|" + C190.VL_BC_ICMS_ST + "|" + C190.VL_ICMS_ST + "|"
                                        + C190.VL_RED_BC + "|" + C190.VL_IPI + "|" + C190.COD_OBS + "|", NF.Tipo, IdNota, Data, "C190", "F");
                                    }
                                }
                            }
                            else
                            {
                                //Bloco C170 para demais notas
                                int NUM_ITEM = 0;
                                // Every other note gets its item lines first, numbered from 1 for
                                // each note.
                                using (SqlConnection conn_itens = new ConexaoSql().Open())
                                {
                                    // Items are read through RegistroC170, not through the
                                    // PIS/COFINS item query used on the "P" path.
                                    foreach (POJOS.NfSaidaItens ItensNota in new SpedFiscalDAO(conn_itens).RegistroC170(NF.tipo_operacao, IdNota))
                                    {
                                        NUM_ITEM = NUM_ITEM + 1;
                                        RegistroC170 LinhaReg = new RegistroC170();
                                        LinhaReg.REG = "C170";
                                        LinhaReg.NUM_ITEM = NUM_ITEM.ToString();
                                        LinhaReg.COD_ITEM = ItensNota.produto_id.ToString();
                                        // Trim needs NomeProduto to be non-null; a null name
                                        // raises an exception that stops generation for the
                                        // remaining notes.
                                        LinhaReg.DESCR_COMPL = ItensNota.NomeProduto.Trim();
                                        LinhaReg.QTD = FormataValor(ItensNota.quantidade);
                                        LinhaReg.UNID = ItensNota.unidademedida_id.ToString();
                                        LinhaReg.VL_ITEM = FormataValor(ItensNota.valor_total);
                                        LinhaReg.VL_DESC = FormataValor(ItensNota.valor_desconto);
                                        LinhaReg.IND_MOV = "0"; //movimenta estoque fisico
                                        LinhaReg.CST_ICMS = ItensNota.cod_cst_icms;
                                        LinhaReg.CFOP = ItensNota.cfop;
                                        LinhaReg.COD_NAT = "";
                                        LinhaReg.VL_BC_ICMS = FormataValor(ItensNota.base_calc_icms);
                                        LinhaReg.ALIQ_ICMS = FormataValor(ItensNota.aliquota_icms_debito);
                                        LinhaReg.VL_ICMS = FormataValor(ItensNota.valor_icms);
                                        LinhaReg.VL_BC_ICMS_ST = "0,00";
                                        LinhaReg.ALIQ_ST = "0,00";
                                        LinhaReg.VL_ICMS_ST = "0,00";
                                        LinhaReg.IND_APUR = "0";
                                        LinhaReg.CST_IPI = "";
                                        LinhaReg.COD_ENQ = "";
                                        LinhaReg.VL_BC_IPI = "0,00";
                                        LinhaReg.ALIQ_IPI = "0,00";
                                        LinhaReg.VL_IPI = "0,00";
                                        // On this path every PIS and COFINS field is zero or
                                        // empty, CST and COD_CTA included; the two rates are
                                        // written "0" and the other zeros "0,00".
                                        LinhaReg.CST_PIS = "";
                                        LinhaReg.VL_BC_PIS = "0,00";
                                        LinhaReg.ALIQ_PIS_PER = "0";
                                        LinhaReg.QUANT_BC_PIS = "0,00";
                                        LinhaReg.ALIQ_PIS_REAL = "0,00";
                                        LinhaReg.VL_PIS = "0,00";
                                        LinhaReg.CST_COFINS = "";
                                        LinhaReg.VL_BC_COFINS = "0,00";
                                        LinhaReg.ALIQ_COFINS_PER = "0";
                                        LinhaReg.QUANT_BC_COFINS = "0,00";
                                        LinhaReg.ALIQ_COFINS_REAL = "0,00";
                                        LinhaReg.VL_COFINS = "0,00";
                                        LinhaReg.COD_CTA = "";
                                        
                                        // Same 37-field layout as the C170 line on the "P" path,
                                        // stored with "F".
                                        InsereRegistro("|" + LinhaReg.REG + "|" + LinhaReg.NUM_ITEM + "|" + LinhaReg.COD_ITEM + "|"
                                            + LinhaReg.DESCR_COMPL + "|" + LinhaReg.QTD + "|" + LinhaReg.UNID + "|" + LinhaReg.VL_ITEM + "|" + LinhaReg.VL_DESC + "|"
                                            + LinhaReg.IND_MOV + "|" + LinhaReg.CST_ICMS + "|" + LinhaReg.CFOP + "|" + LinhaReg.COD_NAT + "|" + LinhaReg.VL_BC_ICMS + "|"
                                            + LinhaReg.ALIQ_ICMS + "|" + LinhaReg.VL_ICMS + "|" + LinhaReg.VL_BC_ICMS_ST + "|" + LinhaReg.ALIQ_ST + "|" + LinhaReg.VL_ICMS_ST + "|"
                                            + LinhaReg.IND_APUR + "|" + LinhaReg.CST_IPI + "|" + LinhaReg.COD_ENQ + "|" + LinhaReg.VL_BC_IPI + "|" + LinhaReg.ALIQ_IPI + "|"
                                            + LinhaReg.VL_IPI + "|" + LinhaReg.CST_PIS + "|" + LinhaReg.VL_BC_PIS + "|" + LinhaReg.ALIQ_PIS_PER + "|"
                                            + LinhaReg.QUANT_BC_PIS + "|" + LinhaReg.ALIQ_PIS_REAL + "|" + LinhaReg.VL_PIS + "|" + LinhaReg.CST_COFINS + "|"
                                            + LinhaReg.VL_BC_COFINS + "|" + LinhaReg.ALIQ_COFINS_PER + "|" + LinhaReg.QUANT_BC_COFINS + "|" + LinhaReg.ALIQ_COFINS_REAL + "|"
                                            + LinhaReg.VL_COFINS + "|" + LinhaReg.COD_CTA + "|", NF.Tipo, IdNota, Data, "C170", "F");
                                    }
                                }
                                //C190
                                using (SqlConnection conn_A190 = new ConexaoSql().Open())
                                {
                                    // After the item lines come the C190 summary lines for the
                                    // same note, read on a fresh connection.
                                    foreach (POJOS.NfSaidaItens ItensNota in new SpedFiscalDAO(conn_A190).RegistroC190(NF.tipo_operacao, IdNota, UteisEmpresa.IdEmpresa))
                                    {
                                        RegistroC190 C190 = new RegistroC190();
                                        C190.REG = "C190";
                                        C190.CST_ICMS = ItensNota.cod_cst_icms;
                                        C190.CFOP = ItensNota.cfop;
                                        C190.ALIQ_ICMS = FormataValor(ItensNota.aliquota_icms_debito);
                                        C190.VL_OPR = FormataValor(ItensNota.valor_total);
                                        C190.VL_BC_ICMS = FormataValor(ItensNota.base_calc_icms);
                                        C190.VL_ICMS = FormataValor(ItensNota.valor_icms);
                                        C190.VL_BC_ICMS_ST = "0,00";
                                        C190.VL_ICMS_ST = "0,00";
                                        VLICMSST = 0;
                                        // Same CST "020" reduced-base rule as above.
                                        if (ItensNota.cod_cst_icms.Trim() == "020")
                                        {
                                            VLICMSST = ItensNota.valor_total - ItensNota.base_calc_icms;
                                        }
                                        C190.VL_RED_BC = FormataValor(VLICMSST);
                                        C190.VL_IPI = FormataValor(ItensNota.valor_ipi);
                                        C190.COD_OBS = "";
                                        InsereRegistro("|" + C190.REG + "|" + C190.CST_ICMS + "|" + C190.CFOP + "|" + C190.ALIQ_ICMS + "|" + C190.VL_OPR + "|"
                                        + C190.VL_BC_ICMS + "|" + C190.VL_ICMS + "|" + C190.VL_BC_ICMS_ST + "|" + C190.VL_ICMS_ST + "|"
                                        + C190.VL_RED_BC + "|" + C190.VL_IPI + "|" + C190.COD_OBS + "|", NF.Tipo, IdNota, Data, "C190", "F");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As on the "P" path, any failure ends processing of the remaining notes and only
                // shows a message, so GeraBlocoC100SpedFiscal still commits.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// Takes the current culture's default DateTime text, keeps the first ten characters and
        /// drops the slashes; with a culture that prints a two-digit day, a two-digit month and a
        /// four-digit year first, the result is ddMMyyyy. A null date gives an empty string, on
        /// which Substring throws.
        /// </summary>
        private static string FormataData(DateTime? Data)
        {
            return Data.ToString().Substring(0, 10).Replace("/", "");
        }

        /// <summary>
        /// Rounds to two places with Decimal.Round's default midpoint-to-even rule, so 2.345
        /// becomes 2.34 and 2.355 becomes 2.36, and then turns any "." into ",". Rounding never
        /// adds decimals: 5 stays "5" and 5.1 becomes "5,1", while 5.10 gives "5,10".
        /// </summary>
        private static string FormataValor(decimal Valor)
        {
            string svalor = Decimal.Round(Valor, 2).ToString().Replace(".", ",");
            decimal converte = Convert.ToDecimal(svalor);
            return svalor;
        }

        /// <summary>
        /// Wraps one finished line with the company, note id, type, record name, date and tipo_sped
        /// into a RegistroSped and inserts it through the static DAO inside the static transaction;
        /// the row becomes permanent only when the Gera method commits.
        /// </summary>
        private static void InsereRegistro(string Linha, String Tipo, int IdNota, DateTime? Data, String Registro, string TipoSped)
        {
            try
            {
                RegistroSped rmRegistroSped = new RegistroSped();

                // The company id is read from UteisEmpresa at insert time, not passed in by the
                // caller.
                rmRegistroSped.empresa_id = UteisEmpresa.IdEmpresa;
                rmRegistroSped.id_nota = IdNota;
                rmRegistroSped.tipo = Tipo;
                rmRegistroSped.registro = Registro;
                rmRegistroSped.linha = Linha;
                rmRegistroSped.data = Data;
                rmRegistroSped.tipo_sped = TipoSped;
                rmRegistroSpedDAO.InserirRegistro(rmRegistroSped, tran);
            }
            catch (Exception ex)
            {
                // The insert failure goes back to the generator, whose own catch ends its loop.
                throw ex;
            }
        }
    }
}
