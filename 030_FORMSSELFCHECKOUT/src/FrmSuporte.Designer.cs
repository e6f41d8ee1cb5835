namespace FORMSSELFCHECKOUT
{
    partial class FrmSuporte
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlTopo;
        private System.Windows.Forms.Label lblTitulo;

        // Informações
        private System.Windows.Forms.GroupBox grpInfoSistema;
        private System.Windows.Forms.Label lblVersao;
        private System.Windows.Forms.Label lblVersaoValor;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.Label lblTerminalValor;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.Label lblIPValor;
        private System.Windows.Forms.Label lblBancoDados;
        private System.Windows.Forms.Label lblBancoDadosValor;
        private System.Windows.Forms.Label lblUltimaSincronizacao;
        private System.Windows.Forms.Label lblUltimaSincValor;

        // Diagnósticos
        private System.Windows.Forms.GroupBox grpDiagnosticos;
        private System.Windows.Forms.Button btnTestarImpressora;
        private System.Windows.Forms.Button btnTestarBalanca;
        private System.Windows.Forms.Button btnTestarScanner;
        private System.Windows.Forms.Button btnTestarConexao;
        private System.Windows.Forms.Button btnTestarTef;

        // Logs
        private System.Windows.Forms.GroupBox grpLogs;
        private System.Windows.Forms.RichTextBox txtLog;
        private System.Windows.Forms.Button btnAtualizarLog;

        private System.Windows.Forms.Button btnVoltar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.grpInfoSistema = new System.Windows.Forms.GroupBox();
            this.lblVersao = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblBancoDados = new System.Windows.Forms.Label();
            this.lblUltimaSincronizacao = new System.Windows.Forms.Label();
            this.lblVersaoValor = new System.Windows.Forms.Label();
            this.lblTerminalValor = new System.Windows.Forms.Label();
            this.lblIPValor = new System.Windows.Forms.Label();
            this.lblBancoDadosValor = new System.Windows.Forms.Label();
            this.lblUltimaSincValor = new System.Windows.Forms.Label();
            this.grpDiagnosticos = new System.Windows.Forms.GroupBox();
            this.btnTestarImpressora = new System.Windows.Forms.Button();
            this.btnTestarBalanca = new System.Windows.Forms.Button();
            this.btnTestarScanner = new System.Windows.Forms.Button();
            this.btnTestarConexao = new System.Windows.Forms.Button();
            this.btnTestarTef = new System.Windows.Forms.Button();
            this.grpLogs = new System.Windows.Forms.GroupBox();
            this.txtLog = new System.Windows.Forms.RichTextBox();
            this.btnAtualizarLog = new System.Windows.Forms.Button();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.pnlTopo.SuspendLayout();
            this.grpInfoSistema.SuspendLayout();
            this.grpDiagnosticos.SuspendLayout();
            this.grpLogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopo
            // 
            this.pnlTopo.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.pnlTopo.Controls.Add(this.lblTitulo);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(1024, 60);
            this.pnlTopo.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1024, 60);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Suporte Técnico";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpInfoSistema
            // 
            this.grpInfoSistema.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInfoSistema.Controls.Add(this.lblVersao);
            this.grpInfoSistema.Controls.Add(this.lblVersaoValor);
            this.grpInfoSistema.Controls.Add(this.lblTerminal);
            this.grpInfoSistema.Controls.Add(this.lblTerminalValor);
            this.grpInfoSistema.Controls.Add(this.lblIP);
            this.grpInfoSistema.Controls.Add(this.lblIPValor);
            this.grpInfoSistema.Controls.Add(this.lblBancoDados);
            this.grpInfoSistema.Controls.Add(this.lblBancoDadosValor);
            this.grpInfoSistema.Controls.Add(this.lblUltimaSincronizacao);
            this.grpInfoSistema.Controls.Add(this.lblUltimaSincValor);
            this.grpInfoSistema.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.grpInfoSistema.ForeColor = System.Drawing.Color.White;
            this.grpInfoSistema.Location = new System.Drawing.Point(15, 70);
            this.grpInfoSistema.Name = "grpInfoSistema";
            this.grpInfoSistema.Size = new System.Drawing.Size(994, 200);
            this.grpInfoSistema.TabIndex = 1;
            this.grpInfoSistema.TabStop = false;
            this.grpInfoSistema.Text = "Informações do Sistema";
            // 
            // lblVersao
            // 
            this.lblVersao.AutoSize = true;
            this.lblVersao.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblVersao.ForeColor = System.Drawing.Color.LightGray;
            this.lblVersao.Location = new System.Drawing.Point(20, 40);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(78, 32);
            this.lblVersao.TabIndex = 0;
            this.lblVersao.Text = "Versão:";
            // 
            // lblVersaoValor
            // 
            this.lblVersaoValor.AutoSize = true;
            this.lblVersaoValor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblVersaoValor.ForeColor = System.Drawing.Color.White;
            this.lblVersaoValor.Location = new System.Drawing.Point(200, 40);
            this.lblVersaoValor.Name = "lblVersaoValor";
            this.lblVersaoValor.Size = new System.Drawing.Size(34, 32);
            this.lblVersaoValor.TabIndex = 1;
            this.lblVersaoValor.Text = "---";
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblTerminal.ForeColor = System.Drawing.Color.LightGray;
            this.lblTerminal.Location = new System.Drawing.Point(20, 75);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(96, 32);
            this.lblTerminal.TabIndex = 2;
            this.lblTerminal.Text = "Terminal:";
            // 
            // lblTerminalValor
            // 
            this.lblTerminalValor.AutoSize = true;
            this.lblTerminalValor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblTerminalValor.ForeColor = System.Drawing.Color.White;
            this.lblTerminalValor.Location = new System.Drawing.Point(200, 75);
            this.lblTerminalValor.Name = "lblTerminalValor";
            this.lblTerminalValor.Size = new System.Drawing.Size(34, 32);
            this.lblTerminalValor.TabIndex = 3;
            this.lblTerminalValor.Text = "---";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblIP.ForeColor = System.Drawing.Color.LightGray;
            this.lblIP.Location = new System.Drawing.Point(20, 110);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(34, 32);
            this.lblIP.TabIndex = 4;
            this.lblIP.Text = "IP:";
            // 
            // lblIPValor
            // 
            this.lblIPValor.AutoSize = true;
            this.lblIPValor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblIPValor.ForeColor = System.Drawing.Color.White;
            this.lblIPValor.Location = new System.Drawing.Point(200, 110);
            this.lblIPValor.Name = "lblIPValor";
            this.lblIPValor.Size = new System.Drawing.Size(34, 32);
            this.lblIPValor.TabIndex = 5;
            this.lblIPValor.Text = "---";
            // 
            // lblBancoDados
            // 
            this.lblBancoDados.AutoSize = true;
            this.lblBancoDados.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblBancoDados.ForeColor = System.Drawing.Color.LightGray;
            this.lblBancoDados.Location = new System.Drawing.Point(20, 145);
            this.lblBancoDados.Name = "lblBancoDados";
            this.lblBancoDados.Size = new System.Drawing.Size(161, 32);
            this.lblBancoDados.TabIndex = 6;
            this.lblBancoDados.Text = "Banco de Dados:";
            // 
            // lblBancoDadosValor
            // 
            this.lblBancoDadosValor.AutoSize = true;
            this.lblBancoDadosValor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblBancoDadosValor.ForeColor = System.Drawing.Color.White;
            this.lblBancoDadosValor.Location = new System.Drawing.Point(200, 145);
            this.lblBancoDadosValor.Name = "lblBancoDadosValor";
            this.lblBancoDadosValor.Size = new System.Drawing.Size(34, 32);
            this.lblBancoDadosValor.TabIndex = 7;
            this.lblBancoDadosValor.Text = "---";
            // 
            // lblUltimaSincronizacao
            // 
            this.lblUltimaSincronizacao.AutoSize = true;
            this.lblUltimaSincronizacao.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblUltimaSincronizacao.ForeColor = System.Drawing.Color.LightGray;
            this.lblUltimaSincronizacao.Location = new System.Drawing.Point(500, 40);
            this.lblUltimaSincronizacao.Name = "lblUltimaSincronizacao";
            this.lblUltimaSincronizacao.Size = new System.Drawing.Size(218, 32);
            this.lblUltimaSincronizacao.TabIndex = 8;
            this.lblUltimaSincronizacao.Text = "Última Sincronização:";
            // 
            // lblUltimaSincValor
            // 
            this.lblUltimaSincValor.AutoSize = true;
            this.lblUltimaSincValor.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblUltimaSincValor.ForeColor = System.Drawing.Color.White;
            this.lblUltimaSincValor.Location = new System.Drawing.Point(730, 40);
            this.lblUltimaSincValor.Name = "lblUltimaSincValor";
            this.lblUltimaSincValor.Size = new System.Drawing.Size(34, 32);
            this.lblUltimaSincValor.TabIndex = 9;
            this.lblUltimaSincValor.Text = "---";
            // 
            // grpDiagnosticos
            // 
            this.grpDiagnosticos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDiagnosticos.Controls.Add(this.btnTestarImpressora);
            this.grpDiagnosticos.Controls.Add(this.btnTestarBalanca);
            this.grpDiagnosticos.Controls.Add(this.btnTestarScanner);
            this.grpDiagnosticos.Controls.Add(this.btnTestarConexao);
            this.grpDiagnosticos.Controls.Add(this.btnTestarTef);
            this.grpDiagnosticos.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.grpDiagnosticos.ForeColor = System.Drawing.Color.White;
            this.grpDiagnosticos.Location = new System.Drawing.Point(15, 280);
            this.grpDiagnosticos.Name = "grpDiagnosticos";
            this.grpDiagnosticos.Size = new System.Drawing.Size(994, 110);
            this.grpDiagnosticos.TabIndex = 2;
            this.grpDiagnosticos.TabStop = false;
            this.grpDiagnosticos.Text = "Diagnósticos";
            // 
            // btnTestarImpressora
            // 
            this.btnTestarImpressora.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnTestarImpressora.FlatAppearance.BorderSize = 0;
            this.btnTestarImpressora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestarImpressora.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnTestarImpressora.ForeColor = System.Drawing.Color.White;
            this.btnTestarImpressora.Location = new System.Drawing.Point(15, 40);
            this.btnTestarImpressora.Name = "btnTestarImpressora";
            this.btnTestarImpressora.Size = new System.Drawing.Size(180, 55);
            this.btnTestarImpressora.TabIndex = 0;
            this.btnTestarImpressora.Text = "Testar Impressora";
            this.btnTestarImpressora.UseVisualStyleBackColor = false;
            this.btnTestarImpressora.Click += new System.EventHandler(this.btnTestarImpressora_Click);
            // 
            // btnTestarBalanca
            // 
            this.btnTestarBalanca.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnTestarBalanca.FlatAppearance.BorderSize = 0;
            this.btnTestarBalanca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestarBalanca.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnTestarBalanca.ForeColor = System.Drawing.Color.White;
            this.btnTestarBalanca.Location = new System.Drawing.Point(205, 40);
            this.btnTestarBalanca.Name = "btnTestarBalanca";
            this.btnTestarBalanca.Size = new System.Drawing.Size(180, 55);
            this.btnTestarBalanca.TabIndex = 1;
            this.btnTestarBalanca.Text = "Testar Balança";
            this.btnTestarBalanca.UseVisualStyleBackColor = false;
            this.btnTestarBalanca.Click += new System.EventHandler(this.btnTestarBalanca_Click);
            // 
            // btnTestarScanner
            // 
            this.btnTestarScanner.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnTestarScanner.FlatAppearance.BorderSize = 0;
            this.btnTestarScanner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestarScanner.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnTestarScanner.ForeColor = System.Drawing.Color.White;
            this.btnTestarScanner.Location = new System.Drawing.Point(395, 40);
            this.btnTestarScanner.Name = "btnTestarScanner";
            this.btnTestarScanner.Size = new System.Drawing.Size(180, 55);
            this.btnTestarScanner.TabIndex = 2;
            this.btnTestarScanner.Text = "Testar Scanner";
            this.btnTestarScanner.UseVisualStyleBackColor = false;
            this.btnTestarScanner.Click += new System.EventHandler(this.btnTestarScanner_Click);
            // 
            // btnTestarConexao
            // 
            this.btnTestarConexao.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnTestarConexao.FlatAppearance.BorderSize = 0;
            this.btnTestarConexao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestarConexao.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnTestarConexao.ForeColor = System.Drawing.Color.White;
            this.btnTestarConexao.Location = new System.Drawing.Point(585, 40);
            this.btnTestarConexao.Name = "btnTestarConexao";
            this.btnTestarConexao.Size = new System.Drawing.Size(190, 55);
            this.btnTestarConexao.TabIndex = 3;
            this.btnTestarConexao.Text = "Testar Conexão BD";
            this.btnTestarConexao.UseVisualStyleBackColor = false;
            this.btnTestarConexao.Click += new System.EventHandler(this.btnTestarConexao_Click);
            // 
            // btnTestarTef
            // 
            this.btnTestarTef.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnTestarTef.FlatAppearance.BorderSize = 0;
            this.btnTestarTef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestarTef.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnTestarTef.ForeColor = System.Drawing.Color.White;
            this.btnTestarTef.Location = new System.Drawing.Point(785, 40);
            this.btnTestarTef.Name = "btnTestarTef";
            this.btnTestarTef.Size = new System.Drawing.Size(180, 55);
            this.btnTestarTef.TabIndex = 4;
            this.btnTestarTef.Text = "Testar TEF";
            this.btnTestarTef.UseVisualStyleBackColor = false;
            this.btnTestarTef.Click += new System.EventHandler(this.btnTestarTef_Click);
            // 
            // grpLogs
            // 
            this.grpLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLogs.Controls.Add(this.txtLog);
            this.grpLogs.Controls.Add(this.btnAtualizarLog);
            this.grpLogs.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.grpLogs.ForeColor = System.Drawing.Color.White;
            this.grpLogs.Location = new System.Drawing.Point(15, 400);
            this.grpLogs.Name = "grpLogs";
            this.grpLogs.Size = new System.Drawing.Size(994, 200);
            this.grpLogs.TabIndex = 3;
            this.grpLogs.TabStop = false;
            this.grpLogs.Text = "Logs";
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.txtLog.Font = new System.Drawing.Font("Consolas", 12F);
            this.txtLog.ForeColor = System.Drawing.Color.LightGreen;
            this.txtLog.Location = new System.Drawing.Point(15, 40);
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(820, 145);
            this.txtLog.TabIndex = 0;
            this.txtLog.Text = "";
            // 
            // btnAtualizarLog
            // 
            this.btnAtualizarLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAtualizarLog.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnAtualizarLog.FlatAppearance.BorderSize = 0;
            this.btnAtualizarLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtualizarLog.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnAtualizarLog.ForeColor = System.Drawing.Color.White;
            this.btnAtualizarLog.Location = new System.Drawing.Point(845, 40);
            this.btnAtualizarLog.Name = "btnAtualizarLog";
            this.btnAtualizarLog.Size = new System.Drawing.Size(135, 55);
            this.btnAtualizarLog.TabIndex = 1;
            this.btnAtualizarLog.Text = "Atualizar";
            this.btnAtualizarLog.UseVisualStyleBackColor = false;
            this.btnAtualizarLog.Click += new System.EventHandler(this.btnAtualizarLog_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(200, 35, 35);
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(869, 610);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(140, 50);
            this.btnVoltar.TabIndex = 4;
            this.btnVoltar.Text = "Voltar";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // FrmSuporte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1024, 668);
            this.Controls.Add(this.btnVoltar);
            this.Controls.Add(this.grpLogs);
            this.Controls.Add(this.grpDiagnosticos);
            this.Controls.Add(this.grpInfoSistema);
            this.Controls.Add(this.pnlTopo);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSuporte";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suporte Técnico";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSuporte_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSuporte_KeyDown);
            this.pnlTopo.ResumeLayout(false);
            this.grpInfoSistema.ResumeLayout(false);
            this.grpInfoSistema.PerformLayout();
            this.grpDiagnosticos.ResumeLayout(false);
            this.grpLogs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
