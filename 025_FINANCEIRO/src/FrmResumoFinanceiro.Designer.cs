namespace FINANCEIRO
{
    partial class FrmResumoFinanceiro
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
            this.ctl_tudo = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 84);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // ctl_tudo
            // 
            this.ctl_tudo.AutoSize = true;
            this.ctl_tudo.Location = new System.Drawing.Point(334, 47);
            this.ctl_tudo.Name = "ctl_tudo";
            this.ctl_tudo.Size = new System.Drawing.Size(148, 17);
            this.ctl_tudo.TabIndex = 16;
            this.ctl_tudo.Text = "Exibir toda Movimentação";
            this.ctl_tudo.UseVisualStyleBackColor = true;
            this.ctl_tudo.Visible = false;
            // 
            // FrmResumoFinanceiro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 140);
            this.Controls.Add(this.ctl_tudo);
            this.Name = "FrmResumoFinanceiro";
            this.Text = "Resumo Financeiro";
            this.Load += new System.EventHandler(this.FrmResumoFinanceiro_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmResumoFinanceiro_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_tudo, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ctl_tudo;
    }
}
