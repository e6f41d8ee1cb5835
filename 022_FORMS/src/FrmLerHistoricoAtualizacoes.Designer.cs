namespace FORMS
{
    partial class FrmLerHistoricoAtualizacoes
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
            this.ctl_descricao = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // ctl_descricao
            // 
            this.ctl_descricao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_descricao.Location = new System.Drawing.Point(0, 0);
            this.ctl_descricao.Name = "ctl_descricao";
            this.ctl_descricao.Size = new System.Drawing.Size(742, 608);
            this.ctl_descricao.TabIndex = 111;
            this.ctl_descricao.Text = "";
            // 
            // FrmLerHistoricoAtualizacoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 608);
            this.ControlBox = false;
            this.Controls.Add(this.ctl_descricao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmLerHistoricoAtualizacoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmLerHistoricoAtualizacoes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLerHistoricoAtualizacoes_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox ctl_descricao;
    }
}
