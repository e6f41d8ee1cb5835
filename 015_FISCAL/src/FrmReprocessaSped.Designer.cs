namespace FISCAL
{
    partial class FrmReprocessaSped
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReprocessaSped));
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.DateTimePicker();
            this.ctl_data_inicial = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.ctl_sped_pis_cofins = new System.Windows.Forms.RadioButton();
            this.ctl_sped_fiscal = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnGerar = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.gbNota = new System.Windows.Forms.GroupBox();
            this.btnLimpaNota = new System.Windows.Forms.Button();
            this.ctl_nota_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_nota_saida = new System.Windows.Forms.RadioButton();
            this.ctl_nota_entrada = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_nota_entrada_saida = new System.Windows.Forms.RadioButton();
            this.ctl_validar_unidade_medida = new System.Windows.Forms.CheckBox();
            this.ctl_log_sped = new System.Windows.Forms.CheckBox();
            this.ctl_gerar_notas_entrada_sem_credito = new System.Windows.Forms.CheckBox();
            this.groupBox15.SuspendLayout();
            this.gbTipo.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gbNota.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.ctl_data_final);
            this.groupBox15.Controls.Add(this.ctl_data_inicial);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Controls.Add(this.label3);
            this.groupBox15.Location = new System.Drawing.Point(21, 12);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(179, 85);
            this.groupBox15.TabIndex = 231;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Reprocessamento por Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final.Location = new System.Drawing.Point(60, 46);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final.TabIndex = 1;
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial.Location = new System.Drawing.Point(60, 20);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "Final";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 105;
            this.label3.Text = "Inicial";
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.ctl_sped_pis_cofins);
            this.gbTipo.Controls.Add(this.ctl_sped_fiscal);
            this.gbTipo.Location = new System.Drawing.Point(21, 103);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(179, 54);
            this.gbTipo.TabIndex = 230;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo";
            // 
            // ctl_sped_pis_cofins
            // 
            this.ctl_sped_pis_cofins.AutoSize = true;
            this.ctl_sped_pis_cofins.Location = new System.Drawing.Point(97, 24);
            this.ctl_sped_pis_cofins.Name = "ctl_sped_pis_cofins";
            this.ctl_sped_pis_cofins.Size = new System.Drawing.Size(73, 17);
            this.ctl_sped_pis_cofins.TabIndex = 1;
            this.ctl_sped_pis_cofins.Text = "Pis/Cofins";
            this.ctl_sped_pis_cofins.UseVisualStyleBackColor = true;
            // 
            // ctl_sped_fiscal
            // 
            this.ctl_sped_fiscal.AutoSize = true;
            this.ctl_sped_fiscal.Checked = true;
            this.ctl_sped_fiscal.Location = new System.Drawing.Point(11, 24);
            this.ctl_sped_fiscal.Name = "ctl_sped_fiscal";
            this.ctl_sped_fiscal.Size = new System.Drawing.Size(80, 17);
            this.ctl_sped_fiscal.TabIndex = 0;
            this.ctl_sped_fiscal.TabStop = true;
            this.ctl_sped_fiscal.Text = "Sped Fiscal";
            this.ctl_sped_fiscal.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 244);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(419, 22);
            this.statusStrip1.TabIndex = 236;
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
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(21, 171);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(131, 23);
            this.btnGerar.TabIndex = 237;
            this.btnGerar.Text = "Reprocessar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // gbNota
            // 
            this.gbNota.Controls.Add(this.btnLimpaNota);
            this.gbNota.Controls.Add(this.ctl_nota_id);
            this.gbNota.Controls.Add(this.label1);
            this.gbNota.Location = new System.Drawing.Point(206, 16);
            this.gbNota.Name = "gbNota";
            this.gbNota.Size = new System.Drawing.Size(201, 81);
            this.gbNota.TabIndex = 238;
            this.gbNota.TabStop = false;
            this.gbNota.Text = "Reprocessar por nota";
            // 
            // btnLimpaNota
            // 
            this.btnLimpaNota.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpaNota.Image")));
            this.btnLimpaNota.Location = new System.Drawing.Point(121, 32);
            this.btnLimpaNota.Name = "btnLimpaNota";
            this.btnLimpaNota.Size = new System.Drawing.Size(30, 23);
            this.btnLimpaNota.TabIndex = 241;
            this.btnLimpaNota.UseVisualStyleBackColor = true;
            this.btnLimpaNota.Click += new System.EventHandler(this.btnLimpaNota_Click);
            // 
            // ctl_nota_id
            // 
            this.ctl_nota_id.Location = new System.Drawing.Point(15, 32);
            this.ctl_nota_id.Name = "ctl_nota_id";
            this.ctl_nota_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_nota_id.TabIndex = 240;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 239;
            this.label1.Text = "Id. Nota";
            // 
            // ctl_nota_saida
            // 
            this.ctl_nota_saida.AutoSize = true;
            this.ctl_nota_saida.Location = new System.Drawing.Point(83, 24);
            this.ctl_nota_saida.Name = "ctl_nota_saida";
            this.ctl_nota_saida.Size = new System.Drawing.Size(54, 17);
            this.ctl_nota_saida.TabIndex = 1;
            this.ctl_nota_saida.Text = "Saída";
            this.ctl_nota_saida.UseVisualStyleBackColor = true;
            // 
            // ctl_nota_entrada
            // 
            this.ctl_nota_entrada.AutoSize = true;
            this.ctl_nota_entrada.Checked = true;
            this.ctl_nota_entrada.Location = new System.Drawing.Point(15, 24);
            this.ctl_nota_entrada.Name = "ctl_nota_entrada";
            this.ctl_nota_entrada.Size = new System.Drawing.Size(62, 17);
            this.ctl_nota_entrada.TabIndex = 0;
            this.ctl_nota_entrada.TabStop = true;
            this.ctl_nota_entrada.Text = "Entrada";
            this.ctl_nota_entrada.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_nota_entrada_saida);
            this.groupBox1.Controls.Add(this.ctl_nota_saida);
            this.groupBox1.Controls.Add(this.ctl_nota_entrada);
            this.groupBox1.Location = new System.Drawing.Point(206, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(201, 54);
            this.groupBox1.TabIndex = 239;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Notas Fiscais";
            // 
            // ctl_nota_entrada_saida
            // 
            this.ctl_nota_entrada_saida.AutoSize = true;
            this.ctl_nota_entrada_saida.Location = new System.Drawing.Point(143, 24);
            this.ctl_nota_entrada_saida.Name = "ctl_nota_entrada_saida";
            this.ctl_nota_entrada_saida.Size = new System.Drawing.Size(55, 17);
            this.ctl_nota_entrada_saida.TabIndex = 2;
            this.ctl_nota_entrada_saida.Text = "Todas";
            this.ctl_nota_entrada_saida.UseVisualStyleBackColor = true;
            this.ctl_nota_entrada_saida.Visible = false;
            // 
            // ctl_validar_unidade_medida
            // 
            this.ctl_validar_unidade_medida.AutoSize = true;
            this.ctl_validar_unidade_medida.Checked = true;
            this.ctl_validar_unidade_medida.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_validar_unidade_medida.Location = new System.Drawing.Point(243, 171);
            this.ctl_validar_unidade_medida.Name = "ctl_validar_unidade_medida";
            this.ctl_validar_unidade_medida.Size = new System.Drawing.Size(164, 17);
            this.ctl_validar_unidade_medida.TabIndex = 240;
            this.ctl_validar_unidade_medida.Text = "Validar Unidades de Medidas";
            this.ctl_validar_unidade_medida.UseVisualStyleBackColor = true;
            // 
            // ctl_log_sped
            // 
            this.ctl_log_sped.AutoSize = true;
            this.ctl_log_sped.Location = new System.Drawing.Point(243, 194);
            this.ctl_log_sped.Name = "ctl_log_sped";
            this.ctl_log_sped.Size = new System.Drawing.Size(73, 17);
            this.ctl_log_sped.TabIndex = 241;
            this.ctl_log_sped.Text = "Gerar Log";
            this.ctl_log_sped.UseVisualStyleBackColor = true;
            // 
            // ctl_gerar_notas_entrada_sem_credito
            // 
            this.ctl_gerar_notas_entrada_sem_credito.AutoSize = true;
            this.ctl_gerar_notas_entrada_sem_credito.Location = new System.Drawing.Point(243, 217);
            this.ctl_gerar_notas_entrada_sem_credito.Name = "ctl_gerar_notas_entrada_sem_credito";
            this.ctl_gerar_notas_entrada_sem_credito.Size = new System.Drawing.Size(171, 17);
            this.ctl_gerar_notas_entrada_sem_credito.TabIndex = 242;
            this.ctl_gerar_notas_entrada_sem_credito.Text = "Incluir NFe Entrada s/ Creditos";
            this.ctl_gerar_notas_entrada_sem_credito.UseVisualStyleBackColor = true;
            this.ctl_gerar_notas_entrada_sem_credito.Visible = false;
            // 
            // FrmReprocessaSped
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 266);
            this.Controls.Add(this.ctl_gerar_notas_entrada_sem_credito);
            this.Controls.Add(this.ctl_log_sped);
            this.Controls.Add(this.ctl_validar_unidade_medida);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbNota);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.gbTipo);
            this.Name = "FrmReprocessaSped";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reprocessa Sped";
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbNota.ResumeLayout(false);
            this.gbNota.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox gbTipo;
        private System.Windows.Forms.RadioButton ctl_sped_pis_cofins;
        private System.Windows.Forms.RadioButton ctl_sped_fiscal;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.Button btnGerar;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.GroupBox gbNota;
        private System.Windows.Forms.TextBox ctl_nota_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_nota_saida;
        private System.Windows.Forms.RadioButton ctl_nota_entrada;
        private System.Windows.Forms.Button btnLimpaNota;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_nota_entrada_saida;
        private System.Windows.Forms.CheckBox ctl_validar_unidade_medida;
        public System.Windows.Forms.DateTimePicker ctl_data_final;
        public System.Windows.Forms.DateTimePicker ctl_data_inicial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ctl_log_sped;
        private System.Windows.Forms.CheckBox ctl_gerar_notas_entrada_sem_credito;
    }
}
