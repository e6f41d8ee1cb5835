/*
 * Writes the PIS part of block M of an EFD Contribuições text file. Each method builds one record
 * type, formats its amounts with UteisForms.FormataValorSPED and appends one pipe-delimited line
 * to the file at CaminhoGerado, reopening it with File.AppendText for every line. RegistroM100
 * queries entry items per credit type, collects them through VarrerListaM100 into ListaM100,
 * weighs each credit against the PIS debit and calls RegistroM105 for the detail lines;
 * RegistroM400 and RegistroM410 follow the same pattern for revenue. RegistroM200 reads
 * VL_TOT_CRED_DESC accumulated by M100 and sets SaldoCredorPis, which RegistroM205 writes, so the
 * results rely on M100 running before M200 and M200 before M205. Every method catches any
 * exception, shows it in a message box and returns normally.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;
using FORMSPADRAO;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        #region registro 100

        /// <summary>
        /// *******************************REGISTRO M100***************************************
        /// </summary>
        private void RegistroM100(string IdEmpresa)
        {
            ArrayList tab_nf_entrada_itens = new ArrayList();
            // The carried-forward balance is reset before the loop. It ends up holding the value
            // computed for the last entry in ListaM100, or 0 when the list is empty.
            SaldoPIS_A_TRANSPORTAR = 0;
            // The three adjustment values VL_AJUS_ACRES, VL_AJUS_REDUC and VL_CRED_DIF stay 0
            // throughout this method, so VL_CRED_DISP always equals the month's credit.
            decimal VL_AJUS_ACRES = 0,
                VL_AJUS_REDUC = 0,
                VL_CRED_DIF = 0,
                VL_CRED_DISP = 0,
                VL_CRED_DESC = 0,
                VL_CRED_DESC_MES = 0;
            // This indicator is written to IND_DESC_CRED. It starts at "0" and becomes "1" once
            // any entry's credit exceeds the debit. Nothing sets it back for later entries or for
            // the F150 line.
            string Ind_Desc_Cred = "0";
            // iArquivos restarts here and counts the M100 lines plus, through RegistroM105, the
            // M105 lines written in this pass; it drives the progress message.
            iArquivos = 0;

            try
            {
                // Each entry item for the company and for the period typed in the two date fields
                // is reduced to its credit type and formatted PIS base. VarrerListaM100 then
                // decides how it is stored in ListaM100.
                foreach (NfEntradaItens pojo in bll.RegistroM100(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    // This candidate record carries only COD_CRED and the base. The full M100 line
                    // is built later from the ListaM100 entry.
                    RegistroM100 item = new RegistroM100();


                    item.COD_CRED = pojo.tipo_credito_pis_cofins;
                    // The base is stored as formatted text and parsed back with Convert.ToDecimal
                    // further down, so the formatted value must parse under the current culture.
                    // The file uses a comma as decimal separator, as the "0,00" literals show.
                    item.VL_BC_PIS = UteisForms.FormataValorSPED(pojo.base_pis);

                    VarrerListaM100(item);
                }

                // One M100 line, followed by its M105 detail lines, is written for each entry in
                // ListaM100.
                foreach (RegistroM100 item in ListaM100)
                {
                    ContRegM100++;
                    iArquivos++;
                    MensagemProcesando = "Processando... REGISTRO M100 " + iArquivos;

                    if (ctl_gerar_log_blocom.Checked == true)
                    {
                        // These logged values come from the previous iteration or from earlier
                        // processing, because TotalDeditoPis and TotalCreditoPis are recomputed
                        // only further down.
                        UteisForms.ArquivoLog(LogSoma, "M100 : Total Credito PIS (Variavel) :" + TotalCreditoPis);
                        UteisForms.ArquivoLog(LogSoma, "M100 : Total Debito PIS (Varial)    :" + TotalDeditoPis);
                        UteisForms.ArquivoLog(LogSoma, "M100 : Base Debito PIS (BaseCalculoSaidaPis)    :" + BaseCalculoSaidaPis);
                        UteisForms.ArquivoLog(LogSoma, "M100 : Base Debito PIS (BaseCauculoPis)    :" + BaseCauculoPis);
                    }

                    // Debit = output PIS base × debit rate / 100, rounded to 2 places; for
                    // example, base 10000,00 at rate 1,65 gives 165,00. The result uses only
                    // form-level totals, so it is the same for every entry.
                    decimal TotDePis = UteisForms.ArredonaDecimal((BaseCalculoSaidaPis * Convert.ToDecimal(ConfiguracaoSistema.AliquotaPis)) / 100, 2);
                    TotalDeditoPis = TotDePis;

                    // The credit base adds BaseCreditoPisF150 to this entry's own base. With
                    // several entries, the F150 base is counted into each of them.
                    BaseCalculoEntradasPIS = Convert.ToDecimal(item.VL_BC_PIS) + BaseCreditoPisF150;
                    // Credit = credit base × AliquotaPisCredito / 100, rounded to 2 places; for
                    // example, base 4000,00 at 1,65 gives 66,00.
                    TotalCreditoPis = UteisForms.ArredonaDecimal((BaseCalculoEntradasPIS * Convert.ToDecimal(ConfiguracaoSistema.AliquotaPisCredito)) / 100, 2);


                    VL_CRED_DESC_MES = TotalCreditoPis;

                    // DP1 > 0 means the month's credit is larger than the debit. In that case only
                    // the debit amount is used and the indicator becomes "1"; otherwise the whole
                    // credit is used. For example, credit 66,00 against debit 165,00 gives DP1 =
                    // -99,00, so VL_CRED_DESC = 66,00.
                    decimal DP1 = VL_CRED_DESC_MES - TotalDeditoPis;

                    if (DP1 > 0)
                    {
                        Ind_Desc_Cred = "1";
                        VL_CRED_DESC = TotalDeditoPis;
                    }
                    else
                    {
                        VL_CRED_DESC = VL_CRED_DESC_MES;
                    }

                    // With the adjustments at zero, the available credit equals VL_CRED_DESC_MES.
                    VL_CRED_DISP = VL_CRED_DESC_MES + VL_AJUS_ACRES - (VL_AJUS_REDUC - VL_CRED_DIF);

                    // When the credit does not exceed the debit, the used amount is set to the
                    // available credit, which here is the same as the month's credit.
                    if (DP1 > 0)
                    {
                        VL_CRED_DESC = VL_CRED_DESC;
                    }
                    else
                    {
                        VL_CRED_DESC = VL_CRED_DISP;
                    }

                    // The balance is available credit minus used credit. For example, credit
                    // 200,00 against debit 165,00 leaves 35,00. When the credit is the smaller
                    // value, available and used are equal and the balance is 0.
                    SaldoPIS_A_TRANSPORTAR = VL_CRED_DISP - VL_CRED_DESC;



                    // This clamp keeps the carried balance from ever being written as a negative
                    // amount.
                    if (SaldoPIS_A_TRANSPORTAR < 0)
                        SaldoPIS_A_TRANSPORTAR = 0;

                    // A new record is built instead of reusing item, and all its amounts are
                    // formatted from the decimals computed above.
                    RegistroM100 m100 = new RegistroM100();

                    m100.REG = "M100";
                    m100.COD_CRED = item.COD_CRED;
                    m100.IND_CRED_ORI = "0"; /// Crédito apurado no próprio período da EFD Contribuições
                    // The written base is the combined base (entry plus F150), while VL_CRED is
                    // the month's credit computed from that combined base.
                    m100.VL_BC_PIS = UteisForms.FormataValorSPED(BaseCalculoEntradasPIS);
                    // The rate field takes AliquotaPis, while the credit above was computed with
                    // AliquotaPisCredito; both come from ConfiguracaoSistema.
                    m100.ALIQ_PIS = UteisForms.FormataValorSPED(ConfiguracaoSistema.AliquotaPis);
                    // The quantity-based fields are fixed: the quantity base is 0,00 and the
                    // quantity rate is left empty.
                    m100.QUANT_BC_PIS = "0,00";
                    m100.ALIQ_PIS_QUANT = "";
                    m100.VL_CRED = UteisForms.FormataValorSPED(VL_CRED_DESC_MES);
                    m100.VL_AJUS_ACRES = UteisForms.FormataValorSPED(VL_AJUS_ACRES);
                    m100.VL_AJUS_REDUC = UteisForms.FormataValorSPED(VL_AJUS_REDUC);
                    m100.VL_CRED_DIF = UteisForms.FormataValorSPED(VL_CRED_DIF);
                    m100.VL_CRED_DISP = UteisForms.FormataValorSPED(VL_CRED_DISP);
                    m100.IND_DESC_CRED = Ind_Desc_Cred;
                    m100.VL_CRED_DESC = UteisForms.FormataValorSPED(VL_CRED_DESC);
                    m100.SLD_CRED = UteisForms.FormataValorSPED(SaldoPIS_A_TRANSPORTAR);;

                    // RegistroM200 reads this running total of credit used. This method adds to it
                    // but never resets it.
                    VL_TOT_CRED_DESC = VL_TOT_CRED_DESC + VL_CRED_DESC;


                    //*****************************************

                    writer = File.AppendText(CaminhoGerado);
                    // The using block closes the appended file after the line is written, so the
                    // file is reopened for every record. Each field is preceded by a pipe, and the
                    // line ends with a trailing pipe.
                    using (writer)
                    {
                        writer.WriteLine("|" + m100.REG +
                                              "|" + m100.COD_CRED +
                                              "|" + m100.IND_CRED_ORI +
                                              "|" + m100.VL_BC_PIS +
                                              "|" + m100.ALIQ_PIS +
                                              "|" + m100.QUANT_BC_PIS +
                                              "|" + m100.ALIQ_PIS_QUANT +
                                              "|" + m100.VL_CRED +
                                              "|" + m100.VL_AJUS_ACRES +
                                              "|" + m100.VL_AJUS_REDUC +
                                              "|" + m100.VL_CRED_DIF +
                                              "|" + m100.VL_CRED_DISP +
                                              "|" + m100.IND_DESC_CRED +
                                              "|" + m100.VL_CRED_DESC +
                                              "|" + m100.SLD_CRED +
                                              "|");
                        writer.Close();
                        writer.Dispose();
                    }
                    //*****************************************

                    RegistroM105(IdEmpresa, item.COD_CRED, 0);

                    // When an F150 credit exists, a second M100 line with COD_CRED "104" follows
                    // each regular M100 line. Its credit, available and used amounts are all
                    // CreditoPisF150, so its balance is 0,00.
                    if (CreditoPisF150 > 0)
                    {
                        ContRegM100++;
                        iArquivos++;

                        m100 = new RegistroM100();

                        m100.REG = "M100";
                        m100.COD_CRED = "104";
                        m100.IND_CRED_ORI = "0"; /// Crédito apurado no próprio período da EFD Contribuições
                        // The base here is BaseCreditoPisF150 alone, not the combined base used in
                        // the regular line.
                        m100.VL_BC_PIS = UteisForms.FormataValorSPED(BaseCreditoPisF150);
                        m100.ALIQ_PIS = UteisForms.FormataValorSPED(ConfiguracaoSistema.AliquotaPis);
                        m100.QUANT_BC_PIS = "0,00";
                        m100.ALIQ_PIS_QUANT = "";
                        m100.VL_CRED = UteisForms.FormataValorSPED(CreditoPisF150);
                        m100.VL_AJUS_ACRES = "0,00";
                        m100.VL_AJUS_REDUC = "0,00";
                        m100.VL_CRED_DIF = "0,00";
                        m100.VL_CRED_DISP = UteisForms.FormataValorSPED(CreditoPisF150);
                        m100.IND_DESC_CRED = Ind_Desc_Cred;
                        m100.VL_CRED_DESC = UteisForms.FormataValorSPED(CreditoPisF150);
                        m100.SLD_CRED = "0,00";


                        // The F150 credit is also added to the used total, so RegistroM200 deducts
                        // it from the debit.
                        VL_TOT_CRED_DESC = VL_TOT_CRED_DESC + CreditoPisF150;


                        //*****************************************
                        writer = File.AppendText(CaminhoGerado);
                        using (writer)
                        {
                            writer.WriteLine("|" + m100.REG +
                                                  "|" + m100.COD_CRED +
                                                  "|" + m100.IND_CRED_ORI +
                                                  "|" + m100.VL_BC_PIS +
                                                  "|" + m100.ALIQ_PIS +
                                                  "|" + m100.QUANT_BC_PIS +
                                                  "|" + m100.ALIQ_PIS_QUANT +
                                                  "|" + m100.VL_CRED +
                                                  "|" + m100.VL_AJUS_ACRES +
                                                  "|" + m100.VL_AJUS_REDUC +
                                                  "|" + m100.VL_CRED_DIF +
                                                  "|" + m100.VL_CRED_DISP +
                                                  "|" + m100.IND_DESC_CRED +
                                                  "|" + m100.VL_CRED_DESC +
                                                  "|" + m100.SLD_CRED +
                                                  "|");
                            writer.Close();
                            writer.Dispose();
                        }
                        //*****************************************

                        RegistroM105(IdEmpresa, item.COD_CRED, CreditoPisF150);
                    }

                }

            }
            catch (Exception ex)
            {
                // An error, including a failed file write, skips all remaining M100 lines. It is
                // only shown to the user, and the method then returns normally.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// *******************************REGISTRO M105***************************************
        /// </summary>
        private void RegistroM105(string IdEmpresa, string TipoCreditoPisCofins, decimal ValorCreditoF150)
        {
            ArrayList tab_nf_entrada_itemsM105 = new ArrayList();
            try
            {
                // A value of zero means a regular credit type whose details come from the item
                // query. Any other value takes the F150 branch at the end.
                if (ValorCreditoF150 == 0)
                {
                    // Items for the company, the period and the given credit type are turned into
                    // candidate M105 records and handed to VarrerListaM105, which fills ListaM105.
                    foreach (NfEntradaItens pojo in bll.RegistroM105(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, TipoCreditoPisCofins))
                    {
                        RegistroM105 item = new RegistroM105();

                        item.REG = "M105";
                        item.NAT_BC_CRED = pojo.natureza_base_calculo_pis_cofins;
                        item.CST_PIS = pojo.cst_pis_cofins;
                        // The total, non-cumulative and credit base fields all take the same item
                        // base, while the cumulative and total-quantity fields stay empty.
                        item.VL_BC_PIS_TOT = UteisForms.FormataValorSPED(pojo.base_pis);
                        item.VL_BC_PIS_CUM = "";
                        item.VL_BC_PIS_NC = UteisForms.FormataValorSPED(pojo.base_pis);
                        item.VL_BC_PIS = UteisForms.FormataValorSPED(pojo.base_pis);
                        item.QUANT_BC_PIS_TOT = "";
                        item.QUANT_BC_PIS = "0,00";
                        item.DESC_CRED = "";
                        VarrerListaM105(item);

                    }

                    // Every entry of ListaM105 is written on each call. Nothing in this method
                    // clears the list or filters it by credit type.
                    foreach (RegistroM105 item in ListaM105)
                    {
                        RegistroM105 m105 = new RegistroM105();

                        m105.REG = "M105";
                        m105.NAT_BC_CRED = item.NAT_BC_CRED;
                        m105.CST_PIS = item.CST_PIS;
                        // Only item.VL_BC_PIS is read when copying, for all three base fields.
                        m105.VL_BC_PIS_TOT = item.VL_BC_PIS;
                        m105.VL_BC_PIS_CUM = "";
                        m105.VL_BC_PIS_NC = item.VL_BC_PIS;
                        m105.VL_BC_PIS = item.VL_BC_PIS;
                        m105.QUANT_BC_PIS_TOT = "";
                        m105.QUANT_BC_PIS = "0,00";
                        m105.DESC_CRED = "";

                        writer = File.AppendText(CaminhoGerado);
                        using (writer)
                        {
                            writer.WriteLine("|" + m105.REG +
                                                  "|" + m105.NAT_BC_CRED +
                                                  "|" + m105.CST_PIS +
                                                  "|" + m105.VL_BC_PIS_TOT +
                                                  "|" + m105.VL_BC_PIS_CUM +
                                                  "|" + m105.VL_BC_PIS_NC +
                                                  "|" + m105.VL_BC_PIS +
                                                  "|" + m105.QUANT_BC_PIS_TOT +
                                                  "|" + m105.QUANT_BC_PIS +
                                                  "|" + m105.DESC_CRED +
                                                  "|");
                            writer.Close();
                            writer.Dispose();

                        }
                        // ContRegM105 counts the M105 lines. iArquivos is shared with the calling
                        // RegistroM100, so its progress count includes these lines.
                        ContRegM105++;
                        iArquivos++;
                    } /// fim do FOREACH DE ITENS DE ENTRADA


                    /// o codigo da natureza da base de calculo 03 refere-se a itens do bloco D (gerando credito como excecao) 
                    /// esta tabela 4.3.4 tem 17 codigos possiveis, escolheu se o 3 que relaciona entrada com servicos de transporte
                    if (TotalBasePIS_BlocoD > 0)
                    {
                        // The block D base gets its own line, using the nature and CST codes
                        // below, after the item lines. This happens on every call with a zero F150
                        // value, so it is written under each regular M100 line as long as
                        // TotalBasePIS_BlocoD is positive.
                        RegistroM105 m105 = new RegistroM105();

                        m105.REG = "M105";
                        m105.NAT_BC_CRED = "03";
                        m105.CST_PIS = "50";
                        m105.VL_BC_PIS_TOT = UteisForms.FormataValorSPED(TotalBasePIS_BlocoD);
                        m105.VL_BC_PIS_CUM = "";
                        m105.VL_BC_PIS_NC = UteisForms.FormataValorSPED(TotalBasePIS_BlocoD);
                        m105.VL_BC_PIS = UteisForms.FormataValorSPED(TotalBasePIS_BlocoD);
                        m105.QUANT_BC_PIS_TOT = "";
                        m105.QUANT_BC_PIS = "0,00";
                        m105.DESC_CRED = "";

                        writer = File.AppendText(CaminhoGerado);
                        using (writer)
                        {
                            writer.WriteLine("|" + m105.REG +
                                                  "|" + m105.NAT_BC_CRED +
                                                  "|" + m105.CST_PIS +
                                                  "|" + m105.VL_BC_PIS_TOT +
                                                  "|" + m105.VL_BC_PIS_CUM +
                                                  "|" + m105.VL_BC_PIS_NC +
                                                  "|" + m105.VL_BC_PIS +
                                                  "|" + m105.QUANT_BC_PIS_TOT +
                                                  "|" + m105.QUANT_BC_PIS +
                                                  "|" + m105.DESC_CRED +
                                                  "|");
                            writer.Close();
                            writer.Dispose();
                        }
                        ContRegM105++;
                        iArquivos++;
                    }
                }
                else /// se existe valor aproveitado de F150
                {
                    // F150 case: a single line with nature "18" and CST "50", whose base fields
                    // all take BaseCreditoPisF150. The amount passed in is used only to choose
                    // this branch.
                    RegistroM105 m105 = new RegistroM105();

                    m105.REG = "M105";
                    m105.NAT_BC_CRED = "18";
                    m105.CST_PIS = "50";
                    m105.VL_BC_PIS_TOT = UteisForms.FormataValorSPED(BaseCreditoPisF150);
                    m105.VL_BC_PIS_CUM = "";
                    m105.VL_BC_PIS_NC = UteisForms.FormataValorSPED(BaseCreditoPisF150);
                    m105.VL_BC_PIS = UteisForms.FormataValorSPED(BaseCreditoPisF150);
                    m105.QUANT_BC_PIS_TOT = "";
                    m105.QUANT_BC_PIS = "0,00";
                    m105.DESC_CRED = "";

                    writer = File.AppendText(CaminhoGerado);
                    using (writer)
                    {
                        writer.WriteLine("|" + m105.REG +
                                              "|" + m105.NAT_BC_CRED +
                                              "|" + m105.CST_PIS +
                                              "|" + m105.VL_BC_PIS_TOT +
                                              "|" + m105.VL_BC_PIS_CUM +
                                              "|" + m105.VL_BC_PIS_NC +
                                              "|" + m105.VL_BC_PIS +
                                              "|" + m105.QUANT_BC_PIS_TOT +
                                              "|" + m105.QUANT_BC_PIS +
                                              "|" + m105.DESC_CRED +
                                              "|");
                        writer.Close();
                        writer.Dispose();
                    }
                    ContRegM105++;
                    iArquivos++;
                }
            }
            catch (Exception ex)
            {
                // Errors end the detail lines for this call. They are shown to the user and
                // control returns to RegistroM100, which carries on.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion registro 100

        #region REGISTRO 200

        /// <summary>
        /// *******************************REGISTRO M200***************************************
        /// </summary>
        private void RegistroM200()
        {
            // iArquivos restarts so the progress message for M200 counts from 1.
            iArquivos = 0;
            // VL_CRED_DESC_ANT starts at 0, so it adds nothing in the payable formula below. Later
            // it is set to the prior-period credit actually taken.
            decimal VL_CRED_DESC_M200 = 0,
            VL_CRED_DESC_ANT = 0;
            // SaldoCredorPis is reset here and set again only when a positive amount remains to be
            // paid; RegistroM205 writes it.
            SaldoCredorPis = 0;
            ArrayList tab_nf_saida_itemsResumo = new ArrayList();
            try
            {
                if (ctl_gerar_log_blocom.Checked == true)
                {
                    UteisForms.ArquivoLog(LogSoma, "M200 : Total Credito PIS (Variavel) :" + VL_TOT_CRED_DESC);
                    UteisForms.ArquivoLog(LogSoma, "M100 : Total Debito PIS (Varial)    :" + TotalDeditoPis);
                }
                //*********************************************************
                decimal TotDePis = UteisForms.ArredonaDecimal((BaseCalculoSaidaPis * Convert.ToDecimal(ConfiguracaoSistema.AliquotaPis)) / 100, 2);
                // The debit is recomputed with the same formula as in RegistroM100. From M100 this
                // method needs only VL_TOT_CRED_DESC.
                TotalDeditoPis = TotDePis;
                //*********************************************************
                VL_CRED_DESC_M200 = TotalDeditoPis - VL_TOT_CRED_DESC;
                // Debit minus used credit is turned positive when negative. This value is
                // overwritten in both branches below, so it never reaches the record as computed
                // here.
                if (VL_CRED_DESC_M200 < 0)
                    VL_CRED_DESC_M200 = Math.Abs(VL_CRED_DESC_M200);

                decimal VL_BC_PIS = 0;

                // Payable = debit − credit used in M100 − prior-period credit Credito_Pis. For
                // example, debit 165,00, used 66,00 and Credito_Pis 20,00 give 79,00.
                decimal VL_TOT_CONT_REC1 = TotalDeditoPis + VL_CRED_DESC_ANT - (VL_TOT_CRED_DESC + Credito_Pis); /// Valor do arquivo sped

                // If something is still payable, the whole prior credit is taken and the payable
                // amount becomes the record value (79,00 in the example).
                if (VL_TOT_CONT_REC1 > 0)
                {
                    VL_CRED_DESC_ANT = Credito_Pis;
                    VL_CRED_DESC_M200 = VL_TOT_CONT_REC1;
                }
                else
                {
                    // Otherwise VALOR_BASE_VENDAS is what remains after current credits alone; for
                    // example, 165,00 − 150,00 = 15,00. If that is below Credito_Cofins, only the
                    // remainder is taken; else Credito_Pis is taken. Either way, nothing is
                    // payable.
                    decimal VALOR_BASE_VENDAS = TotalDeditoPis + VL_CRED_DESC_ANT - VL_TOT_CRED_DESC;
                    if (VALOR_BASE_VENDAS < Credito_Cofins)/// BASE DO PIS DA VENDA MENOR QUE O CREDITO COFINS PARA DIMINUIR
                    {
                        VL_CRED_DESC_ANT = VALOR_BASE_VENDAS;
                        Credito_Pis_Utilizado = VALOR_BASE_VENDAS;
                    }
                    else
                    {
                        VL_CRED_DESC_ANT = Credito_Pis;
                        Credito_Pis_Utilizado = Credito_Pis;
                    }
                    VL_CRED_DESC_M200 = 0;
                    VL_BC_PIS = 0;
                }
                // VL_BC_PIS ends up as the payable amount: VL_TOT_CONT_REC1 when it is positive,
                // otherwise 0.
                VL_BC_PIS = VL_CRED_DESC_M200;
                RegistroM200 item = new RegistroM200();


                // Any TipoEmpresa other than "1" writes the payable amount only in the cumulative
                // columns and zeros the non-cumulative ones. "1" fills the non-cumulative columns
                // from the computed debit, credits and payable amount.
                if (ConfiguracaoSistema.TipoEmpresa != "1")
                {
                    // Clearing VL_CRED_DESC_ANT here means AproveitouCreditoMesaAnteriorPis is not
                    // set below for these company types.
                    VL_TOT_CRED_DESC = 0;
                    VL_CRED_DESC_ANT = 0;
                    item.REG = "M200";
                    item.VL_TOT_CONT_NC_PER = "0,00";
                    item.VL_TOT_CRED_DESC = "0,00";
                    item.VL_TOT_CRED_DESC_ANT = "0,00";
                    item.VL_TOT_CONT_NC_DEV = "0,00";
                    item.VL_RET_NC = "0,00";
                    item.VL_OUT_DED_NC = "0,00";
                    item.VL_CONT_NC_REC = "0,00";
                    item.VL_TOT_CONT_CUM_PER = UteisForms.FormataValorSPED(VL_BC_PIS);
                    item.VL_RET_CUM = "0,00";
                    item.VL_OUT_DED_CUM = "0,00";
                    item.VL_CONT_CUM_REC = UteisForms.FormataValorSPED(VL_BC_PIS);
                    item.VL_TOT_CONT_REC = UteisForms.FormataValorSPED(VL_BC_PIS);
                }
                else
                {
                    item.REG = "M200";
                    item.VL_TOT_CONT_NC_PER = UteisForms.FormataValorSPED(TotalDeditoPis);
                    item.VL_TOT_CRED_DESC = UteisForms.FormataValorSPED(VL_TOT_CRED_DESC);
                    item.VL_TOT_CRED_DESC_ANT = UteisForms.FormataValorSPED(VL_CRED_DESC_ANT);
                    // VL_TOT_CONT_NC_DEV receives VL_CRED_DESC_M200, which at this point equals
                    // the payable amount.
                    item.VL_TOT_CONT_NC_DEV = UteisForms.FormataValorSPED(VL_CRED_DESC_M200);
                    item.VL_RET_NC = "0,00";
                    item.VL_OUT_DED_NC = "0,00";
                    item.VL_CONT_NC_REC = UteisForms.FormataValorSPED(VL_BC_PIS);
                    item.VL_TOT_CONT_CUM_PER = "0,00";
                    item.VL_RET_CUM = "0,00";
                    item.VL_OUT_DED_CUM = "0,00";
                    item.VL_CONT_CUM_REC = "0,00";
                    item.VL_TOT_CONT_REC = UteisForms.FormataValorSPED(VL_BC_PIS);
                }

                //****************************************************************************************
                if (VL_BC_PIS > 0)
                {
                    // SaldoCredorPis passes the payable amount to RegistroM205. When nothing is
                    // payable, it keeps the 0 from the reset above.
                    SaldoCredorPis = VL_BC_PIS;
                }
                if (VL_CRED_DESC_ANT > 0)
                {
                    // The flag records that some prior-period PIS credit was taken. It is only
                    // ever set to true here.
                    AproveitouCreditoMesaAnteriorPis = true;
                }
                writer = File.AppendText(CaminhoGerado);
                using (writer)
                {
                    writer.WriteLine("|" + item.REG +
                                          "|" + item.VL_TOT_CONT_NC_PER +
                                          "|" + item.VL_TOT_CRED_DESC +
                                          "|" + item.VL_TOT_CRED_DESC_ANT +
                                          "|" + item.VL_TOT_CONT_NC_DEV +
                                          "|" + item.VL_RET_NC +
                                          "|" + item.VL_OUT_DED_NC +
                                          "|" + item.VL_CONT_NC_REC +
                                          "|" + item.VL_TOT_CONT_CUM_PER +
                                          "|" + item.VL_RET_CUM +
                                          "|" + item.VL_OUT_DED_CUM +
                                          "|" + item.VL_CONT_CUM_REC +
                                          "|" + item.VL_TOT_CONT_REC +
                                          "|");
                    writer.Close();
                    writer.Dispose();
                }
                ContRegM200++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO M200 " + iArquivos;
            }
            catch (Exception ex)
            {
                // An error leaves SaldoCredorPis at whatever value it had reached and skips the
                // line. The message is shown and the method returns.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion registro 200



        #region REGISTRO 205

        /// <summary>
        /// *******************************REGISTRO M205***************************************
        /// </summary>
        private void RegistroM205()
        {

            // A missing revenue code is only logged and counted in tErros. The line is still
            // written, with an empty COD_REC field when the setting is empty or null.
            if (ConfiguracaoSistema.CodigoReceitaRegistroM205 == "")
            {
                UteisForms.ArquivoLog(LogErros, "Código da Receita Referente à Contribuição a Recolher PIS/Pasep (Registro 205) não definido nos parêmetros do sistema.");
                tErros++;
            }
            if (ConfiguracaoSistema.CodigoReceitaRegistroM205 == null)
            {
                UteisForms.ArquivoLog(LogErros, "Código da Receita Referente à Contribuição a Recolher PIS/Pasep (Registro 205) não definido nos parêmetros do sistema.");
                tErros++;
            }

            string REG = "M205";
            string NUM_CAMPO = "08";
            string COD_REC = ConfiguracaoSistema.CodigoReceitaRegistroM205;
            // The amount is SaldoCredorPis as left by RegistroM200, which is 0,00 when nothing was
            // payable there.
            string VL_DEBITO = UteisForms.FormataValorSPED(SaldoCredorPis);///PIS


            /// *****************************************************************

            try
            {
                // Unlike the other methods, this one does not reset iArquivos, so its progress
                // count continues from the current value.
                writer = File.AppendText(CaminhoGerado);
                using (writer)
                {
                    //*****************************************
                    writer.WriteLine("|" + REG +
                                          "|" + NUM_CAMPO +
                                          "|" + COD_REC +
                                          "|" + VL_DEBITO +
                                          "|");
                    //*****************************************
                    writer.Close();
                    writer.Dispose();
                }
                ContRegM205++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO M205 " + iArquivos;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion registro 205

        #region REGISTRO 210

        /// <summary>
        /// *******************************REGISTRO M210***************************************
        /// </summary>
        private void RegistroM210()
        {
            ArrayList tab_nf_saida_itemsResumo = new ArrayList();
            // iArquivos restarts so the M210 progress message counts from 1.
            iArquivos = 0;
            try
            {

                // These log lines are written whether or not ctl_gerar_log_blocom is checked,
                // unlike the gated logging in M100 and M200.
                UteisForms.ArquivoLog(LogSoma, "M210 : Total Base Calculo PIS (Debito) (Variavel)    :" + BaseCauculoPis);
                UteisForms.ArquivoLog(LogSoma, "M210 : Total Debito PIS (Variavel)    :" + TotalDeditoPis);
                UteisForms.ArquivoLog(LogSoma, "M210 : Receita Bruta (Variavel)    :" + TotalSaida);
                //*************************************************************************************
                RegistroM210 item = new RegistroM210();

                item.REG = "M210";


                                
                // TipoEmpresa picks COD_CONT: "1" gives "01", and any other value gives "51". The
                // same test chooses the column set in RegistroM200.
                if (ConfiguracaoSistema.TipoEmpresa != "1")
                {
                    item.COD_CONT = "51";
                }
                else
                {
                    item.COD_CONT = "01";
                }


                // Revenue and base come from the form-level TotalSaida and BaseCauculoPis. The
                // contribution is TotalDeditoPis as last assigned, which RegistroM100 and
                // RegistroM200 both set.
                item.VL_REC_BRT = UteisForms.FormataValorSPED(TotalSaida);
                item.VL_BC_CONT = UteisForms.FormataValorSPED(BaseCauculoPis);
                item.ALIQ_PIS = UteisForms.FormataValorSPED(ConfiguracaoSistema.AliquotaPis);
                item.QUANT_BC_PIS = "0,00";
                item.ALIQ_PIS_QUANT = "";
                item.VL_CONT_APUR = UteisForms.FormataValorSPED(TotalDeditoPis);
                item.VL_AJUS_ACRES = "0,00";
                item.VL_AJUS_REDUC = "0,00";
                item.VL_CONT_DIFER = "0,00";
                item.VL_CONT_DIFER_ANT = "0,00";
                // VL_CONT_PER equals VL_CONT_APUR because every adjustment and deferral field is
                // written as 0,00.
                item.VL_CONT_PER = UteisForms.FormataValorSPED(TotalDeditoPis);
                // Periods starting on or after 01.01.2019 get three more fields after VL_BC_CONT:
                // base increase, base reduction and adjusted base, with the adjusted base equal to
                // VL_BC_CONT. Earlier periods use the shorter layout. Both strings are parsed by
                // Convert.ToDateTime using the current culture.
                if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2019"))
                {
                    item.VL_AJUS_ACRES_BC_PIS = "0,00";
                    item.VL_AJUS_REDUC_BC_PIS = "0,00";
                    item.VL_BC_CONT_AJUS = item.VL_BC_CONT;

                    writer = File.AppendText(CaminhoGerado);
                    using (writer)
                    {
                        //*****************************************
                        writer.WriteLine("|" + item.REG +
                                              "|" + item.COD_CONT +
                                              "|" + item.VL_REC_BRT +
                                              "|" + item.VL_BC_CONT +
                                              "|" + item.VL_AJUS_ACRES_BC_PIS +
                                              "|" + item.VL_AJUS_REDUC_BC_PIS +
                                              "|" + item.VL_BC_CONT_AJUS +
                                              "|" + item.ALIQ_PIS +
                                              "|" + item.QUANT_BC_PIS +
                                              "|" + item.ALIQ_PIS_QUANT +
                                              "|" + item.VL_CONT_APUR +
                                              "|" + item.VL_AJUS_ACRES +
                                              "|" + item.VL_AJUS_REDUC +
                                              "|" + item.VL_CONT_DIFER +
                                              "|" + item.VL_CONT_DIFER_ANT +
                                              "|" + item.VL_CONT_PER +
                                              "|");
                        //*****************************************
                        writer.Close();
                        writer.Dispose();
                    }
                }
                else
                {

                    writer = File.AppendText(CaminhoGerado);
                    using (writer)
                    {
                        //*****************************************
                        writer.WriteLine("|" + item.REG +
                                              "|" + item.COD_CONT +
                                              "|" + item.VL_REC_BRT +
                                              "|" + item.VL_BC_CONT +
                                              "|" + item.ALIQ_PIS +
                                              "|" + item.QUANT_BC_PIS +
                                              "|" + item.ALIQ_PIS_QUANT +
                                              "|" + item.VL_CONT_APUR +
                                              "|" + item.VL_AJUS_ACRES +
                                              "|" + item.VL_AJUS_REDUC +
                                              "|" + item.VL_CONT_DIFER +
                                              "|" + item.VL_CONT_DIFER_ANT +
                                              "|" + item.VL_CONT_PER +
                                              "|");
                        //*****************************************
                        writer.Close();
                        writer.Dispose();
                    }
                } /// fim do IF ANTERIOR A 01.01.2019

                // One M210 line is written per call.
                ContRegM210++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO M210 " + iArquivos;


            }
            catch (Exception ex)
            {
                // Errors are only shown, including a date that cannot be parsed or a failed write.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion registro 210




        #region REGISTRO M400

        /// <summary>
        /// Writes one M400 line per entry in ListaM400, each followed directly by its M410 lines
        /// for the same CST.
        /// </summary>
        private void RegistroM400(string IdEmpresa)
        {
            ArrayList tab_nf_saida_Itens = new ArrayList();
            // iArquivos restarts so the progress message counts the M400 lines only.
            iArquivos = 0;
            try
            {
                // Each output item for the company and period becomes a candidate M400 holding its
                // CST, formatted total and account code. VarrerLista400 decides how it is stored
                // in ListaM400.
                foreach (NfSaidaItens pojo in bll.RegistroM400(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    RegistroM400 item = new RegistroM400();

                    item.REG = "M400";
                    item.CST_PIS = pojo.cod_cst_pis;
                    item.VL_TOT_REC = UteisForms.FormataValorSPED(pojo.valor_total);
                    item.COD_CTA = pojo.cod_cta;
                    item.DESC_COMPL = "";

                    VarrerLista400(item);

                }

                foreach (RegistroM400 item in ListaM400)
                {
                    RegistroM400 m400 = new RegistroM400();

                    m400.REG = "M400";
                    m400.CST_PIS = item.CST_PIS;
                    // The amount is copied as already formatted text; it is not reformatted here.
                    m400.VL_TOT_REC = item.VL_TOT_REC;
                    m400.COD_CTA = item.COD_CTA;
                    m400.DESC_COMPL = "";

                    writer = File.AppendText(CaminhoGerado);
                    using (writer)
                    {
                        //*****************************************
                        writer.WriteLine("|" + m400.REG +
                                              "|" + m400.CST_PIS +
                                              "|" + m400.VL_TOT_REC +
                                              "|" + m400.COD_CTA +
                                              "|" + m400.DESC_COMPL +
                                              "|");
                        //*****************************************
                        writer.Close();
                        writer.Dispose();
                    }

                    // The M410 detail lines for this CST are written right after the M400 line.
                    // RegistroM410 runs its query again for that CST on every call.
                    RegistroM410(IdEmpresa, m400.CST_PIS);
                    iArquivos++;
                    MensagemProcesando = "Processando... REGISTRO M400 " + iArquivos;
                    // ContRegM400 counts only M400 lines. M410 lines are counted in ContRegM410
                    // and do not advance iArquivos.
                    ContRegM400++;

                }


            }
            catch (Exception ex)
            {
                // An error stops the remaining M400 and M410 lines; it is shown to the user and
                // the method returns.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// *******************************REGISTRO M410***************************************
        /// </summary>
        private void RegistroM410(string IdEmpresa, string cod_cst)
        {
            ArrayList tab_nf = new ArrayList();
            try
            {
                // Items for the company, the period and the given CST are passed to
                // VarrerLista410, with the CST stored on each record so entries can be matched
                // below.
                foreach (NfSaidaItens pojo in bll.RegistroM410(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, cod_cst))
                {
                    RegistroM410 item = new RegistroM410();
                    item.REG = "M410";
                    item.NAT_REC = pojo.cod_natureza_receita;
                    item.VL_REC = UteisForms.FormataValorSPED(pojo.valor_total);
                    item.COD_CTA = pojo.cod_cta;
                    item.DESC_COMPL = "";
                    // CST is kept only for matching in the loop below; it is not written to the
                    // file.
                    item.CST = cod_cst;

                    VarrerLista410(item);

                }

                // Every entry in ListaM410 is visited, but only those whose CST equals cod_cst are
                // written and counted. This keeps each M400 line's details limited to its own CST.
                foreach (RegistroM410 item in ListaM410)
                {
                    RegistroM410 m410 = new RegistroM410();

                    m410.REG = "M410";
                    m410.NAT_REC = item.NAT_REC;
                    m410.VL_REC = item.VL_REC;
                    m410.COD_CTA = item.COD_CTA;
                    m410.DESC_COMPL = "";

                    if (cod_cst == item.CST)
                    {
                        writer = File.AppendText(CaminhoGerado);
                        using (writer)
                        {
                            //*****************************************
                            writer.WriteLine("|" + m410.REG +
                                                  "|" + m410.NAT_REC +
                                                  "|" + m410.VL_REC +
                                                  "|" + m410.COD_CTA +
                                                  "|" + m410.DESC_COMPL +
                                                  "|");
                            //*****************************************
                            writer.Close();
                            writer.Dispose();
                        }
                        ContRegM410++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors skip the remaining M410 lines for this CST. RegistroM400 still moves on
                // to its next entry afterwards.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        #endregion REGISTRO M400
    }
}
