namespace FISCAL
{
    partial class FrmLancamentoInicialSaldoCreditoIcms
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
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_data_competencia = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_valor = new MaskedNumber.MaskedNumber();
            this.lblObs = new System.Windows.Forms.Label();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.Text = "Competência (Mês/Ano)";
            // 
            // ctl_data_competencia
            // 
            this.ctl_data_competencia.Location = new System.Drawing.Point(160, 20);
            this.ctl_data_competencia.Mask = "00/0000";
            this.ctl_data_competencia.Name = "ctl_data_competencia";
            this.ctl_data_competencia.Size = new System.Drawing.Size(60, 20);
            this.ctl_data_competencia.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.Text = "Saldo Credor de ICMS";
            // 
            // ctl_valor
            // 
            this.ctl_valor.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_valor.Location = new System.Drawing.Point(160, 50);
            this.ctl_valor.Name = "ctl_valor";
            this.ctl_valor.Size = new System.Drawing.Size(100, 20);
            this.ctl_valor.TabIndex = 1;
            this.ctl_valor.Text = "0,00";
            this.ctl_valor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblObs
            // 
            this.lblObs.Location = new System.Drawing.Point(20, 80);
            this.lblObs.Name = "lblObs";
            this.lblObs.Size = new System.Drawing.Size(330, 42);
            this.lblObs.Text = "Saldo credor a transportar no fim da competência. Entra como saldo credor anterior (E110) nos Speds Fiscais dos meses seguintes.";
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(160, 130);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(90, 23);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(260, 130);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(90, 23);
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmLancamentoInicialSaldoCreditoIcms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 168);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.lblObs);
            this.Controls.Add(this.ctl_valor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_data_competencia);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLancamentoInicialSaldoCreditoIcms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lançamento Saldo Inicial de Crédito - ICMS";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox ctl_data_competencia;
        private System.Windows.Forms.Label label2;
        private MaskedNumber.MaskedNumber ctl_valor;
        private System.Windows.Forms.Label lblObs;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnSair;
    }
}
