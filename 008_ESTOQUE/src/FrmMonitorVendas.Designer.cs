namespace ESTOQUE
{
    partial class FrmMonitorVendas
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

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMonitorVendas));
            this.lbl_data_movimento = new System.Windows.Forms.Label();
            this.gridVendas = new System.Windows.Forms.DataGridView();
            this.lbl_total_vendas = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_data_movimento_inicial = new System.Windows.Forms.MaskedTextBox();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.ctl_data_movimento_final = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridVendas)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_data_movimento
            // 
            this.lbl_data_movimento.AutoSize = true;
            this.lbl_data_movimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_movimento.Location = new System.Drawing.Point(12, 23);
            this.lbl_data_movimento.Name = "lbl_data_movimento";
            this.lbl_data_movimento.Size = new System.Drawing.Size(151, 20);
            this.lbl_data_movimento.TabIndex = 2;
            this.lbl_data_movimento.Text = "Data do Movimento:";
            // 
            // gridVendas
            // 
            this.gridVendas.AllowUserToAddRows = false;
            this.gridVendas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridVendas.Location = new System.Drawing.Point(12, 49);
            this.gridVendas.Name = "gridVendas";
            this.gridVendas.Size = new System.Drawing.Size(844, 382);
            this.gridVendas.TabIndex = 238;
            this.gridVendas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridVendas_CellContentClick);
            // 
            // lbl_total_vendas
            // 
            this.lbl_total_vendas.AutoSize = true;
            this.lbl_total_vendas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_vendas.Location = new System.Drawing.Point(283, 449);
            this.lbl_total_vendas.Name = "lbl_total_vendas";
            this.lbl_total_vendas.Size = new System.Drawing.Size(49, 24);
            this.lbl_total_vendas.TabIndex = 239;
            this.lbl_total_vendas.Text = "0,00";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 449);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 24);
            this.label1.TabIndex = 240;
            this.label1.Text = "Total das Vendas R$:";
            // 
            // ctl_data_movimento_inicial
            // 
            this.ctl_data_movimento_inicial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_data_movimento_inicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_movimento_inicial.Location = new System.Drawing.Point(182, 24);
            this.ctl_data_movimento_inicial.Mask = "00/00/0000";
            this.ctl_data_movimento_inicial.Name = "ctl_data_movimento_inicial";
            this.ctl_data_movimento_inicial.Size = new System.Drawing.Size(86, 19);
            this.ctl_data_movimento_inicial.TabIndex = 0;
            this.ctl_data_movimento_inicial.ValidatingType = typeof(System.DateTime);
            this.ctl_data_movimento_inicial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_movimento_KeyDown);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(763, 444);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 2;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // ctl_data_movimento_final
            // 
            this.ctl_data_movimento_final.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_data_movimento_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_movimento_final.Location = new System.Drawing.Point(298, 23);
            this.ctl_data_movimento_final.Mask = "00/00/0000";
            this.ctl_data_movimento_final.Name = "ctl_data_movimento_final";
            this.ctl_data_movimento_final.Size = new System.Drawing.Size(86, 19);
            this.ctl_data_movimento_final.TabIndex = 1;
            this.ctl_data_movimento_final.ValidatingType = typeof(System.DateTime);
            this.ctl_data_movimento_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_movimento_final_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(274, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 20);
            this.label2.TabIndex = 245;
            this.label2.Text = "a";
            // 
            // FrmMonitorVendas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 491);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_data_movimento_final);
            this.Controls.Add(this.btnRelatorio);
            this.Controls.Add(this.ctl_data_movimento_inicial);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_total_vendas);
            this.Controls.Add(this.gridVendas);
            this.Controls.Add(this.lbl_data_movimento);
            this.KeyPreview = true;
            this.Name = "FrmMonitorVendas";
            this.Text = "Monitoramento de Vendas (NFC-e)";
            this.Load += new System.EventHandler(this.FrmMonitorVendas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMonitorVendas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridVendas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_data_movimento;
        private System.Windows.Forms.DataGridView gridVendas;
        private System.Windows.Forms.Label lbl_total_vendas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox ctl_data_movimento_inicial;
        public System.Windows.Forms.Button btnRelatorio;
        private System.Windows.Forms.MaskedTextBox ctl_data_movimento_final;
        private System.Windows.Forms.Label label2;
    }
}
