namespace FISCAL
{
    partial class FrmSintegra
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
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnSair = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbDados = new System.Windows.Forms.GroupBox();
            this.ctl_finalidade = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.DateTimePicker();
            this.ctl_data_inicial = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGerar = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_data_inventario = new System.Windows.Forms.MaskedTextBox();
            this.ctl_tabela_temporaria = new System.Windows.Forms.RadioButton();
            this.ctl_inventario = new System.Windows.Forms.RadioButton();
            this.ctl_sem_inventario = new System.Windows.Forms.RadioButton();
            this.gbDados.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(435, 119);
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
            this.btnCancelar.Location = new System.Drawing.Point(435, 90);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // gbDados
            // 
            this.gbDados.Controls.Add(this.groupBox2);
            this.gbDados.Controls.Add(this.ctl_finalidade);
            this.gbDados.Controls.Add(this.label1);
            this.gbDados.Controls.Add(this.btnSair);
            this.gbDados.Controls.Add(this.groupBox15);
            this.gbDados.Controls.Add(this.btnCancelar);
            this.gbDados.Controls.Add(this.btnGerar);
            this.gbDados.Location = new System.Drawing.Point(1, 1);
            this.gbDados.Name = "gbDados";
            this.gbDados.Size = new System.Drawing.Size(545, 157);
            this.gbDados.TabIndex = 235;
            this.gbDados.TabStop = false;
            this.gbDados.Text = "Dados";
            // 
            // ctl_finalidade
            // 
            this.ctl_finalidade.FormattingEnabled = true;
            this.ctl_finalidade.Items.AddRange(new object[] {
            "",
            "Normal",
            "Retificação total de arquivo",
            "Retificação aditiva de arquivo",
            "",
            "Desfazimento"});
            this.ctl_finalidade.Location = new System.Drawing.Point(87, 19);
            this.ctl_finalidade.Name = "ctl_finalidade";
            this.ctl_finalidade.Size = new System.Drawing.Size(423, 21);
            this.ctl_finalidade.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 20);
            this.label1.TabIndex = 231;
            this.label1.Text = "Finalidade";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.ctl_data_final);
            this.groupBox15.Controls.Add(this.ctl_data_inicial);
            this.groupBox15.Controls.Add(this.label2);
            this.groupBox15.Controls.Add(this.label3);
            this.groupBox15.Location = new System.Drawing.Point(242, 52);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(189, 81);
            this.groupBox15.TabIndex = 229;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final.Location = new System.Drawing.Point(79, 43);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final.TabIndex = 2;
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial.Location = new System.Drawing.Point(79, 17);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 110;
            this.label2.Text = "Final";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 109;
            this.label3.Text = "Inicial";
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(435, 61);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(75, 23);
            this.btnGerar.TabIndex = 3;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 157);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(543, 22);
            this.statusStrip1.TabIndex = 236;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemHora
            // 
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(0, 17);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_data_inventario);
            this.groupBox2.Controls.Add(this.ctl_tabela_temporaria);
            this.groupBox2.Controls.Add(this.ctl_inventario);
            this.groupBox2.Controls.Add(this.ctl_sem_inventario);
            this.groupBox2.Location = new System.Drawing.Point(8, 52);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(228, 81);
            this.groupBox2.TabIndex = 239;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Inventário";
            // 
            // ctl_data_inventario
            // 
            this.ctl_data_inventario.Location = new System.Drawing.Point(154, 55);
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
            // FrmSintegra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 179);
            this.ControlBox = false;
            this.Controls.Add(this.gbDados);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.Name = "FrmSintegra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sintegra";
            this.Load += new System.EventHandler(this.FrmSintegra_Load);
            this.gbDados.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.GroupBox gbDados;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Button btnGerar;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ComboBox ctl_finalidade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        public System.Windows.Forms.DateTimePicker ctl_data_final;
        public System.Windows.Forms.DateTimePicker ctl_data_inicial;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MaskedTextBox ctl_data_inventario;
        private System.Windows.Forms.RadioButton ctl_tabela_temporaria;
        private System.Windows.Forms.RadioButton ctl_inventario;
        private System.Windows.Forms.RadioButton ctl_sem_inventario;
    }
}
