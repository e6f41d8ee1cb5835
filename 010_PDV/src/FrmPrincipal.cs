/*
 * Main MDI window of the sales terminal. It picks a background image, fills the status bar with
 * company, station, terminal, operator and emission mode, and sends each menu, toolbar and
 * shortcut action to a child form through MenuSistema.menuPrincipal after a blocked-system check
 * and a permission check. On Load, dadosIniciais reads the system settings and derives the CRT
 * code. When pre-sale note emission is allowed, it also warns about untransmitted contingency
 * notes, looks up the open cash session and shift, and settles pending TEF card transactions.
 * Session state lives in static POJOS.ConfigFrenteCaixa fields, so the order matters:
 * buscaAberturaCaixa sets IdCaixaAberturaFechamento before buscaIdTurno reads it, and buscaIdTurno
 * sets IdCaixaTurnos before buscaTurno uses it. On close, a configured database backup may run,
 * the printing libraries are unloaded and the application exits.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using DB;
using UTEIS;
using DAO;
using BLL;

namespace PDV
{
    public partial class FrmPrincipal : Form
    {
        POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();

        /// <summary>
        /// Set by GeraBackup once a backup file has been written. FrmPrincipal_FormClosing consults
        /// the backup configuration only while this is false, so a second closing event in the same
        /// run does not write another file.
        /// </summary>
        bool EfetuouBackup;
        /// <summary>
        /// Created in dadosIniciais only when ConfigFrenteCaixa.Tef is "S". configuraTef and
        /// FinalizaTef call into it, so they must run after that creation.
        /// </summary>
        FORMSNFCE.CliSitefAPI clisitef;
        int IdTransacaoTef;
        TimeSpan? HoraTransacaoTef;
        DateTime? DataTransacaoTef;
        /// <summary>
        /// verificaTransacaoTef checks only whether this file exists in the startup folder. If it
        /// is present, a pending TEF transaction is cancelled; if it is absent, the transaction is
        /// confirmed.
        /// </summary>
        string strPathFile = Application.StartupPath + "\\Venda.txt";
        /// <summary>
        /// Log file that records each step of TEF finalisation and receipt printing.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + "\\LogCaixa.txt";
        /// <summary>
        /// Text of the receipt currently being printed. imprimeComprovanteTEF assigns it just
        /// before each Print call and printDocument_PrintPage reads it, so the two print jobs must
        /// run one after the other.
        /// </summary>
        string Impressao = "";
        LoginAcessoBll bll = new LoginAcessoBll();
        /// <summary>
        /// Startup trace log. Entries are written before and after each loading step, so the last
        /// entry shows where loading stopped.
        /// </summary>
        string LogInicial = Application.StartupPath + "\\LogInicial.txt";

        /// <summary>
        /// Builds the designer layout first, then replaces the designer's background image with one
        /// loaded from the startup folder.
        /// </summary>
        public FrmPrincipal()
        {
            InitializeComponent();

            System.Drawing.Image fundoWall = null;

            string imagemPng = Application.StartupPath + "\\tela_fundo.png";
            string imagemJpg = Application.StartupPath + "\\tela_fundo.jpg";
            // Uses the configured file name from ConfiguracaoSistema.imagem_fundo only if that
            // file exists. Otherwise it tries tela_fundo.png, and then tela_fundo.jpg only when
            // CarregaImagem returned null for the PNG.
            string imagem = Application.StartupPath + "\\" + POJOS.ConfiguracaoSistema.imagem_fundo;

            try
            {
                if (File.Exists(imagem))
                {
                    fundoWall = UteisForms.CarregaImagem(imagem);
                }
                else
                {
                    fundoWall = UteisForms.CarregaImagem(imagemPng);

                    if (fundoWall == null)
                    {
                        fundoWall = UteisForms.CarregaImagem(imagemJpg);
                    }
                }

                // Assigned even when every attempt returned null, in which case the designer image
                // set in InitializeComponent is replaced by null.
                this.BackgroundImage = fundoWall;

            }
            catch (Exception)
            {
                // Any loading error is rethrown unchanged, so it reaches whatever code is
                // constructing this form.
                throw;
            }
        }

        /// <summary>
        /// Shows the login dialog modally with the true flag, then reloads all session state.
        /// dadosIniciais calls buscaAberturaCaixa and buscaIdTurno only when pre-sale emission is
        /// allowed, so the two explicit calls after it make sure the cash session and shift are
        /// refreshed for the new user in every configuration.
        /// </summary>
        private void fazerLogOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {

            FrmLoginAcesso login = new FrmLoginAcesso(true);
            login.ShowDialog();

            dadosIniciais();
            buscaAberturaCaixa();
            buscaIdTurno();
        }

        private void sairDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                // Application.Exit runs only after a Yes answer. It raises
                // FrmPrincipal_FormClosing, which is where the exit backup happens.
                if (MessageBox.Show("Deseja encerrar a aplicação ? ", "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the application keeps running.
                UteisForms.ArquivoLogErros("sairDoSistemaToolStripMenuItem_Click", "sair", ex.Message);
            }

        }

        /// <summary>
        /// Runs on every closing path, including Application.Exit from the exit menu and the
        /// toolbar button. The backup is attempted first, while the database is still reachable,
        /// and the print libraries are unloaded after it.
        /// </summary>
        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!EfetuouBackup)
            {
                CarregaConfigBackup();
            }

            ACBrConfig.CarregaLibsImpressao.DescarregaLibs();

            // Process.Close releases the Process component's own resources. The actual shutdown
            // comes from the Application.Exit call after it.
            System.Diagnostics.Process.GetCurrentProcess().Close();
            Application.Exit();
        }

        /// <summary>
        /// Reads the backup configuration record. A backup runs only when the record exists and
        /// backup_ao_sair_sistema is exactly "S". A null record or any other value skips it. Errors
        /// are shown in a message box and closing continues.
        /// </summary>
        private void CarregaConfigBackup()
        {
            ConfigBackupBll bll = new ConfigBackupBll();
            try
            {
                POJOS.ConfigBackup retorno = new POJOS.ConfigBackup();
                retorno = bll.LocalizarRegistro();
                if (retorno != null)
                {
                    if (retorno.backup_ao_sair_sistema == "S")
                    {
                        GeraBackup(retorno.config_backup_id);
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one .bak file for every ConfigBackupLocal row linked to IdBackup. Each file goes
        /// into that row's local folder and is named after the fixed database name plus the server
        /// date and time. If no rows match, nothing is written and EfetuouBackup stays false.
        /// </summary>
        private void GeraBackup(int IdBackup)
        {
            // The connection string comes from the config entry named "a" and is handed straight
            // to SQLServerBackup. The ConexaoSql connection opened below is used only to read the
            // backup locations.
            string s = System.Configuration.ConfigurationManager.ConnectionStrings["a"].ConnectionString;
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();

                using (SqlConnection cn = conn.Open())
                {
                    DAO.ConfigBackupLocalDAO dao = new ConfigBackupLocalDAO(cn);
                    // The WHERE clause is built from an int, so only digits are added to the
                    // filter text.
                    foreach (POJOS.ConfigBackupLocal rigBackup in dao.TodosRegistros(" WHERE config_backup_id = " + IdBackup.ToString()))
                    {
                        // Takes characters 0-1, 3-4 and 6-9 of the server date string. Under a
                        // dd/MM/yyyy culture, "dd/MM/yyyy hh:mm:ss" becomes "ddMMyyyy". A
                        // different culture format would produce other characters.
                        string data = UteisForms.DataServidor().ToString().Substring(0, 2) + UteisForms.DataServidor().ToString().Substring(3, 2) + UteisForms.DataServidor().ToString().Substring(6, 4);
                        // Takes characters 0-1, 3-4 and 6-7 of the server time, so "hh:mm:ss"
                        // becomes "hhmmss". The file name then reads
                        // local\lorbemex_ddMMyyyy_hhmmss.bak.
                        string hora = UteisForms.HoraServidor().ToString().Substring(0, 2) + UteisForms.HoraServidor().ToString().Substring(3, 2) + UteisForms.HoraServidor().ToString().Substring(6, 2);
                        string strNomArq = rigBackup.local + "\\" + "lorbemex" + "_" + data + "_" + hora + ".bak";

                        SQLServerBackup.BackupDataBase(s, "lorbemex", strNomArq);

                        // Set inside the loop, so it becomes true as soon as the first location is
                        // written. If a later location throws, the loop stops, the flag stays true
                        // and the error is shown.
                        EfetuouBackup = true;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cascataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void ladoALadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// Closes each child in turn. A child that cancels its own FormClosing stays open.
        /// </summary>
        private void fecharTodosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in this.MdiChildren)
                frm.Close();
        }

        /// <summary>
        /// Shared pattern of the menu handlers: a blocked flag of "1" stops everything. Otherwise
        /// the logged-in user's permission for the named function is checked. If that is denied, a
        /// second login dialog lets another user authorise this one opening. An empty id means the
        /// dialog was cancelled. IdLogin itself is never changed. A non-numeric id makes
        /// Convert.ToInt32 throw out of the handler.
        /// </summary>
        private void clientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Clientes", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Clientes", "PDV"))
                    return;
            }

            // FormPadrao is shared static state, so every handler assigns it immediately before
            // calling menuPrincipal. This replaces any value left by a previously opened form.
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmCliente", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Same gate as the customer menu, under the "Orçamento" permission. FormPadrao takes the
        /// terminal's Modulo, and the module argument is UteisForms.ModuloSistema, which
        /// FrmPrincipal_Load copies from that same Modulo.
        /// </summary>
        private void orçamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Orçamento", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Orçamento", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("PDV.FrmOrcamento", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the pre-sale form under the "Pré Venda" permission, using the same fallback login
        /// as the other menu handlers.
        /// </summary>
        private void préVedaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré Venda", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Pré Venda", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("PDV.FrmPreVenda", "", UteisForms.ModuloSistema);

        }

        /// <summary>
        /// Startup order. ModuloSistema is copied first because the handlers pass it to
        /// menuPrincipal. dadosIniciais then loads the session, the emission label is coloured, the
        /// SEFAZ status text is cleared, and the return-reading worker is started.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            UteisForms.ModuloSistema = POJOS.ConfigFrenteCaixa.Modulo;
            UteisForms.ArquivoLog(LogInicial, "dadosIniciais() - antes");
            dadosIniciais();
            UteisForms.ArquivoLog(LogInicial, "dadosIniciais() - apos");
            SetaCorTipoEmissao();
            UteisForms.ArquivoLog(LogInicial, "SetaCorTipoEmissao() - apos");
            POJOS.ConfiguracaoSistema.StatusServicoSefaz = "";
            // Assigned after dadosIniciais, so during this first load NotasNaoEmitidas sees
            // whatever value the field had before. Later reloads (logoff, operations dialog) see 1
            // and query the database.
            POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
            // RunWorkerAsync throws if the worker is already busy. It is started only here, once
            // per Load.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Reloads session state and the status bar. It runs at Load, after logoff and after the
        /// operations dialog. GerouNota is cleared at the start and set to "N" at the end, and
        /// CpfCnpj is emptied on every run.
        /// </summary>
        private void dadosIniciais()
        {
            POJOS.ConfigFrenteCaixa.GerouNota = "";

            // Labels 3 and 4 first show station and terminal. When an open session is found,
            // buscaAberturaCaixa overwrites them with terminal and movement date.
            this.toolStripStatusLabel1.Text = "Empresa:" + UteisEmpresa.RazaoSocial;
            this.toolStripStatusLabel2.Text = "CNPJ:" + UteisEmpresa.Cnpj;
            this.toolStripStatusLabel3.Text = "Estação : " + Environment.MachineName;
            this.toolStripStatusLabel4.Text = "Terminal : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString();

            UteisForms.ConfiguracoesSistema();
            UteisForms.ArquivoLog(LogInicial, "UteisForms.ConfiguracoesSistema() - apos");

            // CRT mapping: TipoEmpresa "0" or "1" gives "3", and "2" gives "1". Any other value
            // leaves CRT as it was before this call.
            if (POJOS.ConfiguracaoSistema.TipoEmpresa == "0" || POJOS.ConfiguracaoSistema.TipoEmpresa == "1")
            {
                POJOS.ConfigFrenteCaixa.CRT = "3";
            }

            if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2")
            {
                POJOS.ConfigFrenteCaixa.CRT = "1";
            }

            // The OPERAÇÕES menu, the untransmitted-note warning, the cash and shift lookups and
            // the TEF reconciliation are all tied to this flag. With any value other than "S" the
            // menu is disabled and none of these checks run.
            if (POJOS.ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "S")
            {
                this.fERRAMENTASToolStripMenuItem.Enabled = true;

                #region api nfce
                // A count above zero shows a modal warning with the count. Zero, or an error
                // inside NotasNaoEmitidas, shows nothing.
                int notas200 = NotasNaoEmitidas();

                if (notas200 > 0)
                {
                    FORMS.FrmMensagemProduto frm = new FORMS.FrmMensagemProduto("ATENÇÃO!\n" +
                                                                       " Existem " + notas200.ToString() + " notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\n" +
                                                                       "Favor regularizar p/ evitar possíveis MULTAS c/ o FISCO.",
                                                                       "");
                    frm.ShowDialog();
                }

                #endregion api nfce

                #region teste abertura caixa

                UteisForms.ArquivoLog(LogInicial, "buscaAberturaCaixa() - antes");
                buscaAberturaCaixa();
                UteisForms.ArquivoLog(LogInicial, "buscaAberturaCaixa() - apos");

                // A value of 0 means buscaAberturaCaixa found no open session for this terminal.
                // The shift lookup is then skipped because it needs a session id. If the lookup
                // threw, the value left from a previous run is tested instead.
                if (POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
                {
                    MessageBox.Show("Movimento Fechado",
                             "Atenção",
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
                }
                else
                {
                    UteisForms.ArquivoLog(LogInicial, "buscaIdTurno() - antes");
                    buscaIdTurno();
                    UteisForms.ArquivoLog(LogInicial, "buscaIdTurno() - apos");
                }

                #endregion teste

                // A new CliSitefAPI object is created on every reload. It is configured before
                // verificaTransacaoTef, because settling pending transactions calls into the
                // configured client.
                if (POJOS.ConfigFrenteCaixa.Tef == "S")
                {
                    clisitef = new FORMSNFCE.CliSitefAPI();

                    configuraTef();

                    verificaTransacaoTef();
                }
            }
            else
            {
                this.fERRAMENTASToolStripMenuItem.Enabled = false;
            }

            POJOS.ConfigFrenteCaixa.GerouNota = "N";
            POJOS.ConfigFrenteCaixa.CpfCnpj = "";
            // Records an entry-audit row for the operator on every reload, including after logoff
            // and after the operations dialog.
            Auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Lorbemex Vendas", "Usuário entrou no sistema.");
            // Written last, so the operator name replaces any "Turno" text that buscaIdTurno or
            // buscaTurno put in the same label.
            this.toolStripStatusLabel5.Text = "Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador;
        }

        /// <summary>
        /// Settles TEF transactions left pending on this terminal. ExcluirRegistro runs first for
        /// the terminal id, and then each pending row is examined. NsuHost values build up into a
        /// comma list, e.g. rows "111", "222", "333" give "111, 222, 333", so the message for a
        /// later row lists all NSUs seen so far.
        /// </summary>
        private void verificaTransacaoTef()
        {
            UteisForms uteis = new UteisForms();
            string NsuHost = "";
            string RestoNsuHost = "";
            int TemArquivoTef = 1;

            try
            {
                ConexaoSql cs = new ConexaoSql();

                using (SqlConnection cn = cs.Open())
                {
                    TransacaoTefDAO dao = new TransacaoTefDAO(cn);
                    dao.ExcluirRegistro(POJOS.ConfigFrenteCaixa.IdTerminal);
                    int indexacao = 0;

                    foreach (POJOS.TransacaoTef rig in dao.TransacaoPendente(POJOS.ConfigFrenteCaixa.IdTerminal))
                    {
                        int NumCupom = rig.NumCupom;
                        TimeSpan? HoraTransacao = rig.HoraTransacao;
                        DateTime? DataTransacao = rig.DataTransacao;
                        NsuHost = rig.NsuHost;
                        indexacao = indexacao + 1;

                        if (indexacao == 1)
                        {
                            RestoNsuHost += NsuHost;
                        }
                        else
                        {
                            RestoNsuHost = RestoNsuHost + ", " + NsuHost;
                        }

                        // Once the file is found, TemArquivoTef stays 0 for every later row,
                        // because nothing sets it back to 1.
                        if (System.IO.File.Exists(strPathFile))
                        {
                            TemArquivoTef = 0;
                        }

                        // Rows with NumCupom 0 only add their NSU to the list. Other rows are
                        // cancelled with status "C" when the file exists, or confirmed with status
                        // "F" when it does not. FinalizaTef re-reads and updates every pending row
                        // itself, and then this row's status is written again.
                        if (NumCupom != 0)
                        {
                            if (TemArquivoTef == 0)
                            {
                                FinalizaTef(0);
                                MessageBox.Show("Última transação TEF não foi efetuada. Favor reter o Cupom !",
                                "Atenção",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                                atualizaStatus("C", rig.IdTransacaoTef, POJOS.ConfigFrenteCaixa.IdTerminal);
                            }
                            else
                            {
                                FinalizaTef(1);
                                MessageBox.Show("Transação TEF efetuada. Favor reimprimir último cupom. Caso Cielo utilizar apenas 6 últimos dígitos \n" +
                                                " NSU: " + RestoNsuHost,
                                "Atenção",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                                atualizaStatus("F", rig.IdTransacaoTef, POJOS.ConfigFrenteCaixa.IdTerminal);
                            }

                        }

                    }

                    cs.Close();
                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "verificaTransacaoTef ", ex.Message);

                // Shows the full exception text, including the stack, after logging only the
                // message.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Opens its own connection and writes only the status, transaction id and terminal id.
        /// Callers use "C" for cancelled and "F" for confirmed.
        /// </summary>
        private void atualizaStatus(string StatusTransacao, int IdTransacaoTef, int IdTerminal)
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();

                using (SqlConnection cn = cs.Open())
                {
                    TransacaoTefDAO dao = new TransacaoTefDAO(cn);
                    POJOS.TransacaoTef rig = new POJOS.TransacaoTef();
                    rig.StatusTransacao = StatusTransacao;
                    rig.IdTransacaoTef = IdTransacaoTef;
                    rig.IdTerminal = IdTerminal;

                    dao.AtualizarStatus(rig);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaStatus ", ex.Message);

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the confirm or cancel decision for every pending transaction of this terminal to
        /// the TEF client. Comfirma 0 cancels and writes status "C". Any other value confirms,
        /// writes "F", prints both receipts and brings this window back to the front.
        /// </summary>
        private void FinalizaTef(int Comfirma)
        {
            TimeSpan? HoraTransacao = null;
            DateTime? DataTransacao = null;
            UteisForms uteis = new UteisForms();

            try
            {
                ConexaoSql cs = new ConexaoSql();

                using (SqlConnection cn = cs.Open())
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Entrou");

                    // Uses a fresh DAO on its own connection, so it acts on all pending rows at
                    // the time of the call, not only the row its caller is looking at.
                    foreach (POJOS.TransacaoTef rig in new TransacaoTefDAO(cn).TransacaoPendente(POJOS.ConfigFrenteCaixa.IdTerminal))
                    {
                        int NumCupom = rig.NumCupom;
                        HoraTransacao = rig.HoraTransacao;
                        DataTransacao = rig.DataTransacao;

                        string dataTransacao = UteisForms.formataDataTef(DataTransacao.ToString());
                        string horaTransacao = UteisForms.formataHoraTef(HoraTransacao.ToString());
                        // The coupon number is padded to 6 characters by getCodigo before it is
                        // sent.
                        string strNumCupom = UteisForms.getCodigo(NumCupom, 6);

                        // Each value is ASCII text ending in "\0", the null terminator the client
                        // call expects. textHora carries the date and textBytes the time, and they
                        // are passed as coupon, date, time in that order.
                        byte[] textData = System.Text.Encoding.ASCII.GetBytes(strNumCupom + "\0");
                        byte[] textHora = System.Text.Encoding.ASCII.GetBytes(dataTransacao + "\0");
                        byte[] textBytes = System.Text.Encoding.ASCII.GetBytes(horaTransacao + "\0");

                        clisitef.FinalizaTransacao(Comfirma, textData, textHora, textBytes);

                        if (Comfirma == 0)
                        {
                            atualizaStatus("C", rig.IdTransacaoTef, POJOS.ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus C");
                        }
                        else
                        {
                            atualizaStatus("F", rig.IdTransacaoTef, POJOS.ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus F");
                            imprimeComprovanteTEF(rig.ComprovanteCliente, rig.ComprovanteEstabelecimento);
                            BringToFront();
                            Activate();
                        }

                    }
                }
                cs.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "FinalizaTEF", ex.Message);
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Prints two single-page jobs, the customer copy and then the establishment copy. Both get
        /// the same footer with terminal, shift and operator. Impressao is set before each Print,
        /// because the page handler reads that field rather than taking the text as an argument.
        /// </summary>
        private void imprimeComprovanteTEF(string ComprovanteCliente, string ComprovanteEstabelecimento)
        {
            // NomeOperador.ToString() throws if the operator name is null, and that exception
            // propagates to the caller before anything is printed.
            string ImpParametros = "TERMINAL:" + POJOS.ConfigFrenteCaixa.IdTerminal.ToString() +
                   "\nTURNO... .... : " + POJOS.ConfigFrenteCaixa.Turno +
                   "\nOPERADOR..... : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString();

            UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Entrou");

            using (PrintDocument pd = new PrintDocument())
            {
                Impressao = ComprovanteCliente + ImpParametros;

                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : " + Impressao);

                pd.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);

                // PrintDocument.Print raises PrintPage on the calling thread before it returns, so
                // Impressao can be reassigned safely for the second job.
                pd.Print();

                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : Imprimiu");
            }

            using (PrintDocument pd = new PrintDocument())
            {
                Impressao = ComprovanteEstabelecimento + ImpParametros;

                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : " + Impressao);

                pd.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);

                pd.Print();

                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : Imprimiu");
            }

            UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Saiu");

        }

        /// <summary>
        /// Draws all of Impressao in Times New Roman 9 inside a rectangle at the page origin, sized
        /// to the printable area. HasMorePages is never set, so each job is a single page and text
        /// beyond the rectangle is clipped.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = sender as PrintDocument;

            if (pd != null)
            {
                using (Font fonte = new Font("Times New Roman", 9))
                {
                    using (SolidBrush preenchimento = new SolidBrush(Color.Black))
                    {
                        e.Graphics.DrawString(Impressao, fonte, preenchimento,
                                              new RectangleF(0, 0, pd.DefaultPageSettings.PrintableArea.Width,
                                                                   pd.DefaultPageSettings.PrintableArea.Height));
                    }

                }
            }
        }

        /// <summary>
        /// Passes the TEF server IP, store id and terminal id to the client, with the terminal
        /// padded to 8 digits, e.g. 7 becomes "00000007". A failure is logged and shown, and
        /// dadosIniciais still goes on to verificaTransacaoTef.
        /// </summary>
        private void configuraTef()
        {
            try
            {
                clisitef.Configura(POJOS.ConfiguracaoSistema.IpServidorTef,
                                   POJOS.ConfiguracaoSistema.IdLoja,
                                   POJOS.ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "configuraTef", ex.Message);

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts one audit row stamped with the server date and this form's Name. Errors are
        /// shown and not rethrown, so a failed audit does not stop loading.
        /// </summary>
        private void Auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();

                using (SqlConnection cn = conn.Open())
                {
                    DAO.AuditoriaDAO dao = new AuditoriaDAO(cn);
                    POJOS.Auditoria pojo = new POJOS.Auditoria();
                    pojo.usuario_id = IdUsuario;
                    pojo.data_cadastro = UteisForms.DataServidor(); ;
                    pojo.nome_form = this.Name;
                    pojo.operacao = Operacao;
                    pojo.descricao = Descricao;
                    pojo = dao.InserirRegistro(pojo, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Looks up the shift id for the current cash session and stores it in
        /// ConfigFrenteCaixa.IdCaixaTurnos. A result of 0 shows "Turno não foi aberto." Otherwise
        /// buscaTurno loads the shift details.
        /// </summary>
        public void buscaIdTurno()
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();

                using (SqlConnection cn = cs.Open())
                {
                    CaixaTurnosDAO dao = new CaixaTurnosDAO(cn);
                    UteisForms.ArquivoLog(LogInicial, "ConfigFrenteCaixa.IdCaixaAberturaFechamento = " + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString());
                    POJOS.ConfigFrenteCaixa.IdCaixaTurnos = dao.getCaixaTurno(POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento);
                    UteisForms.ArquivoLog(LogInicial, "ConfigFrenteCaixa.IdCaixaTurnos = " + POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString());
                    if (POJOS.ConfigFrenteCaixa.IdCaixaTurnos == 0)
                    {
                        MessageBox.Show("Turno não foi aberto.",
                                        "Atenção",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else
                    {
                        buscaTurno();

                        // buscaTurno assigns Turno only when it finds the record. A Turno value
                        // from an earlier session therefore passes this null test even if the
                        // current lookup found nothing.
                        if (POJOS.ConfigFrenteCaixa.Turno != null)
                        {
                            toolStripStatusLabel5.Text = "Turno : " + POJOS.ConfigFrenteCaixa.Turno.ToString();
                        }
                        else
                        {
                            MessageBox.Show("Turno não foi aberto.",
                                           "Atenção",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Error);
                        }

                    }

                }
                cs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(LogInicial, "buscaIdTurno: erro: -" + ex.Message);
            }
        }

        /// <summary>
        /// Loads shift number, shift operator id and name into ConfigFrenteCaixa and shows the
        /// shift in label 5. A missing record leaves all of these fields unchanged.
        /// </summary>
        public void buscaTurno()
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();

                using (SqlConnection cn = cs.Open())
                {
                    CaixaTurnosDAO dao = new CaixaTurnosDAO(cn);
                    var Turno = new POJOS.CaixaTurnos();
                    Turno = dao.LocalizarRegistro(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);

                    if (Turno != null)
                    {
                        POJOS.ConfigFrenteCaixa.Turno = Turno.Turno.ToString();
                        POJOS.ConfigFrenteCaixa.IdOperadorTurno = Turno.IdOperador;
                        POJOS.ConfigFrenteCaixa.NomeOperadorTurno = Turno.NomeOperador;
                        toolStripStatusLabel5.Text = "Turno : " + POJOS.ConfigFrenteCaixa.Turno.ToString();
                    }
                }
                cs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(LogInicial, "buscaTurno: erro : " + ex.Message);
            }
        }

        /// <summary>
        /// Finds the open cash session for this terminal. When one is found, its id, movement date
        /// and opening time go into ConfigFrenteCaixa, and labels 3 and 4 show terminal and
        /// movement date. When none is found, the id is reset to 0 and the date and time to null.
        /// If the lookup throws, the previous values stay in place.
        /// </summary>
        public void buscaAberturaCaixa()
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();

                using (SqlConnection cn = cs.Open())
                {
                    CaixaAberturaFechamentoDAO dao = new CaixaAberturaFechamentoDAO(cn);
                    var Abertura = new POJOS.CaixaAberturaFechamento();
                    Abertura = dao.getCaixaAbertura(null, POJOS.ConfigFrenteCaixa.IdTerminal);

                    if (Abertura != null)
                    {
                        POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = Abertura.IdCaixaAberturaFechamento;
                        POJOS.ConfigFrenteCaixa.DataMovimento = Abertura.DataMovimento;
                        POJOS.ConfigFrenteCaixa.HoraAbertura = Abertura.HoraAbertura;

                        toolStripStatusLabel3.Text = "Terminal : " + Abertura.IdTerminal.ToString();
                        // Keeps the first 10 characters of the date string, the date part under a
                        // dd/MM/yyyy culture.
                        toolStripStatusLabel4.Text = "Movimento : " + Abertura.DataMovimento.ToString().Substring(0, 10);
                    }
                    else
                    {
                        toolStripStatusLabel3.Text = "Terminal : ";
                        toolStripStatusLabel4.Text = "Movimento : ";
                        POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;
                        POJOS.ConfigFrenteCaixa.DataMovimento = null;
                        POJOS.ConfigFrenteCaixa.HoraAbertura = null;
                    }
                }
                cs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(LogInicial, "buscaAberturaCaixa: erro : " + ex.Message);

            }
        }

        /// <summary>
        /// Counts the company's notes that were not sent, but only when Tipo_ConexaoBanco is 1. Any
        /// other value returns 0 without a query. Errors also give 0, after a message and a log
        /// entry.
        /// </summary>
        int NotasNaoEmitidas()
        {
            int Retorno = 0;

            try
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    Retorno = DAO.NfSaidaDAO.RetornaNotasNaoEmitidas(UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                Retorno = 0;

                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(LogInicial, "NotasNaoEmitidas: erro : " + ex.Message);
            }

            return Retorno;
        }

        private void aberturaDoDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chamaAberturaCaixa()
        {

        }

        private void fechamentoDoDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chamaFechamentoCaixa()
        {
        }

        private void sangriaSupRecToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chamaSangriaSuprimentoRecebimento()
        {

        }

        private bool verificaDataMovimento()
        {
            if (POJOS.ConfigFrenteCaixa.DataMovimento.ToString() != "")
            {
                if (POJOS.ConfigFrenteCaixa.DataMovimento.ToString() != null)
                {
                    if (UteisForms.DataServidor().ToString().Substring(0, 10) != POJOS.ConfigFrenteCaixa.DataMovimento.ToString().Substring(0, 10))
                    {
                        MessageBox.Show("Existe um Caixa pendente de fechamento " +
                                        "\nData da Abertura: " + POJOS.ConfigFrenteCaixa.DataMovimento.ToString().Substring(0, 10) +
                                        "\nExecute o fechamento do Caixa na Função 02 " +
                                        "\ne depois faça a Abertura de um novo caixa",
                                        "Atenção",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            return true;
        }

        private void aberturaDeTurnoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chamaAberturaTurno()
        {
            FORMSNFCE.FrmAberturaTurno frm = new FORMSNFCE.FrmAberturaTurno();
            frm.ShowDialog();
        }

        private void fechamentoDeTurnoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chamaFechamentoTurno()
        {
            FORMS.FrmFechamentoTurno frm = new FORMS.FrmFechamentoTurno();
            frm.ShowDialog();
        }

        private void configuraçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chamaConfiguracoes()
        {
            FORMS.FrmTerminalConfigLocal frm = new FORMS.FrmTerminalConfigLocal();
            frm.ShowDialog();
        }

        private void cancelamentoNFCeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void chamaCancelaVenda()
        {
            DB.ConexaoSql.SetarConexao = "1";
            FORMSNFCE.FrmCancelamentoNfec frm = new FORMSNFCE.FrmCancelamentoNfec();
            frm.ShowDialog();
        }

        private void funçõesAdministrativasTEFToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void transaçãoesTEFToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void turnosFechadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void chamaTurnoFechados()
        {
            FORMS.FrmReimprimeFechamentoTurno frm = new FORMS.FrmReimprimeFechamentoTurno();
            frm.ShowDialog();
        }

        private void comprovantesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void chamaComprovantes()
        {
        }

        /// <summary>
        /// Toolbar shortcut that runs the same checks as the customer menu item.
        /// </summary>
        private void tool_cliente_Click(object sender, EventArgs e)
        {
            clientesToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Opens the pre-sale detail form. This toolbar path and Ctrl+P offer no fallback login, so
        /// a denied permission simply returns with no message from this handler.
        /// </summary>
        private void tool_contasreceber_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré Venda", "PDV"))
                return;

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("PDV.FrmPreVendaDetalhe", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the quotation detail form under the "Orçamento" permission. It is also reached
        /// through Ctrl+O and, like the pre-sale button, has no fallback login.
        /// </summary>
        private void tool_contaspagar_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Orçamento", "PDV"))
                return;

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("PDV.FrmOrcamentoDetalhe", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Closes every child window before the logoff dialog, so no form opened by the previous
        /// user stays on screen.
        /// </summary>
        private void tool_logoff_Click(object sender, EventArgs e)
        {
            fecharTodasJanelas();
            fazerLogOFFToolStripMenuItem_Click(null, null);
        }

        private void fecharTodasJanelas()
        {
            foreach (Form frm in this.MdiChildren)
                frm.Close();
        }

        private void tool_desligar_Click(object sender, EventArgs e)
        {
            sairDoSistemaToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Opens the ESTOQUE outgoing-invoice form. FormPadrao is "ESTOQUE" and the module argument
        /// is ConfigFrenteCaixa.Modulo rather than ModuloSistema.
        /// </summary>
        private void notasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Nota Fiscal - NFe", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Nota Fiscal - NFe", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaida", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Unlike most MOVIMENTO items, this handler has no bloqueado check, so it opens even while
        /// the system is flagged as blocked.
        /// </summary>
        private void gerenciadorDeNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "GerenciadorNfe", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "GerenciadorNfe", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfe", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Runs every time the window is activated. Labels 3, 4 and 5 go back to station, terminal
        /// and operator, replacing the movement date and shift text set during the session lookups.
        /// Label 6 shows version and last-change text, and the emission label is recoloured.
        /// </summary>
        private void FrmPrincipal_Activated(object sender, EventArgs e)
        {
            this.toolStripStatusLabel1.Text = "Empresa:" + UteisEmpresa.RazaoSocial;
            this.toolStripStatusLabel2.Text = "CNPJ:" + UteisEmpresa.Cnpj;
            this.toolStripStatusLabel3.Text = "Estação : " + Environment.MachineName;
            this.toolStripStatusLabel4.Text = "Terminal : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString();
            toolStripStatusLabel5.Text = "Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador;
            toolStripStatusLabel6.Text = POJOS.ConfigRetaguarda.Versao + " - " + POJOS.ConfigRetaguarda.UltimaAlteracao;

            SetaCorTipoEmissao();
        }

        /// <summary>
        /// KeyPreview is on, so keys pressed on this form's controls reach this handler first.
        /// Ctrl+P opens pre-sale, Ctrl+O opens quotation, F5 opens operations and F6 toggles the
        /// emission mode.
        /// </summary>
        private void FrmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    tool_contasreceber_Click(null, null);
                }
            }

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "O")
                {
                    tool_contaspagar_Click(null, null);
                }
            }

            // F5 opens operations when pre-sale emission is allowed, or for the user named "ADMIN"
            // even when it is not. The OPERAÇÕES menu item itself is disabled in that second case.
            if (e.KeyCode == Keys.F5)
            {
                if (POJOS.ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "S")
                {
                    AcionaMenuOperacoes();
                }
                else if (POJOS.ConfigRetaguarda.NomeUsuario == "ADMIN")
                {
                    AcionaMenuOperacoes();
                }
            }

            if (e.KeyCode == Keys.F6)
            {
                trocaModoEmissao();
                // Refreshes the status bar right after the toggle, including the emission label.
                FrmPrincipal_Activated(null, null);
            }

        }

        /// <summary>
        /// Checks the "Contigência" permission, with a fallback login. Either path calls
        /// mudarModoEmissao exactly once. A cancelled or refused fallback login leaves the mode
        /// unchanged.
        /// </summary>
        private void trocaModoEmissao()
        {
            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Contigência", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Contigência", "PDV"))
                    return;

                mudarModoEmissao();

                return;
            }

            mudarModoEmissao();
        }

        /// <summary>
        /// Toggle rules: TpEmis "9" with SerieNfce 300 or more stays "9". TpEmis "9" with a lower
        /// series returns to "1". Any other TpEmis becomes "9". So series "1" can switch back and
        /// forth, while series "300" cannot leave contingency this way. A non-numeric series makes
        /// Convert.ToInt32 throw out to the key handler.
        /// </summary>
        private void mudarModoEmissao()
        {
            if (POJOS.ConfigFrenteCaixa.TpEmis == "9")
            {
                if (Convert.ToInt32(POJOS.ConfigFrenteCaixa.SerieNfce) >= 300)
                {
                    POJOS.ConfigFrenteCaixa.TpEmis = "9";
                    SetaCorTipoEmissao();
                }
                else
                {
                    POJOS.ConfigFrenteCaixa.TpEmis = "1";
                    SetaCorTipoEmissao();
                }
            }
            else
            {
                POJOS.ConfigFrenteCaixa.TpEmis = "9";
                SetaCorTipoEmissao();
            }
        }

        /// <summary>
        /// Only "9" counts as contingency, shown in red. Every other value, including empty, shows
        /// normal emission in green.
        /// </summary>
        private void SetaCorTipoEmissao()
        {
            if (POJOS.ConfigFrenteCaixa.TpEmis == "9")
            {
                toolStripStatusLabel7.Text = "Emissão em Contingência";
                toolStripStatusLabel7.ForeColor = Color.Red;
            }
            else
            {
                toolStripStatusLabel7.Text = "Emissão Normal";
                toolStripStatusLabel7.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// The blocked flag stops this dialog only on weekdays strictly between 09:00 and 18:00
        /// server time. On a Saturday or at 18:30 on a Wednesday the dialog opens even when
        /// blocked, while at 10:00 on a Wednesday a blocked system shows the message and returns.
        /// </summary>
        public void AcionaMenuOperacoes()
        {
            if (UteisForms.DataServidor().DayOfWeek != System.DayOfWeek.Sunday)
            {
                if (UteisForms.DataServidor().DayOfWeek != System.DayOfWeek.Saturday)
                {
                    if (UteisForms.HoraServidor() > TimeSpan.Parse("09:00:00") && UteisForms.HoraServidor()< TimeSpan.Parse("18:00:00"))
                    {
                        if (POJOS.Informativo.bloqueado == "1")
                        {
                            MessageBox.Show("Sistema Bloqueado , favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
            }

            // Modal dialog. When it closes, the same reload as logoff runs, so the status bar and
            // static session fields match the database again.
            FORMSNFCE.FrmOperacoes frm = new FORMSNFCE.FrmOperacoes();
            frm.ShowDialog();
            dadosIniciais();
            buscaAberturaCaixa();
            buscaIdTurno();
        }

        /// <summary>
        /// Opens the pre-sale report. Like the other RELATÓRIOS items except Comissões, it has no
        /// bloqueado check.
        /// </summary>
        private void préVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Relatório Pré-Venda", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Relatório Pré-Venda", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioPreVenda", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        private void comissõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Relatório Comissões", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Relatório Comissões", "PDV"))
                    return;
            }



            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedor", "", POJOS.ConfigFrenteCaixa.Modulo);

        }

        /// <summary>
        /// OPERAÇÕES has no drop-down, so clicking the top-level item opens the dialog directly. It
        /// is enabled only when dadosIniciais finds pre-sale emission allowed.
        /// </summary>
        private void fERRAMENTASToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AcionaMenuOperacoes();
        }

        /// <summary>
        /// The MOVIMENTO item uses the "Romaneio" permission and the report item below uses
        /// "Relatório Romaneio", so the two are granted separately.
        /// </summary>
        private void romaneioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Romaneio", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Romaneio", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneio", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        private void romaneioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Relatório Romaneio", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Relatório Romaneio", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneioRelatorio", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Starts an external remote-support program through AbrePrograma, giving a display name
        /// and an executable name.
        /// </summary>
        private void teamViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("TeamViewer", "teamviewer.exe");
        }

        private void anyDeksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("AnyDesk", "AnyDesk.exe");
        }

        /// <summary>
        /// The first permission check passes "PDV" as the module and the fallback check passes
        /// ConfigFrenteCaixa.Modulo, so the two checks may look up different modules.
        /// </summary>
        private void gerenciadorDeNFCeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "GerenciadorNFCe", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "GerenciadorNFCe", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfec", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        private void notasFiscaisToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Relatorio Notas Fiscais Emitidas", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Relatorio Notas Fiscais Emitidas", "PDV"))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasNotasFiscais", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Same module difference as the NFCe manager: "PDV" for the current user,
        /// ConfigFrenteCaixa.Modulo for the fallback login.
        /// </summary>
        private void entregaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Entregas", "PDV"))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Entregas", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEntrega", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Runs LeRetorno on a worker thread. Any exception is swallowed and turned into e.Cancel,
        /// so RunWorkerCompleted sees Cancelled as true and the error never reaches the UI.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                UteisForms.LeRetorno();
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                var error = e.Error;
            }
        }

        private void devoluçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Devoluções item's Click is wired to this _1 handler. Both permission checks use
        /// ConfigFrenteCaixa.Modulo, and FormPadrao takes the module value even though the form
        /// opened is in ESTOQUE.
        /// </summary>
        private void devoluçõesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Devoluções", POJOS.ConfigFrenteCaixa.Modulo))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Devoluções", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("ESTOQUE.FrmDevolucao", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Both checks pass ConfigFrenteCaixa.Modulo as the module. The sales summary form opens
        /// with FormPadrao set to the module value.
        /// </summary>
        private void resumoVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Resumo de vendas - PDV", POJOS.ConfigFrenteCaixa.Modulo))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Resumo de vendas - PDV", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasResumoPDV", "", POJOS.ConfigFrenteCaixa.Modulo);

        }

        /// <summary>
        /// Opens the service-order form under the "Ordem de Serviço" permission. The module
        /// argument is ModuloSistema, which Load set from the same Modulo.
        /// </summary>
        private void ordemDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Ordem de Serviço", POJOS.ConfigFrenteCaixa.Modulo))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Ordem de Serviço", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("PDV.FrmOrdemServico", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Toolbar service-order detail button. It has no fallback login, so a denied permission
        /// simply returns.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Ordem de Serviço", POJOS.ConfigFrenteCaixa.Modulo))
                return;

            UteisForms.FormPadrao = POJOS.ConfigFrenteCaixa.Modulo;
            MenuSistema.menuPrincipal("PDV.FrmOrdemServicoDetalhe", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the product movement report with FormPadrao set to "ESTOQUE", after the "Relatorio
        /// Movimentação - Produtos" permission check.
        /// </summary>
        private void movimentaçãoProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Relatorio Movimentação - Produtos", POJOS.ConfigFrenteCaixa.Modulo))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Relatorio Movimentação - Produtos", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasProduto", "", POJOS.ConfigFrenteCaixa.Modulo);
        }

        /// <summary>
        /// Uses the same "Ordem de Serviço" permission as the MOVIMENTO item, so one grant covers
        /// both the service-order form and its report.
        /// </summary>
        private void ordemDeServiçoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int IdUsuario = POJOS.ConfigFrenteCaixa.IdLogin;

            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Ordem de Serviço", POJOS.ConfigFrenteCaixa.Modulo))
            {
                FORMSPADRAO.FrmLogin login = new FORMSPADRAO.FrmLogin();
                login.ShowDialog();

                if (login.txtIdLogin.Text == "")
                    return;

                if (!UteisForms.VerificarPermissao(Convert.ToInt32(login.txtIdLogin.Text), "Ordem de Serviço", POJOS.ConfigFrenteCaixa.Modulo))
                    return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioOrdemServico", "", POJOS.ConfigFrenteCaixa.Modulo);
        }
    }
}
