namespace FORMSSELFCHECKOUT
{
    partial class FrmFechamentoTurno
    {
        private System.ComponentModel.IContainer components = null;

        // Painel titulo
        private System.Windows.Forms.Panel pnlTitulo;
        private System.Windows.Forms.Label lblTitulo;

        // Labels info operacional
        private System.Windows.Forms.Label lblTerminalLabel;
        internal System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.Label lblDataLabel;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        private System.Windows.Forms.Label lblHoraLabel;
        internal System.Windows.Forms.Label lblHoraAbertura;
        private System.Windows.Forms.Label lblTurnoLabel;
        internal System.Windows.Forms.Label lblTurno;

        // Grids
        private System.Windows.Forms.DataGridView gridCaixa;
        private System.Windows.Forms.DataGridView gridFormaPagamento;

        // Totais
        private System.Windows.Forms.Label lblTotalCaixa;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblTotalForma;
        private System.Windows.Forms.TextBox txtTotalCaixaForma;
        private System.Windows.Forms.Label lblTotalCancelamentos;
        private System.Windows.Forms.TextBox txtTotalCancelamento;

        // Operador/Supervisor
        private System.Windows.Forms.Label lblOperadorLabel;
        private System.Windows.Forms.TextBox txtLoginOperador;
        private System.Windows.Forms.Label lblSupervisorLabel;
        private System.Windows.Forms.ComboBox txtLoginSupervisor;
        private System.Windows.Forms.Label lblSenhaLabel;
        private System.Windows.Forms.TextBox txtSenhaSupervisor;
        private System.Windows.Forms.TextBox txtSenhaOperador; // oculto
        private System.Windows.Forms.TextBox txtValorSangria;  // oculto

        // Botoes
        private System.Windows.Forms.Button btnFecharTurno;
        private System.Windows.Forms.Button btnVoltar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblTerminalLabel = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblDataLabel = new System.Windows.Forms.Label();
            this.lblDataMovimentacao = new System.Windows.Forms.Label();
            this.lblHoraLabel = new System.Windows.Forms.Label();
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.lblTurnoLabel = new System.Windows.Forms.Label();
            this.lblTurno = new System.Windows.Forms.Label();
            this.gridCaixa = new System.Windows.Forms.DataGridView();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.lblTotalCaixa = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.lblTotalForma = new System.Windows.Forms.Label();
            this.txtTotalCaixaForma = new System.Windows.Forms.TextBox();
            this.lblTotalCancelamentos = new System.Windows.Forms.Label();
            this.txtTotalCancelamento = new System.Windows.Forms.TextBox();
            this.lblOperadorLabel = new System.Windows.Forms.Label();
            this.txtLoginOperador = new System.Windows.Forms.TextBox();
            this.lblSupervisorLabel = new System.Windows.Forms.Label();
            this.txtLoginSupervisor = new System.Windows.Forms.ComboBox();
            this.lblSenhaLabel = new System.Windows.Forms.Label();
            this.txtSenhaSupervisor = new System.Windows.Forms.TextBox();
            this.txtSenhaOperador = new System.Windows.Forms.TextBox();
            this.txtValorSangria = new System.Windows.Forms.TextBox();
            this.btnFecharTurno = new System.Windows.Forms.Button();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.pnlTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCaixa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).BeginInit();
            this.SuspendLayout();

            // ==================== pnlTitulo ====================
            this.pnlTitulo.BackColor = System.Drawing.Color.FromArgb(12, 16, 48);
            this.pnlTitulo.Controls.Add(this.lblTitulo);
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(1280, 70);

            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1280, 70);
            this.lblTitulo.Text = "FECHAMENTO DE TURNO";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // ==================== Labels info operacional ====================
            this.lblTerminalLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTerminalLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTerminalLabel.Location = new System.Drawing.Point(30, 80);
            this.lblTerminalLabel.Name = "lblTerminalLabel";
            this.lblTerminalLabel.Size = new System.Drawing.Size(100, 25);
            this.lblTerminalLabel.Text = "Terminal:";

            this.lblTerminal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.White;
            this.lblTerminal.Location = new System.Drawing.Point(130, 80);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(100, 25);

            this.lblDataLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblDataLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblDataLabel.Location = new System.Drawing.Point(260, 80);
            this.lblDataLabel.Name = "lblDataLabel";
            this.lblDataLabel.Size = new System.Drawing.Size(60, 25);
            this.lblDataLabel.Text = "Data:";

            this.lblDataMovimentacao.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.White;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(320, 80);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(130, 25);

            this.lblHoraLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblHoraLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblHoraLabel.Location = new System.Drawing.Point(480, 80);
            this.lblHoraLabel.Name = "lblHoraLabel";
            this.lblHoraLabel.Size = new System.Drawing.Size(60, 25);
            this.lblHoraLabel.Text = "Hora:";

            this.lblHoraAbertura.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.White;
            this.lblHoraAbertura.Location = new System.Drawing.Point(540, 80);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(120, 25);

            this.lblTurnoLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTurnoLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTurnoLabel.Location = new System.Drawing.Point(690, 80);
            this.lblTurnoLabel.Name = "lblTurnoLabel";
            this.lblTurnoLabel.Size = new System.Drawing.Size(70, 25);
            this.lblTurnoLabel.Text = "Turno:";

            this.lblTurno.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.White;
            this.lblTurno.Location = new System.Drawing.Point(760, 80);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(80, 25);

            // ==================== gridCaixa ====================
            this.gridCaixa.AllowUserToAddRows = false;
            this.gridCaixa.AllowUserToDeleteRows = false;
            this.gridCaixa.BackgroundColor = System.Drawing.Color.FromArgb(25, 30, 65);
            this.gridCaixa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridCaixa.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gridCaixa.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridCaixa.ColumnHeadersHeight = 35;
            this.gridCaixa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridCaixa.EnableHeadersVisualStyles = false;
            this.gridCaixa.GridColor = System.Drawing.Color.FromArgb(50, 55, 85);
            this.gridCaixa.Location = new System.Drawing.Point(30, 115);
            this.gridCaixa.MultiSelect = false;
            this.gridCaixa.Name = "gridCaixa";
            this.gridCaixa.ReadOnly = true;
            this.gridCaixa.RowHeadersVisible = false;
            this.gridCaixa.RowTemplate.Height = 30;
            this.gridCaixa.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCaixa.Size = new System.Drawing.Size(400, 200);

            // ==================== gridFormaPagamento ====================
            this.gridFormaPagamento.AllowUserToAddRows = false;
            this.gridFormaPagamento.AllowUserToDeleteRows = false;
            this.gridFormaPagamento.BackgroundColor = System.Drawing.Color.FromArgb(25, 30, 65);
            this.gridFormaPagamento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridFormaPagamento.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gridFormaPagamento.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridFormaPagamento.ColumnHeadersHeight = 35;
            this.gridFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridFormaPagamento.EnableHeadersVisualStyles = false;
            this.gridFormaPagamento.GridColor = System.Drawing.Color.FromArgb(50, 55, 85);
            this.gridFormaPagamento.Location = new System.Drawing.Point(450, 115);
            this.gridFormaPagamento.MultiSelect = false;
            this.gridFormaPagamento.Name = "gridFormaPagamento";
            this.gridFormaPagamento.ReadOnly = true;
            this.gridFormaPagamento.RowHeadersVisible = false;
            this.gridFormaPagamento.RowTemplate.Height = 30;
            this.gridFormaPagamento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFormaPagamento.Size = new System.Drawing.Size(500, 200);

            // ==================== Totais ====================
            this.lblTotalCaixa.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTotalCaixa.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTotalCaixa.Location = new System.Drawing.Point(30, 325);
            this.lblTotalCaixa.Name = "lblTotalCaixa";
            this.lblTotalCaixa.Size = new System.Drawing.Size(110, 25);
            this.lblTotalCaixa.Text = "Total Caixa:";

            this.txtTotal.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtTotal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.txtTotal.ForeColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.txtTotal.Location = new System.Drawing.Point(140, 320);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(160, 33);
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.lblTotalForma.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTotalForma.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTotalForma.Location = new System.Drawing.Point(330, 325);
            this.lblTotalForma.Name = "lblTotalForma";
            this.lblTotalForma.Size = new System.Drawing.Size(120, 25);
            this.lblTotalForma.Text = "Total Forma:";

            this.txtTotalCaixaForma.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtTotalCaixaForma.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.txtTotalCaixaForma.ForeColor = System.Drawing.Color.White;
            this.txtTotalCaixaForma.Location = new System.Drawing.Point(450, 320);
            this.txtTotalCaixaForma.Name = "txtTotalCaixaForma";
            this.txtTotalCaixaForma.ReadOnly = true;
            this.txtTotalCaixaForma.Size = new System.Drawing.Size(160, 33);
            this.txtTotalCaixaForma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.lblTotalCancelamentos.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTotalCancelamentos.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTotalCancelamentos.Location = new System.Drawing.Point(640, 325);
            this.lblTotalCancelamentos.Name = "lblTotalCancelamentos";
            this.lblTotalCancelamentos.Size = new System.Drawing.Size(130, 25);
            this.lblTotalCancelamentos.Text = "Cancelamentos:";

            this.txtTotalCancelamento.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtTotalCancelamento.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.txtTotalCancelamento.ForeColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.txtTotalCancelamento.Location = new System.Drawing.Point(775, 320);
            this.txtTotalCancelamento.Name = "txtTotalCancelamento";
            this.txtTotalCancelamento.ReadOnly = true;
            this.txtTotalCancelamento.Size = new System.Drawing.Size(160, 33);
            this.txtTotalCancelamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // ==================== Operador / Supervisor ====================
            this.lblOperadorLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblOperadorLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblOperadorLabel.Location = new System.Drawing.Point(30, 375);
            this.lblOperadorLabel.Name = "lblOperadorLabel";
            this.lblOperadorLabel.Size = new System.Drawing.Size(120, 25);
            this.lblOperadorLabel.Text = "Operador:";

            this.txtLoginOperador.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtLoginOperador.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginOperador.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtLoginOperador.ForeColor = System.Drawing.Color.White;
            this.txtLoginOperador.Location = new System.Drawing.Point(30, 405);
            this.txtLoginOperador.Name = "txtLoginOperador";
            this.txtLoginOperador.ReadOnly = true;
            this.txtLoginOperador.Size = new System.Drawing.Size(400, 33);
            this.txtLoginOperador.TabIndex = 1;

            this.lblSupervisorLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSupervisorLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblSupervisorLabel.Location = new System.Drawing.Point(30, 450);
            this.lblSupervisorLabel.Name = "lblSupervisorLabel";
            this.lblSupervisorLabel.Size = new System.Drawing.Size(120, 25);
            this.lblSupervisorLabel.Text = "Supervisor:";

            this.txtLoginSupervisor.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtLoginSupervisor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLoginSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtLoginSupervisor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtLoginSupervisor.ForeColor = System.Drawing.Color.White;
            this.txtLoginSupervisor.Location = new System.Drawing.Point(30, 480);
            this.txtLoginSupervisor.Name = "txtLoginSupervisor";
            this.txtLoginSupervisor.Size = new System.Drawing.Size(400, 33);
            this.txtLoginSupervisor.TabIndex = 2;
            this.txtLoginSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginSupervisor_KeyDown);

            this.lblSenhaLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSenhaLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblSenhaLabel.Location = new System.Drawing.Point(30, 525);
            this.lblSenhaLabel.Name = "lblSenhaLabel";
            this.lblSenhaLabel.Size = new System.Drawing.Size(200, 25);
            this.lblSenhaLabel.Text = "Senha Supervisor:";

            this.txtSenhaSupervisor.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtSenhaSupervisor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenhaSupervisor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtSenhaSupervisor.ForeColor = System.Drawing.Color.White;
            this.txtSenhaSupervisor.Location = new System.Drawing.Point(30, 555);
            this.txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            this.txtSenhaSupervisor.PasswordChar = '*';
            this.txtSenhaSupervisor.Size = new System.Drawing.Size(400, 33);
            this.txtSenhaSupervisor.TabIndex = 3;
            this.txtSenhaSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaSupervisor_KeyDown);

            this.txtSenhaOperador.Location = new System.Drawing.Point(0, 0);
            this.txtSenhaOperador.Name = "txtSenhaOperador";
            this.txtSenhaOperador.Size = new System.Drawing.Size(1, 1);
            this.txtSenhaOperador.Visible = false;

            this.txtValorSangria.Location = new System.Drawing.Point(0, 0);
            this.txtValorSangria.Name = "txtValorSangria";
            this.txtValorSangria.Size = new System.Drawing.Size(1, 1);
            this.txtValorSangria.Visible = false;

            // ==================== Botoes ====================
            this.btnFecharTurno.BackColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.btnFecharTurno.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFecharTurno.FlatAppearance.BorderSize = 0;
            this.btnFecharTurno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFecharTurno.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.btnFecharTurno.ForeColor = System.Drawing.Color.White;
            this.btnFecharTurno.Location = new System.Drawing.Point(500, 610);
            this.btnFecharTurno.Name = "btnFecharTurno";
            this.btnFecharTurno.Size = new System.Drawing.Size(450, 80);
            this.btnFecharTurno.TabIndex = 5;
            this.btnFecharTurno.TabStop = false;
            this.btnFecharTurno.Text = "FECHAR TURNO";
            this.btnFecharTurno.UseVisualStyleBackColor = false;
            this.btnFecharTurno.Click += new System.EventHandler(this.btnFecharTurno_Click);

            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(180, 40, 40);
            this.btnVoltar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(30, 610);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(450, 80);
            this.btnVoltar.TabIndex = 4;
            this.btnVoltar.TabStop = false;
            this.btnVoltar.Text = "VOLTAR";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);

            // ==================== Form principal ====================
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add(this.btnFecharTurno);
            this.Controls.Add(this.btnVoltar);
            this.Controls.Add(this.txtValorSangria);
            this.Controls.Add(this.txtSenhaOperador);
            this.Controls.Add(this.txtSenhaSupervisor);
            this.Controls.Add(this.lblSenhaLabel);
            this.Controls.Add(this.txtLoginSupervisor);
            this.Controls.Add(this.lblSupervisorLabel);
            this.Controls.Add(this.txtLoginOperador);
            this.Controls.Add(this.lblOperadorLabel);
            this.Controls.Add(this.txtTotalCancelamento);
            this.Controls.Add(this.lblTotalCancelamentos);
            this.Controls.Add(this.txtTotalCaixaForma);
            this.Controls.Add(this.lblTotalForma);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblTotalCaixa);
            this.Controls.Add(this.gridFormaPagamento);
            this.Controls.Add(this.gridCaixa);
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.lblTurnoLabel);
            this.Controls.Add(this.lblHoraAbertura);
            this.Controls.Add(this.lblHoraLabel);
            this.Controls.Add(this.lblDataMovimentacao);
            this.Controls.Add(this.lblDataLabel);
            this.Controls.Add(this.lblTerminal);
            this.Controls.Add(this.lblTerminalLabel);
            this.Controls.Add(this.pnlTitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmFechamentoTurno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fechamento de Turno";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmFechamentoTurno_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFechamentoTurno_KeyDown);
            this.pnlTitulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCaixa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
