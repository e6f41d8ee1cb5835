/*
 * Writes the closing lines of a pipe-delimited text file at CaminhoGerado and runs the form's
 * event handlers. Each writer method fills a register object, appends exactly one "|field|field|"
 * line per record, and closes the file again, so lines land in the order the methods are called.
 * They share the ContReg counters with the rest of the form: each Registro9900_* line writes one
 * register's count and raises ContReg9900, and Registro9990 and Registro9999 take their totals
 * from SomaBloco9 and SomaBlocos. Exceptions show a message box and are swallowed, so generation
 * carries on. timer1 copies MensagemProcesando into the status bar.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;

#endregion

namespace FISCAL
{
    public partial class FrmSpedFiscal : Form
    {
        /// <summary>
        /// Emits the 9900 count line for register 1600. With ContReg1600 = 3 it appends
        /// "|9900|1600|3|".
        /// </summary>
        private void Registro9900_1600()
        {
            try
            {
                // A zero count returns before ContReg9900 is raised, so an absent 1600 register
                // leaves no 9900 line and no trace in the 9900 total.
                if (this.ContReg1600 == 0)
                {
                    return;
                }

                this.ContReg9900++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "1600";
                r9900.QTD_REG_BLC = this.ContReg1600.ToString();
                // The same stream goes to the local sw and the writer field. The finally still
                // disposes it when WriteLine throws, which frees the file handle before the catch
                // shows the message.
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Works like Registro9900_1600 for register 1601, including the skip when ContReg1601 is
        /// zero.
        /// </summary>
        private void Registro9900_1601()
        {
            try
            {
                if (this.ContReg1601 == 0)
                {
                    return;
                }

                this.ContReg9900++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "1601";
                r9900.QTD_REG_BLC = this.ContReg1601.ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Has no zero check, so the 1990 count line is always written and counted, even when
        /// ContReg1990 is 0.
        /// </summary>
        private void Registro9900_1990()
        {
            try
            {
                this.ContReg9900++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "1990";
                r9900.QTD_REG_BLC = this.ContReg1990.ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Also has no zero check: the 9001 count line is always appended with the current
        /// ContReg9001.
        /// </summary>
        private void Registro9900_9001()
        {
            try
            {
                this.ContReg9900++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "9001";
                r9900.QTD_REG_BLC = this.ContReg9001.ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Raises ContReg9990 before reading it, so this 9900 line counts itself as a 9990 line. If
        /// ContReg9990 was 0, the line reads "|9900|9990|1|".
        /// </summary>
        private void Registro9900_9990()
        {
            try
            {
                this.ContReg9900++;
                this.ContReg9990++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "9990";
                r9900.QTD_REG_BLC = this.ContReg9990.ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Raises ContReg9999 before reading it, so the written count includes the 9999 line. From
        /// 0 it writes "|9900|9999|1|".
        /// </summary>
        private void Registro9900_9999()
        {
            try
            {
                this.ContReg9900++;
                this.ContReg9999++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "9999";
                r9900.QTD_REG_BLC = this.ContReg9999.ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Increments ContReg9900 before writing it, so the total includes this line. Only 9900
        /// lines emitted before this call are counted, so the other Registro9900_* methods have to
        /// run first. After six earlier 9900 lines, the counter goes to 7 and "|9900|9900|7|" is
        /// appended.
        /// </summary>
        private void Registro9900_9900()
        {
            try
            {
                this.ContReg9900++;
                Registro9900 r9900 = new Registro9900();
                r9900.REG = "9900";
                r9900.REG_BLC = "9900";
                r9900.QTD_REG_BLC = this.ContReg9900.ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9900.REG + "|" + r9900.REG_BLC + "|" + r9900.QTD_REG_BLC + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The count written here comes entirely from SomaBloco9. No counter in this file is
        /// changed.
        /// </summary>
        private void Registro9990()
        {
            try
            {
                Registro9990 r9990 = new Registro9990();
                r9990.REG = "9990";
                r9990.QTD_LIN_9 = SomaBloco9().ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9990.REG + "|" + r9990.QTD_LIN_9 + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the final total line using SomaBlocos for the overall line count.
        /// </summary>
        private void Registro9999()
        {
            try
            {
                Registro9999 r9999 = new Registro9999();
                r9999.REG = "9999";
                r9999.QTD_LIN = SomaBlocos().ToString();
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("|" + r9999.REG + "|" + r9999.QTD_LIN + "|");
                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }

                // Runs only after a successful write. It sets the text that timer1_Tick shows on
                // its next tick.
                MensagemProcesando = "Processando... REGISTRO 9999 " + ContReg0400.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Appends register 1400 lines for the items that bll.Registro1400 returns for the company
        /// and the period text in the two date pickers. Each item can yield zero, one or two lines.
        /// </summary>
        private void Registro1400()
        {
            try
            {
                foreach (NfEntradaItens r1400 in bll.Registro1400(rmEmpresa.empresa_id.ToString(),
                             ctl_data_inicial.Text, ctl_data_final.Text))
                {
                    // Only a positive ICMS ST value produces a "BAE80" line. Zero or negative
                    // values are skipped.
                    if (r1400.valor_icms_st > 0)
                    {
                        Registro1400 reg1400 = new Registro1400();
                        reg1400.REG = "1400";
                        // REG
                        reg1400.cod_item_ipm = "BAE80"; //cod_item_ipm
                        // Both branches use the company's CodIbge from UteisEmpresa, not a value
                        // taken from the item.
                        reg1400.mun = UteisEmpresa.CodIbge;
                        // mun
                        reg1400.valor = UteisForms.FormataValorSPED(r1400.valor_icms_st);
                        // valor
                        StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                        try
                        {
                            writer.WriteLine("|" + reg1400.REG + "|" + reg1400.cod_item_ipm + "|" + reg1400.mun + "|" +
                                             reg1400.valor + "|");
                            writer.Close();
                            writer.Dispose();
                        }
                        finally
                        {
                            if (sw != null)
                            {
                                ((IDisposable) sw).Dispose();
                            }
                        }

                        // ContReg1400 counts lines, not items. An item with both values positive
                        // adds 2.
                        this.ContReg1400++;
                    }

                    // The IPI value is tested on its own, so an item can produce the IPI line
                    // without the ICMS ST line.
                    if (r1400.valor_ipi > 0)
                    {
                        Registro1400 reg1400 = new Registro1400();
                        reg1400.REG = "1400";
                        // REG
                        reg1400.cod_item_ipm = "BAE81"; //cod_item_ipm
                        reg1400.mun = UteisEmpresa.CodIbge;
                        // mun
                        reg1400.valor = UteisForms.FormataValorSPED(r1400.valor_ipi);
                        // valor
                        StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                        try
                        {
                            writer.WriteLine("|" + reg1400.REG + "|" + reg1400.cod_item_ipm + "|" + reg1400.mun + "|" +
                                             reg1400.valor + "|");
                            writer.Close();
                            writer.Dispose();
                        }
                        finally
                        {
                            if (sw != null)
                            {
                                ((IDisposable) sw).Dispose();
                            }
                        }

                        // Any exception inside the loop jumps to the catch and ends the loop.
                        // Lines already appended stay in the file and stay counted.
                        this.ContReg1400++;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Appends one fixed C113 line. Only REG and IND_OPER ("0") have values, and every other
        /// field is written as an empty string between pipes.
        /// </summary>
        private void RegistroC113()
        {
            try
            {
                RegistroC113 rC113 = new RegistroC113();
                rC113.REG = "C113";
                rC113.IND_OPER = ("0");
                rC113.IND_EMIT = ("");
                rC113.COD_PART = ("");
                rC113.COD_MOD = ("");
                rC113.SER = ("");
                rC113.SUB = "";
                rC113.NUM_DOC = ("");
                rC113.DT_DOC = ("");
                rC113.CHV_DOCe = ("");
                StreamWriter sw = this.writer = File.AppendText(this.CaminhoGerado);
                try
                {
                    writer.WriteLine("||" + rC113.REG + "|" + rC113.IND_OPER + "|" +
                                     rC113.IND_EMIT + "|" +
                                     rC113.REG + "|" + rC113.COD_PART + "|" +
                                     rC113.COD_MOD + "|" + rC113.SER + "|" +
                                     rC113.SUB + "|" +
                                     rC113.NUM_DOC + "|" + rC113.DT_DOC + "|" + rC113.CHV_DOCe + "|");

                    writer.Close();
                    writer.Dispose();
                }
                finally
                {
                    if (sw != null)
                    {
                        ((IDisposable) sw).Dispose();
                    }
                }

                // The count goes up only after the write and dispose succeed. A failed append
                // leaves ContRegC113 unchanged.
                ContRegC113++;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region EVENTOS

        /// <summary>
        /// Copies the status text set by the generation methods into the status bar and shows
        /// elapsed time as the first eight characters of vTempo's text. A text shorter than eight
        /// characters would make Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
            MensagemHora.Text = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
        }

        /// <summary>
        /// Does nothing unless the worker is running. CancelAsync only sets CancellationPending, so
        /// work already in progress continues until DoWork checks that flag.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
                // The buttons are swapped back right away, before the worker has actually stopped
                // and before RunWorkerCompleted fires.
                btnCancelar.Enabled = false;
                btnGerar.Enabled = true;
            }
        }

        /// <summary>
        /// Disposing the form closes it and runs the Dispose(bool) override below.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }


        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Because KeyPreview is set in InitializeComponent, the form sees F2 before the focused
        /// control does, so F2 recalculates the ICMS debit total wherever the focus is.
        /// </summary>
        private void FrmSpedFiscal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CalculaTotalICMSDebito();
            }
        }

        /// <summary>
        /// Opens the reprocessing form modally with "F", the two date-picker texts and two false
        /// flags. Control returns here only when that dialog closes.
        /// </summary>
        private void btnReprocessar_Click(object sender, EventArgs e)
        {
            FrmReprocessaSped rSped = new FrmReprocessaSped("F", ctl_data_inicial.Text, ctl_data_final.Text, false,
                false);
            rSped.ShowDialog();
        }

        private void gbDados_Enter(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds timer1, which was created with this container, so disposing it also
            // stops and releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbDados = new System.Windows.Forms.GroupBox();
            this.btnReprocessar = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ctl_registro_c140 = new System.Windows.Forms.CheckBox();
            this.ctl_arquivo_branco = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_motivo_inventario = new System.Windows.Forms.ComboBox();
            this.ctl_data_inventario = new System.Windows.Forms.MaskedTextBox();
            this.ctl_tabela_temporaria = new System.Windows.Forms.RadioButton();
            this.ctl_inventario = new System.Windows.Forms.RadioButton();
            this.ctl_sem_inventario = new System.Windows.Forms.RadioButton();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.DateTimePicker();
            this.ctl_data_inicial = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGerar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_finalidade_substituto = new System.Windows.Forms.RadioButton();
            this.ctl_finalidade_normal = new System.Windows.Forms.RadioButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblMensagens = new System.Windows.Forms.Label();
            this.gbDados.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDados
            // 
            this.gbDados.Controls.Add(this.btnReprocessar);
            this.gbDados.Controls.Add(this.groupBox4);
            this.gbDados.Controls.Add(this.ctl_arquivo_branco);
            this.gbDados.Controls.Add(this.groupBox2);
            this.gbDados.Controls.Add(this.btnSair);
            this.gbDados.Controls.Add(this.btnCancelar);
            this.gbDados.Controls.Add(this.statusStrip1);
            this.gbDados.Controls.Add(this.groupBox15);
            this.gbDados.Controls.Add(this.btnGerar);
            this.gbDados.Controls.Add(this.groupBox1);
            this.gbDados.Location = new System.Drawing.Point(0, 2);
            this.gbDados.Name = "gbDados";
            this.gbDados.Size = new System.Drawing.Size(423, 343);
            this.gbDados.TabIndex = 0;
            this.gbDados.TabStop = false;
            this.gbDados.Text = "Dados";
            this.gbDados.Enter += new System.EventHandler(this.gbDados_Enter);
            // 
            // btnReprocessar
            // 
            this.btnReprocessar.Location = new System.Drawing.Point(248, 292);
            this.btnReprocessar.Name = "btnReprocessar";
            this.btnReprocessar.Size = new System.Drawing.Size(75, 23);
            this.btnReprocessar.TabIndex = 229;
            this.btnReprocessar.Text = "Reprocessar";
            this.btnReprocessar.UseVisualStyleBackColor = true;
            this.btnReprocessar.Click += new System.EventHandler(this.btnReprocessar_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ctl_registro_c140);
            this.groupBox4.Location = new System.Drawing.Point(12, 199);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(253, 54);
            this.groupBox4.TabIndex = 241;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Registros opcionais";
            // 
            // ctl_registro_c140
            // 
            this.ctl_registro_c140.AutoSize = true;
            this.ctl_registro_c140.Location = new System.Drawing.Point(16, 27);
            this.ctl_registro_c140.Name = "ctl_registro_c140";
            this.ctl_registro_c140.Size = new System.Drawing.Size(123, 17);
            this.ctl_registro_c140.TabIndex = 240;
            this.ctl_registro_c140.Text = "Registro C140/C141";
            this.ctl_registro_c140.UseVisualStyleBackColor = true;
            // 
            // ctl_arquivo_branco
            // 
            this.ctl_arquivo_branco.AutoSize = true;
            this.ctl_arquivo_branco.Location = new System.Drawing.Point(282, 208);
            this.ctl_arquivo_branco.Name = "ctl_arquivo_branco";
            this.ctl_arquivo_branco.Size = new System.Drawing.Size(116, 17);
            this.ctl_arquivo_branco.TabIndex = 239;
            this.ctl_arquivo_branco.Text = "Arquivo sem dados";
            this.ctl_arquivo_branco.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.ctl_motivo_inventario);
            this.groupBox2.Controls.Add(this.ctl_data_inventario);
            this.groupBox2.Controls.Add(this.ctl_tabela_temporaria);
            this.groupBox2.Controls.Add(this.ctl_inventario);
            this.groupBox2.Controls.Add(this.ctl_sem_inventario);
            this.groupBox2.Location = new System.Drawing.Point(6, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(411, 81);
            this.groupBox2.TabIndex = 238;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Inventário";
            // 
            // ctl_data_inventario
            // 
            this.ctl_data_inventario.Location = new System.Drawing.Point(248, 28);
            this.ctl_data_inventario.Mask = "00/00/0000";
            this.ctl_data_inventario.Name = "ctl_data_inventario";
            this.ctl_data_inventario.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inventario.TabIndex = 232;
            this.ctl_data_inventario.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_tabela_temporaria
            // 
            this.ctl_tabela_temporaria.AutoSize = true;
            this.ctl_tabela_temporaria.Location = new System.Drawing.Point(11, 58);
            this.ctl_tabela_temporaria.Name = "ctl_tabela_temporaria";
            this.ctl_tabela_temporaria.Size = new System.Drawing.Size(123, 17);
            this.ctl_tabela_temporaria.TabIndex = 2;
            this.ctl_tabela_temporaria.Text = "Estoque  - Inventário";
            this.ctl_tabela_temporaria.UseVisualStyleBackColor = true;
            // 
            // ctl_inventario
            // 
            this.ctl_inventario.AutoSize = true;
            this.ctl_inventario.Location = new System.Drawing.Point(11, 36);
            this.ctl_inventario.Name = "ctl_inventario";
            this.ctl_inventario.Size = new System.Drawing.Size(143, 17);
            this.ctl_inventario.TabIndex = 1;
            this.ctl_inventario.Text = "Estoque - Movimentação";
            this.ctl_inventario.UseVisualStyleBackColor = true;
            // 
            // ctl_sem_inventario
            // 
            this.ctl_sem_inventario.AutoSize = true;
            this.ctl_sem_inventario.Checked = true;
            this.ctl_sem_inventario.Location = new System.Drawing.Point(11, 17);
            this.ctl_sem_inventario.Name = "ctl_sem_inventario";
            this.ctl_sem_inventario.Size = new System.Drawing.Size(96, 17);
            this.ctl_sem_inventario.TabIndex = 0;
            this.ctl_sem_inventario.TabStop = true;
            this.ctl_sem_inventario.Text = "Sem Inventário";
            this.ctl_sem_inventario.UseVisualStyleBackColor = true;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(342, 292);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 237;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Location = new System.Drawing.Point(96, 292);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 236;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(3, 318);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(417, 22);
            this.statusStrip1.TabIndex = 235;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(0, 17);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.ctl_data_final);
            this.groupBox15.Controls.Add(this.ctl_data_inicial);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Controls.Add(this.label3);
            this.groupBox15.Location = new System.Drawing.Point(12, 112);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(199, 81);
            this.groupBox15.TabIndex = 229;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final.Location = new System.Drawing.Point(84, 50);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final.TabIndex = 1;
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial.Location = new System.Drawing.Point(84, 24);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 114;
            this.label2.Text = "Final";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 113;
            this.label3.Text = "Inicial";
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(12, 292);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(75, 23);
            this.btnGerar.TabIndex = 228;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.ctl_finalidade_substituto);
            this.groupBox1.Controls.Add(this.ctl_finalidade_normal);
            this.groupBox1.Location = new System.Drawing.Point(217, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 81);
            this.groupBox1.TabIndex = 227;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Finalidade do Arquivo";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(0, 87);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(48, 26);
            this.groupBox3.TabIndex = 240;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            // 
            // ctl_finalidade_substituto
            // 
            this.ctl_finalidade_substituto.AutoSize = true;
            this.ctl_finalidade_substituto.Location = new System.Drawing.Point(11, 47);
            this.ctl_finalidade_substituto.Name = "ctl_finalidade_substituto";
            this.ctl_finalidade_substituto.Size = new System.Drawing.Size(170, 17);
            this.ctl_finalidade_substituto.TabIndex = 1;
            this.ctl_finalidade_substituto.Text = "Remessa do arquivo substituto";
            this.ctl_finalidade_substituto.UseVisualStyleBackColor = true;
            // 
            // ctl_finalidade_normal
            // 
            this.ctl_finalidade_normal.AutoSize = true;
            this.ctl_finalidade_normal.Checked = true;
            this.ctl_finalidade_normal.Location = new System.Drawing.Point(11, 24);
            this.ctl_finalidade_normal.Name = "ctl_finalidade_normal";
            this.ctl_finalidade_normal.Size = new System.Drawing.Size(158, 17);
            this.ctl_finalidade_normal.TabIndex = 0;
            this.ctl_finalidade_normal.TabStop = true;
            this.ctl_finalidade_normal.Text = "Remessa do arquivo original\r\n";
            this.ctl_finalidade_normal.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.Red;
            this.lblMensagens.Location = new System.Drawing.Point(12, 348);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(405, 47);
            this.lblMensagens.TabIndex = 237;
            this.lblMensagens.Text = "OBS: Antes de gerar o arquivo é necessário fazer  o Reprocessamento do Período.";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_motivo_inventario
            // 
            this.ctl_motivo_inventario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_motivo_inventario.FormattingEnabled = true;
            this.ctl_motivo_inventario.Items.AddRange(new object[] {
            "01-No final do período",
            "02-Na mudança de Forma de Tributação da mercadoria",
            "03-Na solicitação da baixa cadastral, parasilização temporária e outras situações",
            "04-Na alteração de regime de pagamento",
            "05-Por determinação dos FISCOS",
            "06-Para controle das mercadorias sujeito ao regime de ST"});
            this.ctl_motivo_inventario.Location = new System.Drawing.Point(248, 54);
            this.ctl_motivo_inventario.Name = "ctl_motivo_inventario";
            this.ctl_motivo_inventario.Size = new System.Drawing.Size(157, 21);
            this.ctl_motivo_inventario.TabIndex = 233;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(208, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 234;
            this.label1.Text = "Data:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(199, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 235;
            this.label4.Text = "Motivo:";
            // 
            // FrmSpedFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 404);
            this.ControlBox = false;
            this.Controls.Add(this.lblMensagens);
            this.Controls.Add(this.gbDados);
            this.KeyPreview = true;
            this.Name = "FrmSpedFiscal";
            this.Text = "Sped Fiscal";
            this.Load += new System.EventHandler(this.FrmGerarSpedFiscal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSpedFiscal_KeyDown);
            this.gbDados.ResumeLayout(false);
            this.gbDados.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
