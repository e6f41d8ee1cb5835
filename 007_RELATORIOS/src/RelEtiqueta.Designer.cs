namespace RELATORIOS
{
    partial class RelEtiqueta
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
            // RelEtiqueta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 262);
            this.Controls.Add(this.rptPadrao);
            this.Name = "RelCarne";
            this.Text = "Carnê";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RelEtiqueta_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer rptPadrao;
    }
}
