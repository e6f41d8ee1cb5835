/*
 * Runs as a tray-only Windows Forms process that uses a timer to send rows of nf_saida, their
 * cancellations and daily cash closings through UteisScanTech, and refreshes a promotions table
 * once per server day. Load reads the company id from config.xml, stores it in the shared static
 * UteisEmpresa.IdEmpresa, loads system and company settings, and then sets the tick interval from
 * the database and enables the timer. Each tick runs the promotion refresh, sales, cancellations
 * and closing in that order. Each step disables the timer while it works and re-enables it
 * afterwards. Failures caught in these steps go to a text log, not to dialogs.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

namespace INTEGRADOR_SCANTECH
{
    public partial class FrmPrincipal : Form
    {
        #region "VARIAVEIS "

        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Log file in the executable's folder; Load deletes it at every start, so it only holds
        /// entries from the current run.
        /// </summary>
        private String ArquivoMensagem = Application.StartupPath + @"\LogEnviarVendaScanntech.txt";
        /// <summary>
        /// Read by carregaArquivoIni and created by criarArquivoConfig when it is absent.
        /// </summary>
        private String ArquivoConfigXML = Application.StartupPath + @"\config.xml";

        #region "Configurações Gerais"

        /// <summary>
        /// Taken from the second child element of Config and copied into UteisEmpresa.IdEmpresa in
        /// Load; the SQL below reads that static copy.
        /// </summary>
        private int IdEmpresaPadrao = 0;
        /// <summary>
        /// Tick interval in milliseconds, converted from the minutes stored in the
        /// scantech_intervalo_tempo setting.
        /// </summary>
        private int TempoConsulta = 0;
        /// <summary>
        /// Counts successful promotion downloads since dataHoje was last set; zero means the
        /// current day still needs one.
        /// </summary>
        private int qAtualizarTabela = 0;
        /// <summary>
        /// Server date taken at startup and again after each successful promotion download; every
        /// tick compares it with the server date to detect a day change.
        /// </summary>
        private DateTime dataHoje;

        #endregion "Configurações Gerais"

        #endregion "VARIAVEIS "

        #region "Metodos de inicio"

        #region "Construtor e métodos"

        public FrmPrincipal()
        {
            // The constructor runs before Load, so Load deletes these two entries along with the
            // rest of the old log.
            UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal() - antes");
            InitializeComponent();
            UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal() - depois ");
        }

        /// <summary>
        /// Loads company data on a connection of its own, which the using block closes. Exceptions
        /// reach the caller, and Load has no try around this call, so a failure skips the rest of
        /// Load and the timer is never enabled.
        /// </summary>
        public void CarregaDadosEmpresa(Int32 IdEmpresa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    UteisEmpresa uteisEmpresa = new UteisEmpresa(conn);
                    uteisEmpresa.LocalizarDados(IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion "Construtor e métodos"

        #region "Menu desforme"

        /// <summary>
        /// Startup order matters: read config.xml, publish the company id, load settings and
        /// company data, hide the form, and only then configure and start the timer.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            //---OBTER DATA ATUAL -----//
            dataHoje = UteisForms.DataServidor();

            //---APAGA OLD LOG -----//
            UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal_Load");

            // The deletion runs after the FrmPrincipal_Load entry is written, so the new log
            // starts at "carregaArquivoIni - antes".
            if (File.Exists(ArquivoMensagem))
            {
                File.Delete(ArquivoMensagem);
            }

            //---CARREGA ARQUIVO CONFIG COM A EMPRESA PADRAO
            UteisForms.ArquivoLog(ArquivoMensagem, "carregaArquivoIni - antes");

            // False means only that config.xml was missing. A malformed file or a non-numeric id
            // throws instead and ends Load at this point.
            if (!carregaArquivoIni())
            {
                //---CRIA ARQUIVO CONFIG CASO NAO EXISTA NA PASTA ----// 
                criarArquivoConfig();

                MessageBox.Show("Foi criado um arquivo CONFIG.XML com a empresa Padrão 1\nCertifiquisse que esta empresa é a Padrão", "Atenção",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Exit only posts the shutdown; the return stops the rest of Load from running
                // meanwhile.
                Application.Exit();
                return;
            }

            UteisForms.ArquivoLog(ArquivoMensagem, "carregaArquivoIni - apos");

            // Must be set before ConfiguracoesSistema, CarregaDadosEmpresa and the first tick,
            // because the lookups and every query's empresa_id filter read this static value.
            UteisEmpresa.IdEmpresa = IdEmpresaPadrao;

            //---CARREGA CONFIGURAÇÕES GERAIS DO SISTEMA -----//
            UteisForms.ConfiguracoesSistema();
            //---CARREGA AS VARIAVEIS DA EMPRESA -----//
            CarregaDadosEmpresa(UteisEmpresa.IdEmpresa);

            //---Nao exibe a tela do sistema---//
            this.WindowState = FormWindowState.Minimized;
            // With the form minimized and out of the taskbar, the Resize handler hides it, and the
            // tray menu's Restaurar item is the only way back.
            this.ShowInTaskbar = false;

            //---CARREGA CONFIGURACOES GERAIS---//
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Parameter names are trimmed before comparison, so padding stored with a name
                    // still matches.
                    foreach (ConfiguracaoSistema config in new ConfiguracaoSistemaDAO(conn).TodosRegistros(IdEmpresaPadrao))
                    {
                        //-- Intervalo ----//
                        if (config.Parametro.Trim() == "scantech_intervalo_tempo")
                        {
                            // The value is in minutes; for example 5 becomes 5 * 60000 = 300000
                            // ms.
                            TempoConsulta = Convert.ToInt32(config.ValorParametro);

                            // Zero or negative values are kept unchanged. Setting Interval below 1
                            // throws ArgumentOutOfRangeException, which the catch shows, and the
                            // timer stays enabled at the designer's 60000 ms because Enabled was
                            // set first.
                            if (TempoConsulta > 0)
                                TempoConsulta = TempoConsulta * (60 * 1000);
                        }

                        //-- Versoes ----//
                        if (config.Parametro.Trim() == "datahoraatualizacaonfce")
                            ConfigFrenteCaixa.Versao = config.ValorParametro;

                        if (config.Parametro.Trim() == "datahoraatualizacaoretaguarda")
                            ConfigRetaguarda.Versao = config.ValorParametro;
                    }

                    timeNFCe.Enabled = true;
                    timeNFCe.Interval = TempoConsulta;

                }
            }
            catch (Exception ex)
            {
                // Errors here only show a dialog. If the failure comes before Enabled is set, the
                // timer stays off, since the designer leaves it disabled.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion "Menu desforme"

        #endregion

        #region "Timer - Transmite Notas não autorizadas"

        /// <summary>
        /// Sends pending sales one at a time through UteisScanTech.EnviarVenda, for the company in
        /// UteisEmpresa.IdEmpresa.
        /// </summary>
        private void EnviarNotas()
        {
            Int32 idnf = 0;
            // Kept off while sending so no tick starts mid-batch; re-enabling later restarts the
            // full interval.
            timeNFCe.Enabled = false;

            // Picks at most 50 rows of models 65, 01 or 59 with status_envio_scantech N or E. With
            // no ORDER BY, which 50 is unspecified. DATEDIFF counts minute boundaries, so a row
            // created at 10:00:30 qualifies from 10:02:00. A NULL data_cadastro gives 0, so such
            // rows are skipped.
            String sql = 
                @"SELECT TOP 50 " +
                "   data_saida, " +
                "   numero_nota, " + 
                "   valor_desconto, " +
                "   valor_despesas, " +
                "   1.00 as cotacao, " +
                "   valor_nf, " +
                "   CAST(0 AS BIT)  as cancelamento, " +
                "	'986' as codigoMoeda, " +
                "   cpfcnpj , " +
                "   nf_saida_id, " +
                "   terminal_id,  " +
                "   status_sefaz,  " +
                "	data_cadastro " +
                @" FROM " +
                @"  nf_saida (NOLOCK) " +
                @"  WHERE " +
                @"   modelo in ('65', '01' , '59' ) " +
                @"  and ISNULL(DATEDIFF(Mi,data_cadastro,getdate()),0) > 1 " +
                @"  and status_envio_scantech in ('N', 'E') " + 
                @"  and empresa_id=" + Convert.ToString(UteisEmpresa.IdEmpresa); 

            try
            {
                // One connection serves the whole batch; the using block closes it even when a
                // send throws.
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    NfSaidaDAO nfeDAO = new NfSaidaDAO(conn);
                    UteisScanTech uteisScanTech = new UteisScanTech();

                    foreach (ScanTechEnvioVenda sce in nfeDAO.ListaScanTechEnvioVendas(sql))
                    {
                        // Remembered so the log can name the note that failed. An exception ends
                        // the loop, and the remaining notes wait for the next tick.
                        idnf = sce.nf_saida_id;

                        //-- pegar itens e pagamentos       
                        sce.detalles = uteisScanTech.MontaListaItens(sce.nf_saida_id);
                        // Items and payments are loaded per note, after the header row has been
                        // read.
                        sce.pagos = uteisScanTech.MontaListaPagamentos(sce.nf_saida_id);

                        //-- a venda e enviada sem marca de cancelamento

                        if (sce.cancelacion == true)
                        {
                            // Sales always go out with cancelacion false; cancellations are sent
                            // separately by EnviarNotasCanceladas.
                            sce.cancelacion = false;
                        }

                        //-- Enviar Venda
                        uteisScanTech.EnviarVenda(sce, sce.terminal_id, false);

                    }//--Fim do foreach 
                                       

                    //-- Habilita timer
                    timeNFCe.Enabled = true;
                }
                //-- Fim conexao SQL

            }
            catch (Exception ex)
            {
                // idnf is still 0 when the failure comes before the first row, for example in the
                // query itself.
                UteisForms.ArquivoLog(ArquivoMensagem, "Nota Fiscal :  " + idnf.ToString() + " ERRO: transmitirNFCE " + ex.Message);
                timeNFCe.Enabled = true;
            }

        }

        /// <summary>
        /// Sends cancellations for notes whose sale already went out, using the same 50-row
        /// batching and failure handling as EnviarNotas.
        /// </summary>
        private void EnviarNotasCanceladas()
        {
            Int32 idnf = 0;
            timeNFCe.Enabled = false;

            // Only status_sefaz 3 or 101, with the sale already marked S and the cancellation
            // still N or E, so a cancellation never precedes its sale.
            String sql =
                @"SELECT TOP 50 " +
                "   data_saida, " +
                "   numero_nota, " +
                "   valor_desconto, " +
                "   valor_despesas, " +
                "   1.00 as cotacao, " +
                "   valor_nf, " +
                "   CAST(0 AS BIT)  as cancelamento, " +
                "	'986' as codigoMoeda, " +
                "   cpfcnpj , " +
                "   nf_saida_id, " +
                "   terminal_id,  " +
                "   status_sefaz,  " +
                "	data_cadastro " +
                @" FROM " +
                @"  nf_saida (NOLOCK) " +
                @"  WHERE " +
                @"   modelo in ('65', '01', '59') " +
                @"  and status_sefaz in (3,101) " +
                @"  and  ISNULL(DATEDIFF(Mi,data_cadastro,getdate()),0) > 1 " +
                @"  and status_envio_canc_scantech in ('N', 'E') " +
                @"  and status_envio_scantech in ('S') " +
                @"  and empresa_id=" + Convert.ToString(UteisEmpresa.IdEmpresa);

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    NfSaidaDAO nfeDAO = new NfSaidaDAO(conn);
                    UteisScanTech uteisScanTech = new UteisScanTech();

                    foreach (ScanTechEnvioVenda sce in nfeDAO.ListaScanTechEnvioVendas(sql))
                    {
                        idnf = sce.nf_saida_id;

                        //-- pegar itens e pagamentos       
                        sce.detalles = uteisScanTech.MontaListaItens(sce.nf_saida_id);
                        sce.pagos = uteisScanTech.MontaListaPagamentos(sce.nf_saida_id);

                        //-- caso seja cancelamento envia o numero negativo

                        if (sce.cancelacion == true)
                        {
                            // A flagged record goes out with a negated number, for example "1234"
                            // becomes "-1234".
                            sce.numero = "-" + sce.numero;
                        }

                        //-- Enviar Venda
                        uteisScanTech.EnviarVenda(sce, sce.terminal_id, false);

                    }//--Fim do foreach 


                    //-- Habilita timer
                    timeNFCe.Enabled = true;
                }
                //-- Fim conexao SQL

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "Nota Fiscal :  " + idnf.ToString() + " ERRO: transmitirNFCE " + ex.Message);
                timeNFCe.Enabled = true;
            }

        }


        /// <summary>
        /// Sends the closing for one pending turn, or marks the turn done when there are no sales
        /// for its date and terminal.
        /// </summary>
        private void EnviarFechamentoDiario()
        {
            Boolean teveMovimento = false;

            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario - Entrou ");
            UteisScanTech uteisScanTech = new UteisScanTech();

            // A null result means no turn is pending; the method returns before the timer is
            // touched.
            CaixaAberturaFechamento caf = uteisScanTech.PegaDataUltimoMovimentoPendete();

            if (caf == null)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario - (retorno == null");
                return;
            }

            Int32 IdTurno = caf.IdCaixaAberturaFechamento;
            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario - IdTurno : " + IdTurno.ToString());

            timeNFCe.Enabled = false;

            // Groups by one date and one terminal, so it returns at most one row. The outer filter
            // excludes status 3 and 101, so a day with only cancelled notes returns no row and is
            // treated as having no movement.
            String sql = "select sum(a.valor_nf) as valor_nota, " +
                "(select count(*) from nf_saida (nolock)b where b.modelo  in ('01', '65', '59') and b.data_saida = a.data_saida and b.terminal_id = a.terminal_id and b.status_sefaz in (3,101)) as qte_cancelamento, " +
                " isnull((select sum(b.valor_nf) from nf_saida (nolock)b  where b.modelo  in ('01', '65' , '59') and b.data_saida = a.data_saida and b.terminal_id = a.terminal_id  and b.status_sefaz in (3,101)),0) as valor_cancelamento, " +
                " (select count(*) from nf_saida (nolock)b  where b.modelo  in ('01', '65' , '59') and  b.data_saida = a.data_saida and b.terminal_id = a.terminal_id  and b.status_sefaz not in (3, 101)) as qte_cupons, " +
                " a.data_saida, a.terminal_id " +
                "from nf_saida(nolock) a " +
                  "WHERE a.modelo  in ('01', '65' , '59') and  a.status_sefaz not in (3, 101) and " +
                  "a.data_saida = '" + caf.DataMovimento.ToString() + "' and a.terminal_id = " +
                  caf.IdTerminal.ToString() +
                 " and a.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                " group by a.data_saida, a.terminal_id ";

            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario Sql: " + sql);
            
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    NfSaidaDAO nfeDAO = new NfSaidaDAO(conn);

                    // Runs at most once, given the single group above.
                    foreach (ScanTechFechamentoDiario sfd in nfeDAO.ListaScanTechEnviFechamentoDiario(sql))
                    {
                        teveMovimento = true;

                        // The turn id is passed along with the totals so the send can be tied to
                        // this turn.
                        uteisScanTech.EnviarFechamento(sfd, caf.IdTerminal, caf.IdCaixaAberturaFechamento, false);

                        UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario IdTurno: " + IdTurno.ToString() + " - Terminal: " +
                            caf.IdTerminal.ToString() + " Valor Venda:" + sfd.montoVentaLiquida.ToString()
                            );
                    }

                    //-- Habilita timer
                    timeNFCe.Enabled = true;
                    
                }
                //-- Fim conexao SQL

                if (teveMovimento == false)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario  IdTurno: " + IdTurno.ToString() + " nao existe movimento ");
                    // Called inside the try, so its rethrown exceptions land in the catch below.
                    BaixaFechamentoSemMovimento(IdTurno);
                }


            }
            catch (Exception ex)
            {
                // The timer may already be enabled here; enabling it again has no further effect.
                UteisForms.ArquivoLog(ArquivoMensagem, "Turno :  " + IdTurno.ToString() + " ERRO: transmitirNFCE " + ex.Message);
                timeNFCe.Enabled = true;
            }

        }

        /// <summary>
        /// Passes status "S" for the turn through ScanTechPromocaoDAO. It returns true only when
        /// the update succeeds; any exception is rethrown to the caller.
        /// </summary>
        private Boolean BaixaFechamentoSemMovimento(int idCaixaTurnos)
        {
            Boolean retorno = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    ScanTechPromocaoDAO scantechPromoDao = new ScanTechPromocaoDAO(conn);
                    scantechPromoDao.AtualizarEnvioFechamentoScanTech(idCaixaTurnos, "S", null);

                    UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario  IdTurno: " + idCaixaTurnos.ToString() + " baixou sem movimento ");

                    retorno = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Order per tick: promotions first, then sales, then cancellations that depend on sales
        /// already sent, then the closing.
        /// </summary>
        private void timeNFCe_Tick(object sender, EventArgs e)
        {
            //-- Atualiza Tabela Promocao
            if (dataHoje.Date != UteisForms.DataServidor().Date)
            {
                // When the server date has moved past dataHoje, the counter is reset and a
                // download is forced. A failed download leaves dataHoje unchanged, so the next
                // tick tries again.
                qAtualizarTabela = 0;
                AtualizarPromocao();
            }
            else
            {
                // On the same day, downloads are retried each tick until one succeeds.
                if (qAtualizarTabela == 0)
                    AtualizarPromocao();
            }

            //-- Envia NFC-e
            
            //-- Vendas --//
            EnviarNotas();

            //-- Canceladas --//
            EnviarNotasCanceladas();

            //-- Fechamentos --//
            EnviarFechamentoDiario();
        }

        /// <summary>
        /// Downloads the promotion tables through UteisScanTech.BaixarTabelas, using credentials
        /// and codes from the static settings loaded by ConfiguracoesSistema.
        /// </summary>
        private void AtualizarPromocao()
        {
            timeNFCe.Enabled = false;
            UteisScanTech uteisScanTech = new UteisScanTech();

            String login = ConfiguracaoSistema.scantech_login;
            String senha = ConfiguracaoSistema.scantech_senha;
            Int32 idEmpresa = Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_empresa);
            Int32 idLocal = Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_local);

            try
            {
                Boolean msg = uteisScanTech.BaixarTabelas(login, senha, idEmpresa, idLocal);

                // On false, neither the counter nor dataHoje changes, so the tick logic asks for
                // another download.
                if (msg == true)
                {
                    //-- Efetuou uma consulta com sucesso
                    qAtualizarTabela = qAtualizarTabela + 1;
                    dataHoje = UteisForms.DataServidor();
                }
                // Re-enabled here even when called from the tray menu.
                timeNFCe.Enabled = true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "AtualizarPromocao  ERRO: " + ex.Message);
                timeNFCe.Enabled = true;
            }
        }

        #endregion "Timer - Transmite Notas não autorizadas"

        #region "Menu bar"

         #region "Minimizar automatico"

        /// <summary>
        /// Minimizing hides the form entirely; the tray icon stays visible.
        /// </summary>
        private void FrmPrincipal_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        #endregion "Minimizar automatico"

        #region "Menu botao direito"

        /// <summary>
        /// Show comes before restoring the state, because a hidden form would not appear just from
        /// setting WindowState.
        /// </summary>
        private void restaurarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void fecharAplicaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
                Application.Exit();
        }

        #endregion "Menu botao direito"

        #region "Abrir arquivo config"

        /// <summary>
        /// Returns false only when the file is missing, after showing a message. Parse or
        /// conversion errors are rethrown to Load.
        /// </summary>
        private Boolean carregaArquivoIni()
        {
            try
            {
                // Valida se o arquivo existe
                FileInfo f1 = new FileInfo(ArquivoConfigXML);

                if (!File.Exists(ArquivoConfigXML))
                {
                    MessageBox.Show("Ocorreu um erro ao tentar abrir o CONCENTRADONFC-e\nArquivo config.xml não foi encontrado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //Carrega o arquivo de configuração
                XmlDocument doc = new XmlDocument();
                doc.Load(ArquivoConfigXML);

                //Pega configurações do arquivo config.XML
                //#############################################################//
                //                           E M P R E S A                     //
                //#############################################################//

                String empresaIDPrimaria = doc.SelectSingleNode("Config").ChildNodes[1].InnerText;
                // ChildNodes[1] works by position, not by name: it is the second child of Config,
                // which is empresa_id in the layout criarArquivoConfig writes, so that file yields
                // 1.
                IdEmpresaPadrao = Convert.ToInt32(empresaIDPrimaria);

            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Writes a default config.xml in which the Config element holds tipo_conexao=1 and
        /// empresa_id=1.
        /// </summary>
        private void criarArquivoConfig()
        {
            try
            {
                /*
                 * OBS: caso não exista o arquivo XML, cria o aquivo com 
                 * dados padroes 
                 *   - tipo_conexao=1
                 *   - empresa_id=1
                 */

                XmlTextWriter xmlWriter = new XmlTextWriter(ArquivoConfigXML, null);
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement("Config"); //root
                
                // This element must stay first, because carregaArquivoIni reads the company id
                // from the second child.
                xmlWriter.WriteElementString("tipo_conexao", "1"); //sub element
                xmlWriter.WriteElementString("empresa_id", "1");

                
                xmlWriter.WriteEndElement();
                xmlWriter.Close();

            }
            catch (Exception ex)
            {
                // A write failure is only shown; Load still shows its notice and exits.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion "Abrir arquivo config"

        #region "Baixar Tabela de promocoes"

        /// <summary>
        /// Manual refresh from the tray menu; a success also counts toward qAtualizarTabela and
        /// updates dataHoje.
        /// </summary>
        private void baixarTabelaDePromoçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AtualizarPromocao();
        }


        #endregion "Baixar Tabela de promocoes"


        #endregion
    }
}
