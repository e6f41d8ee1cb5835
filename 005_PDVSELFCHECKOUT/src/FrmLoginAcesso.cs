/*
 * Runs the self-checkout login window. On load it reads config.xml by position (recreating it once
 * if reading fails), picks the server or the local database, starts the update check on a
 * background task, and fills the company and user combos. Pressing Iniciar either signs in
 * automatically with the login id from the config, when one is set and the form is not in logoff
 * mode, or checks the typed company, user and password against the database. Both paths then find
 * the terminal for this machine name, load company and system settings, print libraries and NFe
 * configuration, and open the splash while hiding this form. All results pass through static
 * holders such as ConfigFrenteCaixa, ConexaoSql and UteisEmpresa, so each step relies on the
 * earlier ones having set them.
 */
using ACBrConfig;
using AutoUpdaterDotNET;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using FORMSSELFCHECKOUT;
using POJOS;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

namespace PDV_SELFCHECKOUT
{
    public partial class FrmLoginAcesso : Form
    {
        /// <summary>
        /// Logoff true means the form is reopened to change operator. Automatic login is skipped,
        /// the company combo is locked, and a successful login closes this form instead of showing
        /// the splash.
        /// </summary>
        public FrmLoginAcesso(bool Logoff)
        {
            InitializeComponent();
            _Logoff = Logoff;
        }

        String ArquivoRegistro = Application.StartupPath + "\\sys.dat";
        String ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        /// <summary>
        /// Every startup step appends a line to this text file through UteisForms.ArquivoLog, so it
        /// shows how far the form got when it stops midway.
        /// </summary>
        String LogInicial = Application.StartupPath + "\\LogInicial.txt"; //Caminho e nome do arquivo
        /// <summary>
        /// Connection type written to a recreated config.xml when
        /// ConfigFrenteCaixa.Tipo_ConexaoBanco is still 0. carregaArquivoIni overwrites it with the
        /// value read from the file.
        /// </summary>
        String tipoConexao_arqXML = "1";
        /// <summary>
        /// Replaced by the empresa_id element of config.xml. It drives the company filter in
        /// carregaEmpresa, the final combo selection and the automatic login.
        /// </summary>
        Int32 EmpresaIdPadrao = 1;
        /// <summary>
        /// Zero means no automatic login. A positive login_id read from config.xml makes Iniciar
        /// sign in as that login without a password, and makes the load hide the input fields.
        /// </summary>
        Int32 LoginIdPadrao = 0;
        /// <summary>
        /// "S" or "N" flag for the local database, read from the third config element and flipped
        /// by F3. Any value other than "N" lets carregaArquivoIni fall back to the local database
        /// when the server test fails.
        /// </summary>
        String localDB = "N";
        PermissaoNFEC rmPemissao = new PermissaoNFEC();
        private Boolean _Logoff;
        /// <summary>
        /// Set before the config file is recreated, so carregaArquivoIni retries only once. A
        /// second failure is swallowed and leaves the field defaults in place.
        /// </summary>
        Boolean configRecriado = false;

        private void carregaEmpresa()
        {
            // Company data for EmpresaIdPadrao and the system settings are loaded first, because
            // the filter and display column below read ConfiguracaoSistema values that these calls
            // set.
            try
            { 
                LoginAcessoBll StAcesso = new LoginAcessoBll();
                StAcesso.CarregaDadosEmpresa(EmpresaIdPadrao);

                UteisForms.ConfiguracoesSistema();

                System.Text.StringBuilder sql_filtro_todas_empresas = new System.Text.StringBuilder();
                // The list is narrowed to the active default company only when the database holds
                // more than one company, this machine is not ConexaoSql.NomeServidor, and showing
                // all companies is "N". For example, three companies on a checkout PC with "N"
                // give a single entry.
                if ((StAcesso.TotaldeEmpresas() > 1) && (Environment.MachineName != ConexaoSql.NomeServidor) && (ConfiguracaoSistema.exibir_todas_empresas_login == "N"))
                    sql_filtro_todas_empresas.Append(" AND inativa = 'N' AND empresa_id = " + EmpresaIdPadrao.ToString());

                String nomecampo = "razao_social";

                // "S" shows the trade-name column instead of the legal name. Either column is
                // bound as the display member, with empresa_id as the value.
                if (ConfiguracaoSistema.exibir_fantasia_login == "S")
                    nomecampo = "nome_empresa";

                // carregaCombo returns the filled combo, which replaces the field. Companies whose
                // bloquear_venda_nfce is anything but null or 'N' are left out.
                txtEmpresa = UteisForms.carregaCombo(" SELECT empresa_id , " + nomecampo + "  FROM empresa (nolock) WHERE  bloquear_venda_nfce is null or bloquear_venda_nfce = 'N'" + sql_filtro_todas_empresas, txtEmpresa, "empresa_id", nomecampo);
                // No company is preselected here; FrmLoginAcesso_Load sets the selection
                // afterwards.
                txtEmpresa.SelectedIndex = -1;

            }
            catch (Exception err)
            {
                // A failure only shows the message, leaving the combo empty or as far as it was
                // filled.
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        { 
            // Application.Exit closes every open form of the application, not only this one.
            Application.Exit();
        }

 

        private void FrmLoginAcesso_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys pressed in any child control reach this handler because the designer sets
            // KeyPreview on the form.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
 
            if (e.KeyCode == Keys.F2)
            {
                DateTime giveDate = DateTime.Now;
                // The configuration password is the sum of the current day, month and year as an
                // integer. It changes each day and is compared as its decimal string.
                int senha = giveDate.Day + giveDate.Month + giveDate.Year;

                string senha_input = "";

                // Builds a small modal password dialog on the spot. Enter triggers OK through
                // AcceptButton; closing the dialog any other way leaves senha_input empty.
                using (Form inputForm = new Form())
                {
                    inputForm.Width = 350;
                    inputForm.Height = 150;
                    inputForm.Text = "Configurações";
                    inputForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                    inputForm.StartPosition = FormStartPosition.CenterParent;

                    Label lblSenha = new Label() { Left = 10, Top = 10, Text = "Senha de acesso:", AutoSize = true };
                    TextBox txtSenha = new TextBox() { Left = 10, Top = 35, Width = 310, PasswordChar = '*' };
                    Button btnOk = new Button() { Text = "OK", Left = 240, Top = 70, Width = 80, DialogResult = DialogResult.OK };

                    inputForm.Controls.AddRange(new Control[] { lblSenha, txtSenha, btnOk });
                    inputForm.AcceptButton = btnOk;

                    if (inputForm.ShowDialog() == DialogResult.OK)
                    {
                        senha_input = txtSenha.Text;
                    }
                }

                // Empty input, as from a cancelled dialog, is ignored silently; any other mismatch
                // shows an error.
                if (senha_input == senha.ToString())
                {
                    // formConfiguracoes still requires the company, user and password fields and
                    // checks that password as well.
                    formConfiguracoes();
                }
                else if (senha_input != "")
                {
                    MessageBox.Show("Senha inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (e.KeyCode == Keys.F3)
            {

                // F3 toggles between the server (connection "1", type 1, pic_on shown) and the
                // local database (connection "2", type 2, pic_off shown). The change lives only in
                // the static settings and is not written to config.xml here.
                if (localDB == "S")
                {
                    localDB = "N";
                    ConexaoSql.SetarConexao = "1";
                    ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                    pic_on.Visible = true;
                    pic_off.Visible = false;
                }

                else
                {
                    this.localDB = "S";
                    ConexaoSql.SetarConexao = "2";
                    ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
                    pic_on.Visible = false;
                    pic_off.Visible = true;
                }
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Caminho automatico (sem input do usuario) com LoginIdPadrao configurado
            if (LoginIdPadrao > 0 && !_Logoff)
            {
                UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : tentando login automatico");
                if (!loginAutomatico())
                {
                    UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : login automatico falhou, exibindo tela de login");
                }
                return; // sempre sai daqui - login automatico ou tela de login manual
            }

            // Caminho manual - valida usuario no combo
            if (!UteisForms.VerificaUsuarioComboBox(txtLogin, txtLogin.Text))
            {
                MessageBox.Show("Usuário Inválido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Disabled against double clicks while the database work runs. Each early return and
            // the catch enable it again.
            btnConfirmar.Enabled = false;

            try
            {
        #region validações

                if (txtEmpresa.Text == "")
                {
                    MessageBox.Show("Selecione a Empresa", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnConfirmar.Enabled = true;
                    return;
                }

                if (txtLogin.Text == "")
                {
                    MessageBox.Show("Necessário existir um login.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnConfirmar.Enabled = true;
                    txtLogin.Focus();
                    return;
                }

                if (txtSenha.Text == "")
                {
                    MessageBox.Show("Necessário existir uma senha.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnConfirmar.Enabled = true;
                    txtSenha.Focus();
                    return;
                }
        #endregion

                // Needs a company selected so SelectedValue can be cast to int. verificaSenha
                // shows its own error and, on success, stores the operator and login ids that
                // later steps read.
                if (!verificaSenha(txtLogin.Text, txtSenha.Text, (int)txtEmpresa.SelectedValue))
                {
                    btnConfirmar.Enabled = true;
                    return;
                }

                // Sets ConfigFrenteCaixa.IdTerminal for this machine name and the selected
                // company. ConfiguracoesSistema and carregaTerminalConfiguracao below depend on
                // it.
                verificaEstacao(Environment.MachineName);

                // Fills UteisEmpresa with the selected company's data before the system settings
                // are read.
                carregaDadosEmpresa((int)txtEmpresa.SelectedValue);

                UteisForms.ConfiguracoesSistema(); // definicoes
                UteisNFCe.carregaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);
 
                // Keeps the connection on the local database when type 2 is in force, matching
                // what carregaArquivoIni or F3 chose.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    ConexaoSql.SetarConexao = "2";

                UteisForms.ArquivoLog(LogInicial, "carregaDadosEmpresa - OK");
 
                // Only the first login loads the print libraries; each stage is logged so a stop
                // can be traced in LogInicial.
                if (!_Logoff) // n for modo logoff
                {

                    CarregaLibsImpressao.IniciliaLibs(); // carrega DLLs

                    UteisForms.ArquivoLog(LogInicial, "CarregaLibsImpressao.IniciliaLibs() - OK");
                   
                    new UteisNFeAcbr().CarregaConfig(); // carrega configuracões do NFE

                    UteisForms.ArquivoLog(LogInicial, "uNFe.CarregaConfig() - OK");

                    FrmSplash frm = new FrmSplash();
                    frm.Show();
                    // The login form is hidden, not closed, once the splash is shown.
                    this.Visible = false;
                }
                else
                {
                    // In logoff mode only the NFe configuration is reloaded before the form
                    // closes; the print libraries are not loaded again.
                    new UteisNFeAcbr().CarregaConfig(); // carrega configuracões do NFE

                    this.Close();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnConfirmar.Enabled = true;
            }
        }

        void verificaEstacao(String NomeEstacao)
        {
            // Finds the terminal registered for this machine name and the selected company,
            // passing 1 as the second argument. On a match it stores the terminal id and type and
            // loads its configuration; with no match it informs the user and calls
            // Application.Exit.
            try
            {                 
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    TerminalDAO TmDAO = new TerminalDAO(Conn);
                    Terminal rmTerminal = new Terminal();

                    rmTerminal = TmDAO.LocalizaEstacao(NomeEstacao, 1, Convert.ToInt32(txtEmpresa.SelectedValue));

                   
                    if (rmTerminal != null)
                    {
                        ConfigFrenteCaixa.IdTerminal = rmTerminal.terminal_id;
                        ConfigFrenteCaixa.TipoTerminal = rmTerminal.tipo_terminal;

                        UteisNFCe.carregaTerminalConfiguracao(rmTerminal.terminal_id);
                        UteisForms.ArquivoLog(LogInicial, "verificaEstacao : Terminalid: " + ConfigFrenteCaixa.IdTerminal.ToString() + "  tipo_terminal: " + ConfigFrenteCaixa.TipoTerminal.ToString());

                    }
                    else
                    {
                        MessageBox.Show("Estação : " + NomeEstacao + " não Cadastrada.", "Informação do Sistema",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Application.Exit();
                    }
                }
            }
            catch (Exception err)
            {
                // Database errors only show the text and return, leaving IdTerminal as it was.
                MessageBox.Show(err.Message);
            }
        }

        void formConfiguracoes()
        {
            // Company data is loaded as soon as a company is chosen, before the login and password
            // checks run.
            if (txtEmpresa.Text == "")
            {
                MessageBox.Show("Empresa é campo Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                carregaDadosEmpresa((int)txtEmpresa.SelectedValue);
                if (txtLogin.Text == "")
                {
                    MessageBox.Show("Login é campo Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtSenha.Text == "")
                {
                    MessageBox.Show("Senha é campo Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (verificaSenha(txtLogin.Text, txtSenha.Text, (int)txtEmpresa.SelectedValue))
                {

                    // Permission for the "Configuracões" form is checked for the login that
                    // verificaSenha has just stored in ConfigFrenteCaixa.IdLogin. A null result
                    // opens nothing and shows nothing.
                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Configuracões", 1, ConfigFrenteCaixa.Modulo);

                    if (rmPemissao != null)
                    {
                        // A refusal ("N") opens FrmLogin so another user can authorize. Only that
                        // user's "S" opens the settings; an empty id from FrmLogin ends the flow
                        // without a message.
                        if (rmPemissao.Permitir == "N")
                        {
                            FrmLogin Obrigatorio = new FrmLogin();
                            Obrigatorio.ShowDialog();

                            if (Obrigatorio.txtIdLogin.Text != "")
                            {
                                Int32 IdUsuarioNaPermissao = Convert.ToInt32(Obrigatorio.txtIdLogin.Text);
                                rmPemissao = LoginDAO.verificaAcesso(IdUsuarioNaPermissao, "Configuracões", 1, ConfigFrenteCaixa.Modulo);

                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {
                                        chamaConfiguracoes();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }

                            }

                        }
                        else
                        {
                            chamaConfiguracoes();
                        }

                    }
                }
                   
            }
        }

        void chamaConfiguracoes()
        {
            // The settings screen opens only when the server answers. The connection is forced to
            // the server ("1") while it is open, and switched back to local ("2") afterwards if
            // the type is still 2.
            if (UteisNFCe.TestarConexao())
            {
                ConexaoSql.SetarConexao = "1";
                FrmConfiguracao frmConfiguracao = new FrmConfiguracao();
                frmConfiguracao.ShowDialog();
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    ConexaoSql.SetarConexao = "2";
            }
            else
            {
                MessageBox.Show("Não foi possivel se conectar com o Servidor. ", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void carregaDadosEmpresa(Int32 IdEmpresa)
        {
            // Opens its own connection and lets UteisEmpresa.LocalizarDados fill the data for
            // IdEmpresa. Errors are shown and not passed on, so callers go on with whatever
            // company data was there before.
            try
            {                
                ConexaoSql conex = new ConexaoSql();
                using (SqlConnection Conn = conex.Open())
                {
                    new UTEIS.UteisEmpresa(Conn).LocalizarDados(IdEmpresa);
                    conex.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        Boolean verificaSenha(String Login, String Senha, Int32 Empresa)
        {
            // Fetches the login record by name, company and password through LoginDAO, and rejects
            // a null record. A found record's stored password is decrypted and compared with the
            // password box text. A match copies operator id, name, typed password and login id
            // into ConfigFrenteCaixa. Each rejection re-enables Iniciar and shows its own message,
            // so callers only return.
            try
            {
                using(SqlConnection Conn = new ConexaoSql().Open())
                {
                    LoginDAO dao = new LoginDAO(Conn);
                    LoginPessoa rmLogin = null;

                    rmLogin = dao.verificasenha(Login, Empresa, Senha);

                    if (rmLogin != null)
                    {
                        if (Criptografia.DescriptografaTexto(rmLogin.Senha.ToString()) != txtSenha.Text)
                        {
                            btnConfirmar.Enabled = true;
                            MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtSenha.Focus();
                            return false;
                        }
                        else
                        {
                            ConfigFrenteCaixa.IdOperador = rmLogin.IdPessoa;
                            ConfigFrenteCaixa.NomeOperador = rmLogin.NomePessoa;
                            ConfigFrenteCaixa.SenhaOperador = Senha;
                            ConfigFrenteCaixa.IdLogin = rmLogin.IdLogin;
                        }

                    }
                    else
                    {
                        btnConfirmar.Enabled = true;
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }                
                
            }
            catch (Exception err)
            {
                btnConfirmar.Enabled = true;
                // After an exception the message is shown and execution falls through to the final
                // return below.
                MessageBox.Show(err.Message);
            }
            
            return true;
        }

        void carregaComboLogin()
        {
            try
            {           
                // Lists active logins that have at least one permissoes row. DISTINCT keeps each
                // login once even with many permission rows, and the list is ordered by name.
                string mySql = "select DISTINCT a.login_id, a.nome_login from login a (NOLOCK) " +
                        " inner join permissoes b (NOLOCK) on a.login_id = b.login_id " +
                        " WHERE a.inativo = 'N' " +
                        " ORDER BY a.nome_login ";

                // carregaCombo_standart returns the filled combo, which replaces the field; the
                // user count is logged to help when the list comes up empty.
                txtLogin = UteisForms.carregaCombo_standart(mySql, txtLogin, "login_id", "nome_login");
                UteisForms.ArquivoLog(LogInicial, "carregaComboLogin : Tot Usuario:" + txtLogin.Items.Count.ToString());
                txtLogin.SelectedIndex = -1;
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        void carregaArquivoIni()
        {
            // Reads config.xml by child position, not by element name: 0 connection type, 1
            // company id, 2 local_db flag, 3 station name, 4 login id. This is the same order
            // criarArquivoConfig writes. For example, children "2", "3", "N" give connection "2",
            // type 2 and EmpresaIdPadrao 3.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ArquivoConfigXML);

                // The first two children are read without checks. A missing root or child, or a
                // company id that is not a number, throws and sends control to the catch below.
                String tipoConexao = doc.SelectSingleNode("Config").ChildNodes[0].InnerText;
                this.tipoConexao_arqXML = tipoConexao;
                String empresa_id = doc.SelectSingleNode("Config").ChildNodes[1].InnerText;

                EmpresaIdPadrao = Convert.ToInt32(empresa_id);

                //1-Server ; 2-DB Local
                if (tipoConexao == "1")
                {
                    ConexaoSql.SetarConexao = "1";
                    ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                }
                else
                {
                    ConexaoSql.SetarConexao = "2";
                    ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
                }

                if (doc.SelectSingleNode("Config").ChildNodes[2] != null && doc.SelectSingleNode("Config").ChildNodes[2].InnerText != null)
                    this.localDB = doc.SelectSingleNode("Config").ChildNodes[2].InnerText;

                // With the local database allowed and the server chosen, the server is tested once
                // at startup; if it does not answer, type 2 is used.
                if (localDB != "N" && (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1))
                {
                    if (UteisNFCe.TestarConexao() == false)
                    {
                        ConexaoSql.SetarConexao = "2";
                        ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
                    }
                    else
                    {
                        ConexaoSql.SetarConexao = "1";
                        ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                    }
                }
 
                // Brings the indicator icons and ConexaoSql in line with the chosen type.
                VerificaEstadoConexao();

                if (doc.SelectSingleNode("Config").ChildNodes[3] != null)
                {
                   
                    ConfigFrenteCaixa.NomeEstacao = doc.SelectSingleNode("Config").ChildNodes[3].InnerText;    
                }

                // The login id element is optional, and empty text keeps LoginIdPadrao at 0.
                if (doc.SelectSingleNode("Config").ChildNodes.Count > 4 && doc.SelectSingleNode("Config").ChildNodes[4] != null)
                {
                    string login_id_xml = doc.SelectSingleNode("Config").ChildNodes[4].InnerText;
                    if (!string.IsNullOrEmpty(login_id_xml))
                        LoginIdPadrao = Convert.ToInt32(login_id_xml);
                }

            }
            catch (Exception)
            {
                // Any failure rewrites config.xml from the current static values and reads it once
                // more.
                if (!configRecriado)
                {
                    configRecriado = true;
                    criarArquivoConfig();
                    carregaArquivoIni();
                }
            }
        }

        void criarArquivoConfig()
        {
            // Writes the five elements in the fixed order carregaArquivoIni reads by position,
            // replacing any existing file. Each value falls back to a default when the current
            // state holds none.
            try
            {
                //Variável que irá criar o arquivo XML                
                XmlTextWriter txtXML = new XmlTextWriter(this.ArquivoConfigXML, null);
                txtXML.WriteStartDocument();

                //Tag principal do arquivo XML
                txtXML.WriteStartElement("Config");

                // At first start the type may still be 0; then the field default "1" is written.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco.ToString() != "0")                
                    txtXML.WriteElementString("tipo_conexao", ConfigFrenteCaixa.Tipo_ConexaoBanco.ToString());                
                else               
                    txtXML.WriteElementString("tipo_conexao", tipoConexao_arqXML.ToString());

                // A company id of 0 is written as "1".
                if (UteisEmpresa.IdEmpresa == 0) 
                    txtXML.WriteElementString("empresa_id", "1");
                else
                    txtXML.WriteElementString("empresa_id", UteisEmpresa.IdEmpresa.ToString());

                // localDB "S" wins. Otherwise the HabilitarLocalDB setting is written, or "N" when
                // it is null.
                if (localDB != "S")
                {
                    if (ConfigFrenteCaixa.HabilitarLocalDB == null)
                        txtXML.WriteElementString("local_db", "N");
                    else
                        txtXML.WriteElementString("local_db", ConfigFrenteCaixa.HabilitarLocalDB);
                }
                else
                {
                    txtXML.WriteElementString("local_db", "S");
                }

                // An empty station name is stored as ".".
                if (ConfigFrenteCaixa.NomeEstacao == "." || ConfigFrenteCaixa.NomeEstacao == "")
                    txtXML.WriteElementString("estacao", ".");
                else
                    txtXML.WriteElementString("estacao", ConfigFrenteCaixa.NomeEstacao);

                // Login id priority: the value read from the config, then the id of the current
                // login, else "0". "0" turns automatic login off at the next start.
                if (LoginIdPadrao > 0)
                    txtXML.WriteElementString("login_id", LoginIdPadrao.ToString());
                else if (ConfigFrenteCaixa.IdLogin > 0)
                    txtXML.WriteElementString("login_id", ConfigFrenteCaixa.IdLogin.ToString());
                else
                    txtXML.WriteElementString("login_id", "0");

                //Fecha a tag principal do XML (raiz)
                txtXML.WriteEndElement();

                txtXML.Close();

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

         void VerificaEstadoConexao()
        {
            // pic_on and pic_off sit at the same spot, so only the one matching the type is shown.
            // Type 1 also sets the server connection; any other type sets "2".
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                this.pic_on.Visible = true;
                this.pic_off.Visible = false;
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                ConexaoSql.SetarConexao = "1";
            }
            else
            {
                ConexaoSql.SetarConexao = "2";
                this.pic_on.Visible = false;
                this.pic_off.Visible = true;
            }
        }

        private void txtLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus from the user combo to the password box.
            if (e.KeyCode == Keys.Enter)
                txtSenha.Focus();

        }

        private void txtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the password box moves focus to Iniciar, so the next Enter presses it.
                btnConfirmar.Focus();
            } 
        }

        private void txtSenha_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void FrmLoginAcesso_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Escape and the logoff path's own Close, and calls
            // Close on the Process object for the current process.
            System.Diagnostics.Process.GetCurrentProcess().Close();
        }

        // Faz login automatico buscando usuario pelo ID
        Boolean loginAutomatico()
        {
            try
            {
                // Signs in as LoginIdPadrao without asking for a password: the record is read by
                // id, and its decrypted stored password becomes SenhaOperador. It then runs the
                // same chain as the manual path. Any exception, including the one
                // verificaEstacaoAuto throws for an unknown station, is logged and reported as
                // false, with no message box.
                UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] Tentando login automatico - EmpresaId=" + EmpresaIdPadrao + " LoginId=" + LoginIdPadrao);

                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    LoginDAO dao = new LoginDAO(Conn);
                    Login rmLogin = dao.LocalizarRegistro(LoginIdPadrao);

                    if (rmLogin == null)
                    {
                        UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] Login nao encontrado: " + LoginIdPadrao);
                        return false;
                    }

                    ConfigFrenteCaixa.IdOperador = rmLogin.pessoa_id;
                    ConfigFrenteCaixa.NomeOperador = rmLogin.nome_login;
                    ConfigFrenteCaixa.SenhaOperador = Criptografia.DescriptografaTexto(rmLogin.senha_login);
                    ConfigFrenteCaixa.IdLogin = rmLogin.login_id;

                    UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] Usuario: " + rmLogin.nome_login + " IdLogin=" + rmLogin.login_id);
                }

                verificaEstacaoAuto(Environment.MachineName, EmpresaIdPadrao);

                carregaDadosEmpresa(EmpresaIdPadrao);

                UteisForms.ConfiguracoesSistema();
                // Uses the IdTerminal set by verificaEstacaoAuto just above.
                UteisNFCe.carregaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);

                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    ConexaoSql.SetarConexao = "2";

                UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] carregaDadosEmpresa OK");

                CarregaLibsImpressao.IniciliaLibs();
                UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] IniciliaLibs OK");

                new UteisNFeAcbr().CarregaConfig();
                UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] CarregaConfig OK");

                FrmSplash frm = new FrmSplash();
                frm.Show();
                this.Hide();
                // The form is hidden, made fully transparent and removed from the taskbar, so it
                // stays alive but cannot be seen.
                this.Opacity = 0;           // invisivel mas formulario existe
                this.ShowInTaskbar = false; // remove da taskbar
                UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] Splash aberto com sucesso");
                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogInicial, "[loginAutomatico] ERRO: " + ex.Message);
                return false;
            }
        }

        // Valida estacao automaticamente (sem exibir mensagem interativa)
        void verificaEstacaoAuto(String NomeEstacao, Int32 empresaId)
        {
            try
            {
                // Same lookup as verificaEstacao but with the given company id. An unknown station
                // throws instead of showing a message, so loginAutomatico can log the failure and
                // return false.
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    TerminalDAO TmDAO = new TerminalDAO(Conn);
                    Terminal rmTerminal = TmDAO.LocalizaEstacao(NomeEstacao, 1, empresaId);

                    if (rmTerminal != null)
                    {
                        ConfigFrenteCaixa.IdTerminal = rmTerminal.terminal_id;
                        ConfigFrenteCaixa.TipoTerminal = rmTerminal.tipo_terminal;
                        UteisNFCe.carregaTerminalConfiguracao(rmTerminal.terminal_id);
                        UteisForms.ArquivoLog(LogInicial, "[verificaEstacaoAuto] Terminal=" + rmTerminal.terminal_id);
                    }
                    else
                    {
                        UteisForms.ArquivoLog(LogInicial, "[verificaEstacaoAuto] Estacao nao cadastrada: " + NomeEstacao);
                        throw new Exception("Estação " + NomeEstacao + " não cadastrada.");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void IniciarAutoUpdater()
        {
            try
            {
                // Runs on a thread-pool task started by FrmLoginAcesso_Load. Any error while
                // resolving the address or starting the updater is only logged.
                AutoUpdater.Start(this.ResolverUrlAutoUpdater(UteisEmpresa.Cnpj));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogInicial, "IniciarAutoUpdater() -- erro: " + ex);
            }
        }

        private string ResolverUrlAutoUpdater(string cnpj)
        {
            // 1. Tenta o Hub do cliente (canal oficial ATL_V1), fixado no CNPJ.
            string urlHub = ConsultarUrlXmlNoHub(cnpj);
            if (urlHub != null && AutoUpdaterServidorDisponivel(urlHub))
            {
                UteisForms.ArquivoLog(LogInicial, "AutoUpdater: Hub ATL_V1 (" + urlHub + ")");
                return urlHub;
            }

            // 2. Fallback produção fixo (Hub fora do ar ou canal ainda não publicado).
            string urlProducao = "https://downloads.updates-host.example/atualizacao/autoupdater_pdv_selfcheckout.xml";
            if (AutoUpdaterServidorDisponivel(urlProducao))
            {
                UteisForms.ArquivoLog(LogInicial, "AutoUpdater: fallback produção fixo (Hub indisponível ou canal não publicado)");
                return urlProducao;
            }

            // 3. Mirror de extremo (último recurso, também fixo).
            UteisForms.ArquivoLog(LogInicial, "AutoUpdater: mirror (Hub e principal indisponíveis)");
            return "http://arquivos.mirror-host.example/atualizacoes/autoupdater_pdv_selfcheckout2.xml";
        }

        private string ConsultarUrlXmlNoHub(string cnpj)
        {
            try
            {
                // The module name and the CNPJ go in the query string. The JSON reply must hold a
                // urlXml key; a missing key throws and is caught, and a null value returns null.
                var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 };
                string json = client.DownloadString("https://atl.hub-host.example/api/update?modulo=pdv_selfcheckout&cnpj=" + cnpj);
                var dict = new JavaScriptSerializer().Deserialize<System.Collections.Generic.Dictionary<string, object>>(json);
                return dict["urlXml"]?.ToString();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogInicial, "ConsultarUrlXmlNoHub() -- erro: " + ex.Message);
                return null;
            }
        }

        private static bool AutoUpdaterServidorDisponivel(string url)
        {
            try
            {
                // A HEAD request with a 5000 ms timeout. Only status 200 counts. GetResponse
                // throws for error statuses and timeouts, and the catch turns those into false.
                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 5000;
                using (var response = (System.Net.HttpWebResponse)request.GetResponse())
                    return response.StatusCode == System.Net.HttpStatusCode.OK;
            }
            catch
            {
                return false;
            }
        }

        private void FrmLoginAcesso_Load(object sender, EventArgs e)
        {
            // Global module and system names are set first because later calls read them. The
            // station name is cleared so that a config file without a station element leaves it
            // empty.
            ConfigFrenteCaixa.Modulo = "NFCe";
            ConfigFrenteCaixa.NomeEstacao = "";
            ConfigRetaguarda.nome_projeto = "NFCE";
            ConfiguracaoSistema.nome_sistema = "PDV SelfCheckout";
 
            // Must run before the rest, since it fixes EmpresaIdPadrao, LoginIdPadrao and the
            // connection used by every query below.
            carregaArquivoIni();

            UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : apos carregaArquivoIni - LoginIdPadrao=" + LoginIdPadrao);

            // The executable's last write time is shown as the update date. It is read from
            // Environment.CurrentDirectory, not Application.StartupPath, and a missing file leaves
            // the label empty.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.Environment.CurrentDirectory + "\\PDV_SELFCHECKOUT.exe");
            if (fileInfo.Exists)
            {
                this.lbl_data_ultima_atualizacao.Text = fileInfo.LastWriteTime.ToString();
                ConfiguracaoSistema.data_ultima_atualizacao_sistema = lbl_data_ultima_atualizacao.Text;
            }

            this.lbl_versao.Text = UteisForms.RetornaVersaoSistema();

            // Configura AutoUpdater
            AutoUpdater.ShowSkipButton = false;
            // With both buttons hidden, the update prompt offers no way to skip or postpone.
            AutoUpdater.ShowRemindLaterButton = false;

            // Atualizacao em background (nao bloqueia automatico)
            var tarefa = System.Threading.Tasks.Task.Run(() =>
            {
                // The network checks run on a thread-pool task so they do not delay loading; the
                // task is not awaited.
                this.IniciarAutoUpdater();
            });

            // In automatic-login mode the input fields are hidden, but the combos are still filled
            // below. The login itself waits for the Iniciar click.
            if (LoginIdPadrao > 0 && !_Logoff)
            { 
                UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : tentando login automatico");
                UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : login automatico falhou, exibindo tela de login");
                txtEmpresa.Visible = false;
                txtLogin.Visible = false;
                txtSenha.Visible = false;
            }

            // The combos are filled after carregaArquivoIni has settled the connection.
            carregaComboLogin();
            
            UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : apos RetornaVersaoSistema");

            carregaEmpresa();

            // In logoff mode the current company is selected and the combo locked.
            if (_Logoff)
            {
                txtEmpresa.SelectedValue = UteisEmpresa.IdEmpresa;
                txtEmpresa.Enabled = false;
            }
            // Runs in every mode after the logoff branch, so EmpresaIdPadrao is the value finally
            // selected.
            txtEmpresa.SelectedValue = EmpresaIdPadrao; // so faz sentido exibir é para empresa criada no ini

            UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso_Load : finalizado");
        }
    }
}
