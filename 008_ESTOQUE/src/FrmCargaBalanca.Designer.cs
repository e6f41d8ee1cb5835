namespace ESTOQUE
{
    partial class FrmCargaBalanca
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCargaBalanca));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboBalanca = new System.Windows.Forms.ComboBox();
            this.ctl_caminho = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_modelo = new System.Windows.Forms.Label();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.gridCarga = new System.Windows.Forms.DataGridView();
            this.btn_carga = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCarga)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboBalanca);
            this.groupBox1.Controls.Add(this.ctl_caminho);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(850, 42);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados da Balança";
            // 
            // cboBalanca
            // 
            this.cboBalanca.FormattingEnabled = true;
            this.cboBalanca.Items.AddRange(new object[] {
            "Toledo",
            "Filizola",
            "Ramuza",
            "Micheletti",
            "Urano"});
            this.cboBalanca.Location = new System.Drawing.Point(76, 13);
            this.cboBalanca.Name = "cboBalanca";
            this.cboBalanca.Size = new System.Drawing.Size(207, 21);
            this.cboBalanca.TabIndex = 4;
            this.cboBalanca.SelectedIndexChanged += new System.EventHandler(this.cboBalanca_SelectedIndexChanged);
            // 
            // ctl_caminho
            // 
            this.ctl_caminho.AutoSize = true;
            this.ctl_caminho.Location = new System.Drawing.Point(474, 16);
            this.ctl_caminho.Name = "ctl_caminho";
            this.ctl_caminho.Size = new System.Drawing.Size(48, 13);
            this.ctl_caminho.TabIndex = 3;
            this.ctl_caminho.Text = "Caminho";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(326, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Caminho Arquivo (TXT):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Modelo:";
            // 
            // ctl_modelo
            // 
            this.ctl_modelo.AutoSize = true;
            this.ctl_modelo.Location = new System.Drawing.Point(708, 9);
            this.ctl_modelo.Name = "ctl_modelo";
            this.ctl_modelo.Size = new System.Drawing.Size(45, 13);
            this.ctl_modelo.TabIndex = 1;
            this.ctl_modelo.Text = "Modelo:";
            this.ctl_modelo.Visible = false;
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(111, 461);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 239;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // gridCarga
            // 
            this.gridCarga.AllowUserToAddRows = false;
            this.gridCarga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCarga.Location = new System.Drawing.Point(12, 60);
            this.gridCarga.Name = "gridCarga";
            this.gridCarga.Size = new System.Drawing.Size(847, 382);
            this.gridCarga.TabIndex = 240;
            // 
            // btn_carga
            // 
            this.btn_carga.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_carga.Image = ((System.Drawing.Image)(resources.GetObject("btn_carga.Image")));
            this.btn_carga.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btn_carga.Location = new System.Drawing.Point(12, 461);
            this.btn_carga.Name = "btn_carga";
            this.btn_carga.Size = new System.Drawing.Size(93, 39);
            this.btn_carga.TabIndex = 241;
            this.btn_carga.Text = "Carga";
            this.btn_carga.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_carga.UseVisualStyleBackColor = true;
            this.btn_carga.Click += new System.EventHandler(this.btn_carga_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(766, 461);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 242;
            this.btnSair.Text = "&Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmCargaBalanca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 512);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btn_carga);
            this.Controls.Add(this.ctl_modelo);
            this.Controls.Add(this.btnRelatorio);
            this.Controls.Add(this.gridCarga);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmCargaBalanca";
            this.Text = "Carga Balança";
            this.Load += new System.EventHandler(this.FrmCargaBalanca_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCarga)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Button btnRelatorio;
        private System.Windows.Forms.DataGridView gridCarga;
        public System.Windows.Forms.Button btn_carga;
        public System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Label ctl_caminho;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label ctl_modelo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBalanca;
    }
}
