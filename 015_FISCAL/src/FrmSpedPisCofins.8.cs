/*
 * Appends pipe-delimited lines to the output file at CaminhoGerado, one record per method call, so
 * the order in which callers run these methods is the order of lines in the file. The 1100 and
 * 1500 methods write the carried-over PIS and COFINS credit lines for the month before the start
 * date. The 1500 method also stores the remaining balances through bll. Registro1990 and
 * Registro9001 each write a single line, with the 1990 count taken from SomaBloco1. Each
 * Registro9900_ method turns one shared per-record counter into a 9900 line and bumps ContReg9900,
 * so it must run after the records it counts have been written.
 */
using System;
using System.Windows.Forms;
using FormPadrao;
using MaskedNumber;
using System.IO;
using System.Resources;
using UTEIS;
using DB;

namespace FISCAL
{
    public partial class FrmSpedPisCofins : Form
    {
        /// <summary>
        /// Writes one 1100 line only when AproveitouCreditoMesaAnteriorPis is set; otherwise it
        /// writes nothing and leaves ContReg1100 unchanged. There is no try block here, so a date
        /// parse or file error propagates to the caller instead of appearing in a message box.
        /// </summary>
        private void Registro1100()
        {
            if (AproveitouCreditoMesaAnteriorPis)
            {
                // Counted before the line is built, so if the date parse or the append below
                // throws, the counter is already one higher than the number of 1100 lines in the
                // file.
                ContReg1100++;
                string linha = "";
                // REGISTRO1100
                string CompetenciaAnterior;
                // Steps back one month from the start date typed in ctl_data_inicial.
                // Convert.ToDateTime throws FormatException on text the current culture cannot
                // parse. The result is formatted with the culture's default pattern, and the
                // Substring calls below depend on that pattern.
                CompetenciaAnterior = Convert.ToDateTime(ctl_data_inicial.Text).AddMonths(-1).ToString();
                UteisForms.ArquivoLog(ArquivoMensagem, " REG 1100 Credito_Cofins_Utilizado = " + Credito_Cofins_Utilizado.ToString());

                if (Credito_Pis_Utilizado > 0)
                {
                    // With some PIS credit used, the used field gets Credito_Pis_Utilizado and the
                    // last field gets the remainder: a credit of 100.00 with 30.00 used writes
                    // 30.00 and 70.00. Substring(3, 7) assumes ToString produced dd/MM/yyyy
                    // followed by the time, so it keeps MM/yyyy, and removing the slash leaves
                    // MMyyyy. A culture with another pattern gives a different period, or an
                    // ArgumentOutOfRangeException if the string is too short.
                    linha = "|1100|" + CompetenciaAnterior.Substring(3, 7).Replace("/", "") + "|01||" + cod_cred + "|" + UteisForms.FormataValorSPED(Credito_Pis) + "||" + UteisForms.FormataValorSPED(Credito_Pis) + "|0|||" + UteisForms.FormataValorSPED(Credito_Pis) + "|" + UteisForms.FormataValorSPED(Credito_Pis_Utilizado) + "|||||" + UteisForms.FormataValorSPED(Credito_Pis - Credito_Pis_Utilizado) + "|";
                }
                else
                {
                    // Reached when nothing was used, or when the used value is negative. The used
                    // field repeats the full Credito_Pis and the balance is the literal 0, so a
                    // credit of 100.00 is written as 100.00 used and 0 left.
                    linha = "|1100|" + CompetenciaAnterior.Substring(3, 7).Replace("/", "") + "|01||" + cod_cred + "|" + UteisForms.FormataValorSPED(Credito_Pis) + "||" + UteisForms.FormataValorSPED(Credito_Pis) + "|0|||" + UteisForms.FormataValorSPED(Credito_Pis) + "|" + UteisForms.FormataValorSPED(Credito_Pis) + "|||||0|";
                }

                // File.AppendText creates the file if it is absent and appends otherwise, so this
                // line lands after every earlier record. The stream goes into the shared writer
                // field and is closed before the method returns, so no handle stays open between
                // records.
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine(linha);
                    
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes the 1500 COFINS credit line only when AproveitouCreditoMesaAnteriorCofins is set.
        /// Inside that same branch it may then store the leftover PIS and COFINS balances. As in
        /// Registro1100, there is no try block, so parse, write and insert errors reach the caller.
        /// </summary>
        private void Registro1500()
        {
            if (AproveitouCreditoMesaAnteriorCofins)
            {
                // Incremented before any work that can throw, so the count can exceed the 1500
                // lines actually written if a later step fails.
                ContReg1500++;
                string linha = "";
                // REGISTRO1500 CREDITO DE COFINS
                string CompetenciaAnterior;
                // Uses the DataInicial field instead of the control text. The previous-month step
                // and the culture-dependent formatting match the 1100 record, and Substring(3, 7)
                // again yields the period in MMyyyy form.
                CompetenciaAnterior = Convert.ToDateTime(DataInicial).AddMonths(-1).ToString();
                if (Credito_Cofins_Utilizado > 0)
                {
                    // Same field layout as the 1100 line, filled with COFINS values: a credit of
                    // 500.00 with 200.00 used writes 200.00 in the used field and 300.00 as the
                    // balance.
                    linha = "|1500|" + CompetenciaAnterior.Substring(3, 7).Replace("/", "") + "|01||" + cod_cred + "|" + UteisForms.FormataValorSPED(Credito_Cofins) + "||" + UteisForms.FormataValorSPED(Credito_Cofins) + "|0|||" + UteisForms.FormataValorSPED(Credito_Cofins) + "|" + UteisForms.FormataValorSPED(Credito_Cofins_Utilizado) + "|||||" + UteisForms.FormataValorSPED(Credito_Cofins - Credito_Cofins_Utilizado) + "|";
                }
                else
                {
                    // Zero or negative usage writes the full Credito_Cofins as used and a literal
                    // 0 balance, mirroring the PIS branch.
                    linha = "|1500|" + CompetenciaAnterior.Substring(3, 7).Replace("/", "") + "|01||" + cod_cred + "|" + UteisForms.FormataValorSPED(Credito_Cofins) + "||" + UteisForms.FormataValorSPED(Credito_Cofins) + "|0|||" + UteisForms.FormataValorSPED(Credito_Cofins) + "|" + UteisForms.FormataValorSPED(Credito_Cofins) + "|||||0|";
                }
                // Opens the file in append mode for this single line and closes it again before
                // the balances are computed.
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine(linha);
                    writer.Close();
                    writer.Dispose();
                }

                // Both balances are recomputed from the shared credit fields rather than read back
                // from the written line. SaldoPis is worked out here whether or not the PIS flag
                // in Registro1100 was set.
                decimal SaldoPis;
                SaldoPis = Credito_Pis - Credito_Pis_Utilizado;
                decimal SaldoCofins;
                SaldoCofins = Credito_Cofins - Credito_Cofins_Utilizado;

                // Logged before the balance check, so the log shows both credits even when nothing
                // is stored.
                UteisForms.ArquivoLog(ArquivoMensagem, " Credito_Pis = " + Credito_Pis.ToString());
                UteisForms.ArquivoLog(ArquivoMensagem, " Credito_Cofins = " + Credito_Cofins.ToString());

                // Stores only when COFINS has a positive remainder and some COFINS credit was
                // used. With 500.00 credit and 200.00 used, 300.00 is passed along with whatever
                // SaldoPis holds. With nothing used, nothing is stored even though the whole
                // credit remains, and a PIS balance on its own never triggers the insert.
                if (SaldoCofins > 0 && Credito_Cofins_Utilizado > 0)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, " SaldoCofins = " + SaldoCofins.ToString());
                    // Keyed by the company id as text and by the raw start-date text from
                    // ctl_data_inicial, not by the previous-month period written into the line.
                    bll.InsereCreditoPisCofins(IdEmpresa.ToString(), ctl_data_inicial.Text, SaldoPis, SaldoCofins);
                }
            }
        }

        /// <summary>
        /// Writes the single line that closes block 1, carrying the count returned by SomaBloco1.
        /// Any exception is caught and shown in a message box, so generation carries on after a
        /// failure here.
        /// </summary>
        private void Registro1990()
        {
            // iArquivos is reset and then incremented once, so the progress text for this record
            // always reads 1.
            iArquivos = 0;
            try
            {
                // Bumped before SomaBloco1 runs, so if that sum reads ContReg1990, the closing
                // line already counts itself.
                ContReg1990++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO 1990 " + iArquivos.ToString();
                Registro1990 objRegistro = new Registro1990();
                objRegistro.REG = "1990";
                // Evaluated at this moment, so any block 1 record appended after this call is not
                // reflected in the written total.
                objRegistro.QTD_LIN_1 = SomaBloco1().ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    // Produces |1990|n|, where n is the SomaBloco1 result converted to text.
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.QTD_LIN_1 + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The counter above has already been raised,
                // and the caller is not told that the line may be missing.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the line that opens block 9, with IND_MOV fixed to "0", giving |9001|0|. Nothing
        /// in it depends on data already written.
        /// </summary>
        private void Registro9001()
        {
            // Resetting and then incrementing iArquivos makes the progress message read 1, as in
            // Registro1990.
            iArquivos = 0;
            try
            {
                ContReg9001++;
                iArquivos++;
                MensagemProcesando = "Processando... REGISTRO 9001 " + iArquivos.ToString();
                Registro9001 objRegistro = new Registro9001();
                objRegistro.REG = "9001";
                objRegistro.IND_MOV = "0";

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.IND_MOV + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports how many 0000 lines were counted: a ContReg0000 of 1 writes |9900|0000|1|. Every
        /// Registro9900_ method bumps ContReg9900 before writing, so that counter tracks how many
        /// 9900 lines have been attempted, including this one.
        /// </summary>
        private void Registro9900_0000()
        {
            try
            {
                // Raised before the file is opened. If AppendText throws, the catch shows the
                // error but the count stays raised.
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0000";
                // Read when this method runs, so calling it before all 0000 records are written
                // reports a smaller number.
                objRegistro.QTD_REG_BLC = ContReg0000.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern for record 0001, reading ContReg0001. There is no guard, so a zero count is
        /// still written as |9900|0001|0|.
        /// </summary>
        private void Registro9900_0001()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0001";
                objRegistro.QTD_REG_BLC = ContReg0001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0100 count from ContReg0100. The line holds REG, the record code and the
        /// count, each closed by a pipe.
        /// </summary>
        private void Registro9900_0100()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0100";
                objRegistro.QTD_REG_BLC = ContReg0100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0110 count. Like the other block 0 entries, it is written even when the
        /// counter is zero.
        /// </summary>
        private void Registro9900_0110()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0110";
                objRegistro.QTD_REG_BLC = ContReg0110.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0140 count: with ContReg0140 at 2 the line is |9900|0140|2|.
        /// </summary>
        private void Registro9900_0140()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0140";
                objRegistro.QTD_REG_BLC = ContReg0140.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0150 count from ContReg0150, written through ToString with no padding added
        /// here.
        /// </summary>
        private void Registro9900_0150()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0150";
                objRegistro.QTD_REG_BLC = ContReg0150.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0190 count from ContReg0190, and must run after the last 0190 line so that
        /// the value is final.
        /// </summary>
        private void Registro9900_0190()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0190";
                objRegistro.QTD_REG_BLC = ContReg0190.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0200 count. Each of these methods reopens the file, so the order in which
        /// callers invoke them sets the order of the 9900 lines.
        /// </summary>
        private void Registro9900_0200()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0200";
                objRegistro.QTD_REG_BLC = ContReg0200.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0500 count from ContReg0500, unguarded, so zero produces a line too.
        /// </summary>
        private void Registro9900_0500()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0500";
                objRegistro.QTD_REG_BLC = ContReg0500.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0600 count from ContReg0600.
        /// </summary>
        private void Registro9900_0600()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0600";
                objRegistro.QTD_REG_BLC = ContReg0600.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the 0990 count. To reflect the line that closes block 0, it must run after that
        /// line has been counted in ContReg0990.
        /// </summary>
        private void Registro9900_0990()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "0990";
                objRegistro.QTD_REG_BLC = ContReg0990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the A001 count from ContRegA001, which is written even when the A block holds no
        /// records.
        /// </summary>
        private void Registro9900_A001()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "A001";
                objRegistro.QTD_REG_BLC = ContRegA001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the A990 count from ContRegA990.
        /// </summary>
        private void Registro9900_A990()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "A990";
                objRegistro.QTD_REG_BLC = ContRegA990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the C001 count from ContRegC001.
        /// </summary>
        private void Registro9900_C001()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "C001";
                objRegistro.QTD_REG_BLC = ContRegC001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the C010 count from ContRegC010. With three C010 lines counted, the output is
        /// |9900|C010|3|.
        /// </summary>
        private void Registro9900_C010()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "C010";
                objRegistro.QTD_REG_BLC = ContRegC010.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the C100 count from ContRegC100, which has to be final before this runs.
        /// </summary>
        private void Registro9900_C100()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "C100";
                objRegistro.QTD_REG_BLC = ContRegC100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the C170 count from ContRegC170. However large the value, it is written as one
        /// plain field.
        /// </summary>
        private void Registro9900_C170()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "C170";
                objRegistro.QTD_REG_BLC = ContRegC170.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the C175 count from ContRegC175, unguarded like the other C entries.
        /// </summary>
        private void Registro9900_C175()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "C175";
                objRegistro.QTD_REG_BLC = ContRegC175.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the C990 count from ContRegC990.
        /// </summary>
        private void Registro9900_C990()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "C990";
                objRegistro.QTD_REG_BLC = ContRegC990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the D001 count from ContRegD001.
        /// </summary>
        private void Registro9900_D001()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "D001";
                objRegistro.QTD_REG_BLC = ContRegD001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the D010 count from ContRegD010.
        /// </summary>
        private void Registro9900_D010()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "D010";
                objRegistro.QTD_REG_BLC = ContRegD010.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the D100 count from ContRegD100.
        /// </summary>
        private void Registro9900_D100()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "D100";
                objRegistro.QTD_REG_BLC = ContRegD100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the D101 count from ContRegD101. A failed append here shows a message box and
        /// still leaves ContReg9900 raised.
        /// </summary>
        private void Registro9900_D101()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "D101";
                objRegistro.QTD_REG_BLC = ContRegD101.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the D105 count from ContRegD105.
        /// </summary>
        private void Registro9900_D105()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "D105";
                objRegistro.QTD_REG_BLC = ContRegD105.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the D990 count from ContRegD990.
        /// </summary>
        private void Registro9900_D990()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "D990";
                objRegistro.QTD_REG_BLC = ContRegD990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the F001 count from ContRegF001, written even when it is zero.
        /// </summary>
        private void Registro9900_F001()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "F001";
                objRegistro.QTD_REG_BLC = ContRegF001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike most entries here, F010 is reported only when ContRegF010 is above zero. At zero,
        /// nothing is written and ContReg9900 is not incremented, so the 9900 tally stays in step
        /// with the lines actually appended.
        /// </summary>
        private void Registro9900_F010()
        {
            try
            {
                // Guard: a count of 0 skips both the counter bump and the write. A count of 1
                // writes |9900|F010|1|.
                if (ContRegF010 > 0)
                {
                    ContReg9900++;
                    Registro9900 objRegistro = new Registro9900();
                    objRegistro.REG = "9900";
                    objRegistro.REG_BLC = "F010";
                    objRegistro.QTD_REG_BLC = ContRegF010.ToString();

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same guard as F010, keyed on ContRegF150. With no F150 records, no 9900 line appears for
        /// them and ContReg9900 does not change.
        /// </summary>
        private void Registro9900_F150()
        {
            try
            {
                if (ContRegF150 > 0)
                {
                    ContReg9900++;
                    Registro9900 objRegistro = new Registro9900();
                    objRegistro.REG = "9900";
                    objRegistro.REG_BLC = "F150";
                    objRegistro.QTD_REG_BLC = ContRegF150.ToString();

                    using (writer = File.AppendText(CaminhoGerado))
                    {
                        writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports the F990 count with no guard, so the F block closing count is always written,
        /// even when the F010 and F150 entries were skipped.
        /// </summary>
        private void Registro9900_F990()
        {
            try
            {
                ContReg9900++;
                Registro9900 objRegistro = new Registro9900();
                objRegistro.REG = "9900";
                objRegistro.REG_BLC = "F990";
                objRegistro.QTD_REG_BLC = ContRegF990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + objRegistro.REG + "|" + objRegistro.REG_BLC + "|" + objRegistro.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
