namespace RELATORIOS
{
    partial class RelProduto
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource ProdutoRelatorioBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rptProduto;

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
            this.ProdutoRelatorioBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rptProduto = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ProdutoRelatorioBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ProdutoRelatorioBindingSource
            // 
            this.ProdutoRelatorioBindingSource.DataSource = typeof(POJOS.ProdutoRelatorio);
            // 
            // rptProduto
            // 
            this.rptProduto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptProduto.Location = new System.Drawing.Point(0, 0);
            this.rptProduto.Name = "rptProduto";
            this.rptProduto.Size = new System.Drawing.Size(767, 262);
            this.rptProduto.TabIndex = 0;
            // 
            // RelProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 262);
            this.Controls.Add(this.rptProduto);
            this.Name = "RelProduto";
            this.Text = "RelProduto";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RelProduto_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProdutoRelatorioBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
