/*
 * Operator menu for the self-checkout that gates the cash-register actions: shift and register
 * opening and closing, settings, table refresh, TEF admin and transaction list, and note reprint
 * and cancellation. Each handler first checks the shared static state in ConfigFrenteCaixa (open
 * movement id, open shift id) and, for sensitive actions, asks VerificaAcesso for permission,
 * which may pull in another operator's authorization. Handlers that need the central server test
 * the connection, set ConexaoSql.SetarConexao to "1" before the modal dialog, and set it back to
 * "2" afterwards when Tipo_ConexaoBanco is 2. Child dialogs are modal, so state read after
 * ShowDialog reflects what the dialog changed.
 */
using System;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using DB;
using UTEIS;
using FORMSNFCE;

namespace FORMSSELFCHECKOUT
{
    public class FrmOperacoes : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance and outlives this form. It is set to true only
        /// when the register is closed or the operator confirms exit, and nothing here sets it back
        /// to false.
        /// </summary>
        public static bool FecharAplicacao { get; set; }
        #region Propriedades
        /// <summary>
        /// Holds the result of the most recent permission lookup. Each VerificaAcesso call
        /// overwrites it, first for the current login and then possibly for the authorizing login.
        /// </summary>
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        #endregion

        #region Construtor
        public FrmOperacoes()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Runs after InitializeComponent, so these theme colors replace the fixed colors the
        /// designer code set on the form, header, title and button panel.
        /// </summary>
        private void FrmOperacoes_Load(object sender, EventArgs e)
        {
            BackColor = TemaVisual.FundoPrincipal;
            panelTopo.BackColor = TemaVisual.FundoHeader;
            lblTitulo.ForeColor = TemaVisual.TextoPrimario;

            panelBotoes.BackColor = TemaVisual.FundoPrincipal;
        }

        /// <summary>
        /// KeyPreview is true, so these keys reach the form even while a button has focus. Escape
        /// closes without setting FecharAplicacao, just like VOLTAR.
        /// </summary>
        private void FrmOperacoes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            // F11 abre seleção de tema
            if (e.KeyCode == Keys.F11)
            {
                using (FrmSelecionarTema frmTema = new FrmSelecionarTema())
                {
                    frmTema.ShowDialog(this);
                }
            }
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Returns true if the logged-in operator has Permitir "S" for NomeForm in module
        /// ConfigFrenteCaixa.Modulo. Otherwise it opens the authorization dialog and repeats the
        /// lookup with the login that was authorized there. Example: the current login gets null or
        /// "N", the dialog authorizes login 7, and login 7 has "S", so the result is true. A null
        /// lookup result counts as no access at both steps.
        /// </summary>
        private bool VerificaAcesso(string NomeForm)
        {
            var acesso = false;
            //verifica se o login possui acesso ao formulario onde ira realizar o cancelamento
            rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, NomeForm, 1, ConfigFrenteCaixa.Modulo);
            if (rmPemissao != null)
            {
                if (rmPemissao.Permitir == "S")
                    acesso = true;
            }

            if (!acesso)
            {
                //abre a tela para autorizar
                FrmAutorizacaoOperador autorizacao = new FrmAutorizacaoOperador();
                // Modal and blocking. Autorizado and IdLoginAutorizado are read only after the
                // dialog closes.
                autorizacao.ShowDialog();

                if (!autorizacao.Autorizado)
                    //nao permitido, sai do metodo retornando false, caso contrario, verifica o acesso do operador
                    return false;

                var idLogin = autorizacao.IdLoginAutorizado;
                //verifica se o login autorizado possui acesso ao NomeForm
                rmPemissao = LoginDAO.verificaAcesso(idLogin, NomeForm, 1, ConfigFrenteCaixa.Modulo);
                if (rmPemissao != null)
                {
                    if (rmPemissao.Permitir == "S")
                        return true;//possui acesso, pode continuar
                    else
                    {
                        // Shown only when a record exists for the authorizer but does not allow
                        // access. A null record returns false without any message.
                        FrmMensagem.Info("Usuario sem acesso a :" + rmPemissao.NomeForm, "Atencao!");
                        return false;
                    }
                }
                else
                {
                    return false;// o login autorizador nao possui acesso, nao pode continuar
                }
            }
            else
                return true;
        }
        #endregion

        #region Operacoes
        /// <summary>
        /// Opening a shift needs an open register movement (id not 0) and no shift already open.
        /// </summary>
        private void btnAberturaTurno_Click(object sender, EventArgs e)
        {
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                FrmMensagem.Erro("Nao existe movimento Aberto.", "Atencao");
                return;
            }

            if (ConfigFrenteCaixa.IdCaixaTurnos > 0)
            {
                FrmMensagem.Erro("Turno Aberto.", "Atencao");
                return;
            }

            FrmAberturaTurno frmAberturaTurno = new FrmAberturaTurno();
            frmAberturaTurno.ShowDialog();
        }

        /// <summary>
        /// Closing a shift needs an open shift. The permission prompt comes only after that check
        /// passes.
        /// </summary>
        private void btnFechamentoTurno_Click(object sender, EventArgs e)
        {
            if (ConfigFrenteCaixa.IdCaixaTurnos == 0)
            {
                FrmMensagem.Erro("Nao existe Turno Aberto.", "Atencao");
                return;
            }
            if (!VerificaAcesso("Fechamento de Turno"))
            {
                return;
            }
            FrmFechamentoTurno frmFechamentoTurno = new FrmFechamentoTurno();
            frmFechamentoTurno.ShowDialog();
        }

        /// <summary>
        /// Opening the register needs no movement and no shift open, so it is the first step in the
        /// open order: register, then shift.
        /// </summary>
        private void btnAberturaCaixa_Click(object sender, EventArgs e)
        {
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0)
            {
                FrmMensagem.Erro("Movimento Aberto.", "Atencao");
                return;
            }

            if (ConfigFrenteCaixa.IdCaixaTurnos > 0)
            {
                FrmMensagem.Erro("Existe Turno Aberto.", "Atencao");
                return;
            }

            FrmCaixaAbertura frmAberturaCaixa = new FrmCaixaAbertura();
            frmAberturaCaixa.ShowDialog();
        }

        /// <summary>
        /// The shift check comes first, so with a shift still open the operator sees "Existe Turno
        /// Aberto." even if the movement is also checked.
        /// </summary>
        private void btnFechamentoCaixa_Click(object sender, EventArgs e)
        {
            if (ConfigFrenteCaixa.IdCaixaTurnos > 0)
            {
                FrmMensagem.Erro("Existe Turno Aberto.", "Atencao");
                return;
            }

            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                FrmMensagem.Erro("Movimento Fechado.", "Atencao");
                return;
            }

            FrmFechamentoCaixa frmFechamentoCaixa = new FrmFechamentoCaixa();
            frmFechamentoCaixa.ShowDialog();

            // If the closing dialog left the movement id at 0, the register was closed, so the
            // form flags the application to end and closes itself. If the dialog was cancelled the
            // id is unchanged and the menu stays open.
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                FecharAplicacao = true;
                Close();
            }
        }

        private void btnFecharAplicacao_Click(object sender, EventArgs e)
        {
            if (FrmMensagem.Pergunta("Deseja realmente fechar a aplicacao?", "Confirmacao"))
            {
                FecharAplicacao = true;
                Close();
            }
        }

        /// <summary>
        /// Order matters: permission first, then the server connection test, and only then is the
        /// connection switched to the server for the dialog.
        /// </summary>
        private void btnConfiguracao_Click(object sender, EventArgs e)
        {
            if (!VerificaAcesso("Configuracões"))
            {
                return;
            }

            if (!UteisNFCe.TestarConexao())
            {
                FrmMensagem.Erro("Nao foi possivel se conectar com o Servidor. ", "A T E N C A O ");
                return;
            }

            ConexaoSql.SetarConexao = "1";

            FrmConfiguracao frmConfiguracao = new FrmConfiguracao();
            frmConfiguracao.ShowDialog();

            // The connection goes back to "2" only when the configured type is 2. For any other
            // type it stays on "1" after the dialog.
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                ConexaoSql.SetarConexao = "2";
                return;
            }
        }

        /// <summary>
        /// Works only when the local database is enabled ("S"). With any other value it just
        /// reports the operation as disabled.
        /// </summary>
        private void btnAtualizaTabelas_Click(object sender, EventArgs e)
        {
            //ATUALIZA AS TABELAS LOCAIS COM O BANCO DE DADOS CENTRAL

            if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S")
            {
                if (!UteisNFCe.TestarConexao())
                {
                    FrmMensagem.Erro("Nao foi possivel se conectar com o Servidor. ", "A T E N C A O ");
                    return;
                }

                ConexaoSql.SetarConexao = "1";

                FrmAtualizaTabelas frmAtualizaTabelas = new FrmAtualizaTabelas(0);
                frmAtualizaTabelas.ShowDialog();

                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                    return;
                }
            }
            else
            {
                FrmMensagem.Erro("Operacao Desabilitada.", "Atencao");
            }
        }

        /// <summary>
        /// Uses the same permission name as the configuration screen, "Configuracões".
        /// </summary>
        private void btnMenuTef_Click(object sender, EventArgs e)
        {
            if (!VerificaAcesso("Configuracões"))
            {
                return;
            }

            // Abre menu administrativo TEF (op 2) sem valor
            POJOS.ConfigFrenteCaixa.HoraTransacaoTef = null;
            // Clears the TEF transaction fields in ConfigFrenteCaixa so that values left by an
            // earlier sale transaction are not still set when the admin dialog opens.
            POJOS.ConfigFrenteCaixa.DataTransacaoTef = null;
            POJOS.ConfigFrenteCaixa.IdTransacaoTef = 0;
            POJOS.ConfigFrenteCaixa.TransacaoTefConfirmada = false;

            // Operation 2 with amount 0, since the admin menu is not tied to a sale.
            FrmTEFTransacao frmTEF = new FrmTEFTransacao(2, 0);
            frmTEF.ShowDialog();
        }

        /// <summary>
        /// Also protected by the "Configuracões" permission rather than a name of its own.
        /// </summary>
        private void btnTransacoesTef_Click(object sender, EventArgs e)
        {
            if (!VerificaAcesso("Configuracões"))
            {
                return;
            }

            FrmTransacoesTef frmTransacoesTef = new FrmTransacoesTef();
            frmTransacoesTef.ShowDialog();
        }

        private void btnSuporte_Click(object sender, EventArgs e)
        {
            FrmSuporte frmSuporte = new FrmSuporte();
            frmSuporte.ShowDialog();
        }

        private void btnClubeDescontos_Click(object sender, EventArgs e)
        {
            FrmClubeDescontos frmClubeDescontos =
            new FrmClubeDescontos(
                "Clube de Descontos",
                0,
                ""
            );

            frmClubeDescontos.ShowDialog();
        }

        /// <summary>
        /// Permission is asked before the movement check, so the authorization dialog can appear
        /// even when no movement is open. After that, the same switch to the server and back to the
        /// local connection as the configuration screen is used.
        /// </summary>
        private void btnReimprimirNota_Click(object sender, EventArgs e)
        {
            if (!VerificaAcesso("Reimprimir|Email Danfe"))
            {
                return;
            }

            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                FrmMensagem.Erro("Nao existe movimento Aberto.", "Atencao");
                return;
            }

            if (!UteisNFCe.TestarConexao())
            {
                FrmMensagem.Erro("Nao foi possivel se conectar com o Servidor.", "A T E N C A O");
                return;
            }

            ConexaoSql.SetarConexao = "1";

            FrmReimprimirNota frmReimprimirNota = new FrmReimprimirNota();
            frmReimprimirNota.ShowDialog();

            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                ConexaoSql.SetarConexao = "2";
                return;
            }
        }

        /// <summary>
        /// Follows the reprint flow: permission, open movement, server connection, then switching
        /// SetarConexao around the modal dialog.
        /// </summary>
        private void btnCancelarNota_Click(object sender, EventArgs e)
        {
            // -------------------------------
            // VERIFICA PERMISSAO (ADMIN OU OPERADOR AUTORIZADO)
            // -------------------------------
            if (!VerificaAcesso("Cancelamento de Venda"))
                return;

            // VERIFICAR MOVIMENTO ABERTO
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                FrmMensagem.Erro("Nao existe movimento Aberto.", "Atencao");
                return;
            }

            // TRAZ O BANCO DE DADOS CENTRAL PARA CONSULTAR
            if (!UteisNFCe.TestarConexao())
            {
                FrmMensagem.Erro("Nao foi possivel se conectar com o Servidor.", "A T E N C A O");
                return;
            }

            // SETA A CONSULTA NO SERVIDOR
            ConexaoSql.SetarConexao = "1";

            FrmCancelamentoNfec frmCancelamentoNota = new FrmCancelamentoNfec();
            frmCancelamentoNota.ShowDialog();

            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                ConexaoSql.SetarConexao = "2";
                return;
            }
        }

        private void btnSelecionarTema_Click(object sender, EventArgs e)
        {
            FrmSelecionarTema frmTema = new FrmSelecionarTema();
            frmTema.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base Form release
        /// its controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAberturaTurno;
        private System.Windows.Forms.Button btnFechamentoTurno;
        private System.Windows.Forms.Button btnAberturaCaixa;
        private System.Windows.Forms.Button btnFechamentoCaixa;
        private System.Windows.Forms.Button btnConfiguracao;
        private System.Windows.Forms.Button btnAtualizaTabelas;
        private System.Windows.Forms.Button btnMenuTef;
        private System.Windows.Forms.Button btnTransacoesTef;
        private System.Windows.Forms.Button btnSuporte;
        private System.Windows.Forms.Button btnClubeDescontos;
        private System.Windows.Forms.Button btnReimprimirNota;
        private System.Windows.Forms.Button btnCancelarNota;
        private System.Windows.Forms.Button btnFecharAplicacao;
        private System.Windows.Forms.Button btnSelecionarTema;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Button btnVoltar;
        private System.Windows.Forms.Panel panelTopo;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        /// <summary>
        /// Builds the header panel (VOLTAR button and title) and the FlowLayoutPanel of buttons.
        /// Only controls added to panelBotoes appear in the flowing grid, in the order they were
        /// added. Layout is suspended while properties are set and resumed at the end so it is
        /// calculated once.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAberturaTurno = new System.Windows.Forms.Button();
            this.btnFechamentoTurno = new System.Windows.Forms.Button();
            this.btnAberturaCaixa = new System.Windows.Forms.Button();
            this.btnFechamentoCaixa = new System.Windows.Forms.Button();
            this.btnConfiguracao = new System.Windows.Forms.Button();
            this.btnAtualizaTabelas = new System.Windows.Forms.Button();
            this.btnMenuTef = new System.Windows.Forms.Button();
            this.btnTransacoesTef = new System.Windows.Forms.Button();
            this.btnSuporte = new System.Windows.Forms.Button();
            this.btnClubeDescontos = new System.Windows.Forms.Button();
            this.btnSelecionarTema = new System.Windows.Forms.Button();
            this.btnReimprimirNota = new System.Windows.Forms.Button();
            this.btnCancelarNota = new System.Windows.Forms.Button();
            this.btnFecharAplicacao = new System.Windows.Forms.Button();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.panelTopo = new System.Windows.Forms.Panel();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTopo.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            //
            // panelTopo
            //
            this.panelTopo.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.panelTopo.Controls.Add(this.btnVoltar);
            this.panelTopo.Controls.Add(this.lblTitulo);
            this.panelTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopo.Location = new System.Drawing.Point(0, 0);
            this.panelTopo.Name = "panelTopo";
            this.panelTopo.Size = new System.Drawing.Size(800, 60);
            this.panelTopo.TabIndex = 0;
            //
            // btnVoltar
            //
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(180, 0, 0);
            this.btnVoltar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(5, 5);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(130, 50);
            this.btnVoltar.TabIndex = 1;
            this.btnVoltar.TabStop = false;
            this.btnVoltar.Text = "VOLTAR";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            //
            // lblTitulo
            //
            this.lblTitulo.BackColor = System.Drawing.Color.Transparent;
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(800, 60);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Operacoes - Self Checkout";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panelBotoes
            //
            this.panelBotoes.Controls.Add(this.btnAberturaTurno);
            this.panelBotoes.Controls.Add(this.btnFechamentoTurno);
            this.panelBotoes.Controls.Add(this.btnAberturaCaixa);
            this.panelBotoes.Controls.Add(this.btnFechamentoCaixa);
            this.panelBotoes.Controls.Add(this.btnConfiguracao);
            this.panelBotoes.Controls.Add(this.btnMenuTef);
            this.panelBotoes.Controls.Add(this.btnTransacoesTef);
            this.panelBotoes.Controls.Add(this.btnSuporte);
            this.panelBotoes.Controls.Add(this.btnSelecionarTema);
            this.panelBotoes.Controls.Add(this.btnReimprimirNota);
            this.panelBotoes.Controls.Add(this.btnCancelarNota);
            this.panelBotoes.Controls.Add(this.btnFecharAplicacao);
            this.panelBotoes.AutoScroll = true;
            this.panelBotoes.Location = new System.Drawing.Point(20, 80);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Padding = new System.Windows.Forms.Padding(10);
            this.panelBotoes.Size = new System.Drawing.Size(760, 500);
            this.panelBotoes.TabIndex = 1;
            //
            // btnAberturaTurno
            //
            this.btnAberturaTurno.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            this.btnAberturaTurno.FlatAppearance.BorderSize = 0;
            this.btnAberturaTurno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAberturaTurno.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnAberturaTurno.ForeColor = System.Drawing.Color.White;
            this.btnAberturaTurno.Location = new System.Drawing.Point(13, 13);
            this.btnAberturaTurno.Margin = new System.Windows.Forms.Padding(3);
            this.btnAberturaTurno.Name = "btnAberturaTurno";
            this.btnAberturaTurno.Size = new System.Drawing.Size(230, 90);
            this.btnAberturaTurno.TabIndex = 0;
            this.btnAberturaTurno.Text = "Abertura\r\nTurno";
            this.btnAberturaTurno.UseVisualStyleBackColor = false;
            this.btnAberturaTurno.Click += new System.EventHandler(this.btnAberturaTurno_Click);
            //
            // btnFechamentoTurno
            //
            this.btnFechamentoTurno.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            this.btnFechamentoTurno.FlatAppearance.BorderSize = 0;
            this.btnFechamentoTurno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechamentoTurno.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnFechamentoTurno.ForeColor = System.Drawing.Color.White;
            this.btnFechamentoTurno.Margin = new System.Windows.Forms.Padding(3);
            this.btnFechamentoTurno.Name = "btnFechamentoTurno";
            this.btnFechamentoTurno.Size = new System.Drawing.Size(230, 90);
            this.btnFechamentoTurno.TabIndex = 1;
            this.btnFechamentoTurno.Text = "Fechamento\r\nTurno";
            this.btnFechamentoTurno.UseVisualStyleBackColor = false;
            this.btnFechamentoTurno.Click += new System.EventHandler(this.btnFechamentoTurno_Click);
            //
            // btnAberturaCaixa
            //
            this.btnAberturaCaixa.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnAberturaCaixa.FlatAppearance.BorderSize = 0;
            this.btnAberturaCaixa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAberturaCaixa.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnAberturaCaixa.ForeColor = System.Drawing.Color.White;
            this.btnAberturaCaixa.Margin = new System.Windows.Forms.Padding(3);
            this.btnAberturaCaixa.Name = "btnAberturaCaixa";
            this.btnAberturaCaixa.Size = new System.Drawing.Size(230, 90);
            this.btnAberturaCaixa.TabIndex = 2;
            this.btnAberturaCaixa.Text = "Abertura\r\nCaixa";
            this.btnAberturaCaixa.UseVisualStyleBackColor = false;
            this.btnAberturaCaixa.Click += new System.EventHandler(this.btnAberturaCaixa_Click);
            //
            // btnFechamentoCaixa
            //
            this.btnFechamentoCaixa.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnFechamentoCaixa.FlatAppearance.BorderSize = 0;
            this.btnFechamentoCaixa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechamentoCaixa.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnFechamentoCaixa.ForeColor = System.Drawing.Color.White;
            this.btnFechamentoCaixa.Margin = new System.Windows.Forms.Padding(3);
            this.btnFechamentoCaixa.Name = "btnFechamentoCaixa";
            this.btnFechamentoCaixa.Size = new System.Drawing.Size(230, 90);
            this.btnFechamentoCaixa.TabIndex = 3;
            this.btnFechamentoCaixa.Text = "Fechamento\r\nCaixa";
            this.btnFechamentoCaixa.UseVisualStyleBackColor = false;
            this.btnFechamentoCaixa.Click += new System.EventHandler(this.btnFechamentoCaixa_Click);
            //
            // btnConfiguracao
            //
            this.btnConfiguracao.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnConfiguracao.FlatAppearance.BorderSize = 0;
            this.btnConfiguracao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfiguracao.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnConfiguracao.ForeColor = System.Drawing.Color.White;
            this.btnConfiguracao.Margin = new System.Windows.Forms.Padding(3);
            this.btnConfiguracao.Name = "btnConfiguracao";
            this.btnConfiguracao.Size = new System.Drawing.Size(230, 90);
            this.btnConfiguracao.TabIndex = 4;
            this.btnConfiguracao.Text = "Configuracao";
            this.btnConfiguracao.UseVisualStyleBackColor = false;
            this.btnConfiguracao.Click += new System.EventHandler(this.btnConfiguracao_Click);
            //
            // btnAtualizaTabelas
            //
            this.btnAtualizaTabelas.BackColor = System.Drawing.Color.FromArgb(255, 140, 0);
            this.btnAtualizaTabelas.FlatAppearance.BorderSize = 0;
            this.btnAtualizaTabelas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtualizaTabelas.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnAtualizaTabelas.ForeColor = System.Drawing.Color.White;
            this.btnAtualizaTabelas.Margin = new System.Windows.Forms.Padding(3);
            this.btnAtualizaTabelas.Name = "btnAtualizaTabelas";
            this.btnAtualizaTabelas.Size = new System.Drawing.Size(230, 90);
            this.btnAtualizaTabelas.TabIndex = 6;
            this.btnAtualizaTabelas.Text = "Atualiza\r\nTabelas";
            this.btnAtualizaTabelas.UseVisualStyleBackColor = false;
            this.btnAtualizaTabelas.Click += new System.EventHandler(this.btnAtualizaTabelas_Click);
            //
            // btnMenuTef
            //
            this.btnMenuTef.BackColor = System.Drawing.Color.FromArgb(148, 103, 189);
            this.btnMenuTef.FlatAppearance.BorderSize = 0;
            this.btnMenuTef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMenuTef.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnMenuTef.ForeColor = System.Drawing.Color.White;
            this.btnMenuTef.Margin = new System.Windows.Forms.Padding(3);
            this.btnMenuTef.Name = "btnMenuTef";
            this.btnMenuTef.Size = new System.Drawing.Size(230, 90);
            this.btnMenuTef.TabIndex = 7;
            this.btnMenuTef.Text = "Admin\r\nTEF";
            this.btnMenuTef.UseVisualStyleBackColor = false;
            this.btnMenuTef.Click += new System.EventHandler(this.btnMenuTef_Click);
            //
            // btnTransacoesTef
            //
            this.btnTransacoesTef.BackColor = System.Drawing.Color.FromArgb(100, 80, 170);
            this.btnTransacoesTef.FlatAppearance.BorderSize = 0;
            this.btnTransacoesTef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransacoesTef.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnTransacoesTef.ForeColor = System.Drawing.Color.White;
            this.btnTransacoesTef.Margin = new System.Windows.Forms.Padding(3);
            this.btnTransacoesTef.Name = "btnTransacoesTef";
            this.btnTransacoesTef.Size = new System.Drawing.Size(230, 90);
            this.btnTransacoesTef.TabIndex = 13;
            this.btnTransacoesTef.Text = "Transacoes\r\nTEF";
            this.btnTransacoesTef.UseVisualStyleBackColor = false;
            this.btnTransacoesTef.Click += new System.EventHandler(this.btnTransacoesTef_Click);
            //
            // btnSuporte
            //
            this.btnSuporte.BackColor = System.Drawing.Color.FromArgb(192, 57, 43);
            this.btnSuporte.FlatAppearance.BorderSize = 0;
            this.btnSuporte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuporte.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnSuporte.ForeColor = System.Drawing.Color.White;
            this.btnSuporte.Margin = new System.Windows.Forms.Padding(3);
            this.btnSuporte.Name = "btnSuporte";
            this.btnSuporte.Size = new System.Drawing.Size(230, 90);
            this.btnSuporte.TabIndex = 8;
            this.btnSuporte.Text = "Suporte";
            this.btnSuporte.UseVisualStyleBackColor = false;
            this.btnSuporte.Click += new System.EventHandler(this.btnSuporte_Click);
            //
            // btnClubeDescontos
            //
            this.btnClubeDescontos.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnClubeDescontos.FlatAppearance.BorderSize = 0;
            this.btnClubeDescontos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClubeDescontos.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnClubeDescontos.ForeColor = System.Drawing.Color.White;
            this.btnClubeDescontos.Margin = new System.Windows.Forms.Padding(3);
            this.btnClubeDescontos.Name = "btnClubeDescontos";
            this.btnClubeDescontos.Size = new System.Drawing.Size(230, 90);
            this.btnClubeDescontos.TabIndex = 9;
            this.btnClubeDescontos.Text = "Clube\r\nDescontos";
            this.btnClubeDescontos.UseVisualStyleBackColor = false;
            this.btnClubeDescontos.Click += new System.EventHandler(this.btnClubeDescontos_Click);
            //
            // btnSelecionarTema
            //
            this.btnSelecionarTema.BackColor = System.Drawing.Color.FromArgb(74, 158, 255);
            this.btnSelecionarTema.FlatAppearance.BorderSize = 0;
            this.btnSelecionarTema.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelecionarTema.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnSelecionarTema.ForeColor = System.Drawing.Color.White;
            this.btnSelecionarTema.Margin = new System.Windows.Forms.Padding(3);
            this.btnSelecionarTema.Name = "btnSelecionarTema";
            this.btnSelecionarTema.Size = new System.Drawing.Size(230, 90);
            this.btnSelecionarTema.TabIndex = 13;
            this.btnSelecionarTema.Text = "Selecionar\r\nTema Visual";
            this.btnSelecionarTema.UseVisualStyleBackColor = false;
            this.btnSelecionarTema.Click += new System.EventHandler(this.btnSelecionarTema_Click);
            //
            // btnReimprimirNota
            //
            this.btnReimprimirNota.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnReimprimirNota.FlatAppearance.BorderSize = 0;
            this.btnReimprimirNota.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReimprimirNota.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnReimprimirNota.ForeColor = System.Drawing.Color.White;
            this.btnReimprimirNota.Margin = new System.Windows.Forms.Padding(3);
            this.btnReimprimirNota.Name = "btnReimprimirNota";
            this.btnReimprimirNota.Size = new System.Drawing.Size(230, 90);
            this.btnReimprimirNota.TabIndex = 10;
            this.btnReimprimirNota.Text = "Reimprimir\r\nNota Fiscal";
            this.btnReimprimirNota.UseVisualStyleBackColor = false;
            this.btnReimprimirNota.Click += new System.EventHandler(this.btnReimprimirNota_Click);
            //
            // btnCancelarNota
            //
            this.btnCancelarNota.BackColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.btnCancelarNota.FlatAppearance.BorderSize = 0;
            this.btnCancelarNota.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelarNota.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancelarNota.ForeColor = System.Drawing.Color.White;
            this.btnCancelarNota.Margin = new System.Windows.Forms.Padding(3);
            this.btnCancelarNota.Name = "btnCancelarNota";
            this.btnCancelarNota.Size = new System.Drawing.Size(230, 90);
            this.btnCancelarNota.TabIndex = 11;
            this.btnCancelarNota.Text = "Cancelar\r\nNota Fiscal";
            this.btnCancelarNota.UseVisualStyleBackColor = false;
            this.btnCancelarNota.Click += new System.EventHandler(this.btnCancelarNota_Click);
            //
            // btnFecharAplicacao
            //
            this.btnFecharAplicacao.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnFecharAplicacao.FlatAppearance.BorderSize = 0;
            this.btnFecharAplicacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFecharAplicacao.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnFecharAplicacao.ForeColor = System.Drawing.Color.White;
            this.btnFecharAplicacao.Margin = new System.Windows.Forms.Padding(3);
            this.btnFecharAplicacao.Name = "btnFecharAplicacao";
            this.btnFecharAplicacao.Size = new System.Drawing.Size(230, 90);
            this.btnFecharAplicacao.TabIndex = 12;
            this.btnFecharAplicacao.Text = "Fechar\r\nAplicacao";
            this.btnFecharAplicacao.UseVisualStyleBackColor = false;
            this.btnFecharAplicacao.Click += new System.EventHandler(this.btnFecharAplicacao_Click);
            //
            // FrmOperacoes
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.panelBotoes);
            this.Controls.Add(this.panelTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmOperacoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Operacoes";
            this.Load += new System.EventHandler(this.FrmOperacoes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOperacoes_KeyDown);
            this.panelTopo.ResumeLayout(false);
            this.panelBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
