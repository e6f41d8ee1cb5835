/*
 * Builds the closing lines of the generated text file, and runs the form's generation worker and
 * buttons. Each Registro9900_ method adds one to the shared ContReg9900 counter, then appends a
 * pipe-delimited line |9900|code|count| to the file at CaminhoGerado, taking the count from that
 * code's own ContReg field. The 9990 and 9999 variants also raise their own counters first, so
 * Registro9990 and Registro9999 can later write totals that include their own lines. Those totals
 * come from SomaBloco9 and SomaBlocos, which add up the per-record counters kept in this class.
 * Every writer opens the file in append mode and releases it before returning, so lines land in
 * call order, and exceptions are shown in a message box instead of propagating. The remaining
 * handlers react to the BackgroundWorker that calls GerarSped, block closing while it runs,
 * refresh progress labels from a timer and open related forms.
 */
namespace FISCAL
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using POJOS;
    using DAO;
    using MaskedNumber;
    using BLL;
    using UTEIS;
    using System.Data.SqlClient;
    using System.Security.Cryptography;

    public partial class FrmSpedPisCofins : Form
    {

        #region Blocos_M

        /// <summary>
        /// Counts one more 9900 line and writes it for code M001 with ContRegM001 as the count;
        /// with ContRegM001 at 1 the appended line is |9900|M001|1|. The counter is read once, at
        /// the moment of writing, so it must already hold its final value when this runs.
        /// </summary>
        private void Registro9900_M001()
        {
            try
            {
                // ContReg9900 is raised first so that it counts this very line; Registro9900_9900
                // later reports this running total, and SomaBloco9 adds it into the block 9 and
                // whole-file totals.
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M001";
                // ToString on the int counter gives plain digits with no padding, so a count of
                // zero is written as 0.
                reg9900.QTD_REG_BLC = ContRegM001.ToString();

                // File.AppendText creates the file if it does not exist and otherwise adds to its
                // end. The shared writer field is reassigned on each call, and the using block
                // releases the file so the next record method can open it again.
                using (writer = File.AppendText(CaminhoGerado))
                {
                    // A leading pipe, a pipe between fields and a trailing pipe give the layout
                    // |9900|M001|n|, the same in every 9900 method below.
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                // The error is shown and swallowed, so the caller goes on to the next record;
                // ContReg9900 was raised before the file was opened and is not rolled back here.
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Same steps as Registro9900_M001, reporting ContRegM100 under code M100; the line goes
        /// wherever the file currently ends, so call order decides its place among the 9900 lines.
        /// </summary>
        private void Registro9900_M100()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M100";
                reg9900.QTD_REG_BLC = ContRegM100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM105 under M105; a counter of zero still produces |9900|M105|0|, since
        /// nothing here skips codes without records.
        /// </summary>
        private void Registro9900_M105()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M105";
                reg9900.QTD_REG_BLC = ContRegM105.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM200 under M200, reading the same counter that SomaBlocoM adds, so this
        /// line and the 9999 total agree as long as the counter does not change after this call.
        /// </summary>
        private void Registro9900_M200()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M200";
                reg9900.QTD_REG_BLC = ContRegM200.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM205 under M205, raising ContReg9900 before writing as the M001 method
        /// does.
        /// </summary>
        private void Registro9900_M205()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M205";
                reg9900.QTD_REG_BLC = ContRegM205.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM210 under M210; with ten M210 lines counted it writes |9900|M210|10|.
        /// </summary>
        private void Registro9900_M210()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M210";
                reg9900.QTD_REG_BLC = ContRegM210.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM400 under M400; ContReg9900 rises by exactly one per call, whatever
        /// count is reported.
        /// </summary>
        private void Registro9900_M400()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M400";
                reg9900.QTD_REG_BLC = ContRegM400.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM410 under M410 through the shared writer field, which every record
        /// method reopens instead of holding the file open between calls.
        /// </summary>
        private void Registro9900_M410()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M410";
                reg9900.QTD_REG_BLC = ContRegM410.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM500 under M500; calling it twice appends two identical lines and raises
        /// ContReg9900 by two.
        /// </summary>
        private void Registro9900_M500()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M500";
                reg9900.QTD_REG_BLC = ContRegM500.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM505 under M505 in the same pipe layout as the other 9900 lines.
        /// </summary>
        private void Registro9900_M505()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M505";
                reg9900.QTD_REG_BLC = ContRegM505.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM600 under M600, one of the M counters that SomaBlocoM totals.
        /// </summary>
        private void Registro9900_M600()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M600";
                reg9900.QTD_REG_BLC = ContRegM600.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM605 under M605, read at the moment this method runs.
        /// </summary>
        private void Registro9900_M605()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M605";
                reg9900.QTD_REG_BLC = ContRegM605.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM610 under M610; a file error here is shown and swallowed, so the 9900
        /// lines after it are still attempted.
        /// </summary>
        private void Registro9900_M610()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M610";
                reg9900.QTD_REG_BLC = ContRegM610.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region Blocos_C

        /// <summary>
        /// Reports ContRegC500 under C500; this counter and the C501, C505, C860 and C870 counters
        /// below are among those SomaBlocoC adds.
        /// </summary>
        private void Registro9900_C500()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "C500";
                reg9900.QTD_REG_BLC = ContRegC500.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegC501 under C501, with the same counting and append steps as the M
        /// methods.
        /// </summary>
        private void Registro9900_C501()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "C501";
                reg9900.QTD_REG_BLC = ContRegC501.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegC505 under C505.
        /// </summary>
        private void Registro9900_C505()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "C505";
                reg9900.QTD_REG_BLC = ContRegC505.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegC860 under C860.
        /// </summary>
        private void Registro9900_C860()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "C860";
                reg9900.QTD_REG_BLC = ContRegC860.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegC870 under C870; like every 9900 method it raises ContReg9900 by one even
        /// when the reported count is zero.
        /// </summary>
        private void Registro9900_C870()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "C870";
                reg9900.QTD_REG_BLC = ContRegC870.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region Bloco_M

        /// <summary>
        /// Reports ContRegM800 under M800; M800, M810 and M990 are also among the sixteen M
        /// counters summed by SomaBlocoM.
        /// </summary>
        private void Registro9900_M800()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M800";
                reg9900.QTD_REG_BLC = ContRegM800.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM810 under M810.
        /// </summary>
        private void Registro9900_M810()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M810";
                reg9900.QTD_REG_BLC = ContRegM810.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContRegM990 under M990; the count is read when this runs, so the M990 line
        /// itself must already be counted by then.
        /// </summary>
        private void Registro9900_M990()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "M990";
                reg9900.QTD_REG_BLC = ContRegM990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region Bloco_1

        /// <summary>
        /// Reports ContReg1001 under 1001; the 1001, 1100, 1500 and 1990 counters are the four that
        /// SomaBloco1 adds.
        /// </summary>
        private void Registro9900_1001()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "1001";
                reg9900.QTD_REG_BLC = ContReg1001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContReg1100 under 1100.
        /// </summary>
        private void Registro9900_1100()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "1100";
                reg9900.QTD_REG_BLC = ContReg1100.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContReg1500 under 1500.
        /// </summary>
        private void Registro9900_1500()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "1500";
                reg9900.QTD_REG_BLC = ContReg1500.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContReg1990 under 1990, read when this method runs.
        /// </summary>
        private void Registro9900_1990()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "1990";
                reg9900.QTD_REG_BLC = ContReg1990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
        #region Bloco_9

        /// <summary>
        /// Reports ContReg9001 under 9001; unlike the 9990 and 9999 methods, this one does not
        /// raise its own counter, so ContReg9001 must already count the 9001 line.
        /// </summary>
        private void Registro9900_9001()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "9001";
                reg9900.QTD_REG_BLC = ContReg9001.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Raises ContReg9990 before the closing 9990 line exists, as Registro9900_9999 does for
        /// 9999, so this 9900 line reports 1 and SomaBloco9 already counts the 9990 line.
        /// </summary>
        private void Registro9900_9990()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                ContReg9990 = ContReg9990 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "9990";
                // With ContReg9990 at zero before the call, the line written is |9900|9990|1|.
                reg9900.QTD_REG_BLC = ContReg9990.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Raises ContReg9999 as well as ContReg9900 before writing, so this line reports the 9999
        /// line that Registro9999 appends later; with ContReg9999 at zero beforehand it writes
        /// |9900|9999|1|, and a second call would raise it to 2.
        /// </summary>
        private void Registro9900_9999()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                ContReg9999 = ContReg9999 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "9999";
                reg9900.QTD_REG_BLC = ContReg9999.ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reports ContReg9900 after raising it, so the count includes this line: after 30 other
        /// 9900 lines it writes |9900|9900|31|. A 9900 line appended after this one would be
        /// missing from the number written here, though SomaBloco9 would still count it.
        /// </summary>
        private void Registro9900_9900()
        {
            try
            {
                ContReg9900 = ContReg9900 + 1;
                Registro9900 reg9900;
                reg9900 = new Registro9900();
                reg9900.REG = "9900";
                reg9900.REG_BLC = "9900";
                reg9900.QTD_REG_BLC = ContReg9900.ToString();
                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9900.REG + "|" + reg9900.REG_BLC + "|" + reg9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }




        #endregion
        #region Registro9990_9999

        /// <summary>
        /// Writes |9990|n| where n is SomaBloco9, the sum of the 9001, 9900, 9990 and 9999 counters
        /// at this moment; with 1, 31, 1 and 1 it writes |9990|34|. This method raises no counter
        /// itself.
        /// </summary>
        private void Registro9990()
        {
            try
            {
                // The 9990 line counts itself: its counter was raised in Registro9900_9990.
                Registro9990 reg9990;
                reg9990 = new Registro9990();
                reg9990.REG = "9990";
                reg9990.QTD_LIN_9 = (SomaBloco9()).ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9990.REG + "|" + reg9990.QTD_LIN_9 + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
        #region Registro9999

        /// <summary>
        /// Writes |9999|n| with n from SomaBlocos; this method raises no counter, so its own line
        /// is in the total only through ContReg9999, which Registro9900_9999 must have raised
        /// before this runs.
        /// </summary>
        private void Registro9999()
        {
            try
            {
                Registro9999 reg9999;
                reg9999 = new Registro9999();
                reg9999.REG = "9999";
                // The total is computed at the moment of writing, so every counter has to be final
                // before this call.
                reg9999.QTD_LIN = (SomaBlocos()).ToString();

                using (writer = File.AppendText(CaminhoGerado))
                {
                    writer.WriteLine("|" + reg9999.REG + "|" + reg9999.QTD_LIN + "|");
                    writer.Close();
                    writer.Dispose();
                }

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region soma_blocos

        /// <summary>
        /// Adds the eight block sums 0, A, C, D, F, M, 1 and 9; for example 40 + 2 + 500 + 6 + 4 +
        /// 30 + 3 + 34 gives 619. Only counters listed in those helpers enter the total, so a new
        /// record counter has to be added to the matching helper to be counted.
        /// </summary>
        public int SomaBlocos()
        {
            int Result = 0;
            Result = SomaBloco0() + SomaBlocoA() + SomaBlocoC() + SomaBlocoD() + SomaBlocoF() + SomaBlocoM() + SomaBloco1() + SomaBloco9();
            return Result;
        }

        /// <summary>
        /// Adds the eleven block 0 counters, from ContReg0000 through ContReg0990.
        /// </summary>
        private int SomaBloco0()
        {
            return ContReg0000 + ContReg0001 + ContReg0100 + ContReg0110 + ContReg0140 + ContReg0150 + ContReg0190 + ContReg0200 + ContReg0500 + ContReg0600 + ContReg0990;
            
        }

        /// <summary>
        /// Adds the two block A counters, the opening A001 and closing A990.
        /// </summary>
        private int SomaBlocoA()
        {
            return ContRegA001 + ContRegA990;
        }

        /// <summary>
        /// Adds the eleven block C counters, including the C500 to C870 ones reported above.
        /// </summary>
        private int SomaBlocoC()
        {
            return ContRegC001 + ContRegC010 + ContRegC100 + ContRegC170 + ContRegC175 + ContRegC500 + ContRegC501 + ContRegC505 + ContRegC860 + ContRegC870 + ContRegC990; 
        }

        /// <summary>
        /// Adds the six block D counters.
        /// </summary>
        private int SomaBlocoD()
        {
            return ContRegD001 + ContRegD010 + ContRegD100 + ContRegD101 + ContRegD105 + ContRegD990;
        }       

        /// <summary>
        /// Adds the four block F counters.
        /// </summary>
        private int SomaBlocoF()
        {
            return ContRegF001 + ContRegF010 + ContRegF150 + ContRegF990;
        }

        /// <summary>
        /// Adds the sixteen block M counters, the same codes the M methods above report plus none
        /// other.
        /// </summary>
        private int SomaBlocoM()
        {
            return ContRegM001 + ContRegM100 + ContRegM105 + ContRegM200 + ContRegM205 + ContRegM210 + ContRegM400 + ContRegM410 + ContRegM500 + ContRegM505 + ContRegM600 + ContRegM605 + ContRegM610 + ContRegM800 + ContRegM810 + ContRegM990;
        }        

        /// <summary>
        /// Adds the four block 1 counters reported by the 1001, 1100, 1500 and 1990 methods.
        /// </summary>
        private int SomaBloco1()
        {
            return ContReg1001 + ContReg1100 + ContReg1500 + ContReg1990;
        }

        /// <summary>
        /// Its value depends on call order: ContReg9990 and ContReg9999 include their own lines
        /// only after Registro9900_9990 and Registro9900_9999 have run, and ContReg9900 grows with
        /// every 9900 line.
        /// </summary>
        private int SomaBloco9()
        {
            return ContReg9001 + ContReg9900 + ContReg9990 + ContReg9999;
        }

        #endregion


        #region Form_Closing

        private void FrmSpedPisCofins_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is blocked while the worker is busy; closes for
            // other reasons, such as application exit or Windows shutdown, pass through.
            if(e.CloseReason == CloseReason.UserClosing && backgroundWorker1.IsBusy)
            {
                MessageBox.Show("Existe uma operação em andamento , clique no botão cancelar!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting Cancel keeps the form open, so the user has to stop the worker with the
                // cancel button first.
                e.Cancel = true;
            }
        }

        #endregion

        #region BackGound_Worker

        /// <summary>
        /// Runs on the worker thread and hands the whole generation to GerarSped for the company in
        /// IdEmpresa.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Evento keeps this DoWorkEventArgs in a field so code running during GerarSped
                // can reach it; RunWorkerCompleted sees e.Cancelled only if its Cancel property is
                // set to true before DoWork returns.
                Evento = e;
                GerarSped(IdEmpresa);

            }
            catch (Exception f)
            {
                // Because exceptions are caught here, they are shown from the worker thread and do
                // not reach RunWorkerCompleted as e.Error; the worker then ends on the non-error
                // path unless Cancel was set.
                MessageBox.Show(f.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        /// <summary>
        /// Runs after DoWork returns and picks one of three outcomes, cancelled, error or finished,
        /// stopping timer1 in each.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // btnGerar is not re-enabled on this path; btnCancelar_Click already enabled it
                // when the cancellation was requested.
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else if (e.Error != null)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                btnGerar.Enabled = true;
            }
            else
            {
                // A positive tErros shows a warning and then opens the LogErros file through
                // UteisForms.AbreArquivoLog; zero shows the success message instead.
                if (tErros > 0)
                {
                    MessageBox.Show("Operaçaõ concluída com erro(s)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    UteisForms.AbreArquivoLog(LogErros);
                }
                else
                {
                    MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // The progress label is cleared and btnGerar re-enabled only after the message box
                // is dismissed, since MessageBox.Show blocks until then.
                MensagemProcessada.Text = "";
                btnGerar.Enabled = true;
                timer1.Enabled = false;
            }



        }



        #endregion        
        #region Button

        #region btnCancelar
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                // CancelAsync only sets CancellationPending, so the worker stops early only if its
                // code checks that flag; it throws InvalidOperationException unless
                // WorkerSupportsCancellation is true.
                backgroundWorker1.CancelAsync();
                // The buttons are swapped at once, before the worker has actually finished.
                btnCancelar.Enabled = false;
                btnGerar.Enabled = true;
            }

        }
        #endregion

        #region btnSair
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposes the form directly, releasing it and its controls, rather than calling
            // Close.
            base.Dispose();
        }
        #endregion


        #endregion

        #region timer1_Tick
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Copies the current progress text in MensagemProcesando onto the label on each timer1
            // tick.
            MensagemProcessada.Text = MensagemProcesando;
            // Substring(0, 8) keeps the first eight characters of vTempo's text and throws
            // ArgumentOutOfRangeException if that text is shorter than eight characters.
            MensagemHora.Text = "   Tempo decorrido  :" + vTempo.ToString().Substring(0, 8);
        }
        #endregion

        #region btnReprocessar

        private void btnReprocessar_Click(object sender, EventArgs e)
        {
            bool checar = false;
            // checar mirrors ctl_gerar_notas_entrada_sem_credito.Checked and is passed as the last
            // argument below.
            if (ctl_gerar_notas_entrada_sem_credito.Checked)
                checar = true;
            // The two dates go over as raw text from the controls, not parsed here; ShowDialog
            // opens the form modally, so this handler waits until it closes.
            FrmReprocessaSped frm = new FrmReprocessaSped("P", ctl_data_inicial.Text, ctl_data_final.Text, false, checar);
            frm.ShowDialog();
        }

        #endregion

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            // UteisForms.Permissoes is checked for the logged-in ConfigRetaguarda.IdLogin; when it
            // returns false the user is told and nothing is opened.
            if (!UteisForms.Permissoes("C", "FrmAtualizarTabelasPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // FormPadrao is set before menuPrincipal opens FrmAtualizarTabelasPisCofins by its
            // qualified name under ESTOQUE.
            UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizarTabelasPisCofins", "", "RETAGUARDA");
        }



    }
}
