namespace ESTOQUE
{
    partial class FrmAtualizarTabelasPisCofins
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
            this.gbTabelas = new System.Windows.Forms.GroupBox();
            this.listTabelas = new System.Windows.Forms.CheckedListBox();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.btnReprocessarProdutos = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.btnReprocessarEntSai = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.ctl_cfop_credito = new System.Windows.Forms.CheckBox();
            this.gbTabelas.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTabelas
            // 
            this.gbTabelas.Controls.Add(this.ctl_cfop_credito);
            this.gbTabelas.Controls.Add(this.listTabelas);
            this.gbTabelas.Location = new System.Drawing.Point(12, 12);
            this.gbTabelas.Name = "gbTabelas";
            this.gbTabelas.Size = new System.Drawing.Size(765, 323);
            this.gbTabelas.TabIndex = 0;
            this.gbTabelas.TabStop = false;
            this.gbTabelas.Text = "Tabelas Externas disponíveis para atualização";
            this.gbTabelas.Enter += new System.EventHandler(this.gbTabelas_Enter);
            // 
            // listTabelas
            // 
            this.listTabelas.FormattingEnabled = true;
            this.listTabelas.Location = new System.Drawing.Point(15, 19);
            this.listTabelas.Name = "listTabelas";
            this.listTabelas.Size = new System.Drawing.Size(737, 274);
            this.listTabelas.TabIndex = 1640;
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new System.Drawing.Point(15, 353);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(105, 45);
            this.btnAtualizar.TabIndex = 1;
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // btnReprocessarProdutos
            // 
            this.btnReprocessarProdutos.Location = new System.Drawing.Point(126, 353);
            this.btnReprocessarProdutos.Name = "btnReprocessarProdutos";
            this.btnReprocessarProdutos.Size = new System.Drawing.Size(105, 45);
            this.btnReprocessarProdutos.TabIndex = 2;
            this.btnReprocessarProdutos.Text = "Reprocessar Produtos";
            this.btnReprocessarProdutos.UseVisualStyleBackColor = true;
            this.btnReprocessarProdutos.Click += new System.EventHandler(this.btnReprocessarProdutos_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(659, 353);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(105, 45);
            this.btnSair.TabIndex = 4;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_data_final);
            this.groupBox1.Controls.Add(this.ctl_data_inicial);
            this.groupBox1.Controls.Add(this.btnReprocessarEntSai);
            this.groupBox1.Location = new System.Drawing.Point(253, 341);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 63);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reprocessar Entrada e Saídas";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(81, 25);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_final.TabIndex = 90;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(6, 25);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inicial.TabIndex = 89;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            this.ctl_data_inicial.TextChanged += new System.EventHandler(this.ctl_data_inicial_TextChanged);
            this.ctl_data_inicial.Leave += new System.EventHandler(this.ctl_data_inicial_Leave);
            // 
            // btnReprocessarEntSai
            // 
            this.btnReprocessarEntSai.Location = new System.Drawing.Point(168, 12);
            this.btnReprocessarEntSai.Name = "btnReprocessarEntSai";
            this.btnReprocessarEntSai.Size = new System.Drawing.Size(105, 45);
            this.btnReprocessarEntSai.TabIndex = 88;
            this.btnReprocessarEntSai.Text = "Reprocessar";
            this.btnReprocessarEntSai.UseVisualStyleBackColor = true;
            this.btnReprocessarEntSai.Click += new System.EventHandler(this.btnReprocessarEntSai_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 402);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(788, 22);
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
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // ctl_cfop_credito
            // 
            this.ctl_cfop_credito.AutoSize = true;
            this.ctl_cfop_credito.Location = new System.Drawing.Point(15, 299);
            this.ctl_cfop_credito.Name = "ctl_cfop_credito";
            this.ctl_cfop_credito.Size = new System.Drawing.Size(180, 17);
            this.ctl_cfop_credito.TabIndex = 1641;
            this.ctl_cfop_credito.Text = "Atualizar Tabela (CFOP Creditos)";
            this.ctl_cfop_credito.UseVisualStyleBackColor = true;
            // 
            // FrmAtualizarTabelasPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 424);
            this.ControlBox = false;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnReprocessarProdutos);
            this.Controls.Add(this.btnAtualizar);
            this.Controls.Add(this.gbTabelas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAtualizarTabelasPisCofins";
            this.Text = "Atualizar Tabelas Externas - PISCOFINS";
            this.Load += new System.EventHandler(this.FrmAtualizarTabelasPisCofins_Load);
            this.gbTabelas.ResumeLayout(false);
            this.gbTabelas.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gbTabelas;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.Button btnReprocessarProdutos;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnReprocessarEntSai;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.MaskedTextBox ctl_data_final;
        public System.Windows.Forms.MaskedTextBox ctl_data_inicial;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.CheckedListBox listTabelas;
        private System.Windows.Forms.CheckBox ctl_cfop_credito;
    }
}
