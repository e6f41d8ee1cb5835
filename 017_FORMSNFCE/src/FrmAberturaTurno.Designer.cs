namespace  FORMSNFCE
{
    partial class FrmAberturaTurno
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAberturaTurno));
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblDataMovimentacao = new System.Windows.Forms.Label();
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.lblTurno = new System.Windows.Forms.Label();
            this.txtFundoCaixa = new MaskedNumber.MaskedNumber();
            this.txtLoginOperador = new System.Windows.Forms.TextBox();
            this.txtSenhaOperador = new System.Windows.Forms.TextBox();
            this.txtSenhaSupervisor = new System.Windows.Forms.TextBox();
            this.txtObservacao = new System.Windows.Forms.RichTextBox();
            this.txtLoginSupervisor = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.Gray;
            this.lblTerminal.Location = new System.Drawing.Point(190, 90);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(60, 13);
            this.lblTerminal.TabIndex = 51;
            this.lblTerminal.Text = "Terminal:";
            // 
            // lblDataMovimentacao
            // 
            this.lblDataMovimentacao.AutoSize = true;
            this.lblDataMovimentacao.BackColor = System.Drawing.Color.Transparent;
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.Gray;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(190, 125);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(37, 13);
            this.lblDataMovimentacao.TabIndex = 321;
            this.lblDataMovimentacao.Text = "Data:";
            // 
            // lblHoraAbertura
            // 
            this.lblHoraAbertura.AutoSize = true;
            this.lblHoraAbertura.BackColor = System.Drawing.Color.Transparent;
            this.lblHoraAbertura.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.Gray;
            this.lblHoraAbertura.Location = new System.Drawing.Point(512, 125);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(34, 13);
            this.lblHoraAbertura.TabIndex = 322;
            this.lblHoraAbertura.Text = "Hora";
            // 
            // lblTurno
            // 
            this.lblTurno.AutoSize = true;
            this.lblTurno.BackColor = System.Drawing.Color.Transparent;
            this.lblTurno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.Gray;
            this.lblTurno.Location = new System.Drawing.Point(512, 90);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(43, 13);
            this.lblTurno.TabIndex = 323;
            this.lblTurno.Text = "Turno:";
            // 
            // txtFundoCaixa
            // 
            this.txtFundoCaixa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFundoCaixa.CustomFormat = "0:0";
            this.txtFundoCaixa.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.txtFundoCaixa.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.txtFundoCaixa.Location = new System.Drawing.Point(131, 219);
            this.txtFundoCaixa.Name = "txtFundoCaixa";
            this.txtFundoCaixa.Size = new System.Drawing.Size(119, 20);
            this.txtFundoCaixa.TabIndex = 0;
            this.txtFundoCaixa.Text = "0,00";
            this.txtFundoCaixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFundoCaixa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFundoCaixa_KeyDown);
            // 
            // txtLoginOperador
            // 
            this.txtLoginOperador.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginOperador.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginOperador.Location = new System.Drawing.Point(416, 200);
            this.txtLoginOperador.Name = "txtLoginOperador";
            this.txtLoginOperador.Size = new System.Drawing.Size(202, 19);
            this.txtLoginOperador.TabIndex = 2;
            this.txtLoginOperador.TabStop = false;
            this.txtLoginOperador.Visible = false;
            this.txtLoginOperador.TextChanged += new System.EventHandler(this.txtLoginOperador_TextChanged);
            this.txtLoginOperador.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginOperador_KeyDown);
            // 
            // txtSenhaOperador
            // 
            this.txtSenhaOperador.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSenhaOperador.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenhaOperador.Location = new System.Drawing.Point(416, 236);
            this.txtSenhaOperador.Name = "txtSenhaOperador";
            this.txtSenhaOperador.PasswordChar = '*';
            this.txtSenhaOperador.Size = new System.Drawing.Size(202, 19);
            this.txtSenhaOperador.TabIndex = 3;
            this.txtSenhaOperador.Visible = false;
            this.txtSenhaOperador.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaOperador_KeyDown);
            // 
            // txtSenhaSupervisor
            // 
            this.txtSenhaSupervisor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSenhaSupervisor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenhaSupervisor.Location = new System.Drawing.Point(253, 492);
            this.txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            this.txtSenhaSupervisor.PasswordChar = '*';
            this.txtSenhaSupervisor.Size = new System.Drawing.Size(204, 19);
            this.txtSenhaSupervisor.TabIndex = 5;
            this.txtSenhaSupervisor.TextChanged += new System.EventHandler(this.txtSenhaSupervisor_TextChanged);
            this.txtSenhaSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaSupervisor_KeyDown);
            // 
            // txtObservacao
            // 
            this.txtObservacao.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtObservacao.Location = new System.Drawing.Point(62, 334);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(529, 52);
            this.txtObservacao.TabIndex = 1;
            this.txtObservacao.Text = "";
            this.txtObservacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtObservacao_KeyDown);
            // 
            // txtLoginSupervisor
            // 
            this.txtLoginSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtLoginSupervisor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginSupervisor.FormattingEnabled = true;
            this.txtLoginSupervisor.Location = new System.Drawing.Point(253, 450);
            this.txtLoginSupervisor.Name = "txtLoginSupervisor";
            this.txtLoginSupervisor.Size = new System.Drawing.Size(229, 23);
            this.txtLoginSupervisor.TabIndex = 4;
            this.txtLoginSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginSupervisor_KeyDown);
            // 
            // FrmAberturaTurno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(683, 533);
            this.ControlBox = false;
            this.Controls.Add(this.txtLoginSupervisor);
            this.Controls.Add(this.txtObservacao);
            this.Controls.Add(this.txtSenhaSupervisor);
            this.Controls.Add(this.txtSenhaOperador);
            this.Controls.Add(this.txtLoginOperador);
            this.Controls.Add(this.txtFundoCaixa);
            this.Controls.Add(this.lblTerminal);
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.lblHoraAbertura);
            this.Controls.Add(this.lblDataMovimentacao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmAberturaTurno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmAberturaTurno_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAberturaTurno_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lblTerminal;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        internal System.Windows.Forms.Label lblHoraAbertura;
        internal System.Windows.Forms.Label lblTurno;
        private MaskedNumber.MaskedNumber txtFundoCaixa;
        private System.Windows.Forms.TextBox txtLoginOperador;
        private System.Windows.Forms.TextBox txtSenhaOperador;
        private System.Windows.Forms.TextBox txtSenhaSupervisor;
        private System.Windows.Forms.RichTextBox txtObservacao;
        private System.Windows.Forms.ComboBox txtLoginSupervisor;
    }
}
