namespace RELATORIOS
{
    partial class PessoaEstatisticaFornecedorRpt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.rptPessoaEstatisticaFornecedor = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rptPessoaEstatisticaFornecedor
            // 
            this.rptPessoaEstatisticaFornecedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptPessoaEstatisticaFornecedor.Location = new System.Drawing.Point(0, 0);
            this.rptPessoaEstatisticaFornecedor.Name = "rptPessoaEstatisticaFornecedor";
            this.rptPessoaEstatisticaFornecedor.Size = new System.Drawing.Size(974, 575);
            this.rptPessoaEstatisticaFornecedor.TabIndex = 0;
            // 
            // PessoaEstatisticaFornecedorRpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 575);
            this.Controls.Add(this.rptPessoaEstatisticaFornecedor);
            this.Name = "PessoaEstatisticaFornecedorRpt";
            this.Text = "PessoaEstatisticaFornecedorRpt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PessoaEstatisticaFornecedorRpt_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer rptPessoaEstatisticaFornecedor;
    }
}
