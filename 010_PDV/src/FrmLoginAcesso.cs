/*
 * On Load the form reads the default company from config.xml, loads that company and the system
 * settings, and fills the company and active-user combos. Confirm then checks company, user and
 * password, and only when starting the program the station, in that order; it stops at the first
 * failure with a message. The password check writes the operator's id, name and login into both
 * ConfigRetaguarda and ConfigFrenteCaixa before the station is checked. On success at startup the
 * form hides instead of closing, because it is the main form passed to Application.Run.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace PDV
{
    /// <summary>
    /// The PDV login (pre-sale, quote, service order): company, user and password, checked through
    /// Criptografia against the login table as the other logins do; the station must be a PDV
    /// terminal (tipo_terminal 0) of the company, whose configuration UteisNFCe loads into
    /// ConfigFrenteCaixa. FrmLoginAcesso(false) starts the program and opens FrmPrincipal;
    /// FrmPrincipal opens FrmLoginAcesso(true) as a dialog on log-off, which only changes the
    /// session's operator and closes.
    /// </summary>
    public class FrmLoginAcesso : Form
    {
        private System.ComponentModel.IContainer components;
        private ComboBox txtEmpresa;
        private ComboBox txtLogin;
        private TextBox txtSenha;
        private Button btnConfirmar;
        private Button btnSair;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lbl_versao;

        /// <summary>
        /// Shared by Load and Confirm for loading companies, counting them and looking up the
        /// password.
        /// </summary>
        LoginAcessoBll bll = new LoginAcessoBll();
        /// <summary>
        /// config.xml beside the executable; read by carregaArquivoIni and recreated by
        /// criarArquivoConfig when it can't be read.
        /// </summary>
        private string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        /// <summary>
        /// Log of each successful password check and of failures to write config.xml.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + @"\LogAcesso.txt";
        /// <summary>
        /// Stays 1 unless config.xml holds a readable Config/empresa_id.
        /// </summary>
        private int EmpresaIdPadrao = 1;
        /// <summary>
        /// verificaEstacao accepts only terminals of this type.
        /// </summary>
        private const int TipoTerminalPDV = 0;
        /// <summary>
        /// False when the form starts the program, true when it is a log-off dialog over
        /// FrmPrincipal; it decides the company preset, where Confirm ends and what Sair does.
        /// </summary>
        private bool _Logoff;

        public FrmLoginAcesso(bool Logoff)
        {
            InitializeComponent();
            ConexaoSql.SetarConexao = "1";
            _Logoff = Logoff;
        }

        private void FrmLoginAcesso_Load(object sender, EventArgs e)
        {
            ConfigFrenteCaixa.Modulo = "PDV";
            ConfiguracaoSistema.nome_sistema = "PDV";
            // Must run before CarregaDadosEmpresa below, which uses the EmpresaIdPadrao this
            // reads.
            carregaArquivoIni();
            lbl_versao.Text = UteisForms.RetornaVersaoSistema();
            try
            {
                bll.CarregaDadosEmpresa(EmpresaIdPadrao);
                UteisForms.ConfiguracoesSistema();
                // Shows the trade name when exibir_fantasia_login is "S", else the legal name; the
                // alias keeps that column name, which the combo then displays.
                string campo = ConfiguracaoSistema.exibir_fantasia_login == "S" ? "nome_empresa" : "razao_social";
                // Inactive companies are hidden only when there is more than one company, so a
                // lone company always appears.
                string whereEmpresa = bll.TotaldeEmpresas() > 1 ? " WHERE inativa = 'N'" : "";
                // Each item reads as the id, a hyphen and the name, e.g. 3-<name>, with empresa_id
                // as the value.
                txtEmpresa = UteisForms.carregaCombo("SELECT empresa_id , cast(empresa_id as varchar(5)) + '-' + " + campo + " as " + campo + " FROM empresa (nolock) " + whereEmpresa, txtEmpresa, "empresa_id", campo);
                txtLogin = UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' ORDER BY nome_login ", txtLogin, "login_id", "nome_login");
                // No user is preselected, so the operator must pick or type one.
                txtLogin.SelectedIndex = -1;
                // Startup selects the company from config.xml; log-off selects the session's
                // company.
                txtEmpresa.SelectedValue = _Logoff ? UteisEmpresa.IdEmpresa : EmpresaIdPadrao;
                // On log-off the company of the open session stays.
                txtEmpresa.Enabled = !_Logoff;
            }
            catch (Exception er)
            {
                // A load failure is only reported; the form stays open with whatever the combos
                // hold.
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Checks run in this order, and each failure returns with focus on the field to
            // correct.
            if (txtEmpresa.SelectedValue == null)
            {
                MessageBox.Show("Necessário existir uma empresa.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtEmpresa.Focus();
                return;
            }
            // txtLogin accepts typing, so the typed text is checked by
            // UteisForms.VerificaUsuarioComboBox before any password lookup.
            if (!UteisForms.VerificaUsuarioComboBox(txtLogin, txtLogin.Text))
            {
                MessageBox.Show("Usuário Inválido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtLogin.Focus();
                return;
            }
            // An empty password is refused before any database access.
            if (txtSenha.Text == "")
            {
                MessageBox.Show("Necessário existir uma senha.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSenha.Focus();
                return;
            }
            // VerificaSenha shows its own message; on success it has already set the session's
            // operator.
            if (!VerificaSenha(txtLogin.Text, txtSenha.Text))
                return;

            try
            {
                int empresa = Convert.ToInt32(txtEmpresa.SelectedValue);
                // Logged in both modes, before they split.
                UteisForms.ArquivoLog(ArquivoMensagem, "Login : " + txtLogin.Text + " Empresa " + empresa);
                if (_Logoff)
                {
                    // FrmPrincipal is still open; it reloads the session for the operator who just logged in.
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // The chosen company, which may differ from the default loaded on Load, replaces
                // it along with the system settings before the station check.
                bll.CarregaDadosEmpresa(empresa);
                ConfigRetaguarda.IdEmpresa = empresa;
                UteisForms.ConfiguracoesSistema();
                // An unregistered station returns here with the operator already set by
                // VerificaSenha, and the form stays open for another try.
                if (!verificaEstacao(Environment.MachineName, empresa))
                    return;
                ConfigFrenteCaixa.Modulo = "PDV";
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;

                // Printing libraries are initialised and the ACBr configuration loaded only after
                // the station configuration is in place.
                ACBrConfig.CarregaLibsImpressao.IniciliaLibs();
                new ACBrConfig.UteisNFeAcbr().CarregaConfig();

                FrmPrincipal principal = new FrmPrincipal();
                principal.Show();
                txtSenha.Clear();
                // Hidden, not closed: this is the form Application.Run was given, and closing it
                // would end the message loop and the program.
                Visible = false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the login record, decrypts its stored password with Criptografia and compares it
        /// with the typed text exactly, case included; a missing record and a mismatch give the
        /// same message. On a match it copies the person id, name and login id into both
        /// configuration holders.
        /// </summary>
        private bool VerificaSenha(string Login, string Senha)
        {
            try
            {
                LoginPessoa pessoaPojo = bll.VerificaSenha(Login, Senha);
                if (pessoaPojo == null || Criptografia.DescriptografaTexto(pessoaPojo.Senha.ToString()) != Senha)
                {
                    MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtSenha.Focus();
                    return false;
                }
                ConfigRetaguarda.IdUsuario = pessoaPojo.IdPessoa;
                ConfigRetaguarda.NomeUsuario = pessoaPojo.NomePessoa;
                ConfigRetaguarda.IdLogin = pessoaPojo.IdLogin;
                ConfigFrenteCaixa.IdOperador = pessoaPojo.IdPessoa;
                ConfigFrenteCaixa.NomeOperador = pessoaPojo.NomePessoa;
                ConfigFrenteCaixa.IdLogin = pessoaPojo.IdLogin;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A database error counts as a failed login.
                return false;
            }
            return true;
        }

        /// <summary>
        /// The station must be registered as a PDV terminal of the company; its configuration
        /// (pre-sale invoice issuing, TEF...) goes into ConfigFrenteCaixa.
        /// </summary>
        private bool verificaEstacao(string NomeEstacao, int empresa)
        {
            try
            {
                Terminal pojoTerminal;
                // The connection is opened only for the lookup and closed by the using before the
                // terminal configuration is loaded.
                using (SqlConnection Conexao = new ConexaoSql().Open())
                    pojoTerminal = new TerminalDAO(Conexao).LocalizaEstacao(NomeEstacao, TipoTerminalPDV, empresa);
                if (pojoTerminal == null)
                {
                    MessageBox.Show("Estação : " + NomeEstacao + " não Cadastrada.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                ConfigFrenteCaixa.IdTerminal = pojoTerminal.terminal_id;
                ConfigFrenteCaixa.TipoTerminal = pojoTerminal.tipo_terminal;
                UteisNFCe.carregaTerminalConfiguracao(pojoTerminal.terminal_id);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any failure, whether a missing file, a missing element or a non-number, falls to
        /// criarArquivoConfig. That writes a new file holding only Config/empresa_id with the
        /// current default, which is 1 since Convert throws before assigning.
        /// </summary>
        private void carregaArquivoIni()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(ArquivoConfigXML);
                // Read by name: the programs beside this one keep their own elements in the same file.
                EmpresaIdPadrao = Convert.ToInt32(doc.SelectSingleNode("Config/empresa_id").InnerText);
            }
            catch (Exception)
            {
                criarArquivoConfig(EmpresaIdPadrao);
            }
        }

        private void criarArquivoConfig(int empresa)
        {
            try
            {
                using (XmlTextWriter arquivoConfig = new XmlTextWriter(ArquivoConfigXML, null))
                {
                    arquivoConfig.WriteStartDocument();
                    arquivoConfig.WriteStartElement("Config");
                    arquivoConfig.WriteElementString("empresa_id", empresa.ToString());
                    arquivoConfig.WriteEndElement();
                }
            }
            catch (Exception er)
            {
                // A write failure is only logged; login goes on with the default held in memory.
                UteisForms.ArquivoLog(ArquivoMensagem, "criarArquivoConfig : " + er.Message);
            }
        }

        private void txtLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves from the user box to the password.
            if (e.KeyCode == Keys.Enter)
                txtSenha.Focus();
        }

        private void txtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password runs the Confirm handler directly; it uses neither argument.
            if (e.KeyCode == Keys.Enter)
                btnConfirmar_Click(null, null);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // In log-off mode only this dialog closes and FrmPrincipal keeps running; at startup
            // the whole application exits.
            if (_Logoff)
                Close();
            else
                Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls by hand: the company combo is a drop-down list, so only loaded
        /// companies can be chosen, while the user combo accepts typing. The Load, key and click
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEmpresa = new ComboBox();
            this.txtLogin = new ComboBox();
            this.txtSenha = new TextBox();
            this.btnConfirmar = new Button();
            this.btnSair = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.lbl_versao = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Text = "Empresa";
            this.txtEmpresa.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtEmpresa.Location = new Point(90, 20);
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Size = new Size(220, 21);
            this.txtEmpresa.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 58);
            this.label2.Text = "Login";
            this.txtLogin.Location = new Point(90, 55);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(220, 21);
            this.txtLogin.TabIndex = 1;
            this.txtLogin.KeyDown += new KeyEventHandler(this.txtLogin_KeyDown);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 93);
            this.label3.Text = "Senha";
            this.txtSenha.Location = new Point(90, 90);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(220, 20);
            this.txtSenha.TabIndex = 2;
            this.txtSenha.KeyDown += new KeyEventHandler(this.txtSenha_KeyDown);
            this.btnConfirmar.Location = new Point(90, 125);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new Size(105, 25);
            this.btnConfirmar.TabIndex = 3;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.btnSair.Location = new Point(205, 125);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(105, 25);
            this.btnSair.TabIndex = 4;
            this.btnSair.Text = "Sair";
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.lbl_versao.AutoSize = true;
            this.lbl_versao.Location = new Point(20, 165);
            this.lbl_versao.Name = "lbl_versao";
            this.lbl_versao.Text = "Versao";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 190);
            this.Controls.AddRange(new Control[] { this.label1, this.txtEmpresa, this.label2, this.txtLogin, this.label3, this.txtSenha, this.btnConfirmar, this.btnSair, this.lbl_versao });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLoginAcesso";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PDV - Acesso";
            this.Load += new EventHandler(this.FrmLoginAcesso_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
