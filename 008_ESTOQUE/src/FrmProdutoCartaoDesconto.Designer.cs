namespace ESTOQUE
{
    partial class FrmProdutoCartaoDesconto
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
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmProdutoCartaoDesconto";
            this.Text = "FrmProdutoCartaoDesconto";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
