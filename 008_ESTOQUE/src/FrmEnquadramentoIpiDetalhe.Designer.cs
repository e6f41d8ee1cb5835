namespace ESTOQUE
{
    partial class FrmEnquadramentoIpiDetalhe
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_nome_enquadramento_ipi = new System.Windows.Forms.Label();
            this.ctl_nome_enquadramento_ipi = new System.Windows.Forms.TextBox();
            this.ctl_cod_enquadramento_ipi = new System.Windows.Forms.TextBox();
            this.lbl_cod_enquadramento_ipi = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 70);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // lbl_nome_enquadramento_ipi
            // 
            this.lbl_nome_enquadramento_ipi.AutoSize = true;
            this.lbl_nome_enquadramento_ipi.Location = new System.Drawing.Point(4, 45);
            this.lbl_nome_enquadramento_ipi.Name = "lbl_nome_enquadramento_ipi";
            this.lbl_nome_enquadramento_ipi.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_enquadramento_ipi.TabIndex = 249;
            this.lbl_nome_enquadramento_ipi.Text = "Descrição:";
            // 
            // ctl_nome_enquadramento_ipi
            // 
            this.ctl_nome_enquadramento_ipi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_enquadramento_ipi.Location = new System.Drawing.Point(76, 42);
            this.ctl_nome_enquadramento_ipi.MaxLength = 60;
            this.ctl_nome_enquadramento_ipi.Name = "ctl_nome_enquadramento_ipi";
            this.ctl_nome_enquadramento_ipi.Size = new System.Drawing.Size(549, 20);
            this.ctl_nome_enquadramento_ipi.TabIndex = 247;
            // 
            // ctl_cod_enquadramento_ipi
            // 
            this.ctl_cod_enquadramento_ipi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_enquadramento_ipi.Location = new System.Drawing.Point(76, 16);
            this.ctl_cod_enquadramento_ipi.MaxLength = 1000;
            this.ctl_cod_enquadramento_ipi.Name = "ctl_cod_enquadramento_ipi";
            this.ctl_cod_enquadramento_ipi.Size = new System.Drawing.Size(43, 20);
            this.ctl_cod_enquadramento_ipi.TabIndex = 250;
            this.ctl_cod_enquadramento_ipi.TextChanged += new System.EventHandler(this.ctl_cod_enquadramento_ipi_TextChanged);
            // 
            // lbl_cod_enquadramento_ipi
            // 
            this.lbl_cod_enquadramento_ipi.AutoSize = true;
            this.lbl_cod_enquadramento_ipi.Location = new System.Drawing.Point(16, 19);
            this.lbl_cod_enquadramento_ipi.Name = "lbl_cod_enquadramento_ipi";
            this.lbl_cod_enquadramento_ipi.Size = new System.Drawing.Size(46, 13);
            this.lbl_cod_enquadramento_ipi.TabIndex = 251;
            this.lbl_cod_enquadramento_ipi.Text = "Código :";
            // 
            // FrmEnquadramentoIpiDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 120);
            this.Controls.Add(this.ctl_cod_enquadramento_ipi);
            this.Controls.Add(this.lbl_cod_enquadramento_ipi);
            this.Controls.Add(this.lbl_nome_enquadramento_ipi);
            this.Controls.Add(this.ctl_nome_enquadramento_ipi);
            this.Name = "FrmEnquadramentoIpiDetalhe";
            this.Text = "FrmEnquadramentoIpiDetalhe";
            this.Activated += new System.EventHandler(this.FrmEnquadramentoIpiDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmEnquadramentoIpiDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_nome_enquadramento_ipi, 0);
            this.Controls.SetChildIndex(this.lbl_nome_enquadramento_ipi, 0);
            this.Controls.SetChildIndex(this.lbl_cod_enquadramento_ipi, 0);
            this.Controls.SetChildIndex(this.ctl_cod_enquadramento_ipi, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_nome_enquadramento_ipi;
        private System.Windows.Forms.TextBox ctl_nome_enquadramento_ipi;
        private System.Windows.Forms.TextBox ctl_cod_enquadramento_ipi;
        private System.Windows.Forms.Label lbl_cod_enquadramento_ipi;
    }
}
