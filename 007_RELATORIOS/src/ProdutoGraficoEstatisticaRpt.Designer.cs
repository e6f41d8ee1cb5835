namespace RELATORIOS
{
    partial class ProdutoGraficoEstatisticaRpt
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
            this.rptProdutoGraficoEstatistica = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rptProdutoGraficoEstatistica
            // 
            this.rptProdutoGraficoEstatistica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptProdutoGraficoEstatistica.LocalReport.ReportEmbeddedResource = "RELATORIOS.ProdutoEstatistica.rdlc";
            this.rptProdutoGraficoEstatistica.Location = new System.Drawing.Point(0, 0);
            this.rptProdutoGraficoEstatistica.Name = "rptProdutoGraficoEstatistica";
            this.rptProdutoGraficoEstatistica.Size = new System.Drawing.Size(776, 454);
            this.rptProdutoGraficoEstatistica.TabIndex = 0;
            // 
            // ProdutoGraficoEstatisticaRpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 454);
            this.Controls.Add(this.rptProdutoGraficoEstatistica);
            this.Name = "ProdutoGraficoEstatisticaRpt";
            this.Text = "ProdutoGraficoEstatistica";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ProdutoGraficoEstatistica_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer rptProdutoGraficoEstatistica;
    }
}
