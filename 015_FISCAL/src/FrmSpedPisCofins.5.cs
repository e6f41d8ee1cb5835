/*
 * Writes the C500, C501, C505, C175, C990, D001 to D990, F001 to F990 and M001 records of a
 * pipe-delimited PIS/COFINS ledger file at CaminhoGerado. Each method reads notes, freight
 * documents or inventory credits through the BLL and DAO layers, formats values with UteisForms,
 * and appends one line per record. Every write opens the file in append mode and closes it again
 * through the shared writer field. The methods also update shared per-record counters and running
 * PIS/COFINS totals that later closing and M-block records rely on. The closing records count
 * their block through SomaBlocoC, SomaBlocoD and SomaBlocoF, so they have to run after the lines
 * they count.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using POJOS.Enumeradores;
using UTEIS;
using DB;
using MessageBox = System.Windows.Forms.MessageBox;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        /// <summary>
        /// Writes one C500 line for each note returned for the company and date range, then at most
        /// one C501 (PIS) line and one C505 (COFINS) line under it. Any exception stops the loop
        /// and is shown in a message box. Lines already appended stay in the file.
        /// </summary>
        private void RegistroC500()
        {
            // Holds the current note's id so the C501 and C505 lookups below read the detail for
            // the same C500 just written.
            int vIdNfSaida = 0;

            try
            {
                foreach (POJOS.NfSaida rm in bll.RegistroC500(UteisEmpresa.IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    // Refreshes the elapsed-time fields on each note, measured from vInicio.
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    RegistroC500 classe = new RegistroC500();

                    classe.REG = "C500";
                    classe.IND_OPER = "0";
                    classe.IND_EMIT = "1";
                    classe.COD_PART = rm.pessoa_id.ToString();
                    // Pads the model to two digits, so a model stored as "6" is written as "06".
                    classe.COD_MOD = rm.modelo.PadLeft(2, '0');
                    classe.COD_SIT = "00";
                    classe.SER = rm.serie;
                    classe.SUB = rm.subserie;
                    classe.COD_CONS = "01";
                    classe.NUM_DOC = rm.numero_nota.ToString();
                    // The dates and money values go through the SPED formatters, so every field in
                    // the line is a preformatted string.
                    classe.DT_DOC = UteisForms.FormataDataSPED(rm.data_emissao);
                    classe.DT_E_S = UteisForms.FormataDataSPED(rm.data_saida);
                    classe.VL_DOC = UteisForms.FormataValorSPED(rm.valor_nf);
                    classe.VL_DESC = UteisForms.FormataValorSPED(rm.valor_desconto);
                    classe.VL_FORN = UteisForms.FormataValorSPED(rm.valor_nf);
                    classe.VL_SERV_NT = "0,00";
                    classe.VL_TERC = "0,00";
                    classe.VL_DA = "0,00";
                    classe.VL_BC_ICMS = UteisForms.FormataValorSPED(rm.base_icms);
                    classe.VL_ICMS = UteisForms.FormataValorSPED(rm.valor_icms);
                    classe.VL_BC_ICMS_ST = UteisForms.FormataValorSPED(rm.base_icms_st);
                    classe.VL_ICMS_ST = UteisForms.FormataValorSPED(rm.valor_icms_st);
                    classe.COD_INF = "";
                    classe.VL_PIS = UteisForms.FormataValorSPED(rm.valor_pis);
                    classe.VL_COFINS = UteisForms.FormataValorSPED(rm.valor_cofins);
                    classe.TP_LIGACAO = "2";
                    classe.COD_GRUPO_TENSAO = "03";
                    classe.CHV_DOCe = rm.chavenfe;
                    classe.FIN_DOCe = "";
                    classe.CHV_DOCe_REF = "";
                    classe.IND_DEST = "";
                    classe.COD_MUN_DEST = "";
                    classe.COD_CTA = "";

                    vIdNfSaida = rm.nf_saida_id;

                    // The line carries REG, COD_PART, COD_MOD, COD_SIT, SER, SUB, NUM_DOC, DT_DOC,
                    // DT_E_S, VL_DOC, VL_ICMS, COD_INF, VL_PIS, VL_COFINS and CHV_DOCe, in that
                    // order, each wrapped by pipes. The file is reopened and closed for this
                    // single line.
                    using (writer = File.AppendText(CaminhoGerado))
                        writer.WriteLine("|" + classe.REG + "|" + classe.COD_PART + "|" + classe.COD_MOD + "|" + classe.COD_SIT + "|" + classe.SER + "|" + classe.SUB + "|" + classe.NUM_DOC + "|" + classe.DT_DOC + "|" + classe.DT_E_S + "|" + classe.VL_DOC + "|" + classe.VL_ICMS + "|" + classe.COD_INF + "|" + classe.VL_PIS + "|" + classe.VL_COFINS + "|"+classe.CHV_DOCe +"|");

                    // Counted once per C500 line written, not per child line.
                    ContRegC500++;

                    // C500 amounts are added to the credit and entries totals, so the unrounded
                    // note PIS, COFINS and note value feed the same accumulators that C175 and the
                    // D block use.
                    TotalCreditoPis = TotalCreditoPis + rm.valor_pis;
                    TotalCreditoCofins = TotalCreditoCofins + rm.valor_cofins;
                    TotalEntradas = TotalEntradas + rm.valor_nf;

                    //AQUI REGISTRO C501
                    using (SqlConnection con = new ConexaoSql().Open())
                    {
                        // A new connection is opened for every note and disposed at the end of
                        // this block, so one C500 with both children costs two connections.
                        SpedFiscalDAO SpedC501 = new SpedFiscalDAO(con);
                        POJOS.NfSaidaItens ItemSpedC501 = new NfSaidaItens();

                        // The DAO returns a single item or null for the note. At most one C501
                        // line is written per C500, never one per item.
                        ItemSpedC501 = SpedC501.RegistroC501(vIdNfSaida);

                        // When no item comes back, the C501 line is skipped and ContRegC501 is
                        // left unchanged.
                        if (ItemSpedC501 != null)
                        {
                            RegistroC501 classec501 = new RegistroC501();

                            classec501.REG = "C501";
                            classec501.CST_PIS = ItemSpedC501.cst_pis_cofins;
                            classec501.ALIQ_PIS = UteisForms.FormataValorSPED(ItemSpedC501.aliquota_pis);
                            classec501.VL_ITEM = UteisForms.FormataValorSPED(ItemSpedC501.valor_total);
                            classec501.VL_BC_PIS = UteisForms.FormataValorSPED(ItemSpedC501.base_pis);
                            classec501.VL_PIS = UteisForms.FormataValorSPED(ItemSpedC501.valor_pis);
                            classec501.COD_CTA = ItemSpedC501.cod_cta;
                            // The credit base nature is fixed at "04" for every C501 line.
                            classec501.NAT_BC_CRED = "04";

                            // Written field order is REG, CST_PIS, VL_ITEM, NAT_BC_CRED,
                            // VL_BC_PIS, ALIQ_PIS, VL_PIS, COD_CTA. This differs from the order
                            // the properties are assigned above.
                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + classec501.REG + "|" + classec501.CST_PIS + "|" + classec501.VL_ITEM + "|" + classec501.NAT_BC_CRED + "|" + classec501.VL_BC_PIS + "|" + classec501.ALIQ_PIS + "|" + classec501.VL_PIS + "|" + classec501.COD_CTA + "|");

                            ContRegC501++;

                            MensagemProcesando = "Processando... REGISTRO C501 " + ContRegC501.ToString();
                        }

                    }

                    //AQUI REGISTRO C505
                    using (SqlConnection con = new ConexaoSql().Open())
                    {
                        // Same pattern as C501, with its own connection and the COFINS values of
                        // the item the DAO returns.
                        SpedFiscalDAO SpedC505 = new SpedFiscalDAO(con);
                        POJOS.NfSaidaItens ItemSpedC505 = new NfSaidaItens();

                        // A null result means no C505 line and no change to ContRegC505.
                        ItemSpedC505 = SpedC505.RegistroC505(vIdNfSaida);

                        if (ItemSpedC505 != null)
                        {
                            RegistroC505 classec505 = new RegistroC505();

                            classec505.REG = "C505";
                            classec505.CST_COFINS = ItemSpedC505.cst_pis_cofins;
                            classec505.ALIQ_COFINS = UteisForms.FormataValorSPED(ItemSpedC505.aliquota_cofins);
                            classec505.VL_ITEM = UteisForms.FormataValorSPED(ItemSpedC505.valor_total);
                            classec505.VL_BC_COFINS = UteisForms.FormataValorSPED(ItemSpedC505.base_cofins);
                            classec505.VL_COFINS = UteisForms.FormataValorSPED(ItemSpedC505.valor_cofins);
                            classec505.COD_CTA = ItemSpedC505.cod_cta;
                            // The COFINS credit base nature is also fixed at "04".
                            classec505.NAT_BC_CRED = "04";

                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + classec505.REG + "|" + classec505.CST_COFINS + "|" + classec505.VL_ITEM + "|" + classec505.NAT_BC_CRED + "|" + classec505.VL_BC_COFINS + "|" + classec505.ALIQ_COFINS + "|" + classec505.VL_COFINS + "|" + classec505.COD_CTA + "|");

                            ContRegC505++;

                            MensagemProcesando = "Processando... REGISTRO C505 " + ContRegC505.ToString();
                        }
                    }

                    // Overwrites any C501 or C505 progress text set above, so the user sees the
                    // C500 count after each note.
                    MensagemProcesando = "Processando... REGISTRO C500 " + ContRegC500.ToString();

                }
            }
            catch (Exception erro)
            {
                // The error text is shown with a stop icon and the method returns normally. The
                // caller gets no signal that the block is incomplete.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes one C175 line per item of note IdNota and sorts each item's values into either
        /// the outflow (debit) totals or the entry (credit) totals by CFOP. There is no try/catch
        /// here, so a conversion or database error reaches the caller.
        /// </summary>
        private void RegistroC175(int IdNota, string NUM_DOC, string SER, string COD_MOD)
        {
            using (SqlConnection con = new ConexaoSql().Open())
            {

                SpedFiscalDAO bllcfop = new SpedFiscalDAO(con);

                // The connection stays open for the whole loop and is disposed when the loop ends
                // or returns early.
                foreach (POJOS.NfSaidaItens rm in bllcfop.RegistroC175(IdNota))
                {
                    // When CancelaOperacao returns false, the method returns at once. Lines
                    // already written for this note stay in the file.
                    if (!CancelaOperacao()) return;


                    RegistroC175 classe = new RegistroC175();

                    classe.REG = "C175";
                    classe.CFOP = rm.cfop;
                    classe.VL_OPR = UteisForms.FormataValorSPED(rm.valor_total);
                    classe.VL_DESC = UteisForms.FormataValorSPED(rm.valor_desconto);
                    // The same rm.cst value is written as both the PIS and the COFINS CST.
                    classe.CST_PIS = rm.cst;
                    classe.VL_BC_PIS = UteisForms.FormataValorSPED(rm.base_pis);
                    classe.ALIQ_PIS = UteisForms.FormataValorSPED(rm.aliquota_pis);
                    classe.QUANT_BC_PIS = "";
                    classe.ALIQ_PIS_QUANT = "";
                    classe.VL_PIS = UteisForms.FormataValorSPED(rm.valor_pis);
                    classe.CST_COFINS = rm.cst;
                    classe.VL_BC_COFINS = UteisForms.FormataValorSPED(rm.base_cofins);
                    classe.ALIQ_COFINS = UteisForms.FormataValorSPED(rm.aliquota_cofins);
                    classe.QUANT_BC_COFINS = "";
                    classe.ALIQ_COFINS_QUANT = "";
                    classe.VL_COFINS = UteisForms.FormataValorSPED(rm.valor_cofins);
                    classe.COD_CTA = rm.cod_cta;
                    classe.INFO_COMPL = "";


                    // The quantity-based fields and INFO_COMPL are written as empty strings, which
                    // leaves adjacent pipes in the line.
                    using (writer = File.AppendText(CaminhoGerado))
                        writer.WriteLine("|" + classe.REG + "|" + classe.CFOP + "|" + classe.VL_OPR + "|" + classe.VL_DESC + "|" + classe.CST_PIS + "|" + classe.VL_BC_PIS + "|" + classe.ALIQ_PIS + "|" + classe.QUANT_BC_PIS + "|" + classe.ALIQ_PIS_QUANT + "|" + classe.VL_PIS + "|" + classe.CST_COFINS + "|" + classe.VL_BC_COFINS + "|" + classe.ALIQ_COFINS + "|" + classe.QUANT_BC_COFINS + "|" + classe.ALIQ_COFINS_QUANT + "|" + classe.VL_COFINS + "|" + classe.COD_CTA + "|" + classe.INFO_COMPL + "|");

                    // The CFOP must parse as an integer, or Convert.ToInt32 throws. For example,
                    // "5102" counts as outflow (debit) and "1102" counts as entry (credit). A
                    // value of exactly 5000 falls into the credit branch.
                    if (Convert.ToInt32(rm.cfop) > 5000)
                    {
                        TotalDeditoPis = TotalDeditoPis + rm.valor_pis;
                        TotalDeditoCofins = TotalDeditoCofins + rm.valor_cofins;
                        BaseCauculoPis = BaseCauculoPis + rm.base_pis;
                        BaseCauculoCofins = BaseCauculoCofins + rm.base_cofins;

                        // Only items with a positive PIS base add to TotalSaida, so an outflow at
                        // zero base adds tax and base totals (both zero) but no sales value.
                        if (rm.base_pis > 0)
                            TotalSaida = TotalSaida + rm.valor_total;
                    }
                    else
                    {
                        TotalCreditoPis = TotalCreditoPis + rm.valor_pis;
                        TotalCreditoCofins = TotalCreditoCofins + rm.valor_cofins;
                        TotalEntradas = TotalEntradas + rm.valor_total;

                        // The running entry bases are rounded to two decimals after each addition,
                        // so 10.005 plus 0.004 is stored as 10.01, not as 10.009.
                        BaseCalculoEntradasPIS = UteisForms.ArredonaDecimal((BaseCalculoEntradasPIS + rm.base_pis), 2);
                        BaseCalculoEntradasCOFINS = UteisForms.ArredonaDecimal((BaseCalculoEntradasCOFINS + rm.base_cofins), 2);
                    }

                    // The message shows the count before this item is added, so the first item
                    // displays 0.
                    MensagemProcesando = "Processando... REGISTRO C175 " + ContRegC175.ToString();

                    ContRegC175++;
                }
            }
        }

        /// <summary>
        /// Writes the C990 closing line, whose count comes from SomaBlocoC.
        /// </summary>
        private void RegistroC990()
        {
            // iArquivos is reset here, so after this method the progress counter is 1.
            iArquivos = 0;

            try
            {
                // ContRegC990 is raised before SomaBlocoC is called, so a sum that reads it
                // already includes this closing line.
                ContRegC990++;

                iArquivos++;

                MensagemProcesando = "Processando... REGISTRO C990 " + iArquivos.ToString();

                RegistroC990 classec990 = new RegistroC990();

                classec990.REG = "C990";
                classec990.QTD_LIN_C = SomaBlocoC().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                    writer.WriteLine("|" + classec990.REG + "|" + classec990.QTD_LIN_C + "|");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes the whole D block for the freight documents in the period: an opening D001 and
        /// D010, one D100 with its D101 and D105 per document, and the D990 closing line. Parameter
        /// rm supplies the company CNPJ for D010, while rm2 is each freight document.
        /// </summary>
        void BlocoD(POJOS.Empresa rm)
        {
            string IND_OPER = "0";
            string IND_EMIT = "1";
            string COD_PART = "";
            string COD_MOD = "";
            string COD_SIT = "00";
            string SER = "";
            string SUB = "";
            string NUM_DOC = "";
            string CHV_CTE = "";
            string DT_DOC = "";
            string DT_A_P = "";
            string VL_DOC = "";
            string VL_DESC = "0";
            string TP_SERVICO = "0";
            string VL_BC_ICMS = "0";
            string VL_ICMS = "0";
            string VL_NT = "0";
            string COD_INF = "";
            string CFOP = "2";

            // A value of 1 means the current document produces PIS/COFINS credit. It is reset on
            // every document by the if/else below.
            int geraCredito = 0;

            string codMun = UteisEmpresa.CodIbge;

            decimal vlCofinsCte = 0;
            decimal vlPisCte = 0;

            try
            {
                // ContRegD001 is raised once per call, whichever of the two D001 lines is written
                // later.
                ContRegD001 = ContRegD001 + 1;

                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection con = conexao.Open())
                {

                    SpedFiscalDAO spedDao = new SpedFiscalDAO(con);
                    int cont = 0;

                    // Every document read in this loop makes the method append a D100, a D101 and
                    // a D105 line.
                    foreach (POJOS.ConhecimentoFrete rm2 in spedDao.RegistroD100(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {

                        vFim = UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;

                        MensagemProcesando = "Processando... BLOCO D100 " + cont.ToString();

                        // The opening D001 (IND_MOV "0") and D010 are written only before the
                        // first document, so they appear once and only when at least one document
                        // exists.
                        if (cont == 0)
                        {

                            RegistroD001 classezz001 = new RegistroD001();

                            classezz001.REG = "D001";
                            classezz001.IND_MOV = "0";

                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + classezz001.REG + "|" + classezz001.IND_MOV + "|");

                            RegistroD010 classezzD10 = new RegistroD010();

                            classezzD10.REG = "D010";
                            classezzD10.CNPJ = rm.cnpj;

                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + classezzD10.REG + "|" + classezzD10.CNPJ + "|");

                            ContRegD010 = ContRegD010 + 1;
                        }




                        COD_PART = rm2.IdTransportador.ToString();
                        COD_MOD = rm2.Modelo;
                        CHV_CTE = rm2.ChaveNfe;
                        SER = rm2.Serie;
                        SUB = rm2.SubSerie;
                        NUM_DOC = rm2.NumeroNota.ToString();
                        DT_DOC = UteisForms.FormataDataSPED(rm2.DataEmissao);
                        DT_A_P = UteisForms.FormataDataSPED(rm2.DataEntrada);
                        VL_DOC = UteisForms.FormataValorSPED(rm2.ValorNf);
                        VL_BC_ICMS = UteisForms.FormataValorSPED(rm2.BaseIcms);
                        VL_ICMS = UteisForms.FormataValorSPED(rm2.ValorIcms);
                        codMun = rm2.CodIbge;

                        // The per-document credit values are cleared, so a document without credit
                        // never carries amounts over from the previous one.
                        vlCofinsCte = 0;
                        vlPisCte = 0;

                        // Only a transporter whose Cnpj string is longer than 11 characters
                        // produces credit. A null Cnpj throws, and the catch below then ends the
                        // block.
                        if (rm2.Cnpj.Length > 11)
                        {
                            geraCredito = 1;

                            // Each credit is document value times the configured rate divided by
                            // 100. For example, 1000.00 at 7.6 gives 76.00 of COFINS, and at 1.65
                            // gives 16.50 of PIS. A rate of zero leaves the value at 0.
                            if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofinsCredito) > 0)
                                vlCofinsCte = ((rm2.ValorNf * Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofinsCredito)) / 100);

                            if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaPisCredito) > 0)
                            {
                                vlPisCte = ((rm2.ValorNf * Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaPisCredito)) / 100);

                                // An M100 entry with credit code "101" and the document value as
                                // base is passed to VarrerListaM100, but only when the PIS rate is
                                // positive.
                                RegistroM100 classM100 = new RegistroM100();

                                classM100.COD_CRED = "101";
                                classM100.VL_BC_PIS = UteisForms.FormataValorSPED(rm2.ValorNf);

                                VarrerListaM100(classM100);
                            }
                        }
                        else
                        {
                            geraCredito = 0;
                        }


                        // VL_DOC is written twice in the D100 line, and the double pipe after
                        // TP_SERVICO leaves an empty field between them.
                        using (writer = File.AppendText(CaminhoGerado))
                            writer.WriteLine("|" + "D100" + "|" + IND_OPER + "|" + IND_EMIT + "|" + COD_PART + "|" + COD_MOD + "|" + COD_SIT + "|" + SER + "|" + SUB + "|" + NUM_DOC + "|" + CHV_CTE + "|" + DT_DOC + "|" + DT_A_P + "|" + TP_SERVICO + "||" + VL_DOC + "|" + VL_DESC + "|" + CFOP + "|" + VL_DOC + "|" + VL_BC_ICMS + "|" + VL_ICMS + "|" + VL_NT + "|" + COD_INF + "|" + rm2.cod_cta + "|");


                        // D101 and D105 are always written, once each per document. Only the
                        // credit case fills in the configured rate and the computed value and adds
                        // to the totals.
                        if (geraCredito == 1)
                        {
                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + "D101" + "|" + "2" + "|" + VL_DOC + "|" + "50" + "|" + "03" + "|" + VL_DOC + "|" + POJOS.ConfiguracaoSistema.AliquotaPisCredito + "|" + UteisForms.FormataValorSPED(vlPisCte) + "|" + rm2.cod_cta + "|");


                            ContRegD101 = ContRegD101 + 1;

                            TotalBasePIS_BlocoD = TotalBasePIS_BlocoD + rm2.ValorNf;
                            // Unlike the C175 path, the document value is added to the entry bases
                            // without rounding.
                            BaseCalculoEntradasPIS = BaseCalculoEntradasPIS + rm2.ValorNf;
                            TotalCreditoPis = TotalCreditoPis + vlPisCte;


                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + "D105" + "|" + "2" + "|" + VL_DOC + "|" + "50" + "|" + "03" + "|" + VL_DOC + "|" + POJOS.ConfiguracaoSistema.AliquotaCofinsCredito + "|" + UteisForms.FormataValorSPED(vlCofinsCte) + "|" + rm2.cod_cta + "|");


                            ContRegD105 = ContRegD105 + 1;

                            TotalBaseCofins_BlocoD = TotalBaseCofins_BlocoD + rm2.ValorNf;
                            TotalCreditoCofins = TotalCreditoCofins + vlCofinsCte;
                            BaseCalculoEntradasCOFINS = BaseCalculoEntradasCOFINS + rm2.ValorNf;
                        }
                        else
                        {
                            // For non-credit documents the rate and value fields are left empty,
                            // and no total is touched.
                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + "D101" + "|" + "2" + "|" + VL_DOC + "|" + "50" + "|" + "03" + "|" + VL_DOC + "|" + "" + "|" + "" + "|" + rm2.cod_cta + "|");


                            ContRegD101 = ContRegD101 + 1;


                            using (writer = File.AppendText(CaminhoGerado))
                                writer.WriteLine("|" + "D105" + "|" + "2" + "|" + VL_DOC + "|" + "50" + "|" + "03" + "|" + VL_DOC + "|" + "" + "|" + "" + "|" + rm2.cod_cta + "|");


                            ContRegD105 = ContRegD105 + 1;
                        }


                        ContRegD100 = ContRegD100 + 1;
                        cont++;

                    }//foreach

                    // This closes the connection explicitly inside the using block, which disposes
                    // it again on exit.
                    conexao.Close();
                }

                // ContRegD100 is a shared field, so the "no movement" D001 depends on it still
                // being zero when this check runs. With no documents, D010 is never written.
                if (ContRegD100 == 0)
                {
                    RegistroD001 classezz001 = new RegistroD001();

                    classezz001.REG = "D001";
                    classezz001.IND_MOV = "1";

                    using (writer = File.AppendText(CaminhoGerado))
                        writer.WriteLine("|" + classezz001.REG + "|" + classezz001.IND_MOV + "|");
                }

                RegistroD990 classezzD99 = new RegistroD990();

                // The D990 counter is raised before SomaBlocoD runs, in the same order as C990.
                ContRegD990 = ContRegD990 + 1;

                classezzD99.REG = "D990";
                classezzD99.QTD_LIN_D = SomaBlocoD().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                    writer.WriteLine("|" + classezzD99.REG + "|" + classezzD99.QTD_LIN_D + "|");


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// Loads ListaF150 from the BLL for the company and period. RegistroF001 and RegistroF150
        /// read this list, so this method has to run before them. If it throws, ListaF150 keeps its
        /// previous value and the error is shown.
        /// </summary>
        private void ProcessaF150()
        {

            try
            {

                ListaF150 = bll.ProcessaoF150(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text);

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }

        }

        /// <summary>
        /// Writes F001, with IND_MOV "1" when ListaF150 is empty and "0" otherwise. F010 with the
        /// company CNPJ is written only when the list has items. If ListaF150 is null, the Count
        /// call throws and the error is shown.
        /// </summary>
        private void RegistroF001()
        {
            // iArquivos starts over at 0 and ends at 1 here, and RegistroF150 keeps counting from
            // that value.
            iArquivos = 0;

            try
            {
                string IND_MOV = "";

                if (ListaF150.Count == 0)
                {
                    IND_MOV = "1";
                }

                if (ListaF150.Count > 0)
                {
                    IND_MOV = "0";
                }

                ContRegF001++;

                iArquivos++;

                MensagemProcesando = "Processando... REGISTRO F001 " + iArquivos.ToString();

                RegistroF001 classeF001 = new RegistroF001();

                classeF001.REG = "F001";
                classeF001.IND_MOV = IND_MOV;

                using (writer = File.AppendText(CaminhoGerado))
                    writer.WriteLine("|" + classeF001.REG + "|" + classeF001.IND_MOV + "|");


                if (ListaF150.Count > 0)
                {
                    using (writer = File.AppendText(CaminhoGerado))
                        writer.WriteLine("|" + "F010" + "|" + UteisEmpresa.Cnpj + "|");

                    ContRegF010++;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes one F150 line per inventory credit in ListaF150 and adds its credits and monthly
        /// base to the F150 totals.
        /// </summary>
        private void RegistroF150()
        {
            string cod_conta = "";

            try
            {
                //Verifica se tem essa conta, caso tenha pega o codigo no planodecontas sped
                if (POJOS.ConfiguracaoSistema.ContaSpedInventario != "")
                {
                    // ContaSpedInventario must be numeric. A non-numeric value throws before any
                    // F150 line is written, and the error is shown. An empty setting leaves the
                    // account field empty.
                    cod_conta = UteisSped.RetornaCod_CTA_PlanoContaSped(Convert.ToInt32(POJOS.ConfiguracaoSistema.ContaSpedInventario));
                }

                foreach (POJOS.CreditoPressumidoEstoque rm in ListaF150)
                {
                    ContRegF150++;
                    iArquivos++;

                    MensagemProcesando = "Processando... REGISTRO F150 " + iArquivos.ToString();

                    // The line fixes the base nature at "18" and both CSTs at "50". The double
                    // pipes leave empty fields after the stock value and after the COFINS credit.
                    using (writer = File.AppendText(CaminhoGerado))
                        writer.WriteLine("|" + "F150" + "|" + "18" + "|" + UteisForms.FormataValorSPED(rm.valor_total_estoque) + "||" + UteisForms.FormataValorSPED(rm.base_calculo_credito) + "|" + UteisForms.FormataValorSPED(rm.base_calculo_credito_mensal) + "|" + "50" + "|" + UteisForms.FormataValorSPED(rm.aliquota_pis) + "|" + UteisForms.FormataValorSPED(rm.valor_credito_pis) + "|50|" + UteisForms.FormataValorSPED(rm.aliquota_cofins) + "|" + UteisForms.FormataValorSPED(rm.valor_credito_cofins) + "||" + cod_conta + "|");

                    CreditoPisF150 = CreditoPisF150 + rm.valor_credito_pis;
                    CreditoCofinsF150 = CreditoCofinsF150 + rm.valor_credito_cofins;
                    // The PIS and COFINS credit bases both add the same
                    // base_calculo_credito_mensal.
                    BaseCreditoPisF150 = BaseCreditoPisF150 + rm.base_calculo_credito_mensal;
                    BaseCreditoCofinsF150 = BaseCreditoCofinsF150 + rm.base_calculo_credito_mensal;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes the F990 closing line with the count from SomaBlocoF, after raising ContRegF990
        /// so that count can include it.
        /// </summary>
        private void RegistroF990()
        {
            iArquivos = 0;

            try
            {
                ContRegF990++;

                iArquivos++;

                MensagemProcesando = "Processando... REGISTRO F990 " + iArquivos.ToString();

                RegistroF990 classeF990 = new RegistroF990();

                classeF990.REG = "F990";
                classeF990.QTD_LIN_F = SomaBlocoF().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|F990|" + classeF990.QTD_LIN_F + "|");
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens the M block with an M001 line whose IND_MOV is always "0", whatever was processed
        /// before.
        /// </summary>
        private void RegistroM001()
        {
            iArquivos = 0;

            try
            {

                ContRegM001++;

                iArquivos++;

                MensagemProcesando = "Processando... REGISTRO M001 " + iArquivos.ToString();

                RegistroM001 classeM001 = new RegistroM001();

                classeM001.REG = "M001";
                classeM001.IND_MOV = "0";

                using (writer = File.AppendText(CaminhoGerado))
                    writer.WriteLine("|" + "M001" + "|" + classeM001.IND_MOV + "|");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
