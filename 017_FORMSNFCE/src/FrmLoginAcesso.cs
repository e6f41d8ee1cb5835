/*
 * Reads config.xml at construction to choose the connection type and company, and rewrites the
 * file with defaults when reading fails. On Confirmar, it checks the typed password against the
 * stored one, then fills the shared ConfigFrenteCaixa and company data. It then looks up this
 * machine's terminal and loads the system and terminal settings. The connection setting must be in
 * place before Confirmar opens a connection. The Logoff flag decides whether a valid login just
 * closes the dialog or goes on to load the printing libraries and open the splash.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ACBrConfig;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Operator login of the NFC-e till. config.xml (tipo_conexao, empresa_id, as FrmCaixa writes it; local_db optional)
    /// chooses the connection ("1" server, "2" local database) and the company; the station is the terminal registered
    /// under this machine's name. At start-up (Logoff false) a valid login loads the libraries and opens FrmSplash, which opens the
    /// till; with Logoff true (F1, change of operator) it only swaps the operator and closes.
    /// </summary>
    public class FrmLoginAcesso : Form
    {
        private readonly bool _Logoff;
        private string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        private string LogInicial = Application.StartupPath + "\\LogInicial.txt";
        /// <summary>
        /// Company id used when config.xml can't be read; it is also the value written back into a
        /// rewritten file.
        /// </summary>
        private int EmpresaIdPadrao = 1;
        public TextBox txtLogin = new TextBox { Location = new Point(110, 20), Width = 220, CharacterCasing = CharacterCasing.Upper };
        public TextBox txtSenha = new TextBox { Location = new Point(110, 56), Width = 220, PasswordChar = '*' };
        private Button btnConfirmar = new Button { Text = "Confirmar", Location = new Point(110, 96), Width = 105 };
        private Button btnSair = new Button { Text = "Sair", Location = new Point(225, 96), Width = 105 };

        public FrmLoginAcesso(bool Logoff)
        {
            _Logoff = Logoff;
            Text = Logoff ? "Troca de Operador" : "Acesso ao Sistema";
            StartPosition = FormStartPosition.CenterScreen; FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false;
            ClientSize = new Size(360, 140); KeyPreview = true;
            Controls.AddRange(new Control[] { new Label { Text = "Login:", Location = new Point(20, 23), AutoSize = true }, txtLogin,
                new Label { Text = "Senha:", Location = new Point(20, 59), AutoSize = true }, txtSenha, btnConfirmar, btnSair });
            AcceptButton = btnConfirmar;
            btnConfirmar.Click += (s, e) => Confirmar();
            // At start-up, Sair ends the application; during an operator change it only closes
            // this dialog and keeps the current operator.
            btnSair.Click += (s, e) => { if (_Logoff) Close(); else Application.Exit(); };
            ConfigFrenteCaixa.Modulo = "NFCe";
            // Runs in the constructor, so the connection type is set before any login attempt.
            carregaArquivoConfig();
        }

        /// <summary>Reads config.xml; a missing or unreadable file is written again with the defaults.</summary>
        private void carregaArquivoConfig()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ArquivoConfigXML);
                XmlNode cfg = doc.SelectSingleNode("Config");
                string tipo = cfg.SelectSingleNode("tipo_conexao").InnerText;
                EmpresaIdPadrao = Convert.ToInt32(cfg.SelectSingleNode("empresa_id").InnerText);
                // local_db is optional; when the element is missing it counts as "N".
                ConfigFrenteCaixa.HabilitarLocalDB = cfg.SelectSingleNode("local_db") != null ? cfg.SelectSingleNode("local_db").InnerText : "N";
                // Any value other than "2", including blank, means connection type 1.
                ConfigFrenteCaixa.Tipo_ConexaoBanco = tipo == "2" ? 2 : 1;
                // Without the server, a terminal that keeps a local database works on it.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 && ConfigFrenteCaixa.HabilitarLocalDB == "S" && !UteisNFCe.TestarConexao())
                    ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
                ConexaoSql.SetarConexao = ConfigFrenteCaixa.Tipo_ConexaoBanco.ToString();
            }
            catch (Exception)
            {
                // Any exception in the try lands here, even one raised after empresa_id was read.
                // The file is then overwritten with tipo_conexao 1 and whatever EmpresaIdPadrao
                // holds at that point. local_db isn't written, so the next start also reads it as
                // "N".
                using (XmlTextWriter xml = new XmlTextWriter(ArquivoConfigXML, null))
                {
                    xml.WriteStartDocument();
                    xml.WriteStartElement("Config");
                    xml.WriteElementString("tipo_conexao", "1");
                    xml.WriteElementString("empresa_id", EmpresaIdPadrao.ToString());
                    xml.WriteEndElement();
                    xml.WriteEndDocument();
                }
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                ConfigFrenteCaixa.HabilitarLocalDB = "N";
                ConexaoSql.SetarConexao = "1";
            }
        }

        private void Confirmar()
        {
            // Both fields are required before any database access.
            if (txtLogin.Text == "" || txtSenha.Text == "")
            {
                MessageBox.Show("Informe o login e a senha.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The connection opens according to the ConexaoSql.SetarConexao value chosen in
                // carregaArquivoConfig.
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    LoginPessoa rmLogin = new LoginDAO(Conn).verificasenha(txtLogin.Text, EmpresaIdPadrao, txtSenha.Text);
                    // The login is accepted only when a record exists and its stored password,
                    // once decrypted, equals the typed text exactly.
                    if (rmLogin == null || Criptografia.DescriptografaTexto(rmLogin.Senha.ToString()) != txtSenha.Text)
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtSenha.Focus();
                        return;
                    }
                    // The operator values are stored before the terminal check, so they stay set
                    // even when the station turns out not to be registered.
                    ConfigFrenteCaixa.IdOperador = rmLogin.IdPessoa;
                    ConfigFrenteCaixa.NomeOperador = rmLogin.NomePessoa;
                    ConfigFrenteCaixa.SenhaOperador = txtSenha.Text;
                    ConfigFrenteCaixa.IdLogin = rmLogin.IdLogin;

                    new UteisEmpresa(Conn).LocalizarDados(EmpresaIdPadrao);
                    // The terminal is found by Environment.MachineName within the configured
                    // company. When none is found, the method returns without closing or hiding
                    // the dialog.
                    Terminal rmTerminal = new TerminalDAO(Conn).LocalizaEstacao(Environment.MachineName, 1, EmpresaIdPadrao);
                    if (rmTerminal == null)
                    {
                        MessageBox.Show("Estação : " + Environment.MachineName + " não Cadastrada.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    ConfigFrenteCaixa.IdTerminal = rmTerminal.terminal_id;
                    ConfigFrenteCaixa.TipoTerminal = rmTerminal.tipo_terminal;
                }
                // Log written only after the connection block has finished without error.
                UteisForms.ArquivoLog(LogInicial, "FrmLoginAcesso : operador " + ConfigFrenteCaixa.IdOperador.ToString() + " terminal " + ConfigFrenteCaixa.IdTerminal.ToString());
                UteisForms.ConfiguracoesSistema();
                UteisNFCe.carregaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);
                ConexaoSql.SetarConexao = ConfigFrenteCaixa.Tipo_ConexaoBanco.ToString();
                // For an operator change the work ends here, after the settings reload, without
                // loading libraries or opening a new till.
                if (_Logoff)
                {
                    Close();
                    return;
                }
                // Printing libraries and the ACBr configuration are loaded before FrmSplash, which
                // opens FrmCaixa.
                CarregaLibsImpressao.IniciliaLibs();
                new UteisNFeAcbr().CarregaConfig();
                new FrmSplash().Show();
                // The login form is hidden rather than closed while the splash and the till run.
                Visible = false;
            }
            catch (Exception err)
            {
                // Any failure in the login sequence, including a connection that won't open, is
                // shown as a message, and the dialog stays open for another try.
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
