/*
 * Appends lines of the form |9900|code|count| to the text file at CaminhoGerado, one line per
 * method call. Each line carries a fixed record code and the current value of that code's counter
 * field. Every method raises the shared ContReg9900 counter, fills a Registro9900 object with the
 * literal 9900, the code and the counter converted by ToString, then opens the file for appending,
 * writes the line and closes it. Nothing here recomputes the counters, so they must hold their
 * final values before these methods run. The C860, C870, C890 and 1400 variants write nothing, and
 * leave ContReg9900 unchanged, when their count is zero. Every method catches its own exceptions
 * and shows them in a dialog, so callers carry on with the next line.
 */
using BLL;
using BSTable;
using DAO;
using MaskedNumberSpace.BMaskedNumber;
using POJOS;
using Relatorios;
using System;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    public partial class FrmSpedFiscal : Form
    {
        /// <summary>
        /// Emits the line for code C191 from BlockC191RecordCount. With a count of 3 the file gains
        /// |9900|C191|3|. There is no zero check, so a count of 0 still produces |9900|C191|0|.
        /// </summary>
        private void Registro9900_C191()
        {
            try
            {
                // ContReg9900 is the shared tally of lines these methods emit, and each call that
                // reaches this step adds one. The increment happens before the file is opened, so
                // if the append then throws, the counter has still moved.
                ContReg9900++;
                // The object only carries the three string values used to build the line. It is a
                // local and is not kept after the method returns.
                Registro9900 Registro9900_C191 = new Registro9900();
                Registro9900_C191.REG = "9900";
                Registro9900_C191.REG_BLC = "C191";
                Registro9900_C191.QTD_REG_BLC = BlockC191RecordCount.ToString();

                // File.AppendText creates the file when it is absent and otherwise writes after
                // its existing content, so earlier lines are preserved. The writer is assigned to
                // the class-level writer field rather than to a local, so that field refers to
                // this instance while the block runs.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    // A pipe precedes every value and one more closes the line, which gives four
                    // pipes around three values. WriteLine then appends the platform newline, so
                    // each call adds exactly one text line.
                    writer.WriteLine(
                        "|" + (Registro9900_C191.REG) +
                        "|" + (Registro9900_C191.REG_BLC) +
                        "|" + (Registro9900_C191.QTD_REG_BLC) + "|"
                    );
                    // Close flushes the buffered text into the file and releases the handle before
                    // the method leaves the block.
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Failures such as an unreachable path or a file held open elsewhere end up here.
                // They are shown in a modal error box titled Aviso and not rethrown, so the method
                // returns normally.
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports BlockC500RecordCount under code C500. There is no zero check, unlike the C860
        /// group, so a count of 0 still yields |9900|C500|0| and still raises ContReg9900.
        /// </summary>
        private void Registro9900_C500()
        {
            try
            {
                // After this step a caller reading ContReg9900 sees one more than before, whatever
                // the value of BlockC500RecordCount.
                ContReg9900++;
                Registro9900 Registro9900_C500 = new Registro9900();
                Registro9900_C500.REG = "9900";
                Registro9900_C500.REG_BLC = "C500";
                Registro9900_C500.QTD_REG_BLC = BlockC500RecordCount.ToString();

                // Each call opens and closes the file by itself, so no handle stays open between
                // calls. The lines land in the file in exactly the order the methods are invoked.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_C500.REG) +
                        "|" + (Registro9900_C500.REG_BLC) +
                        "|" + (Registro9900_C500.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // The dialog blocks until the user presses OK, and then generation continues as if
                // the call had succeeded.
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the C590 line from BlockC590RecordCount. For example, a count of 7 gives
        /// |9900|C590|7|.
        /// </summary>
        private void Registro9900_C590()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_C590 = new Registro9900();
                Registro9900_C590.REG = "9900";
                Registro9900_C590.REG_BLC = "C590";
                // ToString turns the counter into the text placed between the second and third
                // pipes. The value is copied at this moment, so later changes to
                // BlockC590RecordCount do not affect the line.
                Registro9900_C590.QTD_REG_BLC = BlockC590RecordCount.ToString();

                // Opening the file again for every line is what lets each method run on its own,
                // without any setup step to open the file first.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_C590.REG) +
                        "|" + (Registro9900_C590.REG_BLC) +
                        "|" + (Registro9900_C590.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the C800 line from BlockC800RecordCount. It runs even when no C800 lines exist,
        /// so a zero count produces |9900|C800|0|.
        /// </summary>
        private void Registro9900_C800()
        {
            try
            {
                // This is the same single increment as in every other method, so each C800 call
                // adds one to the shared line tally.
                ContReg9900++;
                Registro9900 Registro9900_C800 = new Registro9900();
                Registro9900_C800.REG = "9900";
                Registro9900_C800.REG_BLC = "C800";
                Registro9900_C800.QTD_REG_BLC = BlockC800RecordCount.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_C800.REG) +
                        "|" + (Registro9900_C800.REG_BLC) +
                        "|" + (Registro9900_C800.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the C850 line from BlockC850RecordCount. With 12 the output is |9900|C850|12|,
        /// and the number is written without padding.
        /// </summary>
        private void Registro9900_C850()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_C850 = new Registro9900();
                Registro9900_C850.REG = "9900";
                Registro9900_C850.REG_BLC = "C850";
                Registro9900_C850.QTD_REG_BLC = BlockC850RecordCount.ToString();

                // The text is written to CaminhoGerado as it stands. Opening the file fails if
                // that path is empty or invalid, and the catch below then reports it.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_C850.REG) +
                        "|" + (Registro9900_C850.REG_BLC) +
                        "|" + (Registro9900_C850.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Conditional variant: it writes only when BlockC860RecordCount is greater than 0. With 2
        /// the file gains |9900|C860|2|. With 0, nothing is written and ContReg9900 keeps its
        /// value.
        /// </summary>
        private void Registro9900_C860()
        {
            try
            {
                // Zero and negative counts both skip the whole body, including the counter
                // increment. This keeps ContReg9900 equal to the number of lines actually appended
                // by the conditional methods.
                if (BlockC860RecordCount > 0)
                {
                    // The increment is inside the if, so it runs only when a line is about to be
                    // written.
                    ContReg9900++;
                    Registro9900 Registro9900_C860 = new Registro9900();
                    Registro9900_C860.REG = "9900";
                    Registro9900_C860.REG_BLC = "C860";
                    Registro9900_C860.QTD_REG_BLC = BlockC860RecordCount.ToString();

                    using (writer = File.AppendText(@CaminhoGerado))
                    {
                        writer.WriteLine(
                            "|" + (Registro9900_C860.REG) +
                            "|" + (Registro9900_C860.REG_BLC) +
                            "|" + (Registro9900_C860.QTD_REG_BLC) + "|"
                        );
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Conditional variant for C870, mirroring the C860 check. A count of 5 yields
        /// |9900|C870|5|, while a count of 0 leaves both the file and ContReg9900 untouched.
        /// </summary>
        private void Registro9900_C870()
        {
            try
            {
                // Only strictly positive counts pass, so a count of 1 is the smallest that
                // produces a line.
                if (BlockC870RecordCount > 0)
                {
                    ContReg9900++;
                    Registro9900 Registro9900_C870 = new Registro9900();
                    Registro9900_C870.REG = "9900";
                    Registro9900_C870.REG_BLC = "C870";
                    Registro9900_C870.QTD_REG_BLC = BlockC870RecordCount.ToString();

                    using (writer = File.AppendText(@CaminhoGerado))
                    {
                        writer.WriteLine(
                            "|" + (Registro9900_C870.REG) +
                            "|" + (Registro9900_C870.REG_BLC) +
                            "|" + (Registro9900_C870.QTD_REG_BLC) + "|"
                        );
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Conditional variant for C890. When BlockC890RecordCount is 1 the file gains
        /// |9900|C890|1|, and when it is 0 the method does nothing apart from entering and leaving
        /// the try.
        /// </summary>
        private void Registro9900_C890()
        {
            try
            {
                // When the count is not positive, the method skips both opening the file and
                // raising the counter.
                if (BlockC890RecordCount > 0)
                {
                    ContReg9900++;
                    Registro9900 Registro9900_C890 = new Registro9900();
                    Registro9900_C890.REG = "9900";
                    Registro9900_C890.REG_BLC = "C890";
                    Registro9900_C890.QTD_REG_BLC = BlockC890RecordCount.ToString();

                    using (writer = File.AppendText(@CaminhoGerado))
                    {
                        writer.WriteLine(
                            "|" + (Registro9900_C890.REG) +
                            "|" + (Registro9900_C890.REG_BLC) +
                            "|" + (Registro9900_C890.QTD_REG_BLC) + "|"
                        );
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the C990 line from BlockC990RecordCount with no zero check. A value of 40 gives
        /// |9900|C990|40|.
        /// </summary>
        private void Registro9900_C990()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_C990 = new Registro9900();
                Registro9900_C990.REG = "9900";
                Registro9900_C990.REG_BLC = "C990";
                // The counter field is read once, here. This line reflects whatever value it holds
                // when the method is called.
                Registro9900_C990.QTD_REG_BLC = BlockC990RecordCount.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_C990.REG) +
                        "|" + (Registro9900_C990.REG_BLC) +
                        "|" + (Registro9900_C990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D001 line. From here on the counts come from the ContReg-prefixed fields
        /// rather than from BlockC-prefixed ones. ContRegD001 equal to 1 gives |9900|D001|1|.
        /// </summary>
        private void Registro9900_D001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_D001 = new Registro9900();
                Registro9900_D001.REG = "9900";
                Registro9900_D001.REG_BLC = "D001";
                // ContRegD001 is read but not changed. Only ContReg9900 is modified by these
                // methods.
                Registro9900_D001.QTD_REG_BLC = ContRegD001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_D001.REG) +
                        "|" + (Registro9900_D001.REG_BLC) +
                        "|" + (Registro9900_D001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D100 line from ContRegD100. It has no zero check, so 0 gives |9900|D100|0|.
        /// </summary>
        private void Registro9900_D100()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_D100 = new Registro9900();
                Registro9900_D100.REG = "9900";
                Registro9900_D100.REG_BLC = "D100";
                Registro9900_D100.QTD_REG_BLC = ContRegD100.ToString();

                // AppendText writes at the end of the existing file, so this line follows whatever
                // was appended by the previous call.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_D100.REG) +
                        "|" + (Registro9900_D100.REG_BLC) +
                        "|" + (Registro9900_D100.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D190 line from ContRegD190. For example, 6 gives |9900|D190|6|.
        /// </summary>
        private void Registro9900_D190()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_D190 = new Registro9900();
                Registro9900_D190.REG = "9900";
                Registro9900_D190.REG_BLC = "D190";
                Registro9900_D190.QTD_REG_BLC = ContRegD190.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_D190.REG) +
                        "|" + (Registro9900_D190.REG_BLC) +
                        "|" + (Registro9900_D190.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // The exception message is shown as it is, and the method ends without writing any
                // later part of the line.
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D500 line from ContRegD500, unconditionally. With 0 the output is
        /// |9900|D500|0|.
        /// </summary>
        private void Registro9900_D500()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_D500 = new Registro9900();
                Registro9900_D500.REG = "9900";
                Registro9900_D500.REG_BLC = "D500";
                Registro9900_D500.QTD_REG_BLC = ContRegD500.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_D500.REG) +
                        "|" + (Registro9900_D500.REG_BLC) +
                        "|" + (Registro9900_D500.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D590 line from ContRegD590. A value of 9 gives |9900|D590|9|.
        /// </summary>
        private void Registro9900_D590()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_D590 = new Registro9900();
                Registro9900_D590.REG = "9900";
                Registro9900_D590.REG_BLC = "D590";
                Registro9900_D590.QTD_REG_BLC = ContRegD590.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_D590.REG) +
                        "|" + (Registro9900_D590.REG_BLC) +
                        "|" + (Registro9900_D590.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the D990 line from ContRegD990. A value of 15 gives |9900|D990|15|.
        /// </summary>
        private void Registro9900_D990()
        {
            try
            {
                // This raises the shared tally once more. After the D001, D100, D190, D500, D590
                // and D990 methods have each run once, ContReg9900 has risen by six.
                ContReg9900++;
                Registro9900 Registro9900_D990 = new Registro9900();
                Registro9900_D990.REG = "9900";
                Registro9900_D990.REG_BLC = "D990";
                Registro9900_D990.QTD_REG_BLC = ContRegD990.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_D990.REG) +
                        "|" + (Registro9900_D990.REG_BLC) +
                        "|" + (Registro9900_D990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E001 line from ContRegE001 without a zero check. A value of 1 gives
        /// |9900|E001|1|.
        /// </summary>
        private void Registro9900_E001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E001 = new Registro9900();
                Registro9900_E001.REG = "9900";
                Registro9900_E001.REG_BLC = "E001";
                Registro9900_E001.QTD_REG_BLC = ContRegE001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E001.REG) +
                        "|" + (Registro9900_E001.REG_BLC) +
                        "|" + (Registro9900_E001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E100 line from ContRegE100. With 2 the file gains |9900|E100|2|.
        /// </summary>
        private void Registro9900_E100()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E100 = new Registro9900();
                Registro9900_E100.REG = "9900";
                Registro9900_E100.REG_BLC = "E100";
                Registro9900_E100.QTD_REG_BLC = ContRegE100.ToString();

                // If the file is held open with a conflicting lock, AppendText throws. The catch
                // below then shows the message, and this E100 line is not written.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E100.REG) +
                        "|" + (Registro9900_E100.REG_BLC) +
                        "|" + (Registro9900_E100.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E110 line from ContRegE110. A value of 2 gives |9900|E110|2|.
        /// </summary>
        private void Registro9900_E110()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E110 = new Registro9900();
                Registro9900_E110.REG = "9900";
                Registro9900_E110.REG_BLC = "E110";
                Registro9900_E110.QTD_REG_BLC = ContRegE110.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E110.REG) +
                        "|" + (Registro9900_E110.REG_BLC) +
                        "|" + (Registro9900_E110.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E111 line from ContRegE111. Zero still produces |9900|E111|0|, because there
        /// is no guard.
        /// </summary>
        private void Registro9900_E111()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E111 = new Registro9900();
                Registro9900_E111.REG = "9900";
                Registro9900_E111.REG_BLC = "E111";
                // The count becomes text here. A value of 11 is written as the two characters 11
                // between the last two pipes.
                Registro9900_E111.QTD_REG_BLC = ContRegE111.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E111.REG) +
                        "|" + (Registro9900_E111.REG_BLC) +
                        "|" + (Registro9900_E111.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E116 line from ContRegE116. A value of 3 gives |9900|E116|3|.
        /// </summary>
        private void Registro9900_E116()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E116 = new Registro9900();
                Registro9900_E116.REG = "9900";
                Registro9900_E116.REG_BLC = "E116";
                Registro9900_E116.QTD_REG_BLC = ContRegE116.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E116.REG) +
                        "|" + (Registro9900_E116.REG_BLC) +
                        "|" + (Registro9900_E116.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E200 line from ContRegE200 unconditionally, so 0 becomes |9900|E200|0|.
        /// </summary>
        private void Registro9900_E200()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E200 = new Registro9900();
                Registro9900_E200.REG = "9900";
                Registro9900_E200.REG_BLC = "E200";
                Registro9900_E200.QTD_REG_BLC = ContRegE200.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E200.REG) +
                        "|" + (Registro9900_E200.REG_BLC) +
                        "|" + (Registro9900_E200.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E210 line from ContRegE210. A value of 4 gives |9900|E210|4|.
        /// </summary>
        private void Registro9900_E210()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_E210 = new Registro9900();
                Registro9900_E210.REG = "9900";
                Registro9900_E210.REG_BLC = "E210";
                Registro9900_E210.QTD_REG_BLC = ContRegE210.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E210.REG) +
                        "|" + (Registro9900_E210.REG_BLC) +
                        "|" + (Registro9900_E210.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the E990 line from ContRegE990. A value of 25 gives |9900|E990|25|.
        /// </summary>
        private void Registro9900_E990()
        {
            try
            {
                // As in every unconditional method, this step always runs once the try is entered,
                // so the E990 call always adds one to ContReg9900.
                ContReg9900++;
                Registro9900 Registro9900_E990 = new Registro9900();
                Registro9900_E990.REG = "9900";
                Registro9900_E990.REG_BLC = "E990";
                Registro9900_E990.QTD_REG_BLC = ContRegE990.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_E990.REG) +
                        "|" + (Registro9900_E990.REG_BLC) +
                        "|" + (Registro9900_E990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the G001 line from ContRegG001. A value of 1 gives |9900|G001|1|.
        /// </summary>
        private void Registro9900_G001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_G001 = new Registro9900();
                Registro9900_G001.REG = "9900";
                Registro9900_G001.REG_BLC = "G001";
                Registro9900_G001.QTD_REG_BLC = ContRegG001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_G001.REG) +
                        "|" + (Registro9900_G001.REG_BLC) +
                        "|" + (Registro9900_G001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the G990 line from ContRegG990. A value of 2 gives |9900|G990|2|.
        /// </summary>
        private void Registro9900_G990()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_G990 = new Registro9900();
                Registro9900_G990.REG = "9900";
                Registro9900_G990.REG_BLC = "G990";
                Registro9900_G990.QTD_REG_BLC = ContRegG990.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_G990.REG) +
                        "|" + (Registro9900_G990.REG_BLC) +
                        "|" + (Registro9900_G990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the H001 line from ContRegH001. A value of 1 gives |9900|H001|1|.
        /// </summary>
        private void Registro9900_H001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_H001 = new Registro9900();
                Registro9900_H001.REG = "9900";
                Registro9900_H001.REG_BLC = "H001";
                Registro9900_H001.QTD_REG_BLC = ContRegH001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_H001.REG) +
                        "|" + (Registro9900_H001.REG_BLC) +
                        "|" + (Registro9900_H001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the H005 line from ContRegH005, and 0 still produces |9900|H005|0|.
        /// </summary>
        private void Registro9900_H005()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_H005 = new Registro9900();
                Registro9900_H005.REG = "9900";
                Registro9900_H005.REG_BLC = "H005";
                Registro9900_H005.QTD_REG_BLC = ContRegH005.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_H005.REG) +
                        "|" + (Registro9900_H005.REG_BLC) +
                        "|" + (Registro9900_H005.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the H010 line from ContRegH010. A value of 30 gives |9900|H010|30|.
        /// </summary>
        private void Registro9900_H010()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_H010 = new Registro9900();
                Registro9900_H010.REG = "9900";
                Registro9900_H010.REG_BLC = "H010";
                Registro9900_H010.QTD_REG_BLC = ContRegH010.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_H010.REG) +
                        "|" + (Registro9900_H010.REG_BLC) +
                        "|" + (Registro9900_H010.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the H020 line from ContRegH020. A value of 8 gives |9900|H020|8|.
        /// </summary>
        private void Registro9900_H020()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_H020 = new Registro9900();
                Registro9900_H020.REG = "9900";
                Registro9900_H020.REG_BLC = "H020";
                Registro9900_H020.QTD_REG_BLC = ContRegH020.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_H020.REG) +
                        "|" + (Registro9900_H020.REG_BLC) +
                        "|" + (Registro9900_H020.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the H990 line from ContRegH990. A value of 5 gives |9900|H990|5|.
        /// </summary>
        private void Registro9900_H990()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_H990 = new Registro9900();
                Registro9900_H990.REG = "9900";
                Registro9900_H990.REG_BLC = "H990";
                Registro9900_H990.QTD_REG_BLC = ContRegH990.ToString();

                // The same path field is used by every method in this group, so every line goes to
                // one file.
                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_H990.REG) +
                        "|" + (Registro9900_H990.REG_BLC) +
                        "|" + (Registro9900_H990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the K001 line from ContRegK001. A value of 1 gives |9900|K001|1|.
        /// </summary>
        private void Registro9900_K001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_K001 = new Registro9900();
                Registro9900_K001.REG = "9900";
                Registro9900_K001.REG_BLC = "K001";
                Registro9900_K001.QTD_REG_BLC = ContRegK001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_K001.REG) +
                        "|" + (Registro9900_K001.REG_BLC) +
                        "|" + (Registro9900_K001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the B001 line from ContRegB001. A value of 1 gives |9900|B001|1|. There is no
        /// zero check.
        /// </summary>
        private void Registro9900_B001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_B001 = new Registro9900();
                Registro9900_B001.REG = "9900";
                Registro9900_B001.REG_BLC = "B001";
                Registro9900_B001.QTD_REG_BLC = ContRegB001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_B001.REG) +
                        "|" + (Registro9900_B001.REG_BLC) +
                        "|" + (Registro9900_B001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the K990 line from ContRegK990. A value of 2 gives |9900|K990|2|.
        /// </summary>
        private void Registro9900_K990()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_K990 = new Registro9900();
                Registro9900_K990.REG = "9900";
                Registro9900_K990.REG_BLC = "K990";
                Registro9900_K990.QTD_REG_BLC = ContRegK990.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_K990.REG) +
                        "|" + (Registro9900_K990.REG_BLC) +
                        "|" + (Registro9900_K990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the B990 line from ContRegB990. A value of 2 gives |9900|B990|2|.
        /// </summary>
        private void Registro9900_B990()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_B990 = new Registro9900();
                Registro9900_B990.REG = "9900";
                Registro9900_B990.REG_BLC = "B990";
                Registro9900_B990.QTD_REG_BLC = ContRegB990.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_B990.REG) +
                        "|" + (Registro9900_B990.REG_BLC) +
                        "|" + (Registro9900_B990.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the line for code 1001 from ContReg1001. A value of 1 gives |9900|1001|1|. The
        /// code is the text 1001, not a number.
        /// </summary>
        private void Registro9900_1001()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_1001 = new Registro9900();
                Registro9900_1001.REG = "9900";
                Registro9900_1001.REG_BLC = "1001";
                Registro9900_1001.QTD_REG_BLC = ContReg1001.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_1001.REG) +
                        "|" + (Registro9900_1001.REG_BLC) +
                        "|" + (Registro9900_1001.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the line for code 1010 from ContReg1010. A value of 1 gives |9900|1010|1|, and 0
        /// gives |9900|1010|0|.
        /// </summary>
        private void Registro9900_1010()
        {
            try
            {
                ContReg9900++;
                Registro9900 Registro9900_1010 = new Registro9900();
                Registro9900_1010.REG = "9900";
                Registro9900_1010.REG_BLC = "1010";
                Registro9900_1010.QTD_REG_BLC = ContReg1010.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_1010.REG) +
                        "|" + (Registro9900_1010.REG_BLC) +
                        "|" + (Registro9900_1010.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Conditional variant for code 1400, using an early return instead of an if block. Any
        /// value other than 0 is written, for example 4 as |9900|1400|4|.
        /// </summary>
        private void Registro9900_1400()
        {
            try
            {
                // The test is equality with 0, not greater than 0, so only an exact zero
                // suppresses the line.
                if (ContReg1400 == 0)
                {
                    // Leaving here skips both the increment and the file access, so ContReg9900
                    // and the file are unchanged.
                    return;
                }
                // This step runs only after the zero test has passed, so the tally rises only when
                // a 1400 line follows.
                ContReg9900++;
                Registro9900 Registro9900_1400 = new Registro9900();
                Registro9900_1400.REG = "9900";
                Registro9900_1400.REG_BLC = "1400";
                Registro9900_1400.QTD_REG_BLC = ContReg1400.ToString();

                using (writer = File.AppendText(@CaminhoGerado))
                {
                    writer.WriteLine(
                        "|" + (Registro9900_1400.REG) +
                        "|" + (Registro9900_1400.REG_BLC) +
                        "|" + (Registro9900_1400.QTD_REG_BLC) + "|"
                    );
                    writer.Close();
                    writer.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from the append are reported exactly as in the other methods, with
                // the Aviso caption and the error icon.
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
