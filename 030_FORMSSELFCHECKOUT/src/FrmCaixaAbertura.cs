/*
 * Opens a cash-register session for the current terminal and operator. On load the form fills in
 * the terminal, the server date and time and turn 1. It hides the float, note and supervisor
 * inputs and moves the operator field and buttons up. Confirming, by the button or by Enter on a
 * password accepted by verificaSenhaSupervisor, runs aberturaCaixa. Inside one SqlTransaction that
 * method writes the opening row, then the turn row pointing to it, then the cash movement pointing
 * to the turn, then an audit row. IDs and times from those rows are copied into the static
 * ConfigFrenteCaixa state, and optional mirror writes, a float slip, a database shrink and a
 * drawer opening happen around the commit.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using CRESCEVENDAS;
using DAO;
using DB;
using FORMSNFCE;
using POJOS;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    public class FrmCaixaAbertura : Form
    {
        /// <summary>
        /// Parses txtFundoCaixa with the current culture. Empty or unparsable text yields 0 because
        /// TryParse leaves v at zero on failure. With the field hidden as Load leaves it, the value
        /// is 0, no slip prints and the movement is recorded with 0.
        /// </summary>
        private decimal FundoCaixaValor
        {
            get { decimal v; decimal.TryParse(txtFundoCaixa.Text, out v); return v; }
        }

        /// <summary>
        /// Shared by gravaAbertura, gravaCaixaTurno, gravaCaixaMovimento and auditoria.
        /// aberturaCaixa begins it after opening conn, so those methods only work when called
        /// inside that using block.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// Assigned and disposed by the using statement in aberturaCaixa. verificaSenhaSupervisor
        /// and the local mirror methods open their own local connections instead.
        /// </summary>
        private SqlConnection conn;
        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Each aberturaCaixa call rebuilds all four DAOs against the connection it has just
        /// opened.
        /// </summary>
        private CaixaAberturaFechamentoDAO rmCaixaAberturaFechamentoDAO;
        /// <summary>
        /// Holds the opening row after gravaAbertura. gravaCaixaTurno reads its
        /// IdCaixaAberturaFechamento, so gravaAbertura must run first.
        /// </summary>
        private CaixaAberturaFechamento rmCaixaAberturaFechamento;
        private CaixaTurnosDAO rmCaixaTurnosDAO;
        /// <summary>
        /// Holds the turn row, and gravaCaixaMovimento links the movement to it through
        /// IdCaixaTurnos.
        /// </summary>
        private CaixaTurnos rmCaixaTurnos;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private CaixaMovimento rmCaixaMovimento;
        private AuditoriaDAO rmAuditoriaDAO;
        private Auditoria rmAuditoria;
        private int IdOperador = -1;
        /// <summary>
        /// Starts at -1. btnConfirmar_Click sets it to the operator's own ID, and
        /// verificaSenhaSupervisor sets it to the found login's IdPessoa. It is then stored as the
        /// supervisor on the opening, turn, movement and audit rows.
        /// </summary>
        private int IdSupervisor = -1;
        /// <summary>
        /// Replaced by the result of LoginDAO.verificaAcesso during the supervisor check. A null
        /// result there lets the opening continue.
        /// </summary>
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Reused for each float slip. Its PrintPage event is drawn by pdRelatorios_PrintPage.
        /// </summary>
        private PrintDocument oPrintDocument = new PrintDocument();

        private System.ComponentModel.IContainer components;
        private Panel pnlTitulo;
        private Label lblTitulo;
        private Label lblTerminalLabel;
        internal Label lblTerminal;
        private Label lblDataLabel;
        internal Label lblDataMovimentacao;
        private Label lblHoraLabel;
        internal Label lblHoraAbertura;
        private Label lblTurnoLabel;
        internal Label lblTurno;
        private Label lblFundoLabel;
        private TextBox txtFundoCaixa;
        private Label lblObsLabel;
        private TextBox txtObservacao;
        private Label lblOperadorLabel;
        private TextBox txtLoginOperador;
        private Label lblSupervisorLabel;
        private ComboBox txtLoginSupervisor;
        private Label lblSenhaLabel;
        private TextBox txtSenhaSupervisor;
        private Button btnConfirmar;
        private Button btnVoltar;

        public FrmCaixaAbertura()
        {
            InitializeComponent();
        }

        private void FrmCaixaAbertura_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);

            lblTerminal.Text = ConfigFrenteCaixa.IdTerminal.ToString();
            // Keeps the first 10 characters of the server date's culture-formatted text, which
            // gravaAbertura parses back with Convert.ToDateTime. Text shorter than 10 characters
            // throws ArgumentOutOfRangeException here.
            lblDataMovimentacao.Text = UteisForms.DataServidor().ToString().Substring(0, 10);
            // Keeps the first 8 characters, an hh:mm:ss form, which TimeSpan.Parse reads back for
            // the opening and turn rows and for ConfigFrenteCaixa.HoraAbertura, so this label must
            // keep that shape.
            lblHoraAbertura.Text = UteisForms.HoraServidor().ToString().Substring(0, 8);
            // Every opening made by this form records turn 1. gravaCaixaTurno converts this text
            // to the Turno number.
            lblTurno.Text = "1";
            txtLoginOperador.Text = ConfigFrenteCaixa.NomeOperador;
            txtLoginOperador.Enabled = false;

            // Ocultar campos de fundo, observação e supervisor
            lblFundoLabel.Visible = false;
            txtFundoCaixa.Visible = false;
            lblObsLabel.Visible = false;
            txtObservacao.Visible = false;
            lblSupervisorLabel.Visible = false;
            txtLoginSupervisor.Visible = false;
            lblSenhaLabel.Visible = false;
            txtSenhaSupervisor.Visible = false;

            // Reposicionar operador para topo
            lblOperadorLabel.Location = new System.Drawing.Point(100, 155);
            txtLoginOperador.Location = new System.Drawing.Point(100, 190);
            // The buttons move up from their designer positions (700,400) and (700,530) into the
            // space left by the hidden fields.
            btnConfirmar.Location = new System.Drawing.Point(700, 155);
            btnVoltar.Location = new System.Drawing.Point(700, 280);
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys before the focused control. Enter moves to the
        /// next tab stop, and Shift+Enter to the previous one, wrapping at the ends. Escape closes
        /// without saving.
        /// </summary>
        private void FrmCaixaAbertura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape) Close();
        }

        /// <summary>
        /// Enter chains focus from float to note to supervisor to password. The form-level KeyDown
        /// has already run by then because KeyPreview is on.
        /// </summary>
        private void txtFundoCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtObservacao.Focus();
        }

        private void txtObservacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtLoginSupervisor.Focus();
        }

        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtSenhaSupervisor.Focus();
        }

        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a non-empty password starts the check. The login passed is the supervisor
            // combo's Text.
            if (e.KeyCode == Keys.Return && txtSenhaSupervisor.Text != "")
            {
                verificaSenhaSupervisor(txtLoginSupervisor.Text, txtSenhaSupervisor.Text, UteisEmpresa.IdEmpresa);
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Opening straight from the button records the operator as their own supervisor and
            // skips verificaSenhaSupervisor.
            IdSupervisor = ConfigFrenteCaixa.IdOperador;
            aberturaCaixa();
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any exception inside the try is shown as a message and leaves the form open. Because
        /// tran is never committed in that case, disposing the connection discards the database
        /// writes. ConfigFrenteCaixa values already assigned and mirror writes made outside tran
        /// are not undone.
        /// </summary>
        private void aberturaCaixa()
        {
            if (!ValidacoesAbertura()) return;

            if (!FrmMensagem.Pergunta("Deseja confirmar as informações?", "Salvar informações!"))
                return;

            try
            {
                string dataini;
                string datafim;

                // The table refresh and the pruning run only when Tipo_ConexaoBanco is 2,
                // atualizar_tabela_abertura_turno is "S" and UteisNFCe.TestarConexao succeeds.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2 && ConfiguracaoSistema.atualizar_tabela_abertura_turno == "S")
                {
                    if (UteisNFCe.TestarConexao())
                    {
                        ConexaoSql.SetarConexao = "1";
                        FrmAtualizaTabelas f = new FrmAtualizaTabelas(0);
                        f.ShowDialog();
                        // The range passed to excluirMovimento runs from 120 days to 90 days
                        // before the server date. For a server date D, dataini is D minus 120 days
                        // and datafim is D minus 90 days, both as strings.
                        dataini = UteisForms.DataServidor().AddDays(-120).ToString();
                        datafim = UteisForms.DataServidor().AddDays(-90).ToString();
                        // The wait cursor covers only the deletion. If excluirMovimento throws,
                        // the reset is skipped and control goes to the catch.
                        Cursor = Cursors.WaitCursor;
                        UteisLocalDB.excluirMovimento(dataini, datafim);
                        Cursor = Cursors.Default;
                    }
                }

                // SetarConexao is set to "2" after the refresh ran under "1", and before the
                // ConexaoSql below is created and opened.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2) ConexaoSql.SetarConexao = "2";
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmCaixaAberturaFechamentoDAO = new CaixaAberturaFechamentoDAO(conn);
                    rmCaixaTurnosDAO = new CaixaTurnosDAO(conn);
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                    rmAuditoriaDAO = new AuditoriaDAO(conn);
                    // Begun only after the DAOs are built on conn. Every insert and the audit row
                    // receive this transaction.
                    tran = conn.BeginTransaction();

                    // The order is required because the turn uses the opening's ID and the
                    // movement uses the turn's ID.
                    gravaAbertura();
                    gravaCaixaTurno();
                    gravaCaixaMovimento();

                    // The audit row credits IdSupervisor and embeds the raw float text, which is
                    // empty while the float field is hidden.
                    auditoria(IdSupervisor, "Abertura do Caixa", "Terminal : " + lblTerminal.Text + " Operador : " + ConfigFrenteCaixa.NomeOperador + " Fundo de Caixa : R$ " + txtFundoCaixa.Text);

                    // Printing happens before the commit. ImprimeFundoCaixa catches its own
                    // errors, so a printer failure shows a message but still lets the commit run.
                    // BringToFront and Activate bring the form back in front after printing.
                    if (FundoCaixaValor > 0)
                    {
                        ImprimeFundoCaixa();
                        this.BringToFront();
                        this.Activate();
                    }

                    tran.Commit();

                    // The shrink runs only after the commit and only when Tipo_ConexaoBanco is 2,
                    // and its errors are ignored.
                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2) ReduzirBanco();
                    FrmMensagem.Info("Caixa Aberto com sucesso!", "Atenção");

                    // The drawer opens only when HabilitarGaveta is "S", using the configured
                    // printer port and model.
                    if (ConfigFrenteCaixa.HabilitarGaveta == "S")
                    {
                        UteisNFCe.Abrir_Gaveta(ConfigFrenteCaixa.PortaImpressora, ConfigFrenteCaixa.ModeloImpressora);
                        FrmMensagem.Info("Gaveta Aberta!", "Atenção!");
                    }
                    this.Close();
                }
            }
            catch (Exception erro)
            {
                FrmMensagem.Erro(" Erro :: " + erro.Message, "Erro");
            }
        }

        #region Validações

        /// <summary>
        /// Only the sign of the float is checked. Zero passes, including the 0 produced by empty or
        /// unparsable text.
        /// </summary>
        private bool ValidacoesAbertura()
        {
            if (FundoCaixaValor < 0)
            {
                FrmMensagem.Erro("Fundo de Caixa nao pode ser negativo!", "Atencao");
                txtFundoCaixa.Focus();
                return false;
            }
            return true;
        }

        #endregion

        #region Gravar

        /// <summary>
        /// Builds the opening row from the header labels, with closing date and time left null.
        /// When Tipo_ConexaoBanco is 2, the ID is preset from UteisNFCe.RetornaIDCaixaAberturaLocal
        /// before the insert.
        /// </summary>
        private void gravaAbertura()
        {
            rmCaixaAberturaFechamento = new CaixaAberturaFechamento();
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                rmCaixaAberturaFechamento.IdCaixaAberturaFechamento = UteisNFCe.RetornaIDCaixaAberturaLocal();
            }
            rmCaixaAberturaFechamento.DataMovimento = Convert.ToDateTime(lblDataMovimentacao.Text);
            rmCaixaAberturaFechamento.DataFechamento = null;
            rmCaixaAberturaFechamento.Observacao = txtObservacao.Text;
            rmCaixaAberturaFechamento.IdTerminal = Convert.ToInt32(lblTerminal.Text);
            rmCaixaAberturaFechamento.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
            rmCaixaAberturaFechamento.HoraFechamento = null;
            rmCaixaAberturaFechamento.IdEmpresa = UteisEmpresa.IdEmpresa;
            rmCaixaAberturaFechamento.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaAberturaFechamento.IdSupervisor = IdSupervisor;

            rmCaixaAberturaFechamentoDAO.InserirRegistro(rmCaixaAberturaFechamento, tran);
            // The opening's ID and movement date go into static ConfigFrenteCaixa fields before
            // tran commits. They are not reset if a later step throws.
            ConfigFrenteCaixa.IdCaixaAberturaFechamento = rmCaixaAberturaFechamento.IdCaixaAberturaFechamento;
            ConfigFrenteCaixa.DataMovimento = Convert.ToDateTime(lblDataMovimentacao.Text);

            // Mirrors the row through gravAbertura_localDb, outside tran, only when
            // HabilitarLocalDB is "S" and Tipo_ConexaoBanco is 1.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                gravAbertura_localDb(rmCaixaAberturaFechamento);
        }

        /// <summary>
        /// The turn row references rmCaixaAberturaFechamento, so gravaAbertura must run first. When
        /// Tipo_ConexaoBanco is 2, its ID is preset from RetornaIDTurnoLocal.
        /// </summary>
        private void gravaCaixaTurno()
        {
            rmCaixaTurnos = new CaixaTurnos();
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                rmCaixaTurnos.IdCaixaTurnos = UteisNFCe.RetornaIDTurnoLocal();
            }
            rmCaixaTurnos.HoraFechamento = null;
            rmCaixaTurnos.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
            rmCaixaTurnos.IdCaixaAberturaFechamento = rmCaixaAberturaFechamento.IdCaixaAberturaFechamento;
            rmCaixaTurnos.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaTurnos.IdSupervisor = IdSupervisor;
            rmCaixaTurnos.Turno = Convert.ToInt32(lblTurno.Text);

            rmCaixaTurnosDAO.InserirRegistro(rmCaixaTurnos, tran);

            // Copies the turn ID, number and opening time into ConfigFrenteCaixa. The turn's
            // operator ID and name are set equal to the logged-in operator's.
            ConfigFrenteCaixa.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;
            ConfigFrenteCaixa.Turno = lblTurno.Text;
            ConfigFrenteCaixa.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
            ConfigFrenteCaixa.IdOperadorTurno = ConfigFrenteCaixa.IdOperador;
            ConfigFrenteCaixa.NomeOperadorTurno = ConfigFrenteCaixa.NomeOperador;

            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                gravaTurno_localDb(rmCaixaTurnos);
        }

        /// <summary>
        /// Records the float as a movement on the new turn with IdFormaPagamento 1, Tipo 2 and
        /// empty invoice fields. Valor is FundoCaixaValor, which is 0 when the field is blank.
        /// </summary>
        private void gravaCaixaMovimento()
        {
            rmCaixaMovimento = new CaixaMovimento();
            rmCaixaMovimento.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = IdSupervisor;
            rmCaixaMovimento.IdFormaPagamento = 1;
            rmCaixaMovimento.Valor = FundoCaixaValor;
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.serie = "";
            rmCaixaMovimento.modelo = "";
            rmCaixaMovimento.numero_nota = 0;
            rmCaixaMovimento.Tipo = 2;

            // sincronizado is "S" when Tipo_ConexaoBanco is 1 and "N" for every other value.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else
            {
                rmCaixaMovimento.sincronizado = "N";
            }

            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
            // The local copy goes through UteisNFCe.gravaCaixaMovimento_localDb under the same
            // condition as the opening and turn mirrors.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);
        }

        #endregion

        #region Auditoria

        /// <summary>
        /// Writes one audit row inside tran, stamped with the server date, this form's Name and the
        /// company ID. rmAuditoria is replaced by what InserirRegistro returns.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            rmAuditoria = new Auditoria();
            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UteisForms.DataServidor();
            rmAuditoria.nome_form = this.Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;
            rmAuditoria.empresa_id = UteisEmpresa.IdEmpresa;
            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

        #endregion

        #region Login Supervisor

        /// <summary>
        /// Looks up the login by name, company and password, then also compares the typed password
        /// with the stored one passed through Criptografia.DescriptografaTexto. Both must agree
        /// before the permission check runs.
        /// </summary>
        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    LoginDAO rmLoginDAO = new LoginDAO(conn);
                    LoginPessoa login = null;

                    login = rmLoginDAO.verificasenha(Login, Empresa, Senha);

                    if (login != null)
                    {
                        // IdSupervisor is set as soon as a login is found, before the password
                        // comparison and permission check. It keeps that value if either of them
                        // rejects.
                        IdSupervisor = login.IdPessoa;
                        int IdLogin = login.IdLogin;

                        if (Criptografia.DescriptografaTexto(login.Senha.ToString()) != Senha)
                        {
                            FrmMensagem.Erro("Senha inválida.", "Atenção");
                            txtSenhaSupervisor.Focus();
                            return;
                        }

                        // Checks access to "Abertura do Caixa" for ConfigFrenteCaixa.Modulo. A
                        // null result, or any Permitir other than "N", lets the opening continue.
                        rmPemissao = LoginDAO.verificaAcesso(IdLogin, "Abertura do Caixa", 1, ConfigFrenteCaixa.Modulo);
                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "N")
                            {
                                FrmMensagem.Info("Usuário sem acesso a: " + rmPemissao.NomeForm, "Atenção!");
                                // On denial, setting SelectedValue to -1 clears the supervisor
                                // choice, the password is emptied and focus returns to the
                                // supervisor list.
                                txtLoginSupervisor.SelectedValue = -1;
                                txtSenhaSupervisor.Clear();
                                txtLoginSupervisor.Focus();
                                return;
                            }
                        }

                        // Runs the opening while this method's own connection is still open.
                        // aberturaCaixa opens a separate connection and transaction.
                        aberturaCaixa();
                    }
                    else
                    {
                        FrmMensagem.Erro("Senha inválida.", "Atenção");
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                FrmMensagem.Erro(erro.Message, "Erro");
            }
        }

        #endregion

        #region Impressão

        /// <summary>
        /// Sends the slip to ConfigFrenteCaixa.ImpressoraPadrao, where Print raises PrintPage and
        /// pdRelatorios_PrintPage draws it. Exceptions are shown rather than thrown, so the caller
        /// continues to the commit.
        /// </summary>
        private void ImprimeFundoCaixa()
        {
            try
            {
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
            }
            catch (Exception erro)
            {
                FrmMensagem.Erro(erro.Message, "Erro");
            }
        }

        void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float Tam = 0f;
            float Left = 5f;
            System.Drawing.Font Fonte = new System.Drawing.Font("Consolas", 13, System.Drawing.FontStyle.Bold);
            System.Drawing.Font FonteTotal = new System.Drawing.Font("Consolas", 12, System.Drawing.FontStyle.Bold);
            System.Drawing.Font FonteItens = new System.Drawing.Font("Consolas", 9, System.Drawing.FontStyle.Regular);
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Center;
            sf.LineAlignment = System.Drawing.StringAlignment.Center;

            Tam = 20;
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, FonteTotal, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(UteisEmpresa.Bairro, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(new string('=', 47), FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 30;
            e.Graphics.DrawString("ABERTURA DE CAIXA", Fonte, System.Drawing.Brushes.Black, Left + 125, Tam, sf);
            Tam += 30;
            e.Graphics.DrawString("TERMINAL..... : " + lblTerminal.Text, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString("OPERADOR..... : " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            // Date and time are read from the server again at print time, so they can differ from
            // the values stored in the rows.
            e.Graphics.DrawString("DATA......: " + UteisForms.DataServidor().ToString().Substring(0, 10), FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString("HORA......: " + UteisForms.HoraServidor().ToString().Substring(0, 8), FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString("TURNO..... : " + lblTurno.Text, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(new string('=', 47), FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString("VALOR", Fonte, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            // The format ###,##0.00 prints, for example, 1234.5 as 1,234.50 under a culture with
            // comma grouping and a dot decimal.
            e.Graphics.DrawString(FundoCaixaValor.ToString("###,##0.00"), FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString("OBS.:", Fonte, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(txtObservacao.Text, FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            Tam += 20;
            e.Graphics.DrawString(new string('=', 47), FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            // A 100-unit gap leaves signature space. The signature lines and captions are centred
            // on x = 130.
            Tam += 100;
            e.Graphics.DrawString("________________________________________", FonteItens, System.Drawing.Brushes.Black, Left + 125, Tam, sf);
            Tam += 20;
            e.Graphics.DrawString("VISTO DO CAIXA", FonteItens, System.Drawing.Brushes.Black, Left + 125, Tam, sf);
            Tam += 60;
            e.Graphics.DrawString("________________________________________", FonteItens, System.Drawing.Brushes.Black, Left + 125, Tam, sf);
            Tam += 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", FonteItens, System.Drawing.Brushes.Black, Left + 125, Tam, sf);

            // Adds AvancaLinhas dots, 20 units apart, below the last caption; a value of 0 or less
            // adds none.
            for (int i = 0; i < ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                Tam += 20;
                e.Graphics.DrawString(".", FonteItens, System.Drawing.Brushes.Black, Left + 4, Tam);
            }
            e.HasMorePages = false;
        }

        #endregion

        #region LocalDb

        /// <summary>
        /// Inserts the opening row without a transaction through a connection opened after
        /// SetarConexao is set to "2". SetarConexao goes back to "1" on both success and failure.
        /// Errors are shown, not rethrown, so aberturaCaixa continues.
        /// </summary>
        private void gravAbertura_localDb(CaixaAberturaFechamento obj)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaAberturaFechamentoDAO rmAbertDAO = new CaixaAberturaFechamentoDAO(conn);
                    rmAbertDAO.InserirRegistro(obj, (SqlTransaction)null);
                }
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                FrmMensagem.Erro(erro.Message, "Erro");
            }
        }

        /// <summary>
        /// Same pattern for the turn row. Here SetarConexao returns to "1" only when
        /// Tipo_ConexaoBanco is 1, which the caller already requires.
        /// </summary>
        private void gravaTurno_localDb(CaixaTurnos obj)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaTurnosDAO rmCaixaTurnosDAO = new CaixaTurnosDAO(conn);
                    rmCaixaTurnosDAO.InserirRegistro(obj, (SqlTransaction)null);
                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                        ConexaoSql.SetarConexao = "1";
                }
            }
            catch (Exception erro)
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    ConexaoSql.SetarConexao = "1";
                FrmMensagem.Erro(erro.Message, "Erro");
            }
        }

        #endregion

        #region ReduzirBanco

        /// <summary>
        /// Sets the recovery model to SIMPLE, then shrinks the log and data files toward a 1 MB
        /// target. Every exception is swallowed, so a failed shrink never stops the opening.
        /// </summary>
        private void ReduzirBanco()
        {
            try
            {
                UteisDB.ExecutaComandoSQl("ALTER DATABASE diamante SET RECOVERY SIMPLE");
                UteisDB.ExecutaComandoSQl("DBCC SHRINKFILE (diamante_log, 1)");
                UteisDB.ExecutaComandoSQl("DBCC SHRINKFILE (diamante, 1)");
            }
            catch (Exception) { }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 1280×720 borderless, maximised window with a dark title band. KeyPreview
        /// routes keys to FrmCaixaAbertura_KeyDown first. Load overrides the positions set here for
        /// the operator field and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitulo = new Panel();
            this.lblTitulo = new Label();
            this.lblTerminalLabel = new Label();
            this.lblTerminal = new Label();
            this.lblDataLabel = new Label();
            this.lblDataMovimentacao = new Label();
            this.lblHoraLabel = new Label();
            this.lblHoraAbertura = new Label();
            this.lblTurnoLabel = new Label();
            this.lblTurno = new Label();
            this.lblFundoLabel = new Label();
            this.txtFundoCaixa = new TextBox();
            this.lblObsLabel = new Label();
            this.txtObservacao = new TextBox();
            this.lblOperadorLabel = new Label();
            this.txtLoginOperador = new TextBox();
            this.lblSupervisorLabel = new Label();
            this.txtLoginSupervisor = new ComboBox();
            this.lblSenhaLabel = new Label();
            this.txtSenhaSupervisor = new TextBox();
            this.btnConfirmar = new Button();
            this.btnVoltar = new Button();
            this.pnlTitulo.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlTitulo
            //
            this.pnlTitulo.BackColor = System.Drawing.Color.FromArgb(12, 16, 48);
            this.pnlTitulo.Controls.Add(this.lblTitulo);
            this.pnlTitulo.Dock = DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(1280, 70);
            this.pnlTitulo.TabIndex = 0;
            //
            // lblTitulo
            //
            this.lblTitulo.Dock = DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1280, 70);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "ABERTURA DE CAIXA";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblTerminalLabel
            //
            this.lblTerminalLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblTerminalLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTerminalLabel.Location = new System.Drawing.Point(100, 90);
            this.lblTerminalLabel.Name = "lblTerminalLabel";
            this.lblTerminalLabel.Size = new System.Drawing.Size(130, 30);
            this.lblTerminalLabel.Text = "Terminal:";
            //
            // lblTerminal
            //
            this.lblTerminal.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.White;
            this.lblTerminal.Location = new System.Drawing.Point(230, 90);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(150, 30);
            this.lblTerminal.Text = "---";
            //
            // lblDataLabel
            //
            this.lblDataLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblDataLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblDataLabel.Location = new System.Drawing.Point(420, 90);
            this.lblDataLabel.Name = "lblDataLabel";
            this.lblDataLabel.Size = new System.Drawing.Size(80, 30);
            this.lblDataLabel.Text = "Data:";
            //
            // lblDataMovimentacao
            //
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.White;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(500, 90);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(160, 30);
            this.lblDataMovimentacao.Text = "---";
            //
            // lblHoraLabel
            //
            this.lblHoraLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblHoraLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblHoraLabel.Location = new System.Drawing.Point(700, 90);
            this.lblHoraLabel.Name = "lblHoraLabel";
            this.lblHoraLabel.Size = new System.Drawing.Size(80, 30);
            this.lblHoraLabel.Text = "Hora:";
            //
            // lblHoraAbertura
            //
            this.lblHoraAbertura.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.White;
            this.lblHoraAbertura.Location = new System.Drawing.Point(780, 90);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(130, 30);
            this.lblHoraAbertura.Text = "---";
            //
            // lblTurnoLabel
            //
            this.lblTurnoLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblTurnoLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblTurnoLabel.Location = new System.Drawing.Point(950, 90);
            this.lblTurnoLabel.Name = "lblTurnoLabel";
            this.lblTurnoLabel.Size = new System.Drawing.Size(90, 30);
            this.lblTurnoLabel.Text = "Turno:";
            //
            // lblTurno
            //
            this.lblTurno.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.White;
            this.lblTurno.Location = new System.Drawing.Point(1040, 90);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(80, 30);
            this.lblTurno.Text = "1";
            //
            // lblFundoLabel
            //
            this.lblFundoLabel.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.lblFundoLabel.ForeColor = System.Drawing.Color.White;
            this.lblFundoLabel.Location = new System.Drawing.Point(100, 155);
            this.lblFundoLabel.Name = "lblFundoLabel";
            this.lblFundoLabel.Size = new System.Drawing.Size(280, 35);
            this.lblFundoLabel.Text = "Fundo de Caixa (R$):";
            //
            // txtFundoCaixa
            //
            this.txtFundoCaixa.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtFundoCaixa.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
            this.txtFundoCaixa.ForeColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.txtFundoCaixa.Location = new System.Drawing.Point(100, 195);
            this.txtFundoCaixa.Name = "txtFundoCaixa";
            this.txtFundoCaixa.Size = new System.Drawing.Size(400, 52);
            this.txtFundoCaixa.TabIndex = 1;
            this.txtFundoCaixa.TextAlign = HorizontalAlignment.Right;
            this.txtFundoCaixa.KeyDown += new KeyEventHandler(this.txtFundoCaixa_KeyDown);
            //
            // lblObsLabel
            //
            this.lblObsLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblObsLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblObsLabel.Location = new System.Drawing.Point(100, 265);
            this.lblObsLabel.Name = "lblObsLabel";
            this.lblObsLabel.Size = new System.Drawing.Size(200, 30);
            this.lblObsLabel.Text = "Observação:";
            //
            // txtObservacao
            //
            this.txtObservacao.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtObservacao.BorderStyle = BorderStyle.FixedSingle;
            this.txtObservacao.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.txtObservacao.ForeColor = System.Drawing.Color.White;
            this.txtObservacao.Location = new System.Drawing.Point(100, 300);
            this.txtObservacao.Multiline = true;
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(500, 80);
            this.txtObservacao.TabIndex = 2;
            this.txtObservacao.KeyDown += new KeyEventHandler(this.txtObservacao_KeyDown);
            //
            // lblOperadorLabel
            //
            this.lblOperadorLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblOperadorLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblOperadorLabel.Location = new System.Drawing.Point(100, 405);
            this.lblOperadorLabel.Name = "lblOperadorLabel";
            this.lblOperadorLabel.Size = new System.Drawing.Size(200, 30);
            this.lblOperadorLabel.Text = "Operador:";
            //
            // txtLoginOperador
            //
            this.txtLoginOperador.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtLoginOperador.BorderStyle = BorderStyle.FixedSingle;
            this.txtLoginOperador.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.txtLoginOperador.ForeColor = System.Drawing.Color.White;
            this.txtLoginOperador.Location = new System.Drawing.Point(100, 440);
            this.txtLoginOperador.Name = "txtLoginOperador";
            this.txtLoginOperador.ReadOnly = true;
            this.txtLoginOperador.Size = new System.Drawing.Size(500, 36);
            this.txtLoginOperador.TabIndex = 3;
            //
            // lblSupervisorLabel
            //
            this.lblSupervisorLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblSupervisorLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblSupervisorLabel.Location = new System.Drawing.Point(100, 500);
            this.lblSupervisorLabel.Name = "lblSupervisorLabel";
            this.lblSupervisorLabel.Size = new System.Drawing.Size(200, 30);
            this.lblSupervisorLabel.Text = "Supervisor:";
            //
            // txtLoginSupervisor
            //
            this.txtLoginSupervisor.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtLoginSupervisor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtLoginSupervisor.FlatStyle = FlatStyle.Flat;
            this.txtLoginSupervisor.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.txtLoginSupervisor.ForeColor = System.Drawing.Color.White;
            this.txtLoginSupervisor.Location = new System.Drawing.Point(100, 535);
            this.txtLoginSupervisor.Name = "txtLoginSupervisor";
            this.txtLoginSupervisor.Size = new System.Drawing.Size(500, 38);
            this.txtLoginSupervisor.TabIndex = 4;
            this.txtLoginSupervisor.KeyDown += new KeyEventHandler(this.txtLoginSupervisor_KeyDown);
            //
            // lblSenhaLabel
            //
            this.lblSenhaLabel.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblSenhaLabel.ForeColor = System.Drawing.Color.FromArgb(130, 140, 170);
            this.lblSenhaLabel.Location = new System.Drawing.Point(100, 590);
            this.lblSenhaLabel.Name = "lblSenhaLabel";
            this.lblSenhaLabel.Size = new System.Drawing.Size(250, 30);
            this.lblSenhaLabel.Text = "Senha Supervisor:";
            //
            // txtSenhaSupervisor
            //
            this.txtSenhaSupervisor.BackColor = System.Drawing.Color.FromArgb(30, 35, 65);
            this.txtSenhaSupervisor.BorderStyle = BorderStyle.FixedSingle;
            this.txtSenhaSupervisor.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.txtSenhaSupervisor.ForeColor = System.Drawing.Color.White;
            this.txtSenhaSupervisor.Location = new System.Drawing.Point(100, 625);
            this.txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            this.txtSenhaSupervisor.PasswordChar = '*';
            this.txtSenhaSupervisor.Size = new System.Drawing.Size(500, 36);
            this.txtSenhaSupervisor.TabIndex = 5;
            this.txtSenhaSupervisor.KeyDown += new KeyEventHandler(this.txtSenhaSupervisor_KeyDown);
            //
            // btnConfirmar
            //
            this.btnConfirmar.BackColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.btnConfirmar.Cursor = Cursors.Hand;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatStyle = FlatStyle.Flat;
            this.btnConfirmar.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.btnConfirmar.ForeColor = System.Drawing.Color.White;
            this.btnConfirmar.Location = new System.Drawing.Point(700, 400);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(450, 100);
            this.btnConfirmar.TabIndex = 6;
            this.btnConfirmar.TabStop = false;
            this.btnConfirmar.Text = "ABRIR CAIXA";
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            //
            // btnVoltar
            //
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(180, 40, 40);
            this.btnVoltar.Cursor = Cursors.Hand;
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(700, 530);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(450, 100);
            this.btnVoltar.TabIndex = 7;
            this.btnVoltar.TabStop = false;
            this.btnVoltar.Text = "VOLTAR";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new EventHandler(this.btnVoltar_Click);
            //
            // FrmCaixaAbertura
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add(this.btnVoltar);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.txtSenhaSupervisor);
            this.Controls.Add(this.lblSenhaLabel);
            this.Controls.Add(this.txtLoginSupervisor);
            this.Controls.Add(this.lblSupervisorLabel);
            this.Controls.Add(this.txtLoginOperador);
            this.Controls.Add(this.lblOperadorLabel);
            this.Controls.Add(this.txtObservacao);
            this.Controls.Add(this.lblObsLabel);
            this.Controls.Add(this.txtFundoCaixa);
            this.Controls.Add(this.lblFundoLabel);
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.lblTurnoLabel);
            this.Controls.Add(this.lblHoraAbertura);
            this.Controls.Add(this.lblHoraLabel);
            this.Controls.Add(this.lblDataMovimentacao);
            this.Controls.Add(this.lblDataLabel);
            this.Controls.Add(this.lblTerminal);
            this.Controls.Add(this.lblTerminalLabel);
            this.Controls.Add(this.pnlTitulo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCaixaAbertura";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Abertura de Caixa";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmCaixaAbertura_Load);
            this.KeyDown += new KeyEventHandler(this.FrmCaixaAbertura_KeyDown);
            this.pnlTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
