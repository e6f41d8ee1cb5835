/*
 * Part of the SPED PIS/COFINS generation form: it builds the designer layout and handles two
 * interface events. Choosing the substitute-file option shows the group for the previous receipt
 * number, and pressing F6 sets a flag that allows generation before the month ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FISCAL
{
    
    public partial class FrmSpedPisCofins : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fires on both check and uncheck, so selecting the original-file radio button hides the
        /// receipt box again.
        /// </summary>
        private void ctl_finalidade_substituto_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_finalidade_substituto.Checked)
            {
                gpReciboAnterior.Visible = true;
            } else {
                gpReciboAnterior.Visible = false;
            }
        }

        private void FrmSpedPisCofins_KeyDown(object sender, KeyEventArgs e)
        {
            // F6 reaches the form only because KeyPreview is true, which sends keys to the form
            // before the focused control gets them.
            if (e.KeyCode == Keys.F6)
            {
                PermitirGerarAntesFinalMes = true;
                MessageBox.Show("Liberado para gerar ante do final do mês !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.ctl_finalidade_substituto = new System.Windows.Forms.RadioButton();
            this.btnGerar = new System.Windows.Forms.Button();
            this.ctl_finalidade_normal = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.DateTimePicker();
            this.ctl_data_inicial = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbDados = new System.Windows.Forms.GroupBox();
            this.btnReprocessar = new System.Windows.Forms.Button();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.gbSituacaoEspecial = new System.Windows.Forms.GroupBox();
            this.ctl_encerramento = new System.Windows.Forms.RadioButton();
            this.ctl_incorporacao = new System.Windows.Forms.RadioButton();
            this.ctl_Fusao = new System.Windows.Forms.RadioButton();
            this.ctl_cisao = new System.Windows.Forms.RadioButton();
            this.ctl_Abertura = new System.Windows.Forms.RadioButton();
            this.ctl_nenhum = new System.Windows.Forms.RadioButton();
            this.ctl_gerar_log_blocom = new System.Windows.Forms.CheckBox();
            this.ctl_arquivo_branco = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_filial_arquivo = new System.Windows.Forms.RadioButton();
            this.ctl_filiais = new System.Windows.Forms.RadioButton();
            this.ctl_arquivo_unico = new System.Windows.Forms.RadioButton();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.ctl_recibo_anterior = new System.Windows.Forms.TextBox();
            this.gpReciboAnterior = new System.Windows.Forms.GroupBox();
            this.ctl_gerar_notas_entrada_sem_credito = new System.Windows.Forms.CheckBox();
            this.groupBox15.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbDados.SuspendLayout();
            this.gbSituacaoEspecial.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gpReciboAnterior.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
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
            this.ctl_finalidade_substituto.CheckedChanged += new System.EventHandler(this.ctl_finalidade_substituto_CheckedChanged);
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(22, 263);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(75, 23);
            this.btnGerar.TabIndex = 3;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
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
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.ctl_data_final);
            this.groupBox15.Controls.Add(this.ctl_data_inicial);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Controls.Add(this.label3);
            this.groupBox15.Location = new System.Drawing.Point(21, 78);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(197, 77);
            this.groupBox15.TabIndex = 229;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final.Location = new System.Drawing.Point(82, 47);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final.TabIndex = 1;
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial.Location = new System.Drawing.Point(82, 21);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 118;
            this.label2.Text = "Final";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 117;
            this.label3.Text = "Inicial";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_finalidade_substituto);
            this.groupBox1.Controls.Add(this.ctl_finalidade_normal);
            this.groupBox1.Location = new System.Drawing.Point(417, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 77);
            this.groupBox1.TabIndex = 227;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Finalidade do Arquivo";
            // 
            // gbDados
            // 
            this.gbDados.Controls.Add(this.ctl_gerar_notas_entrada_sem_credito);
            this.gbDados.Controls.Add(this.btnReprocessar);
            this.gbDados.Controls.Add(this.btnAtualizar);
            this.gbDados.Controls.Add(this.gbSituacaoEspecial);
            this.gbDados.Controls.Add(this.ctl_gerar_log_blocom);
            this.gbDados.Controls.Add(this.ctl_arquivo_branco);
            this.gbDados.Controls.Add(this.groupBox2);
            this.gbDados.Controls.Add(this.btnSair);
            this.gbDados.Controls.Add(this.btnCancelar);
            this.gbDados.Controls.Add(this.groupBox15);
            this.gbDados.Controls.Add(this.btnGerar);
            this.gbDados.Controls.Add(this.groupBox1);
            this.gbDados.Location = new System.Drawing.Point(1, 2);
            this.gbDados.Name = "gbDados";
            this.gbDados.Size = new System.Drawing.Size(623, 307);
            this.gbDados.TabIndex = 8;
            this.gbDados.TabStop = false;
            this.gbDados.Text = "Dados";
            // 
            // btnReprocessar
            // 
            this.btnReprocessar.Location = new System.Drawing.Point(353, 263);
            this.btnReprocessar.Name = "btnReprocessar";
            this.btnReprocessar.Size = new System.Drawing.Size(87, 23);
            this.btnReprocessar.TabIndex = 235;
            this.btnReprocessar.Text = "Reprocessar";
            this.btnReprocessar.UseVisualStyleBackColor = true;
            this.btnReprocessar.Click += new System.EventHandler(this.btnReprocessar_Click);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new System.Drawing.Point(230, 263);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(117, 23);
            this.btnAtualizar.TabIndex = 234;
            this.btnAtualizar.Text = "Atualizar Tabelas";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // gbSituacaoEspecial
            // 
            this.gbSituacaoEspecial.Controls.Add(this.ctl_encerramento);
            this.gbSituacaoEspecial.Controls.Add(this.ctl_incorporacao);
            this.gbSituacaoEspecial.Controls.Add(this.ctl_Fusao);
            this.gbSituacaoEspecial.Controls.Add(this.ctl_cisao);
            this.gbSituacaoEspecial.Controls.Add(this.ctl_Abertura);
            this.gbSituacaoEspecial.Controls.Add(this.ctl_nenhum);
            this.gbSituacaoEspecial.Location = new System.Drawing.Point(21, 170);
            this.gbSituacaoEspecial.Name = "gbSituacaoEspecial";
            this.gbSituacaoEspecial.Size = new System.Drawing.Size(596, 55);
            this.gbSituacaoEspecial.TabIndex = 233;
            this.gbSituacaoEspecial.TabStop = false;
            this.gbSituacaoEspecial.Text = "Indicador de Situação Especial";
            // 
            // ctl_encerramento
            // 
            this.ctl_encerramento.AutoSize = true;
            this.ctl_encerramento.Location = new System.Drawing.Point(379, 24);
            this.ctl_encerramento.Name = "ctl_encerramento";
            this.ctl_encerramento.Size = new System.Drawing.Size(91, 17);
            this.ctl_encerramento.TabIndex = 5;
            this.ctl_encerramento.Text = "Encerramento";
            this.ctl_encerramento.UseVisualStyleBackColor = true;
            // 
            // ctl_incorporacao
            // 
            this.ctl_incorporacao.AutoSize = true;
            this.ctl_incorporacao.Location = new System.Drawing.Point(270, 24);
            this.ctl_incorporacao.Name = "ctl_incorporacao";
            this.ctl_incorporacao.Size = new System.Drawing.Size(88, 17);
            this.ctl_incorporacao.TabIndex = 4;
            this.ctl_incorporacao.Text = "Incorporação";
            this.ctl_incorporacao.UseVisualStyleBackColor = true;
            // 
            // ctl_Fusao
            // 
            this.ctl_Fusao.AutoSize = true;
            this.ctl_Fusao.Location = new System.Drawing.Point(210, 24);
            this.ctl_Fusao.Name = "ctl_Fusao";
            this.ctl_Fusao.Size = new System.Drawing.Size(54, 17);
            this.ctl_Fusao.TabIndex = 3;
            this.ctl_Fusao.Text = "Fusão";
            this.ctl_Fusao.UseVisualStyleBackColor = true;
            // 
            // ctl_cisao
            // 
            this.ctl_cisao.AutoSize = true;
            this.ctl_cisao.Location = new System.Drawing.Point(153, 24);
            this.ctl_cisao.Name = "ctl_cisao";
            this.ctl_cisao.Size = new System.Drawing.Size(51, 17);
            this.ctl_cisao.TabIndex = 2;
            this.ctl_cisao.Text = "Cisão";
            this.ctl_cisao.UseVisualStyleBackColor = true;
            // 
            // ctl_Abertura
            // 
            this.ctl_Abertura.AutoSize = true;
            this.ctl_Abertura.Location = new System.Drawing.Point(82, 24);
            this.ctl_Abertura.Name = "ctl_Abertura";
            this.ctl_Abertura.Size = new System.Drawing.Size(65, 17);
            this.ctl_Abertura.TabIndex = 1;
            this.ctl_Abertura.Text = "Abertura";
            this.ctl_Abertura.UseVisualStyleBackColor = true;
            // 
            // ctl_nenhum
            // 
            this.ctl_nenhum.AutoSize = true;
            this.ctl_nenhum.Checked = true;
            this.ctl_nenhum.Location = new System.Drawing.Point(11, 24);
            this.ctl_nenhum.Name = "ctl_nenhum";
            this.ctl_nenhum.Size = new System.Drawing.Size(65, 17);
            this.ctl_nenhum.TabIndex = 0;
            this.ctl_nenhum.TabStop = true;
            this.ctl_nenhum.Text = "Nenhum";
            this.ctl_nenhum.UseVisualStyleBackColor = true;
            // 
            // ctl_gerar_log_blocom
            // 
            this.ctl_gerar_log_blocom.AutoSize = true;
            this.ctl_gerar_log_blocom.Location = new System.Drawing.Point(224, 110);
            this.ctl_gerar_log_blocom.Name = "ctl_gerar_log_blocom";
            this.ctl_gerar_log_blocom.Size = new System.Drawing.Size(119, 17);
            this.ctl_gerar_log_blocom.TabIndex = 232;
            this.ctl_gerar_log_blocom.Text = "Gerar LOG Bloco M";
            this.ctl_gerar_log_blocom.UseVisualStyleBackColor = true;
            // 
            // ctl_arquivo_branco
            // 
            this.ctl_arquivo_branco.AutoSize = true;
            this.ctl_arquivo_branco.Location = new System.Drawing.Point(224, 87);
            this.ctl_arquivo_branco.Name = "ctl_arquivo_branco";
            this.ctl_arquivo_branco.Size = new System.Drawing.Size(116, 17);
            this.ctl_arquivo_branco.TabIndex = 231;
            this.ctl_arquivo_branco.Text = "Arquivo sem dados";
            this.ctl_arquivo_branco.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_filial_arquivo);
            this.groupBox2.Controls.Add(this.ctl_filiais);
            this.groupBox2.Controls.Add(this.ctl_arquivo_unico);
            this.groupBox2.Location = new System.Drawing.Point(16, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(601, 53);
            this.groupBox2.TabIndex = 230;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tipo";
            // 
            // ctl_filial_arquivo
            // 
            this.ctl_filial_arquivo.AutoSize = true;
            this.ctl_filial_arquivo.Location = new System.Drawing.Point(189, 24);
            this.ctl_filial_arquivo.Name = "ctl_filial_arquivo";
            this.ctl_filial_arquivo.Size = new System.Drawing.Size(151, 17);
            this.ctl_filial_arquivo.TabIndex = 2;
            this.ctl_filial_arquivo.Text = "Filiais (Arquivo - Importado)";
            this.ctl_filial_arquivo.UseVisualStyleBackColor = true;
            // 
            // ctl_filiais
            // 
            this.ctl_filiais.AutoSize = true;
            this.ctl_filiais.Location = new System.Drawing.Point(118, 24);
            this.ctl_filiais.Name = "ctl_filiais";
            this.ctl_filiais.Size = new System.Drawing.Size(50, 17);
            this.ctl_filiais.TabIndex = 1;
            this.ctl_filiais.Text = "Filiais";
            this.ctl_filiais.UseVisualStyleBackColor = true;
            // 
            // ctl_arquivo_unico
            // 
            this.ctl_arquivo_unico.AutoSize = true;
            this.ctl_arquivo_unico.Checked = true;
            this.ctl_arquivo_unico.Location = new System.Drawing.Point(11, 24);
            this.ctl_arquivo_unico.Name = "ctl_arquivo_unico";
            this.ctl_arquivo_unico.Size = new System.Drawing.Size(92, 17);
            this.ctl_arquivo_unico.TabIndex = 0;
            this.ctl_arquivo_unico.TabStop = true;
            this.ctl_arquivo_unico.Text = "Arquivo Único";
            this.ctl_arquivo_unico.UseVisualStyleBackColor = true;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(542, 263);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 5;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Location = new System.Drawing.Point(111, 263);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 400);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(636, 22);
            this.statusStrip1.TabIndex = 234;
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
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.Red;
            this.lblMensagens.Location = new System.Drawing.Point(41, 358);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(472, 47);
            this.lblMensagens.TabIndex = 236;
            this.lblMensagens.Text = "OBS: Antes de gerar o arquivo é necessário fazer  dois procedimentos (1º) - Atual" +
    "izar Tabelas  - (2 º) Reprocessamento do Período.";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_recibo_anterior
            // 
            this.ctl_recibo_anterior.Location = new System.Drawing.Point(11, 14);
            this.ctl_recibo_anterior.Name = "ctl_recibo_anterior";
            this.ctl_recibo_anterior.Size = new System.Drawing.Size(530, 20);
            this.ctl_recibo_anterior.TabIndex = 236;
            // 
            // gpReciboAnterior
            // 
            this.gpReciboAnterior.Controls.Add(this.ctl_recibo_anterior);
            this.gpReciboAnterior.Location = new System.Drawing.Point(17, 315);
            this.gpReciboAnterior.Name = "gpReciboAnterior";
            this.gpReciboAnterior.Size = new System.Drawing.Size(553, 40);
            this.gpReciboAnterior.TabIndex = 237;
            this.gpReciboAnterior.TabStop = false;
            this.gpReciboAnterior.Text = "Nº Recibo Anterior";
            this.gpReciboAnterior.Visible = false;
            // 
            // ctl_gerar_notas_entrada_sem_credito
            // 
            this.ctl_gerar_notas_entrada_sem_credito.AutoSize = true;
            this.ctl_gerar_notas_entrada_sem_credito.Location = new System.Drawing.Point(224, 133);
            this.ctl_gerar_notas_entrada_sem_credito.Name = "ctl_gerar_notas_entrada_sem_credito";
            this.ctl_gerar_notas_entrada_sem_credito.Size = new System.Drawing.Size(171, 17);
            this.ctl_gerar_notas_entrada_sem_credito.TabIndex = 236;
            this.ctl_gerar_notas_entrada_sem_credito.Text = "Incluir NFe Entrada s/ Creditos";
            this.ctl_gerar_notas_entrada_sem_credito.UseVisualStyleBackColor = true;
            // 
            // FrmSpedPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 422);
            this.ControlBox = false;
            this.Controls.Add(this.gpReciboAnterior);
            this.Controls.Add(this.lblMensagens);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbDados);
            this.KeyPreview = true;
            this.Name = "FrmSpedPisCofins";
            this.Text = "Sped PIS/COFINS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSpedPisCofins_FormClosing);
            this.Load += new System.EventHandler(this.FrmSpedPisCofins_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSpedPisCofins_KeyDown);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbDados.ResumeLayout(false);
            this.gbDados.PerformLayout();
            this.gbSituacaoEspecial.ResumeLayout(false);
            this.gbSituacaoEspecial.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gpReciboAnterior.ResumeLayout(false);
            this.gpReciboAnterior.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
