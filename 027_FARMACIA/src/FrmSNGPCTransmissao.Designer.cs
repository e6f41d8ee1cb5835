namespace FARMACIA
{
    partial class FrmSNGPCTransmissao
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_arquivo = new System.Windows.Forms.Label();
            this.ctl_arquivo = new System.Windows.Forms.TextBox();
            this.lbl_tipo = new System.Windows.Forms.Label();
            this.ctl_tipo = new System.Windows.Forms.TextBox();
            this.lbl_periodo = new System.Windows.Forms.Label();
            this.ctl_periodo = new System.Windows.Forms.TextBox();
            this.ctl_conteudo = new System.Windows.Forms.TextBox();
            this.btnConfirmarEntrega = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbl_arquivo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_arquivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_arquivo.Location = new System.Drawing.Point(12, 15);
            this.lbl_arquivo.Name = "lbl_arquivo";
            this.lbl_arquivo.Size = new System.Drawing.Size(105, 20);
            this.lbl_arquivo.Text = "Arquivo";
            this.lbl_arquivo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_arquivo.Location = new System.Drawing.Point(122, 15);
            this.ctl_arquivo.Name = "ctl_arquivo";
            this.ctl_arquivo.ReadOnly = true;
            this.ctl_arquivo.Size = new System.Drawing.Size(500, 20);
            this.ctl_arquivo.TabStop = false;
            this.lbl_tipo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo.Location = new System.Drawing.Point(12, 42);
            this.lbl_tipo.Name = "lbl_tipo";
            this.lbl_tipo.Size = new System.Drawing.Size(105, 20);
            this.lbl_tipo.Text = "Tipo";
            this.lbl_tipo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_tipo.Location = new System.Drawing.Point(122, 42);
            this.ctl_tipo.Name = "ctl_tipo";
            this.ctl_tipo.ReadOnly = true;
            this.ctl_tipo.Size = new System.Drawing.Size(60, 20);
            this.ctl_tipo.TabStop = false;
            this.lbl_periodo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_periodo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_periodo.Location = new System.Drawing.Point(330, 42);
            this.lbl_periodo.Name = "lbl_periodo";
            this.lbl_periodo.Size = new System.Drawing.Size(105, 20);
            this.lbl_periodo.Text = "Período";
            this.lbl_periodo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_periodo.Location = new System.Drawing.Point(440, 42);
            this.ctl_periodo.Name = "ctl_periodo";
            this.ctl_periodo.ReadOnly = true;
            this.ctl_periodo.Size = new System.Drawing.Size(182, 20);
            this.ctl_periodo.TabStop = false;
            this.ctl_conteudo.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.ctl_conteudo.Location = new System.Drawing.Point(12, 70);
            this.ctl_conteudo.Multiline = true;
            this.ctl_conteudo.Name = "ctl_conteudo";
            this.ctl_conteudo.ReadOnly = true;
            this.ctl_conteudo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ctl_conteudo.Size = new System.Drawing.Size(610, 300);
            this.ctl_conteudo.WordWrap = false;
            this.btnConfirmarEntrega.Location = new System.Drawing.Point(12, 378);
            this.btnConfirmarEntrega.Name = "btnConfirmarEntrega";
            this.btnConfirmarEntrega.Size = new System.Drawing.Size(130, 39);
            this.btnConfirmarEntrega.TabIndex = 0;
            this.btnConfirmarEntrega.Text = "Confirmar Entrega";
            this.btnConfirmarEntrega.UseVisualStyleBackColor = true;
            this.btnConfirmarEntrega.Click += new System.EventHandler(this.btnConfirmarEntrega_Click);
            this.btnSair.Location = new System.Drawing.Point(547, 378);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 39);
            this.btnSair.TabIndex = 1;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 425);
            this.Controls.Add(this.lbl_arquivo);
            this.Controls.Add(this.ctl_arquivo);
            this.Controls.Add(this.lbl_tipo);
            this.Controls.Add(this.ctl_tipo);
            this.Controls.Add(this.lbl_periodo);
            this.Controls.Add(this.ctl_periodo);
            this.Controls.Add(this.ctl_conteudo);
            this.Controls.Add(this.btnConfirmarEntrega);
            this.Controls.Add(this.btnSair);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSNGPCTransmissao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SNGPC - Transmissão";
            this.Load += new System.EventHandler(this.FrmSNGPCTransmissao_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_arquivo;
        private System.Windows.Forms.TextBox ctl_arquivo;
        private System.Windows.Forms.Label lbl_tipo;
        private System.Windows.Forms.TextBox ctl_tipo;
        private System.Windows.Forms.Label lbl_periodo;
        private System.Windows.Forms.TextBox ctl_periodo;
        private System.Windows.Forms.TextBox ctl_conteudo;
        private System.Windows.Forms.Button btnConfirmarEntrega;
        private System.Windows.Forms.Button btnSair;
    }
}
