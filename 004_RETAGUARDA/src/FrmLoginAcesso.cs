/*
 * The Load handler reads the default company from config.xml, loads that company's settings and
 * fills the company and user combos. Confirm checks the company, the user and the password, in
 * that order. On the first login of the process it loads the chosen company, runs the database
 * migrations, reads the last backup time and starts the ACBr libraries; it then shows FrmSplash
 * and hides itself. On a login after log-off it only switches the user and hides again. Session
 * data lives in the static ConfigRetaguarda and ConfigFrenteCaixa fields, not in this form.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace RETAGUARDA
{
    /// <summary>
    /// The back office login: company, user and password (checked through Criptografia against the
    /// login table). It stays open, hidden, while FrmPrincipal runs; FrmPrincipal shows it again on
    /// log-off (ConfigRetaguarda.logOff), and a new login then only changes the session's user.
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

        LoginAcessoBll bll = new LoginAcessoBll();
        /// <summary>
        /// The file sits beside the executable, and other programs' elements may share it.
        /// </summary>
        private string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        private string ArquivoMensagem = Application.StartupPath + @"\LogAcesso.txt";
        /// <summary>
        /// This is the company used when config.xml is missing or unreadable. It is also the value
        /// written into a new file.
        /// </summary>
        private int EmpresaIdPadrao = 1;

        public FrmLoginAcesso()
        {
            InitializeComponent();
            ConexaoSql.SetarConexao = "1";
        }

        private void FrmLoginAcesso_Load(object sender, EventArgs e)
        {
            ConfigFrenteCaixa.Modulo = "RETAGUARDA";
            ConfigRetaguarda.nome_projeto = "RETAGUARDA";
            ConfiguracaoSistema.nome_sistema = "Retaguarda";
            // This runs before CarregaDadosEmpresa so that EmpresaIdPadrao already holds the value
            // from the file.
            carregaArquivoIni();
            lbl_versao.Text = UteisForms.RetornaVersaoSistema();
            try
            {
                bll.CarregaDadosEmpresa(EmpresaIdPadrao);
                UteisForms.ConfiguracoesSistema();
                // With exibir_fantasia_login "S" the trade name is shown, otherwise the legal
                // name. Either way each entry reads as "id-name", for example "2-...".
                string campo = ConfiguracaoSistema.exibir_fantasia_login == "S" ? "nome_empresa" : "razao_social";
                // Inactive companies are hidden only when there is more than one. A lone company
                // is listed even if it is inactive, so the combo is never empty for that reason.
                string whereEmpresa = bll.TotaldeEmpresas() > 1 ? " WHERE inativa = 'N'" : "";
                txtEmpresa = UteisForms.carregaCombo("SELECT empresa_id , cast(empresa_id as varchar(5)) + '-' + " + campo + " as " + campo + " FROM empresa (nolock) " + whereEmpresa, txtEmpresa, "empresa_id", campo);
                txtLogin = UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' ORDER BY nome_login ", txtLogin, "login_id", "nome_login");
                txtLogin.SelectedIndex = -1;
                // If the default company is not in the list, SelectedValue stays null and Confirm
                // rejects the login.
                txtEmpresa.SelectedValue = EmpresaIdPadrao;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmLoginAcesso_VisibleChanged(object sender, EventArgs e)
        {
            // Shown again by FrmPrincipal on log-off: the company stays, the user is asked anew.
            if (Visible && ConfigRetaguarda.logOff)
            {
                // The company combo is disabled because the session's company cannot change while
                // FrmPrincipal stays open.
                txtEmpresa.Enabled = false;
                txtLogin.Text = "";
                txtSenha.Clear();
                Activate();
                txtLogin.Focus();
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (txtEmpresa.SelectedValue == null)
            {
                MessageBox.Show("Necessário existir uma empresa.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtEmpresa.Focus();
                return;
            }
            if (!UteisForms.VerificaUsuarioComboBox(txtLogin, txtLogin.Text))
            {
                MessageBox.Show("Usuário Inválido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtLogin.Focus();
                return;
            }
            if (txtSenha.Text == "")
            {
                MessageBox.Show("Necessário existir uma senha.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSenha.Focus();
                return;
            }
            // VerificaSenha shows its own message, so the click only has to stop here.
            if (!VerificaSenha(txtLogin.Text, txtSenha.Text))
                return;

            try
            {
                // The steps follow the same order as Load: the company data is loaded and
                // IdEmpresa is set, then ConfiguracoesSistema runs.
                int empresa = Convert.ToInt32(txtEmpresa.SelectedValue);
                bll.CarregaDadosEmpresa(empresa);
                ConfigRetaguarda.IdEmpresa = empresa;
                UteisForms.ConfiguracoesSistema();
                UteisForms.ArquivoLog(ArquivoMensagem, "Login : " + txtLogin.Text + " Empresa " + empresa);

                // The log-off path skips the migrations, the backup lookup, ACBr and the splash,
                // which ran on the first login.
                if (ConfigRetaguarda.logOff)
                {
                    // FrmPrincipal is still open; it goes on with the user who just logged in.
                    ConfigRetaguarda.logOff = false;
                    UteisForms.auditoria(ConfigRetaguarda.IdUsuario, "Sistema", "Usuário entrou no sistema. Estação:" + Environment.MachineName, "FrmPrincipal");
                    Visible = false;
                    return;
                }

                // Migrations run only on the first login of the process, before this session reads
                // the backup record.
                AtualizaBanco(empresa);
                using (SqlConnection Conexao = new ConexaoSql().Open())
                {
                    POJOS.ConfiguracaoSistema backup = new ConfiguracaoSistemaDAO(Conexao).LocalizarRegistro("data_hora_ultimo_backup", empresa);
                    // When there is no backup record the value is "", which is the case
                    // FrmPrincipal warns about.
                    ConfigRetaguarda.DataHoraUltimoBackup = backup == null ? "" : backup.ValorParametro.Trim();
                }

                ACBrConfig.CarregaLibsImpressao.IniciliaLibs();
                new ACBrConfig.UteisNFeAcbr().CarregaConfig();

                FrmSplash splash = new FrmSplash();
                splash.Show();
                txtSenha.Clear();
                // The form hides instead of closing because it is the form passed to
                // Application.Run. Closing it would end the program.
                Visible = false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool VerificaSenha(string Login, string Senha)
        {
            try
            {
                LoginPessoa pessoaPojo = bll.VerificaSenha(Login, Senha);
                // A login that is not found gives null. Otherwise the stored password is decrypted
                // and compared exactly, so case matters.
                if (pessoaPojo == null || Criptografia.DescriptografaTexto(pessoaPojo.Senha.ToString()) != Senha)
                {
                    MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtSenha.Focus();
                    return false;
                }
                // The user is written to both the back-office and the front-till session fields,
                // because modules shared with the till read the latter.
                ConfigRetaguarda.IdUsuario = pessoaPojo.IdPessoa;
                ConfigRetaguarda.NomeUsuario = pessoaPojo.NomePessoa;
                ConfigRetaguarda.IdLogin = pessoaPojo.IdLogin;
                ConfigRetaguarda.SenhaUsuario = Senha;
                ConfigFrenteCaixa.IdOperador = pessoaPojo.IdPessoa;
                ConfigFrenteCaixa.NomeOperador = pessoaPojo.NomePessoa;
                ConfigFrenteCaixa.IdLogin = pessoaPojo.IdLogin;
            }
            catch (Exception er)
            {
                // Failures such as a decryption error are shown and count as a rejected password.
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the start-up migrations (UteisDB) when the program's version is newer than the one
        /// recorded in datahoraatualizacaoretaguarda, then records it.
        /// </summary>
        private void AtualizaBanco(int empresa)
        {
            // The version's dots are removed to make a number. For example, "2.4.10" becomes 2410:
            // a stored 2409 triggers the migrations, while a stored 2410 returns at the check
            // below.
            string versaoSistema = (ConfiguracaoSistema.versao_sistema ?? "").Replace(".", "").Trim();
            if (!UteisForms.IsNumeric(versaoSistema))
                versaoSistema = UteisForms.RetornaVersaoSistema().Replace(".", "");
            int NovaVersao = Convert.ToInt32(versaoSistema);
            int versao = 0;
            POJOS.ConfiguracaoSistema registro;
            using (SqlConnection Conexao = new ConexaoSql().Open())
                registro = new ConfiguracaoSistemaDAO(Conexao).LocalizarRegistro("datahoraatualizacaoretaguarda", empresa);
            // A stored value that is not numeric leaves versao at 0, so UteisDB gets 0 as the last
            // applied version.
            if (registro != null && UteisForms.IsNumeric(registro.ValorParametro))
                versao = Convert.ToInt32(registro.ValorParametro);
            // When there is no record at all, the migrations always run.
            if (registro != null && NovaVersao <= versao)
                return;

            UteisForms.ArquivoLog(ArquivoMensagem, "AtualizaBanco : versao " + versao + " -> " + NovaVersao);
            Cursor = Cursors.WaitCursor;
            // Each migration step receives the previously recorded version. Duplicate values are
            // deleted after both the schema step and the record step.
            UteisDB.CriarTabela_Campo("Retaguarda", versao);
            UteisDB.DeletaValoresDuplicados();
            UteisDB.ExecutarInsert_Update_Registros("Retaguarda", versao);
            UteisDB.DeletaValoresDuplicados();
            bll.CarregaDadosEmpresa(empresa);
            if (bll.TotaldeEmpresas() > 1)
                UteisForms.ConfiguracoesSistemaSincronizarEmpresas();
            UteisForms.ConfiguracoesSistema();
            Cursor = Cursors.Default;

            // The new version is written only after every step has finished. A step that throws
            // reaches btnConfirmar_Click's catch, nothing is recorded, and the migration runs
            // again at the next login.
            POJOS.ConfiguracaoSistema atual = new POJOS.ConfiguracaoSistema { Parametro = "datahoraatualizacaoretaguarda", ValorParametro = NovaVersao.ToString(), IdEmpresa = empresa };
            using (SqlConnection Conexao = new ConexaoSql().Open())
            {
                // The record is inserted on the first migration and updated on later ones.
                if (registro == null)
                    new ConfiguracaoSistemaDAO(Conexao).InserirRegistro(atual, null);
                else
                    new ConfiguracaoSistemaDAO(Conexao).Atualizar(atual);
            }
        }

        private void carregaArquivoIni()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Loading resolves no external resources, such as DTDs, that the file might
                // reference.
                doc.XmlResolver = null;
                doc.Load(ArquivoConfigXML);
                // Read by name: the programs beside this one keep their own elements in the same file.
                EmpresaIdPadrao = Convert.ToInt32(doc.SelectSingleNode("Config/empresa_id").InnerText);
            }
            catch (Exception)
            {
                // Any failure here leads to a new file holding the current EmpresaIdPadrao: a
                // missing file, a missing element or a value that is not numeric.
                criarArquivoConfig(EmpresaIdPadrao);
            }
        }

        private void criarArquivoConfig(int empresa)
        {
            try
            {
                // Disposing the writer flushes and closes the file. A write failure is only
                // logged, and the default company is still used.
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
                UteisForms.ArquivoLog(ArquivoMensagem, "criarArquivoConfig : " + er.Message);
            }
        }

        private void txtLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtSenha.Focus();
        }

        private void txtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box confirms, just as the button does.
            if (e.KeyCode == Keys.Enter)
                btnConfirmar_Click(null, null);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // During a log-off, Sair hides the form again and FrmPrincipal keeps running.
            // Otherwise Sair ends the whole program.
            if (ConfigRetaguarda.logOff)
                Visible = false;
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
        /// txtEmpresa is a DropDownList, so only listed companies can be chosen. txtLogin keeps the
        /// editable style so a name can be typed; Confirm checks it.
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
            this.Text = "Retaguarda - Login";
            this.Load += new EventHandler(this.FrmLoginAcesso_Load);
            this.VisibleChanged += new EventHandler(this.FrmLoginAcesso_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
