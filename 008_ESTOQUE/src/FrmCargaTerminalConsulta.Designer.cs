namespace ESTOQUE
{
    partial class FrmCargaTerminalConsulta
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCargaTerminalConsulta));
            this.ctl_caminho = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_elgin_atual = new System.Windows.Forms.RadioButton();
            this.ctl_elgin = new System.Windows.Forms.RadioButton();
            this.ctl_gertec = new System.Windows.Forms.RadioButton();
            this.btnSair = new System.Windows.Forms.Button();
            this.btn_carga = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctl_caminho
            // 
            this.ctl_caminho.AutoSize = true;
            this.ctl_caminho.Location = new System.Drawing.Point(378, 62);
            this.ctl_caminho.Name = "ctl_caminho";
            this.ctl_caminho.Size = new System.Drawing.Size(48, 13);
            this.ctl_caminho.TabIndex = 3;
            this.ctl_caminho.Text = "Caminho";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(378, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Caminho Arquivo (TXT):";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_elgin_atual);
            this.groupBox1.Controls.Add(this.ctl_elgin);
            this.groupBox1.Controls.Add(this.ctl_gertec);
            this.groupBox1.Controls.Add(this.ctl_caminho);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(564, 101);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione o Terminal de Consulta";
            // 
            // ctl_elgin_atual
            // 
            this.ctl_elgin_atual.AutoSize = true;
            this.ctl_elgin_atual.Location = new System.Drawing.Point(163, 34);
            this.ctl_elgin_atual.Name = "ctl_elgin_atual";
            this.ctl_elgin_atual.Size = new System.Drawing.Size(112, 17);
            this.ctl_elgin_atual.TabIndex = 6;
            this.ctl_elgin_atual.Text = "Elgin(C/Separrdor)";
            this.ctl_elgin_atual.UseVisualStyleBackColor = true;
            this.ctl_elgin_atual.CheckedChanged += new System.EventHandler(this.ctl_elgin_atual_CheckedChanged);
            // 
            // ctl_elgin
            // 
            this.ctl_elgin.AutoSize = true;
            this.ctl_elgin.Location = new System.Drawing.Point(99, 34);
            this.ctl_elgin.Name = "ctl_elgin";
            this.ctl_elgin.Size = new System.Drawing.Size(48, 17);
            this.ctl_elgin.TabIndex = 5;
            this.ctl_elgin.Text = "Elgin";
            this.ctl_elgin.UseVisualStyleBackColor = true;
            this.ctl_elgin.CheckedChanged += new System.EventHandler(this.ctl_elgin_CheckedChanged);
            // 
            // ctl_gertec
            // 
            this.ctl_gertec.AutoSize = true;
            this.ctl_gertec.Checked = true;
            this.ctl_gertec.Location = new System.Drawing.Point(21, 34);
            this.ctl_gertec.Name = "ctl_gertec";
            this.ctl_gertec.Size = new System.Drawing.Size(57, 17);
            this.ctl_gertec.TabIndex = 4;
            this.ctl_gertec.TabStop = true;
            this.ctl_gertec.Text = "Gertec";
            this.ctl_gertec.UseVisualStyleBackColor = true;
            this.ctl_gertec.CheckedChanged += new System.EventHandler(this.ctl_gertec_CheckedChanged);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(483, 156);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 244;
            this.btnSair.Text = "&Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btn_carga
            // 
            this.btn_carga.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_carga.Image = ((System.Drawing.Image)(resources.GetObject("btn_carga.Image")));
            this.btn_carga.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btn_carga.Location = new System.Drawing.Point(12, 156);
            this.btn_carga.Name = "btn_carga";
            this.btn_carga.Size = new System.Drawing.Size(93, 39);
            this.btn_carga.TabIndex = 243;
            this.btn_carga.Text = "Carga";
            this.btn_carga.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_carga.UseVisualStyleBackColor = true;
            this.btn_carga.Click += new System.EventHandler(this.btn_carga_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 217);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
            this.statusStrip1.TabIndex = 245;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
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
            // btnCancelar
            // 
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Location = new System.Drawing.Point(111, 156);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(83, 39);
            this.btnCancelar.TabIndex = 246;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // FrmCargaTerminalConsulta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 239);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btn_carga);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmCargaTerminalConsulta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Carga Produto - Terminal de Consulta";
            this.Load += new System.EventHandler(this.FrmCargaTerminalConsulta_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label ctl_caminho;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_elgin;
        private System.Windows.Forms.RadioButton ctl_gertec;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btn_carga;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.RadioButton ctl_elgin_atual;
    }
}
