using System.ComponentModel;

namespace FORMSSELFCHECKOUT
{
    partial class FrmFechamentoCaixa
    {
        private IContainer components = null;

        private System.Windows.Forms.Panel pnlTitulo;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblTerminalLabel;
        internal System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.Label lblDataLabel;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        private System.Windows.Forms.Label lblHoraLabel;
        internal System.Windows.Forms.Label lblHoraAbertura;
        private System.Windows.Forms.Label lblTurnoLabel;
        internal System.Windows.Forms.Label lblTurno;
        private System.Windows.Forms.DataGridView gridTurnos;
        private System.Windows.Forms.Label lblTotalLabel;
        private System.Windows.Forms.TextBox txtTotalMovimento;
        private System.Windows.Forms.Label lblOperadorLabel;
        private System.Windows.Forms.TextBox txtLoginOperador;
        private System.Windows.Forms.Label lblSupervisorLabel;
        private System.Windows.Forms.ComboBox txtLoginSupervisor;
        private System.Windows.Forms.Label lblSenhaLabel;
        private System.Windows.Forms.TextBox txtSenhaSupervisor;
        private System.Windows.Forms.TextBox txtSenhaOperador;
        private System.Windows.Forms.Button btnVoltar;
        private System.Windows.Forms.Button btnFecharCaixa;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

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
            this.gridTurnos = new System.Windows.Forms.DataGridView();
            this.lblTotalLabel = new System.Windows.Forms.Label();
            this.txtTotalMovimento = new System.Windows.Forms.TextBox();
            this.lblOperadorLabel = new System.Windows.Forms.Label();
            this.txtLoginOperador = new System.Windows.Forms.TextBox();
            this.lblSupervisorLabel = new System.Windows.Forms.Label();
            this.txtLoginSupervisor = new System.Windows.Forms.ComboBox();
            this.lblSenhaLabel = new System.Windows.Forms.Label();
            this.txtSenhaSupervisor = new System.Windows.Forms.TextBox();
            this.txtSenhaOperador = new System.Windows.Forms.TextBox();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.btnFecharCaixa = new System.Windows.Forms.Button();
            this.pnlTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTurnos)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.BackColor = System.Drawing.Color.FromArgb(12, 16, 48);
            this.pnlTitulo.Controls.Add(this.lblTitulo);
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(1280, 70);
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1280, 70);
            this.lblTitulo.Text = "FECHAMENTO DE CAIXA";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTerminalLabel
            // 
            this.lblTerminalLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTerminalLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTerminalLabel.Location = new System.Drawing.Point(30, 80);
            this.lblTerminalLabel.Name = "lblTerminalLabel";
            this.lblTerminalLabel.Size = new System.Drawing.Size(100, 25);
            this.lblTerminalLabel.Text = "Terminal:";
            // 
            // lblTerminal
            // 
            this.lblTerminal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.White;
            this.lblTerminal.Location = new System.Drawing.Point(130, 80);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(100, 25);
            // 
            // lblDataLabel
            // 
            this.lblDataLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblDataLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblDataLabel.Location = new System.Drawing.Point(260, 80);
            this.lblDataLabel.Name = "lblDataLabel";
            this.lblDataLabel.Size = new System.Drawing.Size(60, 25);
            this.lblDataLabel.Text = "Data:";
            // 
            // lblDataMovimentacao
            // 
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.White;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(320, 80);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(130, 25);
            // 
            // lblHoraLabel
            // 
            this.lblHoraLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblHoraLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblHoraLabel.Location = new System.Drawing.Point(480, 80);
            this.lblHoraLabel.Name = "lblHoraLabel";
            this.lblHoraLabel.Size = new System.Drawing.Size(60, 25);
            this.lblHoraLabel.Text = "Hora:";
            // 
            // lblHoraAbertura
            // 
            this.lblHoraAbertura.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.White;
            this.lblHoraAbertura.Location = new System.Drawing.Point(540, 80);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(120, 25);
            // 
            // lblTurnoLabel
            // 
            this.lblTurnoLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTurnoLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTurnoLabel.Location = new System.Drawing.Point(690, 80);
            this.lblTurnoLabel.Name = "lblTurnoLabel";
            this.lblTurnoLabel.Size = new System.Drawing.Size(70, 25);
            this.lblTurnoLabel.Text = "Turno:";
            // 
            // lblTurno
            // 
            this.lblTurno.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.White;
            this.lblTurno.Location = new System.Drawing.Point(760, 80);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(80, 25);
            // 
            // gridTurnos
            // 
            this.gridTurnos.AllowUserToAddRows = false;
            this.gridTurnos.AllowUserToDeleteRows = false;
            this.gridTurnos.BackgroundColor = System.Drawing.Color.FromArgb(25, 30, 65);
            this.gridTurnos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTurnos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gridTurnos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridTurnos.ColumnHeadersHeight = 35;
            this.gridTurnos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridTurnos.EnableHeadersVisualStyles = false;
            this.gridTurnos.GridColor = System.Drawing.Color.FromArgb(50, 55, 85);
            this.gridTurnos.Location = new System.Drawing.Point(30, 115);
            this.gridTurnos.MultiSelect = false;
            this.gridTurnos.Name = "gridTurnos";
            this.gridTurnos.ReadOnly = true;
            this.gridTurnos.RowHeadersVisible = false;
            this.gridTurnos.RowTemplate.Height = 35;
            this.gridTurnos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTurnos.Size = new System.Drawing.Size(500, 250);
            // 
            // lblTotalLabel
            // 
            this.lblTotalLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblTotalLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTotalLabel.Location = new System.Drawing.Point(30, 380);
            this.lblTotalLabel.Name = "lblTotalLabel";
            this.lblTotalLabel.Size = new System.Drawing.Size(200, 30);
            this.lblTotalLabel.Text = "Total Movimento:";
            // 
            // txtTotalMovimento
            // 
            this.txtTotalMovimento.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtTotalMovimento.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.txtTotalMovimento.ForeColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.txtTotalMovimento.Location = new System.Drawing.Point(230, 375);
            this.txtTotalMovimento.Name = "txtTotalMovimento";
            this.txtTotalMovimento.ReadOnly = true;
            this.txtTotalMovimento.Size = new System.Drawing.Size(250, 39);
            this.txtTotalMovimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOperadorLabel
            // 
            this.lblOperadorLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblOperadorLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblOperadorLabel.Location = new System.Drawing.Point(30, 430);
            this.lblOperadorLabel.Name = "lblOperadorLabel";
            this.lblOperadorLabel.Size = new System.Drawing.Size(120, 25);
            this.lblOperadorLabel.Text = "Operador:";
            // 
            // txtLoginOperador
            // 
            this.txtLoginOperador.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtLoginOperador.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginOperador.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtLoginOperador.ForeColor = System.Drawing.Color.White;
            this.txtLoginOperador.Location = new System.Drawing.Point(30, 460);
            this.txtLoginOperador.Name = "txtLoginOperador";
            this.txtLoginOperador.ReadOnly = true;
            this.txtLoginOperador.Size = new System.Drawing.Size(450, 33);
            this.txtLoginOperador.TabIndex = 1;
            // 
            // lblSupervisorLabel
            // 
            this.lblSupervisorLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSupervisorLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblSupervisorLabel.Location = new System.Drawing.Point(30, 505);
            this.lblSupervisorLabel.Name = "lblSupervisorLabel";
            this.lblSupervisorLabel.Size = new System.Drawing.Size(120, 25);
            this.lblSupervisorLabel.Text = "Supervisor:";
            // 
            // txtLoginSupervisor
            // 
            this.txtLoginSupervisor.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtLoginSupervisor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLoginSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtLoginSupervisor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtLoginSupervisor.ForeColor = System.Drawing.Color.White;
            this.txtLoginSupervisor.Location = new System.Drawing.Point(30, 535);
            this.txtLoginSupervisor.Name = "txtLoginSupervisor";
            this.txtLoginSupervisor.Size = new System.Drawing.Size(450, 33);
            this.txtLoginSupervisor.TabIndex = 2;
            this.txtLoginSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginSupervisor_KeyDown);
            // 
            // lblSenhaLabel
            // 
            this.lblSenhaLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSenhaLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblSenhaLabel.Location = new System.Drawing.Point(30, 580);
            this.lblSenhaLabel.Name = "lblSenhaLabel";
            this.lblSenhaLabel.Size = new System.Drawing.Size(200, 25);
            this.lblSenhaLabel.Text = "Senha Supervisor:";
            // 
            // txtSenhaSupervisor
            // 
            this.txtSenhaSupervisor.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtSenhaSupervisor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenhaSupervisor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtSenhaSupervisor.ForeColor = System.Drawing.Color.White;
            this.txtSenhaSupervisor.Location = new System.Drawing.Point(30, 610);
            this.txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            this.txtSenhaSupervisor.PasswordChar = '*';
            this.txtSenhaSupervisor.Size = new System.Drawing.Size(450, 33);
            this.txtSenhaSupervisor.TabIndex = 3;
            this.txtSenhaSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaSupervisor_KeyDown);
            // 
            // txtSenhaOperador
            // 
            this.txtSenhaOperador.Location = new System.Drawing.Point(0, 0);
            this.txtSenhaOperador.Name = "txtSenhaOperador";
            this.txtSenhaOperador.Size = new System.Drawing.Size(1, 1);
            this.txtSenhaOperador.Visible = false;
            // 
            // btnFecharCaixa
            // 
            this.btnFecharCaixa.BackColor = System.Drawing.Color.FromArgb(0, 140, 60);
            this.btnFecharCaixa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFecharCaixa.FlatAppearance.BorderSize = 0;
            this.btnFecharCaixa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFecharCaixa.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.btnFecharCaixa.ForeColor = System.Drawing.Color.White;
            this.btnFecharCaixa.Location = new System.Drawing.Point(700, 460);
            this.btnFecharCaixa.Name = "btnFecharCaixa";
            this.btnFecharCaixa.Size = new System.Drawing.Size(450, 80);
            this.btnFecharCaixa.TabIndex = 5;
            this.btnFecharCaixa.TabStop = false;
            this.btnFecharCaixa.Text = "FECHAR CAIXA";
            this.btnFecharCaixa.UseVisualStyleBackColor = false;
            this.btnFecharCaixa.Click += new System.EventHandler(this.btnFecharCaixa_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(180, 40, 40);
            this.btnVoltar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(700, 560);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(450, 80);
            this.btnVoltar.TabIndex = 4;
            this.btnVoltar.TabStop = false;
            this.btnVoltar.Text = "VOLTAR";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // FrmFechamentoCaixa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add(this.btnFecharCaixa);
            this.Controls.Add(this.btnVoltar);
            this.Controls.Add(this.txtSenhaOperador);
            this.Controls.Add(this.txtSenhaSupervisor);
            this.Controls.Add(this.lblSenhaLabel);
            this.Controls.Add(this.txtLoginSupervisor);
            this.Controls.Add(this.lblSupervisorLabel);
            this.Controls.Add(this.txtLoginOperador);
            this.Controls.Add(this.lblOperadorLabel);
            this.Controls.Add(this.txtTotalMovimento);
            this.Controls.Add(this.lblTotalLabel);
            this.Controls.Add(this.gridTurnos);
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
            this.Name = "FrmFechamentoCaixa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fechamento de Caixa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmFechamentoCaixa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFechamentoCaixa_KeyDown);
            this.pnlTitulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTurnos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
