namespace RELATORIOS
{
    partial class RelPadraoMestreDetalhe
    {
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer rptPadrao;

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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.rptPadrao = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rptPadrao
            // 
            this.rptPadrao.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DtsProduto";
            reportDataSource1.Value = null;
            this.rptPadrao.LocalReport.DataSources.Add(reportDataSource1);
            this.rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptProduto.rdlc";
            this.rptPadrao.Location = new System.Drawing.Point(0, 0);
            this.rptPadrao.Name = "rptPadrao";
            this.rptPadrao.Size = new System.Drawing.Size(750, 262);
            this.rptPadrao.TabIndex = 1;
            // 
            // RelPadraoMestreDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 262);
            this.Controls.Add(this.rptPadrao);
            this.Name = "RelPadraoMestreDetalhe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RelPadraoMestreDetalhe_Load);
            this.ResumeLayout(false);
        }
    }
}
