/*
 * Runs the restaurant module's login window. On load it checks the registration files, reads the
 * default company id from config.xml, starts the auto-updater, fills the company and login combos,
 * and closes a duplicate instance. Confirming checks the login and the per-company registration
 * file, then Confirmar checks that this station is a registered terminal, runs the database update
 * scripts when the stored script version is older than the running one, and hands off to
 * entradaSistema to check the password and set the session. Identity, company and terminal values
 * go into static classes (ConfigRetaguarda, ConfigFrenteCaixa, ConfiguracaoSistema) that later
 * forms read, so the order of these steps matters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AutoUpdaterDotNET;
using Microsoft.VisualBasic;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;
using ACBrConfig;


namespace RESTAURANTE
{
    /// <summary>
    /// Used both at startup and on logoff. The constructor flag decides whether a successful login
    /// opens the splash and hides this form, or only closes it.
    /// </summary>
    public class FrmLoginAcesso : Form
    {
        private IContainer components;
        private ComboBox txtEmpresa;
        private TextBox txtSenha;
        private Button btnConfirmar;
        private Button btnSair;
        private ComboBox txtLogin;
        private Label label1;
        private Label lbl_data_ultima_atualizacao;
        private Label label5;
        private Label label3;
        private Label lbl_versao;

        /// <summary>
        /// Shared by most steps. CarregaDadosEmpresa is called on it with the selected company id
        /// before the steps that work on the database.
        /// </summary>
        LoginAcessoBll bll = new LoginAcessoBll();
        /// <summary>
        /// All file paths are relative to the executable's folder, not to the current directory.
        /// </summary>
        private string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        private string ArquivoMensagem = Application.StartupPath + @"\LogAcesso.txt";
        /// <summary>
        /// btnConfirmar_Click rewrites this path in place for any company other than 1.
        /// </summary>
        private string ArquivoRegistro = Application.StartupPath + @"\sys.dat";
        private string ArquivoRegistroDll = Application.StartupPath + @"\sysdll.dat";
        private string LogInicial = Application.StartupPath + @"\LogInicial.txt";
        /// <summary>
        /// Starts as 1 and is replaced by the value read from config.xml in carregaArquivoIni.
        /// carregaEmpresa uses it to filter the company list.
        /// </summary>
        private int EmpresaIdPadrao = 1;
        /// <summary>
        /// When true, a successful login just closes this form instead of starting the main
        /// application flow.
        /// </summary>
        private bool _Logoff;

        public FrmLoginAcesso(Boolean Logoff)
        {
            InitializeComponent();
            // Set before Load runs, so the combo queries in carregaEmpresa and carregaCombo
            // already see it.
            DB.ConexaoSql.SetarConexao = "1";
            _Logoff = Logoff;
        }

        private void carregaCombo()
        {
            try
            {
                // Lists only active logins ordered by name, with login_id as the value and
                // nome_login as the text. Setting the index to -1 afterwards leaves nothing
                // chosen, so the user must pick or type a login.
                txtLogin = UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK)  WHERE inativo = 'N' ORDER BY nome_login ", txtLogin, "login_id", "nome_login");
                txtLogin.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        private void carregaEmpresa()
        {
            try
            {
                LoginAcessoBll Load = new LoginAcessoBll();
                String whereEmpresa = "";
                // The default company is loaded and the system settings are read before the filter
                // is built, because the filter depends on exibir_todas_empresas_login.
                Load.CarregaDadosEmpresa(EmpresaIdPadrao);

                UteisForms.ConfiguracoesSistema();

                // With a single company, whereEmpresa stays empty and every row is listed,
                // inactive ones included. With several companies, the machine whose name matches
                // ConexaoSql.NomeServidor lists all active companies. Any other station lists only
                // the default company when the setting is "N", and all active companies otherwise.
                // Example: 3 companies, a client station, setting "N", default 2 gives only
                // company 2.
                if (Load.TotaldeEmpresas() > 1)
                {
                    if (Environment.MachineName != ConexaoSql.NomeServidor)
                    {
                        if(ConfiguracaoSistema.exibir_todas_empresas_login == "N")
                        {
                            whereEmpresa = " WHERE inativa = 'N' AND empresa_id = " + EmpresaIdPadrao;
                        }
                        else
                        {
                            whereEmpresa = " WHERE inativa = 'N'";
                        }
                        
                    }
                    else
                    {
                        whereEmpresa = " WHERE inativa = 'N'";
                    }
                }
                // The text column is razao_social unless exibir_fantasia_login is "S". Each item
                // shows as id, a hyphen, then the name, with the id cast to varchar(5).
                String CampoExibirEmpresa = "razao_social";
                if (ConfiguracaoSistema.exibir_fantasia_login == "S")
                {
                    CampoExibirEmpresa = "nome_empresa";
                }
                txtEmpresa = UteisForms.carregaCombo("SELECT empresa_id , cast(empresa_id as varchar(5)) + '-' +  " + CampoExibirEmpresa + "  as " + CampoExibirEmpresa + "  FROM empresa (nolock) " + whereEmpresa, txtEmpresa, "empresa_id", CampoExibirEmpresa);
                txtEmpresa.SelectedIndex = -1;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// The designer sets KeyPreview, so these shortcuts reach the form whichever control has
        /// focus.
        /// </summary>
        private void FrmLoginAcesso_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                if (MessageBox.Show("Deseja executar os Scripts de criação de tabelas, inserts e update ? ", "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Runs from version 0, so every script step applies. AtualizaScript then
                    // records the current version so the next login does not repeat them.
                    ExecutaScripts(0);
                    AtualizaScript();
                }
            }

            if (e.KeyCode == Keys.F11)
            {
                if (MessageBox.Show("Deseja executar os Scripts de criação de tabelas, inserts e update ? ", "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Same as F3, but uses the UteisDBAntigo script helpers.
                    ExecutaScriptsCompleto(0);
                    AtualizaScript();
                }
            }

            if (e.KeyCode == Keys.F5)
            {
                //abertura dos arquivos de configuração
                String mensagem = "A senha é obrigatória.";
                String Titulo = "Arquivo de Configuraçoes";
                //SENHA CODIGO RETORNO
                String vCampoSenha = Interaction.InputBox(mensagem, Titulo, "*", 150, 150);
                //DECLARAÇÃO DE VARIAVEIS
                DateTime DataAtual = UteisForms.DataServidor();
                // The maintenance code is the day plus the month plus the four-digit year of the
                // server date. The parts are cut from the date text at fixed positions, which
                // assumes that text begins in dd/MM/yyyy form.
                int vData = Convert.ToInt32(DataAtual.ToString().Substring(0, 2));
                int vMes = Convert.ToInt32(DataAtual.ToString().Substring(3, 2));
                int vAno = Convert.ToInt32(DataAtual.ToString().Substring(6, 4));
                int vRetorno = vData + vMes + vAno;

                // An empty answer, which is also what InputBox returns on Cancel, does nothing.
                // Only leading spaces are trimmed before the code is compared.
                if (vCampoSenha != "")
                {
                    vCampoSenha = vCampoSenha.TrimStart();
                    if (vCampoSenha != vRetorno.ToString())
                    {
                        MessageBox.Show("Senha Incorreta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        AbreArquivoConfiguracao();
                    }
                }
            }

            // Closing the form raises FormClosing.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            // Same code check as F5. Exceptions from AtualizaSenhaLogin are rethrown there and
            // shown here.
            if (e.KeyCode == Keys.F9)
            {
                String mensagem = "A senha é obrigatória.";
                String Titulo = "Arquivo de Configuraçoes";
                //SENHA CODIGO RETORNO
                String vCampoSenha = Interaction.InputBox(mensagem, Titulo, "*", 150, 150);
                //DECLARAÇÃO DE VARIAVEIS
                DateTime DataAtual = UteisForms.DataServidor();
                int vData = Convert.ToInt32(DataAtual.ToString().Substring(0, 2));
                int vMes = Convert.ToInt32(DataAtual.ToString().Substring(3, 2));
                int vAno = Convert.ToInt32(DataAtual.ToString().Substring(6, 4));
                int vRetorno = vData + vMes + vAno;

                if (vCampoSenha != "")
                {
                    vCampoSenha = vCampoSenha.TrimStart();
                    if (vCampoSenha != vRetorno.ToString())
                    {

                        MessageBox.Show("Senha Incorreta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        try
                        {
                            //botão F9 atualizar as senhas dos usuários
                            AtualizaSenhaLogin();

                        }
                        catch (Exception er)
                        {

                            MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            // Same code check again, then the operator's password is filled into the password box.
            if (e.KeyCode == Keys.F6)
            {
                String mensagem = "A senha é obrigatória.";
                String Titulo = "Arquivo de Configuraçoes";
                //SENHA CODIGO RETORNO
                String vCampoSenha = Interaction.InputBox(mensagem, Titulo, "*", 150, 150);
                //DECLARAÇÃO DE VARIAVEIS
                DateTime DataAtual = UteisForms.DataServidor();
                int vData = Convert.ToInt32(DataAtual.ToString().Substring(0, 2));
                int vMes = Convert.ToInt32(DataAtual.ToString().Substring(3, 2));
                int vAno = Convert.ToInt32(DataAtual.ToString().Substring(6, 4));
                int vRetorno = vData + vMes + vAno;

                if (vCampoSenha != "")
                {
                    vCampoSenha = vCampoSenha.TrimStart();
                    if (vCampoSenha != vRetorno.ToString())
                    {

                        MessageBox.Show("Senha Incorreta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {

                        MostrarSenhaDoOperador();

                    }
                }
            }



        }

        /// <summary>
        /// Needs both company and login text. The password box is filled from the clipboard text,
        /// so it depends on UteisForms.MostrarSenha having placed the value there for the given
        /// login and UteisEmpresa.IdEmpresa.
        /// </summary>
        private void MostrarSenhaDoOperador()
        {
            if (txtEmpresa.Text == "")
            {
                MessageBox.Show("Empresa é campo Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }

            if (txtLogin.Text == "")
            {
                MessageBox.Show("Login é campo Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }


            UteisForms.MostrarSenha( txtLogin.Text, UteisEmpresa.IdEmpresa);
            txtSenha.Text = Clipboard.GetText();
        }


        /// <summary>
        /// Follows the ExecutaScripts sequence with the UteisDBAntigo helpers. Duplicates are
        /// removed after the table/field step and again after the insert/update step. Settings are
        /// synchronised across companies only when more than one company exists, and no config
        /// files are copied.
        /// </summary>
        private void ExecutaScriptsCompleto(int Versao)
        {

            MessageBox.Show("Favor fechar os terminais de NFCe e o Concentrador NFCe, \n para executar os Scripts de atualização do sistema.", "A T E N Ç Ã O", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The wait cursor is restored only after every step has returned.
            this.Cursor = Cursors.WaitCursor;

            UteisDBAntigo.CriarTabela_Campo("RESTAURANTE",Versao);
            UteisDBAntigo.DeletaValoresDuplicados();
            UteisDBAntigo.ExecutarInsert_Update_Registros("RESTAURANTE",Versao);
            UteisDBAntigo.DeletaValoresDuplicados();


            //Atualiza os parametros do sistema caso exista mais de uma empresa
            bll.CarregaDadosEmpresa(Convert.ToInt32(txtEmpresa.SelectedValue));
            if (bll.TotaldeEmpresas() > 1)
            {
                UteisForms.ConfiguracoesSistemaSincronizarEmpresas();
            }


            this.Cursor = Cursors.Default;
            MessageBox.Show("Scripts Executados com Sucesso.", "A T E N Ç Ã O", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens its own connection for the password update. Errors are rethrown to the caller, the
        /// F9 handler, which shows them.
        /// </summary>
        private void AtualizaSenhaLogin()
        {
            try
            {
                using (SqlConnection Conexao = new ConexaoSql().Open())
                {


                    var LoginDAO = new LoginDAO(Conexao);
                    LoginDAO.AtualizaSenhaLogin();
                    MessageBox.Show("Senhas alteradas com sucesso!", "Nexora", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {


                throw ex;
            }

        }


        private void AbreArquivoConfiguracao()
        {
            // Opens the application's .exe.config file from the startup folder in Notepad.
            String buscaDrv = Application.StartupPath + "\\Nexora Retaguarda.exe.config";
            Process.Start("notepad", buscaDrv);
        }

        private void txtLogin_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Enter)
            {
                login();
            }




        }

        /// <summary>
        /// Needs company and login text. Focus moves to the password box when bll.VerificaLogin
        /// accepts the login, and back to the login combo otherwise.
        /// </summary>
        private void login()
        {

            if (txtEmpresa.Text == "")
            {
                MessageBox.Show("Necessário existir uma empresa.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtEmpresa.Focus();
                return;
            }
            if (txtLogin.Text == "")
            {
                MessageBox.Show("Necessário existir um login.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtLogin.Focus();
                return;
            }

            try
            {
                if (!bll.VerificaLogin(txtLogin.Text))
                {
                    txtLogin.Focus();
                }
                else
                {
                    txtSenha.Focus();
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        private void txtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the password box acts like the confirm button. The null sender and args
                // are not read there.
                btnConfirmar_Click(null, null);
            }
        }


        /// <summary>
        /// Called last by Confirmar. An empty password stops here. Identity globals are set inside
        /// VerificaSenha, and the company globals below.
        /// </summary>
        private void entradaSistema()
        {
            if (txtSenha.Text == "")
            {
                MessageBox.Show("Necessário existir uma senha.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSenha.Focus();
                return;
            }

            if (VerificaSenha(txtLogin.Text, txtSenha.Text))
            {
                try
                {

                    // Failures while loading the company or setting globals are shown, but the
                    // login still continues to the branch below.
                    bll.CarregaDadosEmpresa(Convert.ToInt32(txtEmpresa.SelectedValue));

                    //SETA AS VARIAVEIS GLOBAIS
                    ConfigRetaguarda.IdEmpresa = Convert.ToInt32(txtEmpresa.SelectedValue);
                    // Copies the executable's last-write time that Load put into this label.
                    ConfiguracaoSistema.data_ultima_atualizacao_sistema = lbl_data_ultima_atualizacao.Text;
                    UteisForms.ArquivoLog(ArquivoMensagem, "Setou  : Empresa " + ConfigRetaguarda.IdEmpresa);
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // On a first login, printing libraries and the NFe configuration are initialised
                // and the splash opens. The fields are then cleared and this form is hidden rather
                // than closed. On a logoff relogin, the form simply closes.
                if (!_Logoff)
                {

                    CarregaLibsImpressao.IniciliaLibs();
                    UteisNFeAcbr config = new ACBrConfig.UteisNFeAcbr();
                    config.CarregaConfig();
                    FrmSplash splash = new FrmSplash();
                    splash.Show();
                    txtLogin.Text = "";
                    txtSenha.Clear();
                    txtLogin.Focus();
                    Visible = false;

                }
                else
                {
                    Close();
                }

            }
        }

        /// <summary>
        /// bll.VerificaSenha returns the person record or null. The stored password is decrypted
        /// and compared with the typed one as an exact, case-sensitive string. A null record, a
        /// mismatch or any exception returns false after a message.
        /// </summary>
        private bool VerificaSenha(String Login, String Senha)
        {
            try
            {
                LoginPessoa pessoaPojo = null;

                pessoaPojo = bll.VerificaSenha(Login, Senha);

                if (pessoaPojo != null)
                {
                    if (Criptografia.DescriptografaTexto(pessoaPojo.Senha.ToString()) != Senha)
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtSenha.Focus();
                        return false;
                    }

                    // The same identity is copied into both ConfigRetaguarda and
                    // ConfigFrenteCaixa, so back-office and front-cash code see the same user.
                    ConfigRetaguarda.IdUsuario = pessoaPojo.IdPessoa;
                    ConfigRetaguarda.NomeUsuario = pessoaPojo.NomePessoa;
                    ConfigRetaguarda.IdLogin = pessoaPojo.IdLogin;

                    ConfigFrenteCaixa.IdOperador = pessoaPojo.IdPessoa;
                    ConfigFrenteCaixa.NomeOperador = pessoaPojo.NomePessoa;
                    ConfigFrenteCaixa.IdLogin = pessoaPojo.IdLogin;

                }
                else
                {
                    MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;


        }

        /// <summary>
        /// The typed login must match an item of the login combo, otherwise nothing else runs.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {

            if (!UteisForms.VerificaUsuarioComboBox(txtLogin, txtLogin.Text))
            {
                MessageBox.Show("Usuário Inválido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }

            bll.CarregaDadosEmpresa(Convert.ToInt32(txtEmpresa.SelectedValue));
            // For companies other than 1, the id padded to 5 digits goes before ".dat". For
            // example, company 12 turns "sys.dat" into "sys00012.dat".
            if (Convert.ToInt32(txtEmpresa.SelectedValue) != 1)
            {
                ArquivoRegistro = ArquivoRegistro.Replace(".dat", Convert.ToInt32(txtEmpresa.SelectedValue).ToString().PadLeft(5, '0') + ".dat");
            }

            // Days left and the validated flag both come from that company's registration file.
            // When the day count check fails, RegistroSistema shows the warning or the
            // registration form.
            int dias = UteisRegistro.ValidaRegistroDiasRestantes(ArquivoRegistro);
            bool SistemaValidado = UteisRegistro.SistemaValidado(ArquivoRegistro);
            if (!UteisRegistro.ValidaRegistroContagemDias(ArquivoRegistro))
            {
                RegistroSistema(dias);
            }



            // These front-cash values are set before Confirmar so the later steps see them.
            POJOS.ConfigFrenteCaixa.Modulo = "REST";
            POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;

            
            // No days left and no validation opens the registration form modally. Confirmar still
            // runs after it closes, whatever the dialog result.
            if (dias <= 0 && !SistemaValidado)
            {
                FrmRegistro frmregristro = new FrmRegistro(Convert.ToInt32(dias));
                frmregristro.ShowDialog();
            }
            Confirmar();

        }
        /// <summary>
        /// A positive count shows the warning with the days left. Zero or a negative count shows
        /// the registration form.
        /// </summary>
        private void RegistroSistema(int DiasRegistro)
        {
            if (DiasRegistro > 0)
            {
                FrmRegistroAviso frm = new FrmRegistroAviso(DiasRegistro);
                frm.ShowDialog();
            }
            else
            {
                FrmRegistro frm = new FrmRegistro(DiasRegistro);
                frm.ShowDialog();
            }

        }


        /// <summary>
        /// Order matters: station check (stops if the station is not registered), rewrite
        /// config.xml, reload settings, company columns, temp cleanup, terminal last login, version
        /// comparison and scripts, then entradaSistema. Any exception shows a message and skips the
        /// remaining steps.
        /// </summary>
        private void Confirmar()
        {

            int versao = 0;

            try
            {
                if (!verificaEstacao(Environment.MachineName))
                {
                    return;
                }

                // Persists the current UteisEmpresa.IdEmpresa into config.xml, so the next start
                // preselects it through carregaArquivoIni.
                criarArquivoConfig();
                UteisForms.ConfiguracoesSistema();

                int VersaoAtual = Convert.ToInt32(ConfiguracaoSistema.versao_sistema.Replace(".", "".Trim()));

                ArrayList listaSQL = new ArrayList();

                string sSQL = "";

                sSQL = " ALTER TABLE empresa ADD NumeroInicial int default 0 ";

                listaSQL.Add(sSQL);
                sSQL = " ALTER TABLE empresa ADD Serie varchar(4) not null default ''  ";
                listaSQL.Add(sSQL);

                // Each ALTER runs on its own and its exception is swallowed, so a column that
                // already exists does not stop the login.
                foreach (String sql in listaSQL)
                {
                    try
                    {
                        UteisDB.ExecutaComandoSQl(sql.ToString());
                    }
                    catch (Exception)
                    {

                    }
                }


                bll.CarregaDadosEmpresa(Convert.ToInt32(txtEmpresa.SelectedValue));
                UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : inicio");
                UteisForms.apagar_arquivos_temp();
                UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : saiu de  UTEIS.UteisForms.apagar_arquivos_temp()");

                // Needs ConfigFrenteCaixa.IdTerminal, which verificaEstacao has just set.
                AtualizarUltimoLogin();

                bool AtualizarSistema = false;
                var Conn = new ConexaoSql();
                using (SqlConnection Conexao = Conn.Open())
                {
                    var configDAO = new ConfiguracaoSistemaDAO(Conexao);

                    POJOS.ConfiguracaoSistema valoresconfig = new POJOS.ConfiguracaoSistema();
                    UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : entrou   configDAO.LocalizarRegistro(datahoraatualizacaorestaurante)");
                    // This parameter holds the version number, without dots, of the last scripts
                    // run for the company. A missing row forces an update from version 0.
                    valoresconfig = configDAO.LocalizarRegistro("datahoraatualizacaorestaurante", UteisEmpresa.IdEmpresa);
                    UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : depois   configDAO.LocalizarRegistro(datahoraatualizacaorestaurante)");
                    if (valoresconfig == null)
                    {
                        AtualizarSistema = true;
                    }
                    else
                    {
                        // Example: versao_sistema "1.2.35" gives 1235. A stored "1230" is older,
                        // so ExecutaScripts(1230) runs and AtualizaScript then stores 1235. A
                        // non-numeric stored value leaves versao at 0.
                        int NovaVersao = Convert.ToInt32(ConfiguracaoSistema.versao_sistema.Replace(".", "".Trim()));
                        string VersaoBd = valoresconfig.ValorParametro;
                        if (UteisForms.IsNumeric(VersaoBd))
                        {
                            versao = Convert.ToInt32(VersaoBd);
                        }

                        if (NovaVersao > versao)
                        {
                            AtualizarSistema = true;
                        }
                    }
                }
                Conn.Close();
                if (AtualizarSistema)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : antes   ExecutaScripts");
                    ExecutaScripts(versao);
                    AtualizaScript();
                    UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : depois   ExecutaScripts");
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : antes   entradaSistema");
                entradaSistema();
                UteisForms.ArquivoLog(ArquivoMensagem, "Confimar Login : depois   entradaSistema");
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only when carregar_concentrador_comandas is "S": running CONCENTRADOR_COMANDAS processes
        /// are killed first, so just one copy exists. The executable is then started from the
        /// startup folder if the file is there.
        /// </summary>
        private void carregaApps()
        {
            String caminhoConcentrador = Application.StartupPath + "\\CONCENTRADOR_COMANDAS.exe" ;
            try
            {
                //fecha os processos caso estejam abertos
                if (ConfiguracaoSistema.carregar_concentrador_comandas == "S")
                {

                    foreach (Process p in Process.GetProcessesByName("CONCENTRADOR_COMANDAS"))
                    {
                        p.Kill();
                    }
                }

                //Carrega os aplicativos
                //Concentrador NFCE - Comanda
                if (ConfiguracaoSistema.carregar_concentrador_comandas == "S" && File.Exists(caminhoConcentrador))
                {
                    Process.Start(caminhoConcentrador, "CONCENTRADOR_COMANDAS");

                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("Erro ao Carregar Aplicativo \nCaminho Concentrador:" + caminhoConcentrador + "\n" + ex.Message, "A T E N Ç Ã O", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Updates the last-login mark of the terminal found by verificaEstacao. Errors are shown
        /// and the login continues.
        /// </summary>
        private void AtualizarUltimoLogin()
        {

            try
            {
                using (SqlConnection Conexao = new ConexaoSql().Open())
                {
                    var terDAO = new TerminalDAO(Conexao);

                    POJOS.Terminal terminal = new Terminal();

                    terDAO.AtualizarUltimoLogin(POJOS.ConfigFrenteCaixa.IdTerminal);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stores the running version, without dots, under the same parameter Confirmar reads, for
        /// the company selected in the combo. This is what stops the same scripts from running on
        /// the next login.
        /// </summary>
        private void AtualizaScript()
        {
            String versao = POJOS.ConfiguracaoSistema.versao_sistema.Replace(".", "".Trim());

            try
            {
                var Conn = new ConexaoSql();
                using (SqlConnection Conexao = Conn.Open())
                {
                    var configDAO = new ConfiguracaoSistemaDAO(Conexao);

                    POJOS.ConfiguracaoSistema config = new POJOS.ConfiguracaoSistema();
                    config.ValorParametro = versao;
                    config.Parametro = "datahoraatualizacaorestaurante";
                    config.IdEmpresa = Convert.ToInt32(txtEmpresa.SelectedValue);
                    configDAO.Atualizar(config);
                }
                Conn.Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Warns that terminals should be closed, then creates tables and fields for changes after
        /// Versao, removes duplicates, runs inserts and updates, and removes duplicates again.
        /// Unlike the complete variant, it synchronises settings across companies whatever their
        /// count.
        /// </summary>
        private void ExecutaScripts(int Versao)
        {

            MessageBox.Show("Favor fechar os terminais de NFCe e o Concentrador NFCe, \n para executar os Scripts de atualização do sistema.", "A T E N Ç Ã O", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Cursor = Cursors.WaitCursor;

            UteisDB.CriarTabela_Campo("RESTAURANTE",Versao);
            UteisDB.DeletaValoresDuplicados();
            UteisDB.ExecutarInsert_Update_Registros("RESTAURANTE",Versao);
            UteisDB.DeletaValoresDuplicados();
            
            bll.CarregaDadosEmpresa(Convert.ToInt32(txtEmpresa.SelectedValue));
            UteisForms.ConfiguracoesSistemaSincronizarEmpresas();

            this.Cursor = Cursors.Default;
            MessageBox.Show("Scripts Executados com Sucesso.", "A T E N Ç Ã O", MessageBoxButtons.OK, MessageBoxIcon.Information);

            String caminholog = Application.StartupPath + "\\LogErros.txt";
            String caminhoRetaguardaCFG = Application.StartupPath + "\\Nexora Retaguarda.exe.config";
            String caminhoConccentadorCfg = Application.StartupPath + "\\CONCENTRADOR_COMANDAS.exe.config" ;

            // Copies the application config into the concentrador's config file. LogErros.txt is
            // passed as the log for this copy.
            UteisForms.CopiaArquivosConfiguracao(caminhoRetaguardaCFG, caminhoConccentadorCfg , caminholog);

        }



        /// <summary>
        /// Sets the system name first, then checks the registration files and reads config.xml, so
        /// EmpresaIdPadrao is known before carregaEmpresa runs.
        /// </summary>
        private void FrmLoginAcesso_Load(object sender, EventArgs e)
        {
            POJOS.ConfiguracaoSistema.nome_sistema = "Restaurante";
            if (!UteisRegistro.ValidaRegistroDatas("TallaLia.exe", ArquivoRegistro, ArquivoRegistroDll))
            {
                Close();
            }
            carregaArquivoIni();

            UteisForms.CheckInstance("0");

            FileInfo arquivo = new FileInfo(Environment.CurrentDirectory.ToString() + @"\DiamanteRestaurante.exe");

            // The label shows the executable's last-write time from the current directory, and the
            // same text is stored in the settings.
            lbl_data_ultima_atualizacao.Text = arquivo.LastWriteTime.ToString();
            ConfiguracaoSistema.data_ultima_atualizacao_sistema = lbl_data_ultima_atualizacao.Text;
            lbl_versao.Text = UTEIS.UteisForms.RetornaVersaoSistema() ;
            // Hides the skip and remind-later buttons, so the update prompt offers no way to
            // defer.
            AutoUpdaterDotNET.AutoUpdater.ShowSkipButton = false;
            AutoUpdaterDotNET.AutoUpdater.ShowRemindLaterButton = false;


            // The random helper's result picks one of two update feeds, and the choice is logged
            // to LogInicial.txt.
            if (UteisForms.GeraNumerosRandomico(1, 2) == 0)
            {
                UteisForms.ArquivoLog(LogInicial, "AutoUpdater: Servidor 1 ");
                AutoUpdaterDotNET.AutoUpdater.Start("http://203.0.113.10/arquivos/autoupdater_rest.xml");

            }
            else
            {
                UteisForms.ArquivoLog(LogInicial, "AutoUpdater: Servidor 2 ");
                AutoUpdaterDotNET.AutoUpdater.Start("http://arquivos.nexora.example/atualizacoes/autoupdater_rest2.xml");
            }



            // Companies are loaded before logins, then duplicate instances are handled, and
            // company 1 is preselected.
            this.carregaEmpresa();

            this.carregaCombo();
            FecharProcessos();
            txtEmpresa.SelectedValue = 1 ;

        }

        /// <summary>
        /// Looks the station up by machine name, module type 4 and the selected company. When
        /// found, the terminal id and type go into ConfigFrenteCaixa and its NFCe settings are
        /// loaded. Not found or an error gives false, which makes Confirmar stop.
        /// </summary>
        private bool verificaEstacao(string NomeEstacao)
        {
            try
            {
                using (SqlConnection Conexao = new ConexaoSql().Open())
                {
                    var termDAO = new TerminalDAO(Conexao);
                    POJOS.Terminal pojoTerminal = new Terminal();

                    int TipoModulo = 4;
                    pojoTerminal = termDAO.LocalizaEstacao(NomeEstacao, TipoModulo, Convert.ToInt32(txtEmpresa.SelectedValue));

                    if (pojoTerminal != null)
                    {
                        POJOS.ConfigFrenteCaixa.IdTerminal = pojoTerminal.terminal_id;
                        POJOS.ConfigFrenteCaixa.TipoTerminal = pojoTerminal.tipo_terminal;

                        UteisNFCe.carregaTerminalConfiguracao(pojoTerminal.terminal_id);

                    }
                    else
                    {
                        MessageBox.Show("Estação : " + NomeEstacao + " não Cadastrada.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the first child of the Config root as the company id. XmlResolver is null, so
        /// nothing external is resolved while loading.
        /// </summary>
        private void carregaArquivoIni()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(ArquivoConfigXML);
                string empresa_id = doc.SelectSingleNode("Config").ChildNodes[0].InnerText;

                EmpresaIdPadrao = Convert.ToInt32(empresa_id);
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or a non-numeric id, rewrites the file and
                // reads it again.
                criarArquivoConfig();
                carregaArquivoIni();

            }
        }

        /// <summary>
        /// Overwrites config.xml with a Config root holding one empty_id element:
        /// UteisEmpresa.IdEmpresa, or 1 when that value is 0.
        /// </summary>
        private void criarArquivoConfig()
        {

            try
            {
                XmlTextWriter arquivoConfig = new XmlTextWriter(ArquivoConfigXML, null);
                arquivoConfig.WriteStartDocument();
                arquivoConfig.WriteStartElement("Config");
                if (UteisEmpresa.IdEmpresa == 0)
                {
                    arquivoConfig.WriteElementString("empresa_id", "1");

                }
                else
                {
                    arquivoConfig.WriteElementString("empresa_id", UteisEmpresa.IdEmpresa.ToString());
                }


                arquivoConfig.WriteEndElement();
                arquivoConfig.Close();

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private void txtSenha_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void FrmLoginAcesso_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Process.Close only releases this Process object's resources; it does not end the
            // program.
            Process.GetCurrentProcess().Close();
        }

        /// <summary>
        /// Compares running processes by executable name without extension. When more than one
        /// exists, the second process in the returned array is killed, which may be this one or the
        /// other, and then Application.Exit ends this instance.
        /// </summary>
        private void FecharProcessos()
        {

            try
            {


                // Obtém o nome da aplicação de forma independente da localização ou extensão.
                String ProcessName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.ModuleName.ToString());

                // Veririca se existe mais instâncias da aplicação aberta, caso exista encerra a segunda instância.
                if (Process.GetProcessesByName(ProcessName).Length > 1)
                {
                    MessageBox.Show("Existe uma instância aberta do Nexora Restaurante e será encerrada.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Process[] Processo = Process.GetProcessesByName(ProcessName);
                    int x = 0;
                    foreach (Process p in Processo)
                    {
                        x += 1;
                        if (x == 2)
                            p.Kill();
                    }


                    Application.Exit();

                }
            }

            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Disposes the designer container together with the form.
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
        /// KeyPreview routes keys to the form's shortcut handler first. TransparencyKey matches the
        /// Fuchsia BackColor, so those areas become see-through and the background image defines
        /// the window shape.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLoginAcesso));
            this.txtEmpresa = new ComboBox();
            this.txtSenha = new TextBox();
            this.btnConfirmar = new Button();
            this.btnSair = new Button();
            this.txtLogin = new ComboBox();
            this.label1 = new Label();
            this.lbl_data_ultima_atualizacao = new Label();
            this.label5 = new Label();
            this.label3 = new Label();
            this.lbl_versao = new Label();
            this.SuspendLayout();
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.FlatStyle = FlatStyle.Flat;
            this.txtEmpresa.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtEmpresa.FormattingEnabled = true;
            this.txtEmpresa.Location = new Point(401, 112);
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Size = new Size(147, 21);
            this.txtEmpresa.TabIndex = 0;
            // 
            // txtSenha
            // 
            this.txtSenha.BorderStyle = BorderStyle.None;
            this.txtSenha.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSenha.Location = new Point(399, 193);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(139, 19);
            this.txtSenha.TabIndex = 2;
            this.txtSenha.KeyDown += new KeyEventHandler(this.txtSenha_KeyDown);
            this.txtSenha.KeyPress += new KeyPressEventHandler(this.txtSenha_KeyPress);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.BackColor = Color.Transparent;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatStyle = FlatStyle.Flat;
            this.btnConfirmar.Location = new Point(403, 242);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new Size(117, 22);
            this.btnConfirmar.TabIndex = 327;
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            // 
            // btnSair
            // 
            this.btnSair.BackColor = Color.Transparent;
            this.btnSair.FlatAppearance.BorderSize = 0;
            this.btnSair.FlatStyle = FlatStyle.Flat;
            this.btnSair.Location = new Point(429, 281);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(71, 19);
            this.btnSair.TabIndex = 328;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // txtLogin
            // 
            this.txtLogin.FlatStyle = FlatStyle.Flat;
            this.txtLogin.FormattingEnabled = true;
            this.txtLogin.Location = new Point(402, 151);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(147, 21);
            this.txtLogin.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial Rounded MT Bold", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(358, 89);
            this.label1.Name = "label1";
            this.label1.Size = new Size(101, 14);
            this.label1.TabIndex = 336;
            this.label1.Text = "RESTAURANTE";
            // 
            // lbl_data_ultima_atualizacao
            // 
            this.lbl_data_ultima_atualizacao.AutoSize = true;
            this.lbl_data_ultima_atualizacao.BackColor = Color.Transparent;
            this.lbl_data_ultima_atualizacao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_ultima_atualizacao.ForeColor = Color.LightSkyBlue;
            this.lbl_data_ultima_atualizacao.Location = new Point(123, 74);
            this.lbl_data_ultima_atualizacao.Name = "lbl_data_ultima_atualizacao";
            this.lbl_data_ultima_atualizacao.Size = new Size(96, 13);
            this.lbl_data_ultima_atualizacao.TabIndex = 340;
            this.lbl_data_ultima_atualizacao.Text = "Última Altualização";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(24, 74);
            this.label5.Name = "label5";
            this.label5.Size = new Size(99, 13);
            this.label5.TabIndex = 339;
            this.label5.Text = "Última Altualização:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(26, 93);
            this.label3.Name = "label3";
            this.label3.Size = new Size(43, 13);
            this.label3.TabIndex = 338;
            this.label3.Text = "Versão:";
            // 
            // lbl_versao
            // 
            this.lbl_versao.AutoSize = true;
            this.lbl_versao.BackColor = Color.Transparent;
            this.lbl_versao.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_versao.ForeColor = Color.LightSkyBlue;
            this.lbl_versao.Location = new Point(72, 93);
            this.lbl_versao.Name = "lbl_versao";
            this.lbl_versao.Size = new Size(40, 13);
            this.lbl_versao.TabIndex = 337;
            this.lbl_versao.Text = "Versao";
            // 
            // FrmLoginAcesso
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Fuchsia;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(580, 340);
            this.Controls.Add(this.lbl_data_ultima_atualizacao);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_versao);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.txtEmpresa);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmLoginAcesso";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.TransparencyKey = Color.Fuchsia;
            this.FormClosing += new FormClosingEventHandler(this.FrmLoginAcesso_FormClosing);
            this.Load += new EventHandler(this.FrmLoginAcesso_Load);
            this.KeyDown += new KeyEventHandler(this.FrmLoginAcesso_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
    }
}
