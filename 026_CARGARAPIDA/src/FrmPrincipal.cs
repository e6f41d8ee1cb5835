/*
 * Runs as a background form in the notification area that loads table files into local tables and
 * forwards sales and cash data. Load reads config.xml and the company's configuration rows, then
 * starts a timer whose passes run verificaArquivos. Each pass calls EnviarDadosValviRia once a
 * random number of minutes has passed, cargaRapida for each file under carga_produto and
 * EnviarVendas for each file under venda_temp, deleting each file whose step succeeded.
 * tipoConexao_arqXML gates EnviarDadosValviRia and AtualizarPromocao, which can move the shared
 * ConexaoSql.SetarConexao to "2" and always set it back to "1". Results go to ListCarga and to log
 * files.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using DAO;
using UTEIS;
using DB;
using POJOS;
using System.Windows.Forms;
using System.Collections;
using BLL;
using System.Collections.Generic;

namespace CARGARAPIDA
{
    public partial class FrmPrincipal : Form
    {

        /// <summary>
        /// Source of the three cash-movement lists that EnviarDadosValviRia reads and sends.
        /// </summary>
        private BLL.ValviRiaBll bllValviRia = new BLL.ValviRiaBll();

        string ArquivoConfigXML = Application.StartupPath + @"\config.xml";
        /// <summary>
        /// Error log, deleted at each start by apagar_arquivos together with ArquivoValviRia.
        /// </summary>
        string ArquivoNotasErro = Application.StartupPath + @"\LogCargaRapidaErros.txt";
        string ArquivoLogCarga = Application.StartupPath + @"\LogCargaRapida.txt";
        /// <summary>
        /// Scanned by verificaArquivos, subfolders included; each file present triggers one
        /// EnviarVendas call.
        /// </summary>
        string ArquivoVendaTXT = Application.StartupPath + @"\venda_temp\";
        /// <summary>
        /// Scanned by verificaArquivos, subfolders included; each file goes through cargaRapida.
        /// </summary>
        string ArquivoCargaTXT = Application.StartupPath + @"\carga_produto\";
        string ArquivoValviRia = Application.StartupPath + @"\LogValviRia.txt";

        /// <summary>
        /// Defaults to "1" until carregaArquivoIni replaces it from config.xml. While it is "1",
        /// both AtualizarPromocao and EnviarDadosValviRia return at once.
        /// </summary>
        private string tipoConexao_arqXML = "1";

        /// <summary>
        /// Filled during Load from the "caminho_carga_produtos" configuration parameter.
        /// </summary>
        string caminho_carga_produto = "";

        /// <summary>
        /// Company id from the second child of Config in config.xml; Load copies it into
        /// UteisEmpresa.IdEmpresa.
        /// </summary>
        int IdEmpresaPadrao;
        /// <summary>
        /// Timer interval in milliseconds, from the "tempo_carga_produtos" parameter; for example
        /// "60000" runs verificaArquivos about once a minute.
        /// </summary>
        int TempoConsulta;

        ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Reference server time for the EnviarDadosValviRia schedule, first taken when the form is
        /// built. verificaArquivos reads two-digit hour, minute and second at positions 0, 3 and 6
        /// of these eight characters, and resets this value after each send.
        /// </summary>
        string HoraServidorInicial = UteisForms.HoraServidor().ToString().Substring(0,8);
        ArrayList listaTarefas = new ArrayList();

        /// <summary>
        /// Fetched by EnviarDadosValviRia on its first run and reused on later runs.
        /// </summary>
        private ValviRiaAssinatura objAssinatura;
        /// <summary>
        /// Minutes that must pass before the next send; starts at 5 and is redrawn from
        /// UteisForms.GeraNumerosRandomico(1, 40) after each send.
        /// </summary>
        int TempoLimite = 5;
        /// <summary>
        /// 0 until the first signature check, then 1 for the life of the form.
        /// </summary>
        int Inicio = 0;

        public FrmPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends cash data for the company CNPJ in a fixed order: movements, then details, then
        /// payments. An empty list is skipped. A reply other than "OK" is logged and the next list
        /// is still sent. UltimaAtualizacao runs at the end even when sending is not allowed. For
        /// example, with modulo_ativado "0" and the trial not "ok", only UltimaAtualizacao is
        /// called.
        /// </summary>
        private void EnviarDadosValviRia()
        {

            // Connection type "1" turns this step off. The return comes before the try, so the
            // finally below does not run.
            if (tipoConexao_arqXML == "1")
            {
                UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - saiu - tipoConexao_arqXML = 1  ");
                return;
            }

            ValviRiaboard valviRiaboard = new ValviRiaboard();

            string versao = "1";

            string resultado = "";
            string cnpj = UteisEmpresa.Cnpj;

            // Names the step in progress so the outer catch can log where it failed.
            string erro = "";

            try
            {
                List<ValviRiaNotificacoes> ListaNotificacoes = new List<ValviRiaNotificacoes>();
                List<ValviRiaUsuario> ListaUsuario = new List<ValviRiaUsuario>();
                List<ValviRiaMovimentoCaixa> ListaMovimentoCaixa = new List<ValviRiaMovimentoCaixa>();
                List<ValviRiaMovimentoCaixaDetalhes> ListaMovimentoCaixaDetalhes = new List<ValviRiaMovimentoCaixaDetalhes>();
                List<ValviRiaMovimentoCaixaPagamentos> ListaMovimentoCaixaPagamentos = new List<ValviRiaMovimentoCaixaPagamentos>();

                // The signature is checked only on the first call. Inicio becomes 1 whatever the
                // outcome, so later calls reuse objAssinatura.
                if (Inicio == 0)
                {
                    UteisForms.ArquivoLog(ArquivoNotasErro, "EnviarDadosValviRia - Inicio == 0");

                    objAssinatura = valviRiaboard.VerificarAssinatura(cnpj);
                    if (objAssinatura == null)
                    {
                        UteisForms.ArquivoLog(ArquivoValviRia, "CriarNovoUsuario - resultado = " + resultado);
                    }

                    Inicio = 1;
                    UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - Inicio == 1");
                }

                UteisForms.ArquivoLog(ArquivoValviRia, "verificaArquivos - TempoLimite = " + TempoLimite.ToString());

                UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - objAssinatura.modulo_ativado=" + objAssinatura.modulo_ativado);
                UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - objAssinatura.assinatura_trial =" + objAssinatura.assinatura_trial);


                // Sending needs either an activated module or a trial marked "ok".
                if (objAssinatura.modulo_ativado == "1" || objAssinatura.assinatura_trial == "ok")
                {
                    try
                    {

                        // With type "2" the reads below use connection "2"; the finally puts back
                        // "1".
                        if (tipoConexao_arqXML == "2")
                        {
                            ConexaoSql.SetarConexao = "2";
                        }

                        erro = "bllValviRia.ListaMovimentoCaixa";
                        ListaMovimentoCaixa = bllValviRia.ListaMovimentoCaixa(versao);
                        if (ListaMovimentoCaixa.Count > 0)
                        {
                            resultado = valviRiaboard.EnviarMovimentoCaixa(cnpj, ListaMovimentoCaixa, versao);
                            if (resultado != "OK")
                            {
                                UteisForms.ArquivoLog(ArquivoValviRia, "EnviarMovimentoCaixa - resultado = " + resultado);
                            }
                            UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - EnviarMovimentoCaixa  resultado=" + resultado);
                        }

                        erro = "bllValviRia.ListaMovimentoCaixaDetalhes";
                        ListaMovimentoCaixaDetalhes = bllValviRia.ListaMovimentoCaixaDetalhes(versao);
                        if (ListaMovimentoCaixaDetalhes.Count > 0)
                        {
                            resultado = valviRiaboard.EnviarMovimentoCaixaDetalhes(cnpj, ListaMovimentoCaixaDetalhes, versao);
                            if (resultado != "OK")
                            {
                                UteisForms.ArquivoLog(ArquivoValviRia, "EnviarMovimentoCaixaDetalhes - resultado = " + resultado);
                            }
                            UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - EnviarMovimentoCaixaDetalhes  resultado=" + resultado);
                        }

                        erro = "bllValviRia.ListaMovimentoCaixaPagamentos";
                        ListaMovimentoCaixaPagamentos = bllValviRia.ListaMovimentoCaixaPagamentos(versao);
                        if (ListaMovimentoCaixaPagamentos.Count > 0)
                        {
                            resultado = valviRiaboard.EnviarMovimentoCaixaPagamentos(cnpj, ListaMovimentoCaixaPagamentos, versao);
                            if (resultado != "OK")
                            {
                                UteisForms.ArquivoLog(ArquivoValviRia, "EnviarMovimentoCaixaPagamentos - resultado = " + resultado);
                            }
                            UteisForms.ArquivoLog(ArquivoValviRia, "EnviarDadosValviRia - EnviarMovimentoCaixaPagamentos  resultado=" + resultado);
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure in any read or send lands here and skips the remaining lists
                        // of this run; UltimaAtualizacao still runs afterwards.
                        UteisForms.ArquivoLog(ArquivoValviRia, "Expection:" + ex.Message);

                    }

                    // Cleared so the outer catch still logs if UltimaAtualizacao throws; it logs
                    // only when resultado is not "OK", even if the last send returned "OK".
                    resultado = "";


                }

                resultado = valviRiaboard.UltimaAtualizacao(cnpj);
                if (resultado != "OK")
                {
                    UteisForms.ArquivoLog(ArquivoValviRia, "UltimaAtualizacao - resultado = " + resultado);
                }

                return;
            }
            catch (Exception ex)
            {
                if (resultado != "OK")
                {
                    UteisForms.ArquivoLog(ArquivoValviRia, "Exception: Linha:" + erro + " - " + ex.Message);
                }

                return;
            }
            finally
            {
                // Runs after both returns inside the try, so callers always find connection "1"
                // afterwards.
                ConexaoSql.SetarConexao = "1";
            }

        }

        /// <summary>
        /// Opens its own connection and has UteisEmpresa load the data of the given company. Errors
        /// only go to the error log, so Load carries on even if the company cannot be read.
        /// </summary>
        public void CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    UteisEmpresa empresa = new UteisEmpresa(cn);
                    empresa.LocalizarDados(IdEmpresa);
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoNotasErro, ex.Message);
            }

        }

        /// <summary>
        /// Downloads the promotion tables and then the rejected tables under connection "2", using
        /// the configured login and codes. Returns early for connection type "1" or when the
        /// company or local code is empty.
        /// </summary>
        private void AtualizarPromocao()
        {

            if (tipoConexao_arqXML == "1")
            {
                return;
            }

            UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  ConfiguracaoSistema.scantech_login = " + ConfiguracaoSistema.scantech_login);
            // The password is masked in the log; the other values are written as they are.
            UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  ConfiguracaoSistema.scantech_senha = ***");
            UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  ConfiguracaoSistema.scantech_codigo_empresa = " + ConfiguracaoSistema.scantech_codigo_empresa);
            UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  ConfiguracaoSistema.scantech_codigo_local = " + ConfiguracaoSistema.scantech_codigo_local);

            if (ConfiguracaoSistema.scantech_codigo_empresa == "") {

                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  NÃO FOI POSSIVEL BAIXAR A PROMOCÃO - FALTA O CODIGO_EMPRESA");
                return;
                   }

            if (ConfiguracaoSistema.scantech_codigo_local == "")
            {

                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  NÃO FOI POSSIVEL BAIXAR A PROMOCÃO - FALTA O scantech_codigo_local");
                return;
            }

            UteisScanTech UteisSCantech = new UteisScanTech();

            string login = ConfiguracaoSistema.scantech_login;
            string senha = ConfiguracaoSistema.scantech_senha;
            // These conversions sit outside the try. A non-numeric code throws to
            // FrmPrincipal_Load, whose catch logs it and exits the application.
            int codigo_empresa = Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_empresa);
            int codigo_local = Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_local);

            try
            {
                // Switched before the downloads and put back both here and in finally, so an
                // exception still leaves connection "1".
                ConexaoSql.SetarConexao = "2";

                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  ANTES BaixarTabelas");
                bool retorno = UteisSCantech.BaixarTabelas(login, senha, codigo_empresa, codigo_local);

                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - AtualizarPromocao() -  ANTES BaixarTabelasRejeitadas");

                retorno = UteisSCantech.BaixarTabelasRejeitadas(login, senha, codigo_empresa, codigo_local);

                ConexaoSql.SetarConexao = "1";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoNotasErro, ex.Message);
                return;
            }

            finally
            {
                ConexaoSql.SetarConexao = "1";
            }
        }

        /// <summary>
        /// Startup sequence, where order matters. The scan folders are prepared before any tick and
        /// old logs are deleted before new errors are logged. config.xml supplies the company id
        /// that every later step uses, and the timer starts only after its interval is read. Any
        /// exception is logged and exits the application without starting the timer.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {

            try
            {
                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - Antes = UteisForms.CriarPasta");

                // Both scan folders are prepared here, before any tick lists them with
                // Directory.GetFiles.
                UteisForms.CriarPasta(ArquivoCargaTXT);
                UteisForms.CriarPasta(ArquivoVendaTXT);


                apagar_arquivos();

                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - apos = apagar_arquivos()");

                // A missing config.xml makes carregaArquivoIni show a message and return false;
                // other read errors throw into the catch below.
                if (!carregaArquivoIni())
                {
                    Application.Exit();
                    return;
                }

                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - apos = carregaArquivoIni()");


                // Set first: CarregaDadosEmpresa and the configuration query below take the
                // company from UteisEmpresa.IdEmpresa.
                UteisEmpresa.IdEmpresa = IdEmpresaPadrao;
                UteisForms.ConfiguracoesSistema();

                CarregaDadosEmpresa(UteisEmpresa.IdEmpresa);
                UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - apos = CarregaDadosEmpresa() +  idEmpresa: " + IdEmpresaPadrao.ToString());


                // Promotions are tried only when a login is set; AtualizarPromocao then checks the
                // connection type and both codes itself.
                if (ConfiguracaoSistema.scantech_login != "" && ConfiguracaoSistema.scantech_login != "")
                {
                    UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - antes = AtualizarPromocao();: " + IdEmpresaPadrao.ToString());
                    AtualizarPromocao();
                    UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - apos = AtualizarPromocao();: " + IdEmpresaPadrao.ToString());
                }

                // The form starts minimized and off the taskbar; the notify icon's Restaurar item
                // brings it back.
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;

                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ConfiguracaoSistemaDAO confDAO = new ConfiguracaoSistemaDAO(cn);

                    // Every configuration row of the company is scanned, and a parameter that
                    // appears twice takes the later row. A non-integer "tempo_carga_produtos"
                    // value makes Convert throw, and the catch exits.
                    foreach (ConfiguracaoSistema conf in confDAO.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {

                        if (conf.Parametro.Trim() == "tempo_carga_produtos")
                        {
                            UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - antes = TempoConsulta : " + TempoConsulta.ToString());
                            TempoConsulta = Convert.ToInt32(conf.ValorParametro);
                        }

                        if (conf.Parametro.Trim() == "caminho_carga_produtos")
                        {
                            UteisForms.ArquivoLog(ArquivoLogCarga, "FrmPrincipal_Load - antes = caminho_carga_produto : " + TempoConsulta.ToString());
                            caminho_carga_produto = conf.ValorParametro;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoNotasErro, "ERRO : " + ex.Message);
                Application.Exit();
                return;
            }

            // Reached only when Load succeeded; the interval read above replaces the 15000 ms set
            // in the designer.
            timeNFCe.Enabled = true;
            timeNFCe.Interval = TempoConsulta;

            
          
        }

        /// <summary>
        /// Stopping the timer during the pass and enabling it afterwards restarts the countdown, so
        /// the next pass begins a full interval after this one ends. verificaArquivos logs its own
        /// exceptions, so re-enabling is reached.
        /// </summary>
        private void timeNFCe_Tick(object sender, EventArgs e)
        {
            timeNFCe.Enabled = false;
            verificaArquivos();
            timeNFCe.Enabled = true;
        }

        /// <summary>
        /// Loads one file from carga_produto. The tables to refresh come from the case-sensitive
        /// end of the path. A full suffix, such as ".PROD" for PRODUTOS, goes to
        /// AtualizarTabelasLocais with an empty mode. A partial suffix ending in P, such as ".PROP"
        /// for PRODUTOS or ".FPP" for FORMAPAGAMENTO, goes with "RAPIDA". True tells
        /// verificaArquivos to delete the file.
        /// </summary>
        private bool cargaRapida(string CaminhoArquivo)
        {
            bool ret = true;

            try
            {

                ArrayList tab = new ArrayList();
                ArrayList tab_parcial = new ArrayList();


                // ".TXT" is tested apart from the chain below: such a file gets a full
                // PRODUTOS_AUX refresh and is also imported by CargaTXT_Produto further down.
                if(CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3)== "TXT")
                {
                    tab.Add("PRODUTOS_AUX");
                }

                if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "PROD")
                {
                    tab.Add("PRODUTOS");
                }
                else if(CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3)== "EMP")
                {
                    tab.Add("EMPRESA");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "CONF")
                {
                    tab.Add("CONFIG");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3)== "CLI")
                {
                    tab.Add("CLIENTES");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3)== "LOG")
                {
                    tab.Add("LOGIN");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "IBPT")
                {
                    tab.Add("TAB_IBPT");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "TERM")
                {
                    tab.Add("TERMINAIS");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "PROM")
                {
                    tab.Add("PROMOCAO");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3)== "EAN")
                {
                    tab.Add("EAN");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 2, 2)== "FP")
                {
                    tab.Add("FORMAPAGAMENTO");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4) == "TXTP")
                {
                    // ".TXTP" is the partial suffix handled in this first chain; its last three
                    // letters "XTP" match none of the tests above, so it arrives here.
                    tab_parcial.Add("PRODUTOS_AUX");
                }





                // Partial suffixes, tested after the full chain. A path that matches neither chain
                // leaves both lists empty; ret stays true, the history line is still added and the
                // file is then deleted.
                if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "PROP")
                {
                    tab_parcial.Add("PRODUTOS");
                }
                else if(CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "EMPP")
                {
                    tab_parcial.Add("EMPRESA");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "CONP")
                {
                    tab_parcial.Add("CONFIG");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "CLIP")
                {
                    tab_parcial.Add("CLIENTES");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "LOGP")
                {
                    tab_parcial.Add("LOGIN");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "IBPP")
                {
                    tab_parcial.Add("TAB_IBPT");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "TERP")
                {
                    tab_parcial.Add("TERMINAIS");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "PROP")
                {
                    tab_parcial.Add("PROMOCAO");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 4, 4)== "EANP")
                {
                    tab_parcial.Add("EAN");
                }
                else if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3)== "FPP")
                {
                    tab_parcial.Add("FORMAPAGAMENTO");
                }
        


                // Each call below overwrites ret, so the last step that runs decides the result;
                // for ".TXT" that is CargaTXT_Produto.
                if (tab.Count > 0)
                {
                    ret = UteisLocalDB.AtualizarTabelasLocais("", tab);
                }

                if (tab_parcial.Count > 0)
                {
                    ret = UteisLocalDB.AtualizarTabelasLocais("RAPIDA", tab_parcial);
                }


                if (CaminhoArquivo.Substring(CaminhoArquivo.Length - 3, 3) == "TXT")
                {
                    ret = UteisLocalDB.CargaTXT_Produto(CaminhoArquivo);
                }
               

                // Every attempt that gets this far adds a history line and selects the last item
                // so the ListBox scrolls to it; a failure adds a second line.
                DateTime data = System.DateTime.Now;
                ListCarga.Items.Add("Ultima Carga: " + data);
                ListCarga.SelectedIndex = ListCarga.Items.Count - 1;



                if (ret == false)
                {
                    ListCarga.Items.Add("ERRO na Carga: " + data);
                    ListCarga.SelectedIndex = ListCarga.Items.Count - 1;
                }

            }
            catch (Exception ex)
            {
                // An exception returns false, so the file stays in the folder and is tried again
                // on the next tick.
                ret = false;
                UteisForms.ArquivoLog(ArquivoNotasErro, ex.Message);

            }

            return ret;
        }

        /// <summary>
        /// Sends pending sales through UteisLocalDB.EnviarVendasServidor without reading any given
        /// file. verificaArquivos calls it once per file found in venda_temp and deletes that file
        /// when it returns true.
        /// </summary>
        private bool EnviarVendas()
        {
            bool ret = true;

            try
            {

                DateTime data = System.DateTime.Now;

                ListCarga.Items.Add("Envio Venda Servidor : " + data);
                ListCarga.SelectedIndex = ListCarga.Items.Count - 1;


                ret = UteisLocalDB.EnviarVendasServidor();

                if (ret == false)
                {
                    ListCarga.Items.Add("ERRO NO ENVIO  : " + data);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false, so the file is kept.
                UteisForms.ArquivoLog(ArquivoNotasErro, ex.Message);

                return false;

            }

            return ret;

        }


        /// <summary>
        /// One timer pass runs the EnviarDadosValviRia schedule first, then every file under
        /// carga_produto, then every file under venda_temp. Any exception ends the pass after
        /// logging, and unprocessed files wait for the next tick.
        /// </summary>
        public void verificaArquivos()
        {
            try
            {

                string HoraServidorAtual;

                HoraServidorAtual = UteisForms.HoraServidor().ToString().Substring(0, 8);

                // Both times are rebuilt from fixed positions; for example "10:00:00" and
                // "10:06:30" give a difference of 00:06:30.
                TimeSpan HoraServidorEntrada = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                TimeSpan HoraAtualServidor = new TimeSpan(Convert.ToInt32(HoraServidorAtual.Substring(0, 2)), Convert.ToInt32(HoraServidorAtual.Substring(3, 2)), Convert.ToInt32(HoraServidorAtual.Substring(6, 2)));

                TimeSpan HoraDiferenca = HoraAtualServidor - HoraServidorEntrada; 


                // Minutes is the minutes part of the difference, not the total. 00:06:30 gives 6,
                // above the starting limit of 5, while 01:03:00 gives 3.
                if (HoraDiferenca.Minutes > TempoLimite)
                {
                    // A new random limit and a new reference time are set only after a send.
                    TempoLimite = UteisForms.GeraNumerosRandomico(1, 40);

                    UteisForms.ArquivoLog(ArquivoValviRia, "verificaArquivos - TempoLimite = " + TempoLimite.ToString());

                    EnviarDadosValviRia();

                    UteisForms.ArquivoLog(ArquivoValviRia, "verificaArquivos - EnviarDadosValviRia - apos ");

                    HoraServidorInicial = UteisForms.HoraServidor().ToString().Substring(0, 8);
                }


                if (ArquivoCargaTXT != "")
                {
   
                    // A file is deleted only when cargaRapida returns true; the Exists test skips
                    // a file removed since the listing.
                    foreach (string xmlStr in Directory.GetFiles(ArquivoCargaTXT, "*.*", SearchOption.AllDirectories))
                    {
                        FileInfo fi = new FileInfo(xmlStr);

                        if (System.IO.File.Exists(xmlStr))
                        {
                            if (cargaRapida(xmlStr))
                            {
                                System.IO.File.Delete(xmlStr);
                            }
                        }
                    }
                }


                // Each sales file is deleted only when its EnviarVendas call returns true;
                // otherwise it is retried on the next tick.
                foreach (string xmlStr in System.IO.Directory.GetFiles(ArquivoVendaTXT, "*.*", SearchOption.AllDirectories))
                {
                    FileInfo fi = new FileInfo(xmlStr);

                    if (System.IO.File.Exists(xmlStr))
                    {
                        if (EnviarVendas())
                        {
                            System.IO.File.Delete(xmlStr);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoNotasErro, " Exception :" + ex.Message);
            }

        }


        #region *** Menu do  notifyIcon ***

        private void FrmPrincipal_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }

        }


        /// <summary>
        /// Shows the hidden form again and returns it from minimized to normal size.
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

        private void mimimizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// KeyPreview is on, so Escape hides the form whichever control has focus; the notify
        /// icon's Restaurar item shows it again.
        /// </summary>
        private void FrmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Hide();
            }
        }
        #endregion

        /// <summary>
        /// Deletes the ValviRia log and the error log so each run starts them empty. A failure is
        /// logged with ArquivoLogErros and rethrown, and Load's catch then exits.
        /// </summary>
        private void apagar_arquivos()
        {
            try
            {
                if (System.IO.File.Exists(ArquivoValviRia))
                {
                    System.IO.File.Delete(ArquivoValviRia);
                }

                if (System.IO.File.Exists(ArquivoNotasErro))
                {
                    System.IO.File.Delete(ArquivoNotasErro);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("apagar_arquivos", "apagaArquivos ", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reads config.xml by position, not by element name. The first child of the root Config
        /// element gives tipoConexao_arqXML and the second gives the company id, so
        /// &lt;Config&gt;&lt;a&gt;2&lt;/a&gt;&lt;b&gt;7&lt;/b&gt;&lt;/Config&gt; yields "2" and 7.
        /// A comment node placed before them counts as a child and shifts both positions.
        /// </summary>
        private Boolean carregaArquivoIni()
        {
            try
            {
                FileInfo fi = new FileInfo(ArquivoConfigXML);

                // The message shows before Application.Exit, and false makes Load return without
                // starting the timer.
                if (!System.IO.File.Exists(ArquivoConfigXML))
                {
                    MessageBox.Show("Ocorreu um erro ao tentar abrir o CARGARÁPIDA\nArquivo config.xml não foi encontrado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return false;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs or external entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(ArquivoConfigXML);

                string conexao_tipo = xmlDoc.SelectSingleNode("Config").ChildNodes[0].InnerText;
                tipoConexao_arqXML = conexao_tipo;

                string id_empresa = xmlDoc.SelectSingleNode("Config").ChildNodes[1].InnerText;
                IdEmpresaPadrao = Convert.ToInt32(id_empresa);
            }
            catch (Exception)
            {

                // A malformed file, a missing node or a non-numeric id is rethrown to Load, which
                // logs it and exits.
                throw;
            }
            return true;
        }

       
    }
}
