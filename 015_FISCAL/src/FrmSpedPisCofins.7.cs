/*
 * Writes the COFINS half of block M of a SPED PIS/COFINS text file, then the M990 closing count
 * and the 1001 opening record. Each record is appended as one pipe-delimited line to the file at
 * CaminhoGerado. RegistroM500 builds one credit line per ListaM100 item and calls RegistroM505 for
 * its detail lines; it adds each discounted credit to VL_TOT_CRED_DESC_2. RegistroM600 reads that
 * total and the debit in TotalDeditoCofins and sets SaldoCredorCofins and
 * AproveitouCreditoMesaAnteriorCofins, which RegistroM605 and Registro1001 then read, so the calls
 * must follow that order. Each method catches its own exceptions and shows a message box, so a
 * failure stops only that method's remaining lines.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        #region MÉTODO : REGISTRO M500

        /// <summary>
        /// For each ListaM100 item, compares the period's COFINS debit with the entry credit,
        /// writes an M500 line, and calls RegistroM505 to write its details under it. Example:
        /// output base 10000 at 7.6 gives a debit of 760.00; an entry base of 5000 at a credit rate
        /// of 7.6 gives a credit of 380.00. The credit does not exceed the debit, so all 380.00 is
        /// discounted, the indicator is "0" and the remaining balance is 0. When CreditoCofinsF150
        /// is positive, a second M500 line with code "104" follows.
        /// </summary>
        private void RegistroM500(string IdEmpresa)
        {
            // Holds the credit from the current iteration; it is copied into VL_CRED and is the
            // base for the available balance.
            decimal TotalCredito = 0;

            // Reset first, so the carried balance is 0 when ListaM100 is empty; otherwise it ends
            // up holding the value from the last item.
            SaldoCofins_A_TRANSPORTAR = 0;

            // These three adjustments stay zero throughout this method, so SaldoCreditoTotal
            // always equals TotalCredito and the adjustment fields are written as zero.
            decimal Ajuste_Mais_M500 = 0;
            decimal Ajuste_Menos_M500 = 0;
            decimal Diferenca_M500 = 0;
            decimal SaldoCreditoTotal = 0;

            // The indicator is set on every iteration and is reused as-is by the F150 record
            // written in the same iteration.
            string ind_cred_descontado = "0";

            decimal Descontado_M500 = 0;

            decimal SaldoCreditoFinal = 0;
            decimal SaldoCreditoRestante = 0;

            // iArquivos is only a progress counter for the on-screen message and is restarted by
            // each block method.
            iArquivos = 0;

            try
            {
                foreach (POJOS.RegistroM100 p in ListaM100)
                {
                    // Counts every M500 line written; the F150 branch increments it again for its
                    // extra line.
                    ContRegM500++;
                    iArquivos++;
                    MensagemProcesando = @"Processando... REGISTRO M500 " + iArquivos.ToString();

                    // The debit does not depend on the item p, so every iteration computes the
                    // same value: the output base times the configured rate, divided by 100 and
                    // rounded to 2 places.
                    decimal ValorCofins = (BaseCalculoSaidaCofins * Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofins)) / 100;
                    ValorCofins = UTEIS.UteisForms.ArredonaDecimal(ValorCofins, 2);
                    // TotalDeditoCofins is a field, so the rounded debit stays available to
                    // RegistroM600 and to the M610 log.
                    TotalDeditoCofins = ValorCofins;

                    // The entry base is the item's VL_BC_PIS plus the F150 base, so the F150
                    // amount is also counted inside this first record's base.
                    BaseCalculoEntradasCOFINS = Convert.ToDecimal(p.VL_BC_PIS) + BaseCreditoCofinsF150;

                    // The credit uses AliquotaCofinsCredito, not AliquotaCofins, and is rounded to
                    // 2 places like the debit.
                    TotalCreditoCofins = (BaseCalculoEntradasCOFINS * Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofinsCredito)) / 100;
                    TotalCreditoCofins = UTEIS.UteisForms.ArredonaDecimal(TotalCreditoCofins, 2);

                    // tTemp is positive only when the credit exceeds the debit; this sign chooses
                    // how much of the credit is discounted.
                    decimal tTemp = TotalCreditoCofins - TotalDeditoCofins;

                    // The log puts the stored values (VL_BC_PIS, VL_CRED) next to the recomputed
                    // ones so differences can be traced.
                    if (ctl_gerar_log_blocom.Checked == true)
                    {
                        UTEIS.UteisForms.ArquivoLog(LogSoma, "M500 : BASE Cofins (banco) :" + p.VL_BC_PIS);
                        UTEIS.UteisForms.ArquivoLog(LogSoma, "M500 : BASE Cofins (Variavel)    :" + BaseCalculoEntradasCOFINS.ToString());
                        UTEIS.UteisForms.ArquivoLog(LogSoma, "M500 : Valor Cofins (banco) :" + p.VL_CRED);
                        UTEIS.UteisForms.ArquivoLog(LogSoma, "M500 : Valor Cofins (Variavel)    :" + TotalCreditoCofins.ToString());
                    }

                    // When the credit exceeds the debit, only the debit is discounted and the
                    // indicator is "1". Example: credit 900, debit 760 means 760 is discounted and
                    // 140 remains.
                    if (tTemp > 0)
                    {
                        ind_cred_descontado = "1";
                        Descontado_M500 = TotalDeditoCofins;
                    }
                    else
                    {
                        // When the credit is equal to or below the debit, all of it is discounted
                        // and the indicator is "0"; a tie of 760 and 760 takes this branch.
                        ind_cred_descontado = "0";
                        Descontado_M500 = TotalCreditoCofins;
                    }

                    TotalCredito = TotalCreditoCofins;

                    // With the adjustments at zero, this reduces to TotalCredito; the parentheses
                    // subtract the reduction net of the deferred difference.
                    SaldoCreditoTotal = TotalCredito + Ajuste_Mais_M500 - (Ajuste_Menos_M500 - Diferenca_M500);

                    SaldoCreditoFinal = Descontado_M500;

                    // The remaining balance is what is left after the discount; with the branches
                    // above it is either credit minus debit or zero.
                    SaldoCreditoRestante = SaldoCreditoTotal - SaldoCreditoFinal;

                    // Keeps the balance from ever being written as negative.
                    if (SaldoCreditoRestante < 0)
                    {
                        SaldoCreditoRestante = 0;
                    }

                    #region REGISTRO

                    POJOS.RegistroM500 m500 = new POJOS.RegistroM500();

                    // IND_CRED_ORI is fixed at "0" and the quantity fields are fixed, so only
                    // value-based credit is written.
                    m500.REG = "M500";
                    m500.COD_CRED = p.COD_CRED;
                    m500.IND_CRED_ORI = "0";
                    // FormataValorSPED produces the comma-decimal text used by every value field,
                    // as in the literal "0,00".
                    m500.VL_BC_COFINS = UTEIS.UteisForms.FormataValorSPED(BaseCalculoEntradasCOFINS);
                    m500.ALIQ_COFINS = UTEIS.UteisForms.FormataValorSPED(POJOS.ConfiguracaoSistema.AliquotaCofins);
                    m500.QUANT_BC_COFINS = @"0,00";
                    m500.ALIQ_COFINS_QUANT = "";
                    m500.VL_CRED = UTEIS.UteisForms.FormataValorSPED(TotalCredito);
                    m500.VL_AJUS_ACRES = UTEIS.UteisForms.FormataValorSPED(Ajuste_Mais_M500);
                    m500.VL_AJUS_REDUC = UTEIS.UteisForms.FormataValorSPED(Ajuste_Menos_M500);
                    m500.VL_CRED_DIF = UTEIS.UteisForms.FormataValorSPED(Diferenca_M500);
                    m500.VL_CRED_DISP = UTEIS.UteisForms.FormataValorSPED(SaldoCreditoTotal);
                    m500.IND_DESC_CRED = ind_cred_descontado;
                    m500.VL_CRED_DESC = UTEIS.UteisForms.FormataValorSPED(SaldoCreditoFinal);
                    m500.SLD_CRED = UTEIS.UteisForms.FormataValorSPED(SaldoCreditoRestante);

                    // The balance from this item becomes the carried COFINS balance; later items
                    // overwrite it.
                    SaldoCofins_A_TRANSPORTAR = SaldoCreditoRestante;

                    //Acumula o valor para utilizar no M600

                    VL_TOT_CRED_DESC_2 += SaldoCreditoFinal;

                    // The file is opened in append mode for every line, so lines come out in call
                    // order. The shared writer field is reassigned each time and released when the
                    // using block ends.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        // The field order is the column layout: a leading pipe, 15 values and a
                        // trailing pipe. Reordering these breaks the record.
                        writer.WriteLine("|" + m500.REG + "|" +
                                             m500.COD_CRED + "|" +
                                             m500.IND_CRED_ORI + "|" +
                                             m500.VL_BC_COFINS + "|" +
                                             m500.ALIQ_COFINS + "|" +
                                             m500.QUANT_BC_COFINS + "|" +
                                             m500.ALIQ_COFINS_QUANT + "|" +
                                             m500.VL_CRED + "|" +
                                             m500.VL_AJUS_ACRES + "|" +
                                             m500.VL_AJUS_REDUC + "|" +
                                             m500.VL_CRED_DIF + "|" +
                                             m500.VL_CRED_DISP + "|" +
                                             m500.IND_DESC_CRED + "|" +
                                             m500.VL_CRED_DESC + "|" +
                                             m500.SLD_CRED + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    #endregion

                    // Passing 0 selects the entry-note branch of RegistroM505, so those detail
                    // lines land right after their parent M500.
                    this.RegistroM505(IdEmpresa, p.COD_CRED, 0);

                    // An F150 credit produces its own M500 line, where all of the credit is
                    // available and discounted, so its SLD_CRED is "0,00".
                    if (CreditoCofinsF150 > 0)
                    {
                        ContRegM500++;
                        iArquivos++;

                        m500 = new POJOS.RegistroM500();

                        m500.REG = "M500";
                        // The credit code is fixed at "104" for this record, while the item's own
                        // COD_CRED is used for the first record.
                        m500.COD_CRED = "104";
                        m500.IND_CRED_ORI = "0";
                        m500.VL_BC_COFINS = UTEIS.UteisForms.FormataValorSPED(BaseCreditoCofinsF150);
                        m500.ALIQ_COFINS = UTEIS.UteisForms.FormataValorSPED(POJOS.ConfiguracaoSistema.AliquotaCofins);
                        m500.QUANT_BC_COFINS = @"0,00";
                        m500.ALIQ_COFINS_QUANT = "";
                        m500.VL_CRED = UTEIS.UteisForms.FormataValorSPED(CreditoCofinsF150);
                        m500.VL_AJUS_ACRES = "0,00";
                        m500.VL_AJUS_REDUC = "0,00";
                        m500.VL_CRED_DIF = "0,00";
                        m500.VL_CRED_DISP = UTEIS.UteisForms.FormataValorSPED(CreditoCofinsF150);
                        // Reuses the indicator computed for the main record of the same item
                        // rather than deriving a new one.
                        m500.IND_DESC_CRED = ind_cred_descontado;
                        m500.VL_CRED_DESC = UTEIS.UteisForms.FormataValorSPED(CreditoCofinsF150);
                        m500.SLD_CRED = "0,00";


                        // The F150 credit is also added to the total discounted that RegistroM600
                        // subtracts.
                        VL_TOT_CRED_DESC_2 += CreditoCofinsF150;

                        //Adiciona o registro

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + m500.REG + "|" +
                                                 m500.COD_CRED + "|" +
                                                 m500.IND_CRED_ORI + "|" +
                                                 m500.VL_BC_COFINS + "|" +
                                                 m500.ALIQ_COFINS + "|" +
                                                 m500.QUANT_BC_COFINS + "|" +
                                                 m500.ALIQ_COFINS_QUANT + "|" +
                                                 m500.VL_CRED + "|" +
                                                 m500.VL_AJUS_ACRES + "|" +
                                                 m500.VL_AJUS_REDUC + "|" +
                                                 m500.VL_CRED_DIF + "|" +
                                                 m500.VL_CRED_DISP + "|" +
                                                 m500.IND_DESC_CRED + "|" +
                                                 m500.VL_CRED_DESC + "|" +
                                                 m500.SLD_CRED + "|");
                            writer.Close();
                            writer.Dispose();
                        }

                        // A non-zero amount selects the single-line F150 branch of RegistroM505;
                        // it still passes the item's COD_CRED.
                        this.RegistroM505(IdEmpresa, p.COD_CRED, CreditoCofinsF150);

                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO : REGISTRO M505

        /// <summary>
        /// Writes the M505 detail lines for the M500 just written. A zero ValorCreditoCofinsF150
        /// writes the entry-note lines plus an optional block D line; any other value writes a
        /// single F150 line. The amount only chooses the branch and is never written.
        /// </summary>
        private void RegistroM505(string IdEmpresa, string TipoCreditoPisCofins, decimal ValorCreditoCofinsF150)
        {
            try
            {
                #region REGISTRO M505 DAS NOTAS DE ENTRADA

                // Zero means the call comes from the main M500 record; the F150 call always passes
                // a positive amount.
                if (ValorCreditoCofinsF150 == 0)
                {
                    // Queries entry-note items for the company, the period taken from the date
                    // text boxes, and the credit type.
                    var Tabela = bll.RegistroM505(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, TipoCreditoPisCofins);

                    foreach (POJOS.NfEntradaItens n in Tabela)
                    {
                        POJOS.RegistroM505 m505 = new POJOS.RegistroM505();
                        m505.REG = "M505";
                        // The record reuses each item's base three times: as total, as
                        // non-cumulative share, and as the credit base.
                        m505.NAT_BC_CRED = n.natureza_base_calculo_pis_cofins;
                        m505.CST_COFINS = n.cst_pis_cofins;
                        m505.VL_BC_COFINS_TOT = UTEIS.UteisForms.FormataValorSPED(n.base_cofins);
                        m505.VL_BC_COFINS_CUM = "";
                        m505.VL_BC_COFINS_NC = UTEIS.UteisForms.FormataValorSPED(n.base_cofins);
                        m505.VL_BC_COFINS = UTEIS.UteisForms.FormataValorSPED(n.base_cofins);
                        m505.QUANT_BC_COFINS_TOT = "";
                        m505.QUANT_BC_COFINS = "0,00";
                        m505.DESC_CRED = "";

                        // Nothing is written in this loop; the next loop writes whatever ListaM505
                        // holds, so the output depends on what VarrerListaM505 does with each
                        // record.
                        VarrerListaM505(m505);
                    }

                    // Each ListaM505 entry is rebuilt from its base and written. ContRegM505 and
                    // iArquivos advance once per line.
                    foreach (POJOS.RegistroM505 m in ListaM505)
                    {
                        POJOS.RegistroM505 m505 = new POJOS.RegistroM505();

                        m505.REG = "M505";
                        m505.NAT_BC_CRED = m.NAT_BC_CRED;
                        m505.CST_COFINS = m.CST_COFINS;
                        // The total, non-cumulative and credit-base columns all receive the same
                        // already formatted VL_BC_COFINS text.
                        m505.VL_BC_COFINS_TOT = m.VL_BC_COFINS;
                        m505.VL_BC_COFINS_CUM = "";
                        m505.VL_BC_COFINS_NC = m.VL_BC_COFINS;
                        m505.VL_BC_COFINS = m.VL_BC_COFINS;
                        m505.QUANT_BC_COFINS_TOT = "";
                        m505.QUANT_BC_COFINS = "0,00";
                        m505.DESC_CRED = "";

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + m505.REG + "|" +
                                                 m505.NAT_BC_CRED + "|" +
                                                 m505.CST_COFINS + "|" +
                                                 m505.VL_BC_COFINS_TOT + "|" +
                                                 m505.VL_BC_COFINS_CUM + "|" +
                                                 m505.VL_BC_COFINS_NC + "|" +
                                                 m505.VL_BC_COFINS + "|" +
                                                 m505.QUANT_BC_COFINS_TOT + "|" +
                                                 m505.QUANT_BC_COFINS + "|" +
                                                 m505.DESC_CRED + "|");
                            writer.Close();
                            writer.Dispose();
                        }

                        ContRegM505++;
                        iArquivos++;
                    }

                    // A positive block D base adds one more line with nature "03" and CST "50"; a
                    // zero or negative total adds nothing.
                    if (TotalBaseCofins_BlocoD > 0)
                    {
                        POJOS.RegistroM505 m505 = new POJOS.RegistroM505();

                        m505.REG = "M505";
                        m505.NAT_BC_CRED = "03";
                        m505.CST_COFINS = "50";
                        m505.VL_BC_COFINS_TOT = UTEIS.UteisForms.FormataValorSPED(TotalBaseCofins_BlocoD);
                        m505.VL_BC_COFINS_CUM = "";
                        m505.VL_BC_COFINS_NC = UTEIS.UteisForms.FormataValorSPED(TotalBaseCofins_BlocoD);
                        m505.VL_BC_COFINS = UTEIS.UteisForms.FormataValorSPED(TotalBaseCofins_BlocoD);
                        m505.QUANT_BC_COFINS_TOT = "";
                        m505.QUANT_BC_COFINS = "0,00";
                        m505.DESC_CRED = "";

                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            writer.WriteLine("|" + m505.REG + "|" +
                                                 m505.NAT_BC_CRED + "|" +
                                                 m505.CST_COFINS + "|" +
                                                 m505.VL_BC_COFINS_TOT + "|" +
                                                 m505.VL_BC_COFINS_CUM + "|" +
                                                 m505.VL_BC_COFINS_NC + "|" +
                                                 m505.VL_BC_COFINS + "|" +
                                                 m505.QUANT_BC_COFINS_TOT + "|" +
                                                 m505.QUANT_BC_COFINS + "|" +
                                                 m505.DESC_CRED + "|");
                            writer.Close();
                            writer.Dispose();
                        }

                        ContRegM505++;
                        iArquivos++;
                    }


                }
                else
                {
                    // The F150 line takes its base from the BaseCreditoCofinsF150 field, with
                    // nature "18" and CST "50".
                    POJOS.RegistroM505 m505 = new POJOS.RegistroM505();

                    m505.REG = "M505";
                    m505.NAT_BC_CRED = "18";
                    m505.CST_COFINS = "50";
                    m505.VL_BC_COFINS_TOT = UTEIS.UteisForms.FormataValorSPED(BaseCreditoCofinsF150);
                    m505.VL_BC_COFINS_CUM = "";
                    m505.VL_BC_COFINS_NC = UTEIS.UteisForms.FormataValorSPED(BaseCreditoCofinsF150);
                    m505.VL_BC_COFINS = UTEIS.UteisForms.FormataValorSPED(BaseCreditoCofinsF150);
                    m505.QUANT_BC_COFINS_TOT = "";
                    m505.QUANT_BC_COFINS = "0,00";
                    m505.DESC_CRED = "";

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + m505.REG + "|" +
                                             m505.NAT_BC_CRED + "|" +
                                             m505.CST_COFINS + "|" +
                                             m505.VL_BC_COFINS_TOT + "|" +
                                             m505.VL_BC_COFINS_CUM + "|" +
                                             m505.VL_BC_COFINS_NC + "|" +
                                             m505.VL_BC_COFINS + "|" +
                                             m505.QUANT_BC_COFINS_TOT + "|" +
                                             m505.QUANT_BC_COFINS + "|" +
                                             m505.DESC_CRED + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    ContRegM505++;
                    iArquivos++;
                }

                #endregion
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO : REGISTRO M600

        /// <summary>
        /// Computes the COFINS due for the period and writes the M600 line. Example: base 10000 at
        /// 7.6 gives 760; minus 380 discounted in M500 and a carried credit of 100 leaves 280 to
        /// pay, with 100 reported as used carried credit. SaldoCredorCofins ends at 280 for
        /// RegistroM605.
        /// </summary>
        private void RegistroM600()
        {
            iArquivos = 0;

            // Reset first, so RegistroM605 writes zero unless a positive amount is due.
            SaldoCredorCofins = 0;

            decimal NovoValorCofins = 0;

            decimal CreditoUtilizado = 0;

            try
            {
                #region REGISTRO M600

                // ValorCofins2 is never assigned after this, so it adds zero wherever it appears.
                decimal ValorCofins2 = 0;
                decimal ValorCofins = 0;

                #region CÁLCULO COFINS MENSAL isEncarregado

                // Only a positive rate computes a value; otherwise the contribution stays zero.
                // Unlike M500, this value is not rounded.
                if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofins) > 0)
                {
                    ValorCofins = (((BaseCauculoCofins) * Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofins)) / 100);
                }

                #endregion

                // The amount due is the contribution minus the M500 discounts and the carried
                // credit Credito_Cofins; a value of zero or below means the credits cover it.
                decimal ValorDescontadoTotal = ValorCofins + ValorCofins2 - (VL_TOT_CRED_DESC_2 + Credito_Cofins);

                if (ctl_gerar_log_blocom.Checked == true)
                {
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : BASE Cofins (Variavel)    :" + BaseCauculoCofins.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : Valor Cofins (Variavel) :" + ValorCofins.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : ValorCofins2    :" + ValorCofins2.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : VL_TOT_CRED_DESC_2    :" + VL_TOT_CRED_DESC_2.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : Credito_Cofins    :" + Credito_Cofins.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : ValorDescontadoTotal    :" + ValorDescontadoTotal.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M600 : TotalDeditoCofins  :" + TotalDeditoCofins.ToString());
                }

                // When something is still due, all of the carried credit counts as used and the
                // difference is the new contribution.
                if (ValorDescontadoTotal > 0)
                {
                    CreditoUtilizado = Credito_Cofins;
                    NovoValorCofins = ValorDescontadoTotal;
                }
                else
                {
                    // When the credits cover the contribution, the debt left after the M500
                    // discounts is worked out from the rounded TotalDeditoCofins.
                    decimal VCofinsDebito = ((TotalDeditoCofins + ValorCofins2)) - VL_TOT_CRED_DESC_2;

                    // Only the part of the carried credit needed is used. Example: debit 760,
                    // discounts 700, Credito_Cofins 100 gives 60 used. Credito_Cofins_Utilizado
                    // keeps this amount in a field.
                    if (VCofinsDebito < Credito_Cofins)
                    {
                        CreditoUtilizado = VCofinsDebito;
                        Credito_Cofins_Utilizado = VCofinsDebito;
                    }
                    else
                    {
                        CreditoUtilizado = Credito_Cofins;
                        Credito_Cofins_Utilizado = Credito_Cofins;
                    }

                    // Nothing is due in this branch.
                    NovoValorCofins = 0;
                }

                //Se o resultado for negativo, transforma em positivo

                if (NovoValorCofins < 0)
                {
                    NovoValorCofins = Math.Abs(NovoValorCofins);
                }

                POJOS.RegistroM600 M600 = new POJOS.RegistroM600();

                // Any carried credit used raises the flag that makes Registro1001 write IND_MOV
                // "0".
                if (CreditoUtilizado > 0)
                {
                    AproveitouCreditoMesaAnteriorCofins = true;
                }

                // When TipoEmpresa is not "1", the discount total and the credit used are zeroed
                // before being formatted, so both columns are written as "0,00". The amount is
                // reported in the cumulative columns only. Zeroing VL_TOT_CRED_DESC_2 also clears
                // the field itself.
                if (POJOS.ConfiguracaoSistema.TipoEmpresa != "1")
                {
                    VL_TOT_CRED_DESC_2 = 0;

                    CreditoUtilizado = 0;

                    M600.REG = "M600";
                    M600.VL_TOT_CONT_NC_PER = @"0,00";
                    M600.VL_TOT_CRED_DESC = UTEIS.UteisForms.FormataValorSPED(VL_TOT_CRED_DESC_2);
                    M600.VL_TOT_CRED_DESC_ANT = UTEIS.UteisForms.FormataValorSPED(CreditoUtilizado);
                    ValorDescontadoTotal = NovoValorCofins;
                    M600.VL_TOT_CONT_NC_DEV = @"0,00";
                    M600.VL_RET_NC = @"0,00";
                    M600.VL_OUT_DED_NC = @"0,00";
                    M600.VL_CONT_NC_REC = @"0,00";
                    M600.VL_TOT_CONT_CUM_PER = UTEIS.UteisForms.FormataValorSPED(ValorDescontadoTotal);
                    M600.VL_RET_CUM = @"0,00";
                    M600.VL_OUT_DED_CUM = @"0,00";
                    M600.VL_CONT_CUM_REC = UTEIS.UteisForms.FormataValorSPED(ValorDescontadoTotal);
                    M600.VL_TOT_CONT_REC = UTEIS.UteisForms.FormataValorSPED(ValorDescontadoTotal);
                }
                else
                {
                    // When TipoEmpresa is "1", the amount goes in the non-cumulative columns
                    // together with the gross contribution and the credits discounted.
                    M600.REG = "M600";
                    M600.VL_TOT_CONT_NC_PER = UTEIS.UteisForms.FormataValorSPED(ValorCofins + ValorCofins2);
                    M600.VL_TOT_CRED_DESC = UTEIS.UteisForms.FormataValorSPED(VL_TOT_CRED_DESC_2); //Soma todos os credores do Bloco F e M500  
                    M600.VL_TOT_CRED_DESC_ANT = UTEIS.UteisForms.FormataValorSPED(CreditoUtilizado);
                    ValorDescontadoTotal = NovoValorCofins;
                    M600.VL_TOT_CONT_NC_DEV = UTEIS.UteisForms.FormataValorSPED(NovoValorCofins);
                    M600.VL_RET_NC = @"0,00";
                    M600.VL_OUT_DED_NC = @"0,00";
                    M600.VL_CONT_NC_REC = UTEIS.UteisForms.FormataValorSPED(ValorDescontadoTotal);
                    M600.VL_TOT_CONT_CUM_PER = @"0,00";
                    M600.VL_RET_CUM = @"0,00";
                    M600.VL_OUT_DED_CUM = @"0,00";
                    M600.VL_CONT_CUM_REC = @"0,00";
                    M600.VL_TOT_CONT_REC = UTEIS.UteisForms.FormataValorSPED(ValorDescontadoTotal);
                }

                // Only a positive amount due becomes the balance RegistroM605 writes; otherwise it
                // stays at the zero set at the start.
                if (ValorDescontadoTotal > 0)
                {
                    SaldoCredorCofins = ValorDescontadoTotal;
                }
                //Adiciona o registro

                using (writer = File.AppendText(CaminhoGerado))
                {
                    // 13 values between pipes, in layout order.
                    writer.WriteLine("|" + M600.REG + "|" +
                                         M600.VL_TOT_CONT_NC_PER + "|" +
                                         M600.VL_TOT_CRED_DESC + "|" +
                                         M600.VL_TOT_CRED_DESC_ANT + "|" +
                                         M600.VL_TOT_CONT_NC_DEV + "|" +
                                         M600.VL_RET_NC + "|" +
                                         M600.VL_OUT_DED_NC + "|" +
                                         M600.VL_CONT_NC_REC + "|" +
                                         M600.VL_TOT_CONT_CUM_PER + "|" +
                                         M600.VL_RET_CUM + "|" +
                                         M600.VL_OUT_DED_CUM + "|" +
                                         M600.VL_CONT_CUM_REC + "|" +
                                         M600.VL_TOT_CONT_REC + "|");
                    writer.Close();
                    writer.Dispose();
                }

                // One M600 line is written per call; iArquivos was reset at the start, so the
                // progress message shows 1.
                ContRegM600++;
                iArquivos++;
                MensagemProcesando = @"Processando... REGISTRO M600 " + iArquivos.ToString();

                #endregion
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO : REGISTRO M605

        /// <summary>
        /// Writes the single M605 line with the contribution type "08", the configured revenue code
        /// and SaldoCredorCofins, so it must run after RegistroM600.
        /// </summary>
        private void RegistroM605()
        {
            // An empty or null revenue code is logged to LogErros and counted in tErros, but the
            // line is still written; a null code adds nothing between its pipes.
            if (POJOS.ConfiguracaoSistema.CodigoReceitaRegistroM605 == "")
            {
                UTEIS.UteisForms.ArquivoLog(LogErros, "Código da Receita Referente à Contribuição a Recolher Cofins (Registro 605) não definido nos parêmetros do sistema.");
                tErros++;
            }

            if (POJOS.ConfiguracaoSistema.CodigoReceitaRegistroM605 == null)
            {
                UTEIS.UteisForms.ArquivoLog(LogErros, "Código da Receita Referente à Contribuição a Recolher Cofins (Registro 605) não definido nos parêmetros do sistema.");
                tErros++;
            }

            string REG = "M605";
            string COD_TIPO_CONT = "08";
            string COD_REC = POJOS.ConfiguracaoSistema.CodigoReceitaRegistroM605;
            // Formatted from the balance RegistroM600 left behind; the value is read before the
            // try block.
            string VL_DEB_COFINS = UTEIS.UteisForms.FormataValorSPED(SaldoCredorCofins);

            try
            {
                //Adiciona o registro

                using (writer = File.AppendText(CaminhoGerado))
                {
                    // Four values between pipes.
                    writer.WriteLine("|" + REG + "|" +
                                         COD_TIPO_CONT + "|" +
                                         COD_REC + "|" +
                                         VL_DEB_COFINS + "|");
                    writer.Close();
                    writer.Dispose();
                }

                ContRegM605++;
                iArquivos++;
                MensagemProcesando = @"Processando... REGISTRO M605 " + iArquivos.ToString();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO : REGISTRO M610

        /// <summary>
        /// Writes one M610 line with the gross revenue, the base, the rate and the contribution.
        /// Periods starting on or after the cutoff date get three extra base-adjustment columns.
        /// </summary>
        private void RegistroM610()
        {
            iArquivos = 0;

            try
            {
                #region REGISTRO M610

                if (ctl_gerar_log_blocom.Checked == true)
                {
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M610 : Total Base Calculo COFINS (Debito) (Variavel)    :" + BaseCauculoCofins.ToString());
                    UTEIS.UteisForms.ArquivoLog(LogSoma, "M610 : Total Debito COFINS (Variavel)    :" + TotalDeditoCofins.ToString());
                }

                POJOS.RegistroM610 M610 = new POJOS.RegistroM610();
                M610.REG = "M610";

                // The contribution code follows the same TipoEmpresa test as RegistroM600: "51"
                // when it is not "1", "01" when it is.
                if (POJOS.ConfiguracaoSistema.TipoEmpresa != "1")
                {
                    M610.COD_CONT = "51";
                }
                else
                {
                    M610.COD_CONT = "01"; //Alíquota básica
                }

                decimal ValorCofins = 0;

                // Repeats the M600 formula, so VL_CONT_APUR and VL_CONT_PER match the unrounded
                // contribution used there.
                if (Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofins) > 0)
                {
                    ValorCofins = (((BaseCauculoCofins) * Convert.ToDecimal(POJOS.ConfiguracaoSistema.AliquotaCofins)) / 100);
                }

                // The gross revenue comes from TotalSaida, which is separate from the base
                // BaseCauculoCofins.
                M610.VL_REC_BRT = UTEIS.UteisForms.FormataValorSPED(TotalSaida);
                M610.VL_BC_CONT = UTEIS.UteisForms.FormataValorSPED(BaseCauculoCofins);
                M610.ALIQ_COFINS = UTEIS.UteisForms.FormataValorSPED(POJOS.ConfiguracaoSistema.AliquotaCofins);
                M610.QUANT_BC_COFINS = @"0,00";
                M610.ALIQ_COFINS_QUANT = "";
                M610.VL_CONT_APUR = UTEIS.UteisForms.FormataValorSPED(ValorCofins);
                M610.VL_AJUS_ACRES = "0,00";
                M610.VL_AJUS_REDUC = "0,00";
                M610.VL_CONT_DIFER = @"0,00";
                M610.VL_CONT_DIFER_ANT = "0,00";
                M610.VL_CONT_PER = UTEIS.UteisForms.FormataValorSPED(ValorCofins);

                //Adiciona o registro

                if (Convert.ToDateTime(DataInicial) >= Convert.ToDateTime("01.01.2019"))
                {
                    // In the newer layout the adjustments are zero, so the adjusted base equals
                    // VL_BC_CONT. The three columns are inserted right after VL_BC_CONT, making 16
                    // values. DataInicial and the cutoff string are both parsed with the current
                    // culture.
                    M610.VL_AJUS_ACRES_BC_COFINS = "0,00";
                    M610.VL_AJUS_REDUC_BC_COFINS = "0,00";
                    M610.VL_BC_CONT_AJUS = M610.VL_BC_CONT;

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + M610.REG + "|" +
                                             M610.COD_CONT + "|" +
                                             M610.VL_REC_BRT + "|" +
                                             M610.VL_BC_CONT + "|" +
                                             M610.VL_AJUS_ACRES_BC_COFINS + "|" +
                                             M610.VL_AJUS_REDUC_BC_COFINS + "|" +
                                             M610.VL_BC_CONT_AJUS + "|" +
                                             M610.ALIQ_COFINS + "|" +
                                             M610.QUANT_BC_COFINS + "|" +
                                             M610.ALIQ_COFINS_QUANT + "|" +
                                             M610.VL_CONT_APUR + "|" +
                                             M610.VL_AJUS_ACRES + "|" +
                                             M610.VL_AJUS_REDUC + "|" +
                                             M610.VL_CONT_DIFER + "|" +
                                             M610.VL_CONT_DIFER_ANT + "|" +
                                             M610.VL_CONT_PER + "|");
                        writer.Close();
                        writer.Dispose();
                    }
                }
                else
                {
                    // Older periods use the 13-value layout without the base-adjustment columns.
                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + M610.REG + "|" +
                                             M610.COD_CONT + "|" +
                                             M610.VL_REC_BRT + "|" +
                                             M610.VL_BC_CONT + "|" +
                                             M610.ALIQ_COFINS + "|" +
                                             M610.QUANT_BC_COFINS + "|" +
                                             M610.ALIQ_COFINS_QUANT + "|" +
                                             M610.VL_CONT_APUR + "|" +
                                             M610.VL_AJUS_ACRES + "|" +
                                             M610.VL_AJUS_REDUC + "|" +
                                             M610.VL_CONT_DIFER + "|" +
                                             M610.VL_CONT_DIFER_ANT + "|" +
                                             M610.VL_CONT_PER + "|");
                        writer.Close();
                        writer.Dispose();
                    }
                }


                // One M610 line per call.
                ContRegM610++;
                iArquivos++;
                MensagemProcesando = @"Processando... REGISTRO M610 " + iArquivos.ToString();

                #endregion
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        #endregion

        #region MÉTODO : REGISTRO M800

        /// <summary>
        /// Queries output items for the company and period and passes each built M800 to
        /// VarrerLista800. Each ListaM800 entry is then written, followed directly by its M810
        /// lines for the same CST.
        /// </summary>
        private void RegistroM800(string IdEmpresa)
        {
            iArquivos = 0;

            try
            {
                // The query uses the text in the date boxes, the same as RegistroM505 and
                // RegistroM810.
                var Tabela = bll.RegistroM800(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text);

                foreach (POJOS.NfSaidaItens s in Tabela)
                {
                    POJOS.RegistroM800 M800 = new POJOS.RegistroM800();
                    M800.REG = "M800";
                    M800.CST_COFINS = s.cod_cst_cofins;
                    // Values are formatted when the record is built, so the list stores text
                    // rather than decimals.
                    M800.VL_TOT_REC = UTEIS.UteisForms.FormataValorSPED(s.valor_total);
                    M800.COD_CTA = s.cod_cta;
                    M800.DESC_COMPL = "";

                    //Adiciona o objeto na lista

                    VarrerLista800(M800);
                }

                foreach (POJOS.RegistroM800 m in ListaM800)
                {
                    // A fresh record is copied from the list entry; DESC_COMPL is always blank.
                    POJOS.RegistroM800 m800 = new POJOS.RegistroM800();

                    m800.REG = "M800";
                    m800.CST_COFINS = m.CST_COFINS;
                    m800.VL_TOT_REC = m.VL_TOT_REC;
                    m800.COD_CTA = m.COD_CTA;
                    m800.DESC_COMPL = "";

                    //Adiciona o registro

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + m800.REG + "|" +
                                             m800.CST_COFINS + "|" +
                                             m800.VL_TOT_REC + "|" +
                                             m800.COD_CTA + "|" +
                                             m800.DESC_COMPL + "|");
                        writer.Close();
                        writer.Dispose();
                    }

                    // The child lines for this CST are written before the next M800, which keeps
                    // each detail under its parent.
                    this.RegistroM810(IdEmpresa, m800.CST_COFINS);

                    // ContRegM800 counts M800 lines only; the M810 lines are counted in
                    // RegistroM810.
                    iArquivos++;
                    MensagemProcesando = @"Processando... REGISTRO M800 " + iArquivos.ToString();

                    ContRegM800++;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO : REGISTRO M810

        /// <summary>
        /// Queries the output items for one CST and passes each record, tagged with that CST, to
        /// VarrerLista810. Then it writes only the ListaM810 entries whose CST matches cod_cst,
        /// which keeps the lines of other CSTs in that list out of this parent.
        /// </summary>
        private void RegistroM810(string IdEmpresa, string cod_cst)
        {
            try
            {
                var Tabela = bll.RegistroM810(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, cod_cst);

                foreach (POJOS.NfSaidaItens s in Tabela)
                {
                    POJOS.RegistroM810 M810 = new POJOS.RegistroM810();
                    M810.REG = "M810";
                    M810.NAT_REC = s.cod_natureza_receita;
                    M810.VL_REC = UTEIS.UteisForms.FormataValorSPED(s.valor_total);
                    M810.COD_CTA = s.cod_cta;
                    M810.DESC_COMPL = "";
                    // The CST is stored only so the list can be filtered below; it is never
                    // written to the file.
                    M810.CST = cod_cst;

                    VarrerLista810(M810);
                }

                foreach (POJOS.RegistroM810 m in ListaM810)
                {
                    POJOS.RegistroM810 m810 = new POJOS.RegistroM810();
                    m810.REG = "M810";
                    m810.NAT_REC = m.NAT_REC;
                    m810.VL_REC = m.VL_REC;
                    m810.COD_CTA = m.COD_CTA;
                    m810.DESC_COMPL = "";
                    m810.CST = cod_cst;

                    //Adiciona o registro

                    if (m.CST == cod_cst)
                    {
                        using (writer = File.AppendText(CaminhoGerado))
                        {
                            // Five values between pipes; the CST is not among them.
                            writer.WriteLine("|" + m810.REG + "|" +
                                                 m810.NAT_REC + "|" +
                                                 m810.VL_REC + "|" +
                                                 m810.COD_CTA + "|" +
                                                 m810.DESC_COMPL + "|");
                            writer.Close();
                            writer.Dispose();
                        }

                        ContRegM810++;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO :  REGISTRO M990

        /// <summary>
        /// Writes the M990 closing line with the total from SomaBlocoM, so it must run after every
        /// other block M writer.
        /// </summary>
        private void RegistroM990()
        {
            iArquivos = 0;

            try
            {
                #region REGISTRO M990

                // ContRegM990 is incremented before SomaBlocoM is called, so a total built from
                // the counters can include this closing line.
                ContRegM990++;
                iArquivos++;
                MensagemProcesando = @"Processando... REGISTRO M990 " + iArquivos.ToString();

                POJOS.RegistroM990 M990 = new POJOS.RegistroM990();
                M990.REG = "M990";
                // SomaBlocoM is evaluated when the line is built, from whatever the counters hold
                // at that moment.
                M990.QTD_LIN_M = SomaBlocoM().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + M990.REG + "|" +
                                         M990.QTD_LIN_M + "|");
                    writer.Close();
                    writer.Dispose();
                }

                #endregion
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region MÉTODO : REGISTRO 1001

        /// <summary>
        /// Writes the 1001 line. IND_MOV is "0" when either the PIS or the COFINS flag shows a
        /// carried credit was used, otherwise "1". It must run after the M600 calculations that set
        /// those flags.
        /// </summary>
        private void Registro1001()
        {
            iArquivos = 0;

            try
            {
                #region REGISTRO 1001

                string tem_movimento = "1";

                // Either flag alone is enough; for example, a COFINS credit used in RegistroM600
                // turns IND_MOV to "0" even when the PIS flag is false.
                if (AproveitouCreditoMesaAnteriorPis == true || AproveitouCreditoMesaAnteriorCofins == true)
                {
                    tem_movimento = "0";
                }

                ContReg1001++;
                iArquivos++;
                MensagemProcesando = @"Processando... REGISTRO 1001 " + iArquivos.ToString();

                POJOS.Registro1001 one01 = new POJOS.Registro1001();
                one01.REG = "1001";
                one01.IND_MOV = tem_movimento;

                using (writer = File.AppendText(CaminhoGerado))
                {
                    // Two values between pipes: the record code and the indicator.
                    writer.WriteLine("|" + one01.REG + "|" +
                                         one01.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }

                #endregion
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion
    }
}
