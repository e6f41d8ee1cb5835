namespace FISCAL
{
    partial class FrmCentroCustoContabil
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
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmCentroCustoContabil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmCentroCustoContabil";
            this.Text = "Centro de Custo Contábil";
            this.Activated += new System.EventHandler(this.FrmCentroCustoContabil_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
