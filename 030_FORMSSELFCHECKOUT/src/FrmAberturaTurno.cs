/*
 * Opens a cash-register shift for the terminal's logged-in operator. On load the form shows the
 * terminal, movement date, server time and next shift number, hides the float, observation and
 * supervisor inputs, and leaves only the operator name and one button. Confirming calls abreTurno,
 * which opens one connection and transaction shared through the conn, tran and DAO fields. Inside
 * it, gravaCaixaTurno, an optional gravaCaixaMovimento and auditoria each insert a row, then the
 * transaction commits, a receipt prints and the drawer may open. A keyboard path through the
 * supervisor login and password checks credentials and permission before reaching the same
 * abreTurno.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FORMSSELFCHECKOUT {
    public class FrmAberturaTurno : Form {
        /// <summary>
        /// Set only by abreTurno; gravaCaixaTurno, gravaCaixaMovimento and auditoria read them, so
        /// those helpers work only when called inside abreTurno after BeginTransaction.
        /// </summary>
        private SqlTransaction tran;
        private SqlConnection conn;

        /// <summary>
        /// These DAOs are rebuilt on each abreTurno call and bound to that call's connection.
        /// </summary>
        private DAO.CaixaTurnosDAO rmCaixaTurnosDAO;
        private POJOS.CaixaTurnos rmCaixaTurnos;
        private DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private POJOS.CaixaMovimento rmCaixaMovimento;
        private DAO.AuditoriaDAO rmAuditoriaDAO;
        private POJOS.Auditoria rmAuditoria;
        /// <summary>
        /// Filled either with the operator's own id by btnConfirmar_Click or with the checked
        /// login's IdPessoa by verificaSenhaSupervisor, then written to the shift, the cash
        /// movement and the audit row.
        /// </summary>
        private int IdSupervisor;
        private int IdOperador;

        private IContainer components;
        private Label lblTitulo;
        private Label lblTerminalCaption;
        internal Label lblTerminal;
        private Label lblDataCaption;
        internal Label lblDataMovimentacao;
        private Label lblHoraCaption;
        internal Label lblHoraAbertura;
        private Label lblTurnoCaption;
        internal Label lblTurno;
        private Label lblFundoCaption;
        private TextBox txtFundoCaixa;
        private Label lblObsCaption;
        private RichTextBox txtObservacao;
        private Label lblOperadorCaption;
        private TextBox txtLoginOperador;
        private Label lblSupervisorCaption;
        private ComboBox txtLoginSupervisor;
        private Label lblSenhaCaption;
        private TextBox txtSenhaSupervisor;
        private Button btnConfirmar;

        private DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        private POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();
        /// <summary>
        /// One instance kept for the form's lifetime and handed to ImprimeFechamento.
        /// </summary>
        private PrintDocument oPrintDocument = new PrintDocument();

        /// <summary>
        /// Empty or unparsable text gives 0, because TryParse leaves result at 0 on failure. The
        /// designer default "0,00" also yields 0, so with the float box hidden no cash movement row
        /// is written.
        /// </summary>
        private decimal FundoCaixaValor {
            get {
                decimal result;
                result = 0;
                decimal.TryParse(txtFundoCaixa.Text, out result);
                return result;
            }
        }

        public FrmAberturaTurno() {
            InitializeComponent();
            // Must follow InitializeComponent, because the walk needs the controls to exist
            // already.
            RegisterFocusEvents(Controls);
        }

        /// <summary>
        /// Recurses into every child collection, so input controls inside containers get the
        /// highlight too.
        /// </summary>
        private void RegisterFocusEvents(Control.ControlCollection controls) {
            foreach (Control control in controls) {
                if (control is TextBox || control is RichTextBox || control is ComboBox || control is MaskedTextBox) {
                    control.Enter += controlFocus_Enter;
                    control.Leave += controlFocus_Leave;
                }

                RegisterFocusEvents(control.Controls);
            }
        }

        /// <summary>
        /// Resets to plain white on leave, whatever background the theme had set.
        /// </summary>
        private void controlFocus_Leave(object sender, EventArgs e) {
            ((Control)sender).BackColor = Color.White;
        }

        private void controlFocus_Enter(object sender, EventArgs e) {
            ((Control)sender).BackColor = Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// Works from any focused control because KeyPreview is true in InitializeComponent.
        /// </summary>
        private void FrmAberturaTurno_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }

        private void FrmAberturaTurno_Load(object sender, EventArgs e) {
            // The theme is applied before the labels are filled, so the values set below are not
            // overwritten by it.
            TemaVisual.AplicarTemaCores(this);

            lblTerminal.Text = POJOS.ConfigFrenteCaixa.IdTerminal.ToString();
            // Keeps the first 10 characters of the culture's date text; a shorter string would
            // throw ArgumentOutOfRangeException.
            lblDataMovimentacao.Text = POJOS.ConfigFrenteCaixa.DataMovimento.ToString().Substring(0, 10);
            // Keeps the first 8 characters. gravaCaixaTurno later reads this label back with
            // TimeSpan.Parse, so the stored opening time comes from this text.
            lblHoraAbertura.Text = UTEIS.UteisForms.HoraServidor().ToString().Substring(0, 8);
            lblTurno.Text = geraTurno();

            txtLoginOperador.Text = POJOS.ConfigFrenteCaixa.NomeOperador;
            txtLoginOperador.Enabled = false;

            // With these hidden, the visible flow is just the read-only operator and the button;
            // the float, observation and supervisor chain of Enter keys is not on screen.
            lblFundoCaption.Visible = false;
            txtFundoCaixa.Visible = false;
            lblObsCaption.Visible = false;
            txtObservacao.Visible = false;
            lblSupervisorCaption.Visible = false;
            txtLoginSupervisor.Visible = false;
            lblSenhaCaption.Visible = false;
            txtSenhaSupervisor.Visible = false;

            // Moves the operator row and the button up to the height where the hidden float row
            // was.
            lblOperadorCaption.Location = new Point(30, 165);
            txtLoginOperador.Location = new Point(150, 160);
            btnConfirmar.Location = new Point(530, 160);
            btnConfirmar.Text = "ABRIR TURNO";
        }

        /// <summary>
        /// Uses its own short-lived connection. On failure it shows the error and returns "", and
        /// gravaCaixaTurno's Convert.ToInt32 then throws inside abreTurno's try.
        /// </summary>
        private string geraTurno() {
            string result;
            result = "";

            try {
                using (SqlConnection conn = new DB.ConexaoSql().Open()) {
                    result = new DAO.CaixaTurnosDAO(conn).retornaTurno(POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento).ToString();
                }
            } catch (Exception ex) {
                FrmMensagem.Erro(ex.Message, "Erro");
            }

            return result;
        }

        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e) {
            // Nothing happens while the password is empty. The combo's text, not a selected value,
            // is passed as the login.
            if (e.KeyCode == Keys.Return && txtSenhaSupervisor.Text != "") {
                verificaSenhaSupervisor(txtLoginSupervisor.Text, txtSenhaSupervisor.Text, UTEIS.UteisEmpresa.IdEmpresa);
            }
        }

        /// <summary>
        /// Must run after gravaCaixaTurno within the same transaction, because it copies
        /// rmCaixaTurnos.IdCaixaTurnos.
        /// </summary>
        private void gravaCaixaMovimento() {
            rmCaixaMovimento = new POJOS.CaixaMovimento();

            rmCaixaMovimento.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = POJOS.ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = IdSupervisor;
            rmCaixaMovimento.IdFormaPagamento = 1;
            rmCaixaMovimento.Valor = FundoCaixaValor;
            rmCaixaMovimento.Observacao = txtObservacao.Text;
            rmCaixaMovimento.Tipo = 2;
            rmCaixaMovimento.serie = "";
            rmCaixaMovimento.modelo = "";
            rmCaixaMovimento.numero_nota = 0;

            // Rows are marked "S" only when Tipo_ConexaoBanco is 1; every other connection type
            // gets "N".
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1) {
                rmCaixaMovimento.sincronizado = "S";
            } else {
                rmCaixaMovimento.sincronizado = "N";
            }

            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);

            // This local copy runs outside tran, so a later rollback in abreTurno does not undo
            // it.
            if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S" && POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1) {
                UTEIS.UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);
            }
        }

        private void gravaCaixaTurno() {
            rmCaixaTurnos = new POJOS.CaixaTurnos();

            // Only connection type 2 takes its id from RetornaIDTurnoLocal; otherwise
            // IdCaixaTurnos is left as constructed before the insert.
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2) {
                rmCaixaTurnos.IdCaixaTurnos = UTEIS.UteisNFCe.RetornaIDTurnoLocal();
            }

            rmCaixaTurnos.HoraFechamento = null;
            rmCaixaTurnos.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
            rmCaixaTurnos.IdCaixaAberturaFechamento = POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento;
            rmCaixaTurnos.IdOperador = POJOS.ConfigFrenteCaixa.IdOperador;
            rmCaixaTurnos.IdSupervisor = IdSupervisor;
            // Throws FormatException if geraTurno produced "", which aborts abreTurno before
            // commit.
            rmCaixaTurnos.Turno = Convert.ToInt32(lblTurno.Text);

            rmCaixaTurnosDAO.InserirRegistro(rmCaixaTurnos, tran);

            // These static values are set as soon as InserirRegistro returns, before abreTurno
            // commits, and later code reads them as the open shift.
            POJOS.ConfigFrenteCaixa.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;
            POJOS.ConfigFrenteCaixa.Turno = lblTurno.Text;
            POJOS.ConfigFrenteCaixa.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
            POJOS.ConfigFrenteCaixa.DataMovimento = Convert.ToDateTime(lblDataMovimentacao.Text);
            POJOS.ConfigFrenteCaixa.IdOperadorTurno = POJOS.ConfigFrenteCaixa.IdOperador;
            POJOS.ConfigFrenteCaixa.NomeOperadorTurno = POJOS.ConfigFrenteCaixa.NomeOperador;

            // The local copy uses its own connection and no transaction; see gravaTurno_localDb.
            if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S" && POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1) {
                gravaTurno_localDb(rmCaixaTurnos);
            }
        }

        /// <summary>
        /// The order is fixed: DAOs, then transaction, then shift, then movement, then audit, then
        /// commit. Printing and the drawer come after the commit, so a printer error is caught and
        /// shown while the shift stays saved, and Close is then skipped.
        /// </summary>
        private void abreTurno() {
            try {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open()) {
                    rmCaixaTurnosDAO = new DAO.CaixaTurnosDAO(conn);
                    rmCaixaMovimentoDAO = new DAO.CaixaMovimentoDAO(conn);
                    rmAuditoriaDAO = new DAO.AuditoriaDAO(conn);

                    // An exception before Commit leaves the using block with the transaction
                    // uncommitted, and disposing the SqlConnection rolls it back.
                    tran = conn.BeginTransaction();

                    gravaCaixaTurno();

                    // Only a positive float writes a movement; 0 or negative values skip it.
                    if (FundoCaixaValor > 0) {
                        gravaCaixaMovimento();
                    }

                    // Logged under IdSupervisor, which equals the operator when opened from the
                    // button.
                    auditoria(IdSupervisor, "Abertura de Turno", " Turno : " + lblTurno.Text + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                    tran.Commit();

                    FrmMensagem.Info("Turno aberto com sucesso.", "Atencao");

                    ImprimeFechamento();

                    if (POJOS.ConfigFrenteCaixa.HabilitarGaveta == "S") {
                        UTEIS.UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);
                        FrmMensagem.Info("Gaveta Aberta!", "Atencao!");
                    }

                    Close();
                }
            } catch (Exception ex) {
                FrmMensagem.Erro(" Erro :: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// An empty login stops here with an error; otherwise focus moves to the password.
        /// </summary>
        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                if (txtLoginSupervisor.Text == "") {
                    FrmMensagem.Erro("Login do Supervisor tem que existir.", "Atencao");
                    txtLoginSupervisor.Focus();
                    return;
                } else {
                    txtSenhaSupervisor.Focus();
                }
            }
        }

        private void txtFundoCaixa_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                txtObservacao.Focus();
            }
        }

        private void txtObservacao_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                txtLoginSupervisor.Focus();
            }
        }

        /// <summary>
        /// Holds its own connection open while abreTurno opens a second one. The DAO lookup returns
        /// null for an unknown login, and the stored password is decrypted and compared exactly
        /// with the typed text.
        /// </summary>
        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa) {
            try {
                using (SqlConnection Conn = new DB.ConexaoSql().Open()) {
                    DAO.LoginDAO rmLoginDAO = new DAO.LoginDAO(Conn);
                    POJOS.LoginPessoa rmLoginSupervisor = null;

                    rmLoginSupervisor = rmLoginDAO.verificasenha(Login, Empresa, Senha);

                    if (rmLoginSupervisor != null) {
                        // IdSupervisor is set before the password comparison, so a wrong password
                        // still leaves this id in the field.
                        IdSupervisor = rmLoginSupervisor.IdPessoa;
                        int IdLogin = rmLoginSupervisor.IdLogin;

                        if (UTEIS.Criptografia.DescriptografaTexto(rmLoginSupervisor.Senha.ToString()) != Senha) {
                            FrmMensagem.Erro("Senha invalida.", "Atencao");
                            txtSenhaSupervisor.Focus();
                            return;
                        } else {
                            // A null permission result counts as allowed; only Permitir == "N"
                            // blocks.
                            rmPemissao = DAO.LoginDAO.verificaAcesso(IdLogin, "Abertura de Turno", 1, POJOS.ConfigFrenteCaixa.Modulo);

                            if (rmPemissao != null && rmPemissao.Permitir == "N") {
                                FrmMensagem.Info("Usuario sem acesso a: " + rmPemissao.NomeForm, "Atencao!");
                                // Clears the selection and password so a different supervisor must
                                // be entered.
                                txtLoginSupervisor.SelectedValue = -1;
                                txtSenhaSupervisor.Clear();
                                txtLoginSupervisor.Focus();
                                return;
                            }

                            bool result2 = FrmMensagem.Pergunta("Deseja realmente abrir o turno " + lblTurno.Text + "? ", "Salvar informacoes!");

                            if (result2 == true) {
                                // abreTurno closes the form itself on success; this Close also
                                // runs when abreTurno failed and showed its error.
                                abreTurno();
                                Close();
                            }
                        }
                    } else {
                        FrmMensagem.Erro("Senha invalida.", "Atencao");
                        return;
                    }
                }
            } catch (Exception ex) {
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Switches the static ConexaoSql.SetarConexao to "2" before opening and restores "1"
        /// afterwards, on success when the connection type is 1 and always on error. Passing a null
        /// transaction keeps this insert apart from abreTurno's tran.
        /// </summary>
        private void gravaTurno_localDb(POJOS.CaixaTurnos obj)
        {
            try {
                DB.ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    new DAO.CaixaTurnosDAO(conn).InserirRegistro(obj, null);

                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                        DB.ConexaoSql.SetarConexao = "1";
                }
            } catch (Exception ex) {
                DB.ConexaoSql.SetarConexao = "1";
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Depends on rmAuditoriaDAO and tran, so it is only valid inside abreTurno. nome_form
        /// receives the form's Name, "FrmAberturaTurno".
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao) {
            rmAuditoria = new POJOS.Auditoria();

            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UTEIS.UteisForms.DataServidor();
            rmAuditoria.nome_form = Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;
            rmAuditoria.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;

            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

        /// <summary>
        /// Draws one fixed-layout page with a y cursor that moves 20 to 100 units per line. The
        /// centered StringFormat at x = 5 + 125 = 130 centers titles on that point. Date and time
        /// are read again from the server at print time rather than from the labels.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e) {
            float yPos = 0f;
            float leftMargin = 5;
            new Font("Consolas", 9f, FontStyle.Bold);
            Font font = new Font("Consolas", 13f, FontStyle.Bold);
            Font font2 = new Font("Consolas", 12f, FontStyle.Bold);
            Font font3 = new Font("Consolas", 9f);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            yPos = 20f;
            e.Graphics.DrawString(new string('=', 47), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, font2, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade + " Tel.:" + UTEIS.UteisEmpresa.Telefone, font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(new string('=', 47), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 30f;
            e.Graphics.DrawString("ABERTURA DE TURNO", font, Brushes.Black, leftMargin + 125f, yPos, stringFormat);
            yPos += 30f;
            e.Graphics.DrawString("TERMINAL : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString("OPERADOR : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString(), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString("DATA.... : " + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString("HORA.....: " + UTEIS.UteisForms.HoraServidor().ToString().Substring(0, 8), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(new string('=', 47), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 30f;
            e.Graphics.DrawString("VALOR : " + FundoCaixaValor.ToString(), font, Brushes.Black, leftMargin + 125f, yPos, stringFormat);
            yPos += 20f;
            e.Graphics.DrawString("Observacao: " + txtObservacao.Text, font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 20f;
            e.Graphics.DrawString(new string('=', 47), font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            yPos += 100f;
            e.Graphics.DrawString("________________________________________", font3, Brushes.Black, leftMargin + 125f, yPos, stringFormat);
            yPos += 20f;
            e.Graphics.DrawString("VISTO DO CAIXA", font3, Brushes.Black, leftMargin + 125f, yPos, stringFormat);
            yPos += 60f;
            e.Graphics.DrawString("________________________________________", font3, Brushes.Black, leftMargin + 125f, yPos, stringFormat);
            yPos += 20f;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", font3, Brushes.Black, leftMargin + 125f, yPos, stringFormat);
            // Prints AvancaLinhas dot lines at the bottom of the receipt; zero or negative prints
            // none.
            for (int i = 0; i < POJOS.ConfigFrenteCaixa.AvancaLinhas; i++) {
                yPos += 20f;
                e.Graphics.DrawString(".", font3, Brushes.Black, leftMargin + 4f, yPos, new StringFormat());
            }

            // Always a single page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Print raises PrintPage on the printer named in ImpressoraPadrao.
        /// </summary>
        private void ImprimeFechamento() {
            oPrintDocument.PrintPage += pdRelatorios_PrintPage;
            oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
            oPrintDocument.Print();
        }

        /// <summary>
        /// The button path skips supervisor login: the operator's own id is used as supervisor
        /// before abreTurno runs.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e) {
            bool result = FrmMensagem.Pergunta("Deseja realmente abrir o turno " + lblTurno.Text + "?", "Confirmacao");

            if (result == true) {
                IdSupervisor = POJOS.ConfigFrenteCaixa.IdOperador;
                abreTurno();
            }
        }

        /// <summary>
        /// Only components is disposed here; the base Form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The float box starts at "0,00" and hidden. KeyPreview routes keys to
        /// FrmAberturaTurno_KeyDown first, and ControlBox is off, so Escape or the flow's Close
        /// calls are the ways out.
        /// </summary>
        private void InitializeComponent() {
            lblTitulo = new Label();
            lblTerminalCaption = new Label();
            lblTerminal = new Label();
            lblDataCaption = new Label();
            lblDataMovimentacao = new Label();
            lblHoraCaption = new Label();
            lblHoraAbertura = new Label();
            lblTurnoCaption = new Label();
            lblTurno = new Label();
            lblFundoCaption = new Label();
            txtFundoCaixa = new TextBox();
            lblObsCaption = new Label();
            txtObservacao = new RichTextBox();
            lblOperadorCaption = new Label();
            txtLoginOperador = new TextBox();
            lblSupervisorCaption = new Label();
            txtLoginSupervisor = new ComboBox();
            lblSenhaCaption = new Label();
            txtSenhaSupervisor = new TextBox();
            btnConfirmar = new Button();
            SuspendLayout();

            lblTitulo.BackColor = Color.FromArgb(0, 120, 215);
            lblTitulo.Dock = DockStyle.Top;
            lblTitulo.Font = new Font("Segoe UI", 18f, FontStyle.Bold);
            lblTitulo.ForeColor = Color.White;
            lblTitulo.Location = new Point(0, 0);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new Size(800, 60);
            lblTitulo.TabIndex = 0;
            lblTitulo.Text = "ABERTURA DE TURNO";
            lblTitulo.TextAlign = ContentAlignment.MiddleCenter;

            lblTerminalCaption.AutoSize = true;
            lblTerminalCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblTerminalCaption.Location = new Point(30, 80);
            lblTerminalCaption.Name = "lblTerminalCaption";
            lblTerminalCaption.Size = new Size(100, 25);
            lblTerminalCaption.TabIndex = 1;
            lblTerminalCaption.Text = "Terminal:";

            lblTerminal.AutoSize = true;
            lblTerminal.Font = new Font("Segoe UI", 14f);
            lblTerminal.ForeColor = Color.FromArgb(0, 120, 215);
            lblTerminal.Location = new Point(140, 80);
            lblTerminal.Name = "lblTerminal";
            lblTerminal.Size = new Size(30, 25);
            lblTerminal.TabIndex = 2;
            lblTerminal.Text = "0";

            lblDataCaption.AutoSize = true;
            lblDataCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblDataCaption.Location = new Point(300, 80);
            lblDataCaption.Name = "lblDataCaption";
            lblDataCaption.Size = new Size(60, 25);
            lblDataCaption.TabIndex = 3;
            lblDataCaption.Text = "Data:";

            lblDataMovimentacao.AutoSize = true;
            lblDataMovimentacao.Font = new Font("Segoe UI", 14f);
            lblDataMovimentacao.ForeColor = Color.FromArgb(0, 120, 215);
            lblDataMovimentacao.Location = new Point(370, 80);
            lblDataMovimentacao.Name = "lblDataMovimentacao";
            lblDataMovimentacao.Size = new Size(100, 25);
            lblDataMovimentacao.TabIndex = 4;
            lblDataMovimentacao.Text = "00/00/0000";

            lblHoraCaption.AutoSize = true;
            lblHoraCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblHoraCaption.Location = new Point(30, 115);
            lblHoraCaption.Name = "lblHoraCaption";
            lblHoraCaption.Size = new Size(60, 25);
            lblHoraCaption.TabIndex = 5;
            lblHoraCaption.Text = "Hora:";

            lblHoraAbertura.AutoSize = true;
            lblHoraAbertura.Font = new Font("Segoe UI", 14f);
            lblHoraAbertura.ForeColor = Color.FromArgb(0, 120, 215);
            lblHoraAbertura.Location = new Point(140, 115);
            lblHoraAbertura.Name = "lblHoraAbertura";
            lblHoraAbertura.Size = new Size(80, 25);
            lblHoraAbertura.TabIndex = 6;
            lblHoraAbertura.Text = "00:00:00";

            lblTurnoCaption.AutoSize = true;
            lblTurnoCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblTurnoCaption.Location = new Point(300, 115);
            lblTurnoCaption.Name = "lblTurnoCaption";
            lblTurnoCaption.Size = new Size(70, 25);
            lblTurnoCaption.TabIndex = 7;
            lblTurnoCaption.Text = "Turno:";

            lblTurno.AutoSize = true;
            lblTurno.Font = new Font("Segoe UI", 14f);
            lblTurno.ForeColor = Color.FromArgb(0, 120, 215);
            lblTurno.Location = new Point(380, 115);
            lblTurno.Name = "lblTurno";
            lblTurno.Size = new Size(30, 25);
            lblTurno.TabIndex = 8;
            lblTurno.Text = "0";

            lblFundoCaption.AutoSize = true;
            lblFundoCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblFundoCaption.Location = new Point(30, 165);
            lblFundoCaption.Name = "lblFundoCaption";
            lblFundoCaption.Size = new Size(160, 25);
            lblFundoCaption.TabIndex = 9;
            lblFundoCaption.Text = "Fundo de Caixa:";

            txtFundoCaixa.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
            txtFundoCaixa.Location = new Point(200, 160);
            txtFundoCaixa.Name = "txtFundoCaixa";
            txtFundoCaixa.Size = new Size(200, 36);
            txtFundoCaixa.TabIndex = 0;
            txtFundoCaixa.Text = "0,00";
            txtFundoCaixa.TextAlign = HorizontalAlignment.Right;
            txtFundoCaixa.Visible = false;
            txtFundoCaixa.KeyDown += txtFundoCaixa_KeyDown;

            lblObsCaption.AutoSize = true;
            lblObsCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblObsCaption.Location = new Point(30, 215);
            lblObsCaption.Name = "lblObsCaption";
            lblObsCaption.Size = new Size(120, 25);
            lblObsCaption.TabIndex = 11;
            lblObsCaption.Text = "Observacao:";

            txtObservacao.Font = new Font("Segoe UI", 14f);
            txtObservacao.Location = new Point(30, 245);
            txtObservacao.Name = "txtObservacao";
            txtObservacao.Size = new Size(740, 70);
            txtObservacao.TabIndex = 1;
            txtObservacao.Text = "";
            txtObservacao.KeyDown += txtObservacao_KeyDown;

            lblOperadorCaption.AutoSize = true;
            lblOperadorCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblOperadorCaption.Location = new Point(30, 335);
            lblOperadorCaption.Name = "lblOperadorCaption";
            lblOperadorCaption.Size = new Size(110, 25);
            lblOperadorCaption.TabIndex = 13;
            lblOperadorCaption.Text = "Operador:";

            txtLoginOperador.Font = new Font("Segoe UI", 14f);
            txtLoginOperador.Location = new Point(150, 330);
            txtLoginOperador.Name = "txtLoginOperador";
            txtLoginOperador.ReadOnly = true;
            txtLoginOperador.Size = new Size(300, 32);
            txtLoginOperador.TabIndex = 14;
            txtLoginOperador.TabStop = false;

            lblSupervisorCaption.AutoSize = true;
            lblSupervisorCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblSupervisorCaption.Location = new Point(30, 385);
            lblSupervisorCaption.Name = "lblSupervisorCaption";
            lblSupervisorCaption.Size = new Size(120, 25);
            lblSupervisorCaption.TabIndex = 15;
            lblSupervisorCaption.Text = "Supervisor:";

            txtLoginSupervisor.FlatStyle = FlatStyle.Flat;
            txtLoginSupervisor.Font = new Font("Segoe UI", 14f);
            txtLoginSupervisor.FormattingEnabled = true;
            txtLoginSupervisor.Location = new Point(150, 380);
            txtLoginSupervisor.Name = "txtLoginSupervisor";
            txtLoginSupervisor.Size = new Size(300, 33);
            txtLoginSupervisor.TabIndex = 2;
            txtLoginSupervisor.KeyDown += txtLoginSupervisor_KeyDown;

            lblSenhaCaption.AutoSize = true;
            lblSenhaCaption.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblSenhaCaption.Location = new Point(30, 435);
            lblSenhaCaption.Name = "lblSenhaCaption";
            lblSenhaCaption.Size = new Size(80, 25);
            lblSenhaCaption.TabIndex = 17;
            lblSenhaCaption.Text = "Senha:";

            txtSenhaSupervisor.Font = new Font("Segoe UI", 14f);
            txtSenhaSupervisor.Location = new Point(150, 430);
            txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            txtSenhaSupervisor.PasswordChar = '*';
            txtSenhaSupervisor.Size = new Size(300, 32);
            txtSenhaSupervisor.TabIndex = 3;
            txtSenhaSupervisor.KeyDown += txtSenhaSupervisor_KeyDown;

            btnConfirmar.BackColor = Color.FromArgb(0, 120, 215);
            btnConfirmar.FlatAppearance.BorderSize = 0;
            btnConfirmar.FlatStyle = FlatStyle.Flat;
            btnConfirmar.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
            btnConfirmar.ForeColor = Color.White;
            btnConfirmar.Location = new Point(530, 400);
            btnConfirmar.Name = "btnConfirmar";
            btnConfirmar.Size = new Size(240, 60);
            btnConfirmar.TabIndex = 4;
            btnConfirmar.Text = "CONFIRMAR";
            btnConfirmar.UseVisualStyleBackColor = false;
            btnConfirmar.Click += btnConfirmar_Click;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(800, 500);
            ControlBox = false;
            Controls.Add(btnConfirmar);
            Controls.Add(txtSenhaSupervisor);
            Controls.Add(lblSenhaCaption);
            Controls.Add(txtLoginSupervisor);
            Controls.Add(lblSupervisorCaption);
            Controls.Add(txtLoginOperador);
            Controls.Add(lblOperadorCaption);
            Controls.Add(txtObservacao);
            Controls.Add(lblObsCaption);
            Controls.Add(txtFundoCaixa);
            Controls.Add(lblFundoCaption);
            Controls.Add(lblTurno);
            Controls.Add(lblTurnoCaption);
            Controls.Add(lblHoraAbertura);
            Controls.Add(lblHoraCaption);
            Controls.Add(lblDataMovimentacao);
            Controls.Add(lblDataCaption);
            Controls.Add(lblTerminal);
            Controls.Add(lblTerminalCaption);
            Controls.Add(lblTitulo);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            KeyPreview = true;
            Name = "FrmAberturaTurno";
            StartPosition = FormStartPosition.CenterScreen;
            Load += FrmAberturaTurno_Load;
            KeyDown += FrmAberturaTurno_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
