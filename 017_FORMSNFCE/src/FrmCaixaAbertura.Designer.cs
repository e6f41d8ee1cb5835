using MaskedNumber;

namespace FORMSNFCE
{
    partial class FrmCaixaAbertura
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCaixaAbertura));
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblDataMovimentacao = new System.Windows.Forms.Label();
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.lblTurno = new System.Windows.Forms.Label();
            this.txtFundoCaixa = new MaskedNumber.MaskedNumber();
            this.txtObservacao = new System.Windows.Forms.RichTextBox();
            this.txtLoginOperador = new System.Windows.Forms.TextBox();
            this.txtSenhaOperador = new System.Windows.Forms.TextBox();
            this.txtSenhaSupervisor = new System.Windows.Forms.TextBox();
            this.txtLoginSupervisor = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.Gray;
            this.lblTerminal.Location = new System.Drawing.Point(191, 93);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(60, 13);
            this.lblTerminal.TabIndex = 11;
            this.lblTerminal.Text = "Terminal:";
            // 
            // lblDataMovimentacao
            // 
            this.lblDataMovimentacao.AutoSize = true;
            this.lblDataMovimentacao.BackColor = System.Drawing.Color.Transparent;
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.Gray;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(191, 127);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(37, 13);
            this.lblDataMovimentacao.TabIndex = 12;
            this.lblDataMovimentacao.Text = "Data:";
            // 
            // lblHoraAbertura
            // 
            this.lblHoraAbertura.AutoSize = true;
            this.lblHoraAbertura.BackColor = System.Drawing.Color.Transparent;
            this.lblHoraAbertura.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.Gray;
            this.lblHoraAbertura.Location = new System.Drawing.Point(511, 127);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(34, 13);
            this.lblHoraAbertura.TabIndex = 13;
            this.lblHoraAbertura.Text = "Hora";
            // 
            // lblTurno
            // 
            this.lblTurno.AutoSize = true;
            this.lblTurno.BackColor = System.Drawing.Color.Transparent;
            this.lblTurno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.Gray;
            this.lblTurno.Location = new System.Drawing.Point(510, 93);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(43, 13);
            this.lblTurno.TabIndex = 14;
            this.lblTurno.Text = "Turno:";
            // 
            // txtFundoCaixa
            // 
            this.txtFundoCaixa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFundoCaixa.CustomFormat = "0:0";
            this.txtFundoCaixa.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.txtFundoCaixa.Format = MaskedNumberFormat.Decimal;
            this.txtFundoCaixa.Location = new System.Drawing.Point(141, 218);
            this.txtFundoCaixa.Name = "txtFundoCaixa";
            this.txtFundoCaixa.Size = new System.Drawing.Size(119, 20);
            this.txtFundoCaixa.TabIndex = 0;
            this.txtFundoCaixa.Text = "0,00";
            this.txtFundoCaixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFundoCaixa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFundoCaixa_KeyDown_1);
            // 
            // txtObservacao
            // 
            this.txtObservacao.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtObservacao.Location = new System.Drawing.Point(67, 330);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(529, 52);
            this.txtObservacao.TabIndex = 1;
            this.txtObservacao.Text = "";
            this.txtObservacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtObservacao_KeyDown_1);
            // 
            // txtLoginOperador
            // 
            this.txtLoginOperador.Location = new System.Drawing.Point(393, 191);
            this.txtLoginOperador.Name = "txtLoginOperador";
            this.txtLoginOperador.Size = new System.Drawing.Size(203, 20);
            this.txtLoginOperador.TabIndex = 2;
            this.txtLoginOperador.Visible = false;
            this.txtLoginOperador.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginOperador_KeyDown);
            // 
            // txtSenhaOperador
            // 
            this.txtSenhaOperador.Location = new System.Drawing.Point(393, 231);
            this.txtSenhaOperador.Name = "txtSenhaOperador";
            this.txtSenhaOperador.PasswordChar = '*';
            this.txtSenhaOperador.Size = new System.Drawing.Size(203, 20);
            this.txtSenhaOperador.TabIndex = 3;
            this.txtSenhaOperador.Visible = false;
            this.txtSenhaOperador.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaOperador_KeyDown);
            // 
            // txtSenhaSupervisor
            // 
            this.txtSenhaSupervisor.Location = new System.Drawing.Point(259, 488);
            this.txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            this.txtSenhaSupervisor.PasswordChar = '*';
            this.txtSenhaSupervisor.Size = new System.Drawing.Size(211, 20);
            this.txtSenhaSupervisor.TabIndex = 5;
            this.txtSenhaSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaSupervisor_KeyDown);
            // 
            // txtLoginSupervisor
            // 
            this.txtLoginSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtLoginSupervisor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginSupervisor.FormattingEnabled = true;
            this.txtLoginSupervisor.Location = new System.Drawing.Point(259, 447);
            this.txtLoginSupervisor.Name = "txtLoginSupervisor";
            this.txtLoginSupervisor.Size = new System.Drawing.Size(229, 23);
            this.txtLoginSupervisor.TabIndex = 4;
            this.txtLoginSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginSupervisor_KeyDown);
            // 
            // FrmCaixaAbertura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(678, 547);
            this.ControlBox = false;
            this.Controls.Add(this.txtLoginSupervisor);
            this.Controls.Add(this.txtSenhaSupervisor);
            this.Controls.Add(this.txtSenhaOperador);
            this.Controls.Add(this.txtLoginOperador);
            this.Controls.Add(this.txtObservacao);
            this.Controls.Add(this.txtFundoCaixa);
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.lblHoraAbertura);
            this.Controls.Add(this.lblDataMovimentacao);
            this.Controls.Add(this.lblTerminal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmCaixaAbertura";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCaixaAbertura_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCaixaAbertura_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblTerminal;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        internal System.Windows.Forms.Label lblHoraAbertura;
        internal System.Windows.Forms.Label lblTurno;
        private MaskedNumber.MaskedNumber txtFundoCaixa;
        private System.Windows.Forms.RichTextBox txtObservacao;
        private System.Windows.Forms.TextBox txtLoginOperador;
        private System.Windows.Forms.TextBox txtSenhaOperador;
        private System.Windows.Forms.TextBox txtSenhaSupervisor;
        private System.Windows.Forms.ComboBox txtLoginSupervisor;
    }
}
