using BLL;
using DAO;
using DB;
using FISCAL;
using FORMS;
using INTEGRACOES.iMendes.Controller;
using SolveVio;
using MERCAFACIL;
using Mercadapp.Controler;
using ESTOQUE;
using POJOS;
using UTEIS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace AGENDADORTAREFAS
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Connection, transaction and DAO for the tax update batch. They are valid only while
        /// AcertarTributacao runs, and several methods write through them during that run.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;

        private ProdutoDAO rmProdutoDAO;
        private ValviRiaBll bllValviRia = new ValviRiaBll();
        private PessoaBll bllPessoa = new PessoaBll();
        private ArrayList listaIMendes;
        private ArrayList listaDivergenciasImendes;
        private ArrayList ListaDevolvidosImendes = new ArrayList();
        private bool executando = false;
        /// <summary>
        /// Counts the products rejected by AtualizaProdutoTributacao in the current
        /// AcertarTributacao run. It is reset at the start of each run.
        /// </summary>
        private int tErros = 0;

        private ValviRiaAssinatura objAssinatura;

        /// <summary>
        /// Stays 0 until the once-a-day dashboard block has run, and returns to 0 when the server
        /// date changes.
        /// </summary>
        private int Inicio = 0;


        private  string ArquivoConfigXML = Application.StartupPath + @"\config.xml";
        private string ArquivoMensagemMercadapp = Application.StartupPath + @"\Mercadapp\Log_Mercadapp.txt";
        /// <summary>
        /// Daily log names take the first ten characters of the server date's text with the slashes
        /// removed, so a dd/MM/yyyy date gives ddMMyyyy. They are fixed at construction and renamed
        /// on the first pass after the date changes.
        /// </summary>
        private string LogImendes = Application.StartupPath + @"\imendes\LogImendes-" + UTEIS.UteisForms.DataServidorSistema().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private  string LogAgendador = Application.StartupPath + @"\log_dia\LogAgendador-" + UTEIS.UteisForms.DataServidorSistema().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private string ArquivoNotasErro = Application.StartupPath + @"\log_dia\LogAgendadorErros-" + UTEIS.UteisForms.DataServidorSistema().ToString().Substring(0, 10).Replace("/", "") + ".txt";


        int TempoLimite = 6;
        /// <summary>
        /// Replaced by the id read from config.xml before its first use.
        /// </summary>
        int IdEmpresaPadrao = 1;

        ConexaoSql conexaoSQL = new ConexaoSql();
        string DataInicial = UTEIS.UteisForms.DataServidorSistema().ToShortDateString();
        /// <summary>
        /// Reference times for each interval, as "HH:mm:ss". They start at construction, so the
        /// first run of each job waits a full interval.
        /// </summary>
        string HoraServidorInicial = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
        string HoraServidorInicialMercaFacil = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
        string HoraServidorInicialMixFiscal = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
        string HoraServidorInicialMercadapp = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
        string HoraServidorInicialiMendes = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
        ArrayList listaTarefas = new ArrayList();


        public FrmPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the dashboard figures for the company's CNPJ. All sends share one try, so an
        /// exception in any of them skips the rest of this call, UltimaAtualizacao included. A send
        /// that only returns a non-OK result is logged, and the next send still runs.
        /// </summary>
        private void EnviarDadosValviRia()
        {
            UTEIS.ValviRiaboard valviRia = new UTEIS.ValviRiaboard();
            string QtdeMeses = "1";//esse parametro no momento e fixo (somente dados atuáis)
            string resultado = "";
            string cnpj = UTEIS.UteisEmpresa.Cnpj;
            try
            {

                List<ValviRiaNotificacoes> ListAppNotificacoes = new List<ValviRiaNotificacoes>();
                List<ValviRiaUsuario> ListValviRiaUsuario = new List<ValviRiaUsuario>();
                List<ValviRiaFluxoCaixa> ListValviRiaFluxoCaixa = new List<ValviRiaFluxoCaixa>();
                List<ValviRiaLucroLiquido> ListValviRiaLucroLiquido = new List<ValviRiaLucroLiquido>();
                List<ValviRiaReceitaDespesa> ListValviRiaReceitaDespesa = new List<ValviRiaReceitaDespesa>();

                List<ValviRiaMovimentoCaixa> ListAppMovimentoCaixa = new List<ValviRiaMovimentoCaixa>();
                List<ValviRiaMovimentoCaixaDetalhes> ListAppMovimentoCaixaDetalhes = new List<ValviRiaMovimentoCaixaDetalhes>();
                List<ValviRiaMovimentoCaixaPagamentos> ListAppMovimentoCaixaPagamentos = new List<ValviRiaMovimentoCaixaPagamentos>(); 
                
                List<ValviRiaVendasFormasPagamento> ListValviRiaFormasPagamentos = new List<ValviRiaVendasFormasPagamento>();
                List<ValviRiaVendasAnual> ListValviRiaVendasAnual = new List<ValviRiaVendasAnual>();
                List<ValviRiaVendasDia> ListAppVendasDia = new List<ValviRiaVendasDia>();
                
                List<ValviRiaprodutosTop10Valor> ListValviRiaProdutosTop10Valor = new List<ValviRiaprodutosTop10Valor>();
                List<ValviRiaprodutosTop10Quantidade> ListValviRiaProdutosTop10Quantidade = new List<ValviRiaprodutosTop10Quantidade>();
                List<ValviRiaGruposTop10> ListValviRiaGruposTop10 = new List<ValviRiaGruposTop10>();
                

                List<ValviRiaContaPagar> ListValviRiaContaPagar = new List<ValviRiaContaPagar>();
                List<ValviRiaContasReceber> ListValviRiaContaReceber = new List<ValviRiaContasReceber>();
                

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosValviRia - Inicio = 0 ");

                // Runs once per server day, since Inicio is set below and reset to 0 when the date
                // changes. objAssinatura keeps this check's result for the remaining calls of the
                // day.
                if (Inicio == 0)
                {
                    objAssinatura = valviRia.VerificarAssinatura(cnpj);
                    if (objAssinatura == null)
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "VerificarAssinatura - resultado = " + resultado);
                    }
                    else
                    {
                        // Only an active module sets the shared flag to "1". Nothing in this
                        // method sets it back.
                        if (objAssinatura.modulo_ativado == "1")
                            POJOS.Informativo.modulo_dashboard = "1";
                    }

                    ListValviRiaUsuario = bllValviRia.ListaLogin();
                    resultado = valviRia.CriarNovoUsuario(cnpj, ListValviRiaUsuario);

                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "CriarNovoUsuario - nao enviou - resultado = " + resultado);

                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRia - valviRia.CriarNovoUsuario - enviou - resultado =" + resultado);
                    }

                    // Set before the revenue and expense send, so if that send throws, the block
                    // still does not repeat until the date changes.
                    Inicio = 1;

                    ListValviRiaReceitaDespesa = bllValviRia.ListaReceitaDespesa(QtdeMeses);
                    resultado = valviRia.EnviarReceitaDespesa(cnpj, ListValviRiaReceitaDespesa, QtdeMeses);
                    if (resultado == "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRia - valviRia.EnviarVendasAnual - enviou");

                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRia - valviRia.EnviarVendasAnual - nao enviou - resultado =" + resultado);
                    }
                }


                UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRia - ConfigRetaguarda.TotalNotasContingencia =" + POJOS.ConfigRetaguarda.TotalNotasContingencia.ToString());
                // The contingency warning goes out on every call while the count stays above zero,
                // whatever the subscription state.
                if (POJOS.ConfigRetaguarda.TotalNotasContingencia > 0)
                {
                    ValviRiaNotificacoes AppNotifica = new ValviRiaNotificacoes();
                    AppNotifica.categoria = "";
                    AppNotifica.titulo = "Notas em Contingência";
                    string desc = string.Format("Existem {0} notas fiscais em Contingência que não foram transmitidas para a SEFAZ.\n Favor regularizar p/ evitar possíveis MULTAS c/ o FISCO.", POJOS.ConfigRetaguarda.TotalNotasContingencia);
                    AppNotifica.cnpj = UTEIS.UteisEmpresa.Cnpj;
                    AppNotifica.descricao = desc;
                    AppNotifica.url = "";
                    AppNotifica.usuario = "";
                    ListAppNotificacoes.Add(AppNotifica);
                    resultado = valviRia.EnviarNotificacoes(cnpj, ListAppNotificacoes);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRiaNotificacoes - resultado = " + resultado);
                    }
                }


                UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRia - objAssinatura.modulo_ativado =" + objAssinatura?.modulo_ativado + " objAssinatura.assinatura_trial =" + objAssinatura?.assinatura_trial);

                // The detailed figures go out only with an active module ("1") or a trial ("ok").
                // A null subscription from a failed check skips them for the rest of the day.
                if (objAssinatura != null && (objAssinatura.modulo_ativado == "1" || objAssinatura.assinatura_trial == "ok"))
                {

                    ListValviRiaVendasAnual = bllValviRia.ListaVendaAnual(QtdeMeses);
                    resultado = valviRia.EnviarVendasAnual(cnpj, ListValviRiaVendasAnual, QtdeMeses);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarVendasAnual - nao enviou - resultado =" + resultado);

                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarVendasAnual - resultado = " + resultado);
                    }

                    

                    ListValviRiaFormasPagamentos = bllValviRia.ListaVendaFormaPagamento(QtdeMeses);
                    resultado = valviRia.EnviarTotalFormasPagamento(cnpj, ListValviRiaFormasPagamentos, QtdeMeses);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarTotalFormasPagamento - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarTotalFormasPagamento - resultado = " + resultado);
                    }

                    //novas consultas por view
                    ListAppMovimentoCaixa = bllValviRia.ListaMovimentoCaixa(QtdeMeses);
                    resultado = valviRia.EnviarMovimentoCaixa(cnpj, ListAppMovimentoCaixa, QtdeMeses);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarMovimentoCaixa - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarMovimentoCaixa - resultado = " + resultado);
                    }

                    ListAppMovimentoCaixaDetalhes = bllValviRia.ListaMovimentoCaixaDetalhes(QtdeMeses);
                    resultado = valviRia.EnviarMovimentoCaixaDetalhes(cnpj, ListAppMovimentoCaixaDetalhes, QtdeMeses);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarMovimentoCaixaDetalhes - resultado = " + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarMovimentoCaixaDetalhes - nao enviou - resultado =" + resultado);
                    }

                    ListAppMovimentoCaixaPagamentos = bllValviRia.ListaMovimentoCaixaPagamentos(QtdeMeses);
                    resultado = valviRia.EnviarMovimentoCaixaPagamentos(cnpj, ListAppMovimentoCaixaPagamentos, QtdeMeses);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarMovimentoCaixaPagamentos - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarMovimentoCaixaPagamentos - resultado = " + resultado);
                    }


                    ListValviRiaContaPagar = bllValviRia.ListaContaPagar();
                    resultado = valviRia.EnviarContaPagar(cnpj, ListValviRiaContaPagar);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarContaPagar - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarContaPagar - resultado = " + resultado);
                    }

                    ListValviRiaProdutosTop10Valor = bllValviRia.ListaProdutosTOP10Valor();
                    resultado = valviRia.EnviarProdutosTop10Valor(cnpj, ListValviRiaProdutosTop10Valor);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ListaProdutosTOP10Valor - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ListaProdutosTOP10Valor - resultado = " + resultado);
                    }
                    ListValviRiaProdutosTop10Quantidade = bllValviRia.ListaProdutosTOP10Quantidade();
                    resultado = valviRia.EnviarProdutosTop10Quantidade(cnpj, ListValviRiaProdutosTop10Quantidade);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ListaProdutosTOP10Valor - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ListaProdutosTOP10Quantidade - resultado = " + resultado);
                    }
                    ListValviRiaGruposTop10 = bllValviRia.ListaGruposTOP10Valor();
                    resultado = valviRia.EnviarProdutosTop10Grupos(cnpj, ListValviRiaGruposTop10);
                    if (resultado != "OK")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ListaGruposTOP10Valor - nao enviou - resultado =" + resultado);
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "ListaGruposTOP10Valor - resultado = " + resultado);
                    }
                    resultado = "";
                }

                // Sent on every call, whatever the subscription state.
                resultado = valviRia.UltimaAtualizacao(cnpj);
                if (resultado != "OK")
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "UltimaAtualizacao - nao enviou - resultado =" + resultado);
                }
                else
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "UltimaAtualizacao - resultado = " + resultado);
                }


            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, " ValviRia" + ex.Message);
            }
        }

        private void RecuperarClientesCadastradosApp()
        {
            UTEIS.ValviRiaboard valviRia = new UTEIS.ValviRiaboard();

            try
            {
                if (POJOS.ConfiguracaoSistema.cadastro_cliente_app == "S")
                {
                    ArrayList listClientes = valviRia.ListaCadastroCliente();

                    if(listClientes != null)
                    {
                        foreach(CadastroCliente cCliente in listClientes)
                        {
                            // The phone, not the CPF, is the duplicate key: a client whose phone
                            // is already registered is not inserted again.
                            if (bllPessoa.LocalizarRegistroTelefone(cCliente.telefone) == null)
                            {
                                bllPessoa.InsereCliente(cCliente);
                            }

                            // Called for every returned client, inserted or not. An exception
                            // stops the loop, and the clients not yet reached are handled on a
                            // later pass.
                            valviRia.BaixarCliente(UTEIS.UteisEmpresa.Cnpj, cCliente.cpf);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "RecuperarClientesCadastradosApp: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the static company data, such as CNPJ and name, that every send uses. A failure is
        /// only logged to the error file, and the load goes on.
        /// </summary>
        public void CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                ConexaoSql rmConexao = new ConexaoSql();

                using (SqlConnection conn = rmConexao.Open())
                {
                    UTEIS.UteisEmpresa rmUteisEmp = new UTEIS.UteisEmpresa(conn);
                    rmUteisEmp.LocalizarDados(IdEmpresa);
                    rmConexao.Close();
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoNotasErro, ex.Message);
            }                       
        }

        private void FrmPrincipal_Load(object sender, EventArgs e)
        {

            try
            {
                // The config file must load first, since it sets IdEmpresaPadrao, which selects
                // the company for the rest of the load and every later pass.
                if (!carregaArquivoIni())
                {
                    Application.Exit();
                    return;
                }

                UTEIS.UteisEmpresa.IdEmpresa = IdEmpresaPadrao;
                UTEIS.UteisForms.ConfiguracoesSistema();
                CarregaDadosEmpresa(UTEIS.UteisEmpresa.IdEmpresa);
                string tmp = "";

                // NotifyIcon.Text throws on .NET Framework past 63 characters. The prefix is 29
                // characters, " - " adds 3 and the name adds at most 10, so the CNPJ may take 21.
                // The masked 18-character form gives 60. An exception here reaches the load's
                // catch and ends the program.
                if (UTEIS.UteisEmpresa.RazaoSocial.Length >= 10)
                    tmp = UTEIS.UteisEmpresa.RazaoSocial.Substring(0, 10);
                else
                    tmp = UTEIS.UteisEmpresa.RazaoSocial;

                this.notifyIcon1.Text = "Agendador de Tarefas - CNPJ: " + UTEIS.UteisEmpresa.Cnpj + " - " + tmp;

                // Starts hidden in the tray. The window comes back through the tray menu.
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    AgendadorTarefaDAO rmAgendaDAO = new AgendadorTarefaDAO(conn);

                    // The task list is read only here, so rows added to the table later are picked
                    // up only after a restart.
                    foreach (AgendadorTarefa ram in rmAgendaDAO.TodosRegistros(""))
                    {
                        listaTarefas.Add(ram);
                    }
                }

                // Enabled last, because every pass reads the company data and the task list loaded
                // above.
                timeNFCe.Enabled = true;

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "FormLoad() - carregou  ");
                
            }
            catch (Exception ex)
            {
                // Any failure during load ends the program instead of letting it run without
                // company data.
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "FormLoad() - erro   " + ex.Message);
                Application.Exit();
            }
            
        }

        /// <summary>
        /// Ticks arrive every 15 seconds on the UI thread. A nested message loop, such as the
        /// message box in CompararDados, can deliver another tick before this one returns, and the
        /// flag turns that tick away. finally clears the flag even when verificaArquivos throws.
        /// </summary>
        private void timeNFCe_Tick(object sender, EventArgs e)
        {
            if (executando == true)
                return;
            executando = true;

            try
            {
                verificaArquivos();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "timeNFCe_Tick() - erro   " + ex.Message);
            }
            finally
            {
                executando = false;
            }
        }
        public void verificaArquivos()
        {
            // Stopped for the whole pass and restarted in finally, so no tick fires while a long
            // pass or its message box is still open.
            timeNFCe.Enabled = false;
            try
            {


                //Verificação de data para resetar a variável HoraServidorInicial
                if (Convert.ToDateTime(UTEIS.UteisForms.DataServidorSistema().ToShortDateString()) != Convert.ToDateTime(DataInicial))
                {


                    LogImendes = Application.StartupPath + @"\imendes\LogImendes-" + UTEIS.UteisForms.DataServidorSistema().ToString().Substring(0, 10).Replace("/", "") + ".txt";
                    LogAgendador = Application.StartupPath + @"\log_dia\LogAgendador-" + UTEIS.UteisForms.DataServidorSistema().ToString().Substring(0, 10).Replace("/", "") + ".txt";
                    ArquivoNotasErro = Application.StartupPath + @"\log_dia\LogAgendadorErros-" + UTEIS.UteisForms.DataServidorSistema().ToString().Substring(0, 10).Replace("/", "") + ".txt";
                    //Alimentar as variaveis    
                    Inicio = 0;
                    DataInicial = UTEIS.UteisForms.DataServidorSistema().ToShortDateString();
                    HoraServidorInicial = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                    HoraServidorInicialMercaFacil = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                    HoraServidorInicialMixFiscal = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                    HoraServidorInicialiMendes = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);

                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "MUDOU DATA = " + DataInicial);

                }


                // Server times are kept as "HH:mm:ss" strings, the first eight characters of the
                // TimeSpan text, and are split back at offsets 0, 3 and 6. "14:07:30" gives 14, 7
                // and 30.
                string horaatual = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                TimeSpan startTime = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                TimeSpan endTime = new TimeSpan(Convert.ToInt32(horaatual.Substring(0, 2)), Convert.ToInt32(horaatual.Substring(3, 2)), Convert.ToInt32(horaatual.Substring(6, 2)));
                TimeSpan timeDifference = endTime - startTime;
                int tempoapp = timeDifference.Minutes;
                if (tempoapp > TempoLimite)
                {
                    //Envia dados para o accApp
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "ValviRia Tempo = " + tempoapp.ToString() + " TempoLimite = " + TempoLimite.ToString());
                    // Each dashboard send picks a new random limit, so the wait before the next
                    // send changes every time. Only the first wait uses the field's initial value
                    // of 6.
                    TempoLimite = UTEIS.UteisForms.GeraNumerosRandomico(1, 40);
                    EnviarDadosValviRia();
                    // Taken after the send, so the next wait counts from when the send finished.
                    HoraServidorInicial = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                }

                //################################# MercaFacil ############################

                TimeSpan startTimeMF = new TimeSpan(Convert.ToInt32(HoraServidorInicialMercaFacil.Substring(0, 2)), Convert.ToInt32(HoraServidorInicialMercaFacil.Substring(3, 2)), Convert.ToInt32(HoraServidorInicialMercaFacil.Substring(6, 2)));
                TimeSpan timeDifferenceMF = endTime - startTimeMF;
                int tempoMF = timeDifferenceMF.Minutes;
                // The configured interval must be a whole number. Any other text throws and ends
                // the pass, skipping everything below. Each token enables its own send, both sends
                // share this one interval, and the reference resets after either.
                if (tempoMF > Convert.ToInt32(POJOS.ConfiguracaoSistema.mercafacil_tempo_envio_carga))
                {
                    

                    //Envia carga de produtos para o mercaFacil
                    if (POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != "")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "MercaFacil Tempo = " + tempoMF.ToString() + " TempoLimite = 30 ");
                        EnviarDadosMercaFacilPDV();
                    }
                    if (POJOS.ConfiguracaoSistema.token_mercafacil != "")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "MercaFacil ERP Tempo = " + tempoMF.ToString() + " TempoLimite = 30 ");
                        EnviarDadosMercaFacilERP();
                    }

                    HoraServidorInicialMercaFacil = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                }

                //################################# MercaMixFical ############################

                TimeSpan startTimeMFX = new TimeSpan(Convert.ToInt32(HoraServidorInicialMixFiscal.Substring(0, 2)), Convert.ToInt32(HoraServidorInicialMixFiscal.Substring(3, 2)), Convert.ToInt32(HoraServidorInicialMixFiscal.Substring(6, 2)));
                TimeSpan timeDifferenceMFX = endTime - startTimeMFX;
                // TotalMinutes counts all elapsed minutes across hours: 5 h 10 min gives 310,
                // which passes the 300 threshold.
                int tempoMFX = (int)timeDifferenceMFX.TotalMinutes;
                if (tempoMFX > 300)
                {


                    //Envia carga de produtos para o MixFiscal
                    if (POJOS.ConfiguracaoSistema.token_mix_fiscal != "" && POJOS.ConfiguracaoSistema.url_base_mix_fiscal != "")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "MercaMixFiscal Tempo = " + tempoMFX.ToString() + " TempoLimite = 250 ");
                        EnviarDadosMixFiscal();
                    }


                    HoraServidorInicialMixFiscal = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                }


                //################################# iMendes ############################

                TimeSpan startTimeiMendes = new TimeSpan(Convert.ToInt32(HoraServidorInicialiMendes.Substring(0, 2)), Convert.ToInt32(HoraServidorInicialiMendes.Substring(3, 2)), Convert.ToInt32(HoraServidorInicialiMendes.Substring(6, 2)));
                TimeSpan timeDifferenceiMendes = endTime - startTimeiMendes;
                int tempoiMendes = (int)timeDifferenceiMendes.TotalMinutes;
                // 8 * 60 = 480, so these steps run once more than eight hours have passed since
                // the reference time. The product send runs first. The history step then refreshes
                // the returned-product list that TrataDevolvidos works on.
                if (tempoiMendes > 8 * 60)
                {
                    if (POJOS.ConfiguracaoSistema.modulo_imendes == "S")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "Imendes Tempo = " + tempoiMendes.ToString() + " tempoiMendes = 360 ");


                       EnviarDadosImendes();
                       // This call has no try of its own and rethrows its errors. A failure here
                       // ends the current pass: the history step, the client import, the weekly
                       // load and the XML tasks wait for the next tick. The reference time below
                       // is not reset, so all three tax steps run again on that tick.
                       ConsultarAlteradosImendes();
                       ConsultaHistoricoImedes();
                    }

                    // Reset even when the module is off, so switching the module on waits a full
                    // interval.
                    HoraServidorInicialiMendes = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                }

                if (POJOS.ConfiguracaoSistema.cadastro_cliente_app == "S")
                {
                    RecuperarClientesCadastradosApp();
                }

                // The client id alone decides the call. The method checks all credentials again
                // and keeps its own reference time.
                if (POJOS.ConfiguracaoSistema.client_id_mercadapp != "")
                {
                    EnvioMercadapp(endTime);
                }

                DateTime dtPrimeiroDiaMes = PrimeiroDiaMes();
                string primeiroDiaMes = dtPrimeiroDiaMes.ToShortDateString();

                DateTime dtUltimoDiaMes = UltimoDiaMes();
                string ultimoDiaMes = dtUltimoDiaMes.ToShortDateString();

                //Envia apenas o mes anterior XML's
                AgendadorTarefa objTarefa = new AgendadorTarefa();
                // The period is the whole previous month: a server date anywhere in month M gives
                // day 1 to the last day of M-1, and in January AddMonths(-1) gives December of the
                // year before. It is built on every pass, and ExecutarTarefa decides whether the
                // send actually opens.
                objTarefa.comando = "ENVIAR_XML;" + PrimeiroDia().ToShortDateString() + ";" + UltimoDia().ToShortDateString();
                ExecutarTarefa(objTarefa);

                // Archiving is attempted on every pass outside 07:00–17:00 server time. The window
                // runs from PrimeiroDiaMes to UltimoDiaMes.
                if (UTEIS.UteisForms.HoraServidorSistema() < TimeSpan.Parse("07:00:00") || UTEIS.UteisForms.HoraServidorSistema() > TimeSpan.Parse("17:00:00"))
                {
                    //Arquivar Xml

                    AgendadorTarefa objTarefa2 = new AgendadorTarefa();
                    objTarefa2.comando = "ARQUIVAR_XML;" + primeiroDiaMes + ";" + ultimoDiaMes;
                    ExecutarTarefa(objTarefa2);


                }


                //lista de tarefas programadas
                if (listaTarefas != null)
                {

                    DateTime dataAtual = DateTime.Now;
                    TimeSpan timeOfDay = dataAtual.TimeOfDay;
                    string dataToday = dataAtual.Date.ToString();
                    // Tasks match to the minute: "14:35:27.1234567" is cut to "14:35:" and given
                    // "00", giving "14:35:00", which is compared with the task's hour text.
                    string horarioAtual = timeOfDay.ToString().Substring(0, 6) + "00";

                    foreach (AgendadorTarefa rm in listaTarefas)
                    {
                        //localiza todas tarefas a ser executadas na data atual
                        if (rm.data_tarefa.ToString() == dataToday)
                        {
                            //localiza o horario atual na listagem
                            if (rm.hora_tarefa.ToString() == horarioAtual)
                            {
                                ExecutarTarefa(rm);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
              UTEIS.UteisForms.ArquivoLog(LogAgendador, ex.Message);
                timeNFCe.Enabled = true;
            }
            finally
            {
                timeNFCe.Enabled = true;
               
            }
        }



        private void EnviarDadosImendes()
        {
            try
            {
                // Products are sent only when the status check answers OK. Any failure is logged
                // here and does not stop the pass.
                if (ConsultaStatusCliente())
                {
                    EnivarCargaProdutos(true, "", false);
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> EnviarDadosImendes() - erro = " + ex.Message);
            }

        }
        /// <summary>
        /// Collects the codes the service reports as changed. Each code is zero-padded to 14
        /// digits, and the codes are joined with commas into strings of at most 1000 codes each, so
        /// 2500 codes give three strings of 1000, 1000 and 500. Returns null when nothing came
        /// back.
        /// </summary>
        private ArrayList ConsultarAlteradosImendes()
        {
            ArrayList listaRetorno = null;
            string strLista = "";

            try
            {
                iMendesController objiMendes = new iMendesController();
                INTEGRACOES.iMendes.Model.RetornoAlteradosApi objRetorno = objiMendes.ConsultaAlterados();

                if (objRetorno != null)
                {

                    string mensagem = objRetorno.Cabecalho.Mensagem;
                    int prodRetornados = objRetorno.Cabecalho.ProdutosRetornados;

                    if (prodRetornados > 0)
                    {
                        listaRetorno = new ArrayList();

                        int i = 0;
                        foreach (INTEGRACOES.iMendes.Model.ProdutoRetorno produto in objRetorno.Produto)
                        {

                            i++;

                            string eanTaratado = produto.Codigo;
                            // Each code gets a leading comma, and the first one is stripped when a
                            // string is closed. "789123" becomes "00000000789123".
                            strLista = strLista + "," + eanTaratado.PadLeft(14, '0');

                            if (i == 1000)
                            {
                                strLista = strLista.Substring(1, strLista.Length - 1);
                                listaRetorno.Add(strLista);
                                strLista = "";
                                i = 0;
                            }

                        }

                        // Closes the last partial batch. It is skipped when the count was an exact
                        // multiple of 1000, since i is then already 0.
                        if (i > 0)
                        {
                            strLista = strLista.Substring(1, strLista.Length - 1);
                            listaRetorno.Add(strLista);
                            strLista = "";
                            i = 0;
                        }

                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultarAlterados() - aviso = " + mensagem);
                    }
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultarAlterados() - erro  = " + ex.Message);
                throw ex;
            }
            return listaRetorno;
        }

        /// <summary>
        /// Runs only when the status check answers OK. All errors stop here and are logged.
        /// </summary>
        private void ConsultaHistoricoImedes()
        {
            try
            {
                if (ConsultaStatusCliente())
                {
                    if (ConsultarHistorico() != "")
                    {
                        UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultaHistoricoImedes -  operacao ok");
                        TrataDevolvidos();
                    }
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultaHistoricoImedes() - erro  = " + ex.Message);
            }

        }

        /// <summary>
        /// Rebuilds ListaDevolvidosImendes from the history response. Returns the code of the last
        /// returned product, or an empty string when there is none. The caller runs TrataDevolvidos
        /// only on a non-empty result.
        /// </summary>
        private string ConsultarHistorico()
        {
            string strCodigo = "";
            try
            {
                // Cleared on every call, so a product returned earlier but absent from this
                // response is not handled again.
                ListaDevolvidosImendes = new ArrayList();

                iMendesController objiMendes = new iMendesController();
                INTEGRACOES.iMendes.Model.HistoricoAcessoResponse objRetorno = objiMendes.ConsultaHistorico();


                if (objRetorno != null)
                {
                    string dataPrimeiroConsumo = objRetorno.Resumo.DataPrimeiroConsumo;
                    string dataUltimoConsumo = objRetorno.Resumo.DataUltimoConsumo;
                    string produto_pendente_interno = objRetorno.Resumo.ProdutosPendentesInterno.ToString();
                    string produto_pendente_EAN = objRetorno.Resumo.ProdutosPendentesEAN.ToString();
                    string produto_pendente_devolvido = objRetorno.Resumo.ProdutosPendentesDevolvidos.ToString();
                    string produto_pendente_dataInicio = objRetorno.Resumo.ProdutosPendentesDataInicio;


                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultarHistorico - lblDataPrimeiroConsumo.Env = " + dataPrimeiroConsumo + "  lblDataUltimoConsumo = " + dataUltimoConsumo + " lblProdutosPendenteInterno = " + produto_pendente_interno + " lblProdutosPendentesDevolvidos = " + produto_pendente_devolvido + " lblProdutosPendentesDataInicio = " + produto_pendente_dataInicio);

                    foreach (INTEGRACOES.iMendes.Model.DetalhesHistorico obj in objRetorno.Detalhes)
                    {
                        string data = obj.Data;
                        string ip = obj.Metodo;
                        string mensagem = obj.Mensagem;
                        string requisicoes = obj.Requisicoes;
                        int enviados = obj.Enviados;
                        int retornados = obj.Retornados;

                        UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultarHistorico - Mensagem = " + mensagem + "  Enviados = " + enviados + " Retornados = " + retornados.ToString());

                    }


                    foreach (INTEGRACOES.iMendes.Model.ProdutoDevolvido prodDevolvido in objRetorno.ProdutosDevolvidos)
                    {
                        string id = prodDevolvido.Id;
                        string codigo = prodDevolvido.Codigo;
                        string descricao = prodDevolvido.Descricao;
                        string dt_inclusao = prodDevolvido.DtInclusao;
                        string dt_devolucao = prodDevolvido.DtDevolucao;
                        string motivo_devolucao = prodDevolvido.MotivoDevolucao;

                        // The reason is rewritten to text on the object kept in the list. The log
                        // below still shows the raw code, copied before the rewrite.
                        if (prodDevolvido.MotivoDevolucao == "DI")
                            prodDevolvido.MotivoDevolucao = "Descrição Insuficiente";

                        if (prodDevolvido.MotivoDevolucao == "SC")
                            prodDevolvido.MotivoDevolucao = "Produto sem código";

                        if (prodDevolvido.MotivoDevolucao == "CV")
                            prodDevolvido.MotivoDevolucao = "Código de barras  com dígito verificador  inválido";


                        UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultarHistorico - ProdutosDevolvidos -  Id = " + id + "  codigo = " + codigo + " descricao = " + descricao + " DataInc = " + dt_inclusao + " DataDev = " + dt_devolucao + " MotivoDev = " + motivo_devolucao);

                        ListaDevolvidosImendes.Add(prodDevolvido);

                        strCodigo = codigo;

                    }
                }


            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultarHistorico - erro = " + ex.Message);
                throw ex;

            }

            return strCodigo;
        }

        /// <summary>
        /// Asks the service to drop only those returned products whose local name now differs from
        /// the description they were returned with. The others stay in the service's returned list.
        /// </summary>
        private void TrataDevolvidos()
        {
            ArrayList lstDevolvidosRemover = new ArrayList();

            foreach (INTEGRACOES.iMendes.Model.ProdutoDevolvido riProd in ListaDevolvidosImendes)
            {

                if (ComparaDescricaoProduto(riProd))
                {
                    lstDevolvidosRemover.Add(riProd);
                }

            }

            if (lstDevolvidosRemover.Count > 0)
            {
                RemoverDevolvidos(lstDevolvidosRemover);
            }

        }

        private bool RemoverDevolvidos(ArrayList ListaDevolvidos)
        {

            try
            {
                List<long> listaIds = new List<long>();


                foreach (INTEGRACOES.iMendes.Model.ProdutoDevolvido riProd in ListaDevolvidos)
                {
                    // Every id must parse as long. One that does not throws, and nothing is sent
                    // for the whole list.
                    listaIds.Add(long.Parse(riProd.Id));
                }

                iMendesController objiMendes = new iMendesController();

                INTEGRACOES.iMendes.Model.RemoveDevolvidosResponse objRetorno = objiMendes.RemoverDevolvidos(listaIds);

                if (objRetorno != null)
                {

                    string mensagem = objRetorno.Mensagem;
                    bool resposta = objRetorno.Sucesso;

                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> RemoverDevolvidos  - mensagem  = " + mensagem + " resposta = " + resposta);

                    // True means a response arrived, whatever its Sucesso value, which is only
                    // logged.
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> RemoverDevolvidos  - erro = " + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Sends the product load to the tax service and turns each returned group into one tax
        /// record per EAN in the group. Only products that exist locally are kept in listaIMendes.
        /// CompararDados then keeps those that differ from the stored data, and AcertarTributacao
        /// writes them. The order matters, since each step reads the list the previous one filled.
        /// </summary>
        private void EnivarCargaProdutos(bool SomenteNovosEpendentes, string ListaProdutosAlterados, bool SomenteCodigoImendes)
        {
            // Reset on each call, so a run only ever writes the products returned by this send.
            listaIMendes = new ArrayList();

            try
            {
                iMendesController objiMendes = new iMendesController();
                INTEGRACOES.iMendes.Model.RespostaEnvioProdutos respostaEnvio = objiMendes.EnviaProdutos(SomenteNovosEpendentes, ListaProdutosAlterados, "", 1000);
                if (respostaEnvio != null)
                {
                    string mensagem = respostaEnvio.respostaApi.Cabecalho.Mensagem;
                    int retProd = respostaEnvio.respostaApi.Cabecalho.ProdRet;
                    int envProd = respostaEnvio.respostaApi.Cabecalho.ProdEnv;

                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> EnivarCargaProdutos - Prod.Env = " + envProd + " Prod. Ret.= " + retProd + " Mensagem = " + mensagem);

                    foreach (INTEGRACOES.iMendes.Model.GrupoRetorno grupo in respostaEnvio.respostaApi.Grupo)
                    {


                        string cest = grupo.Cest;
                        string codAnp = grupo.Codanp;
                        string codigoiMendes = grupo.Codigo;
                        string ncm = grupo.Ncm;

                        string cstCBSIBS = "";
                        string CodigocClassTrib = "";
                        decimal cbs_aliquota = 0;
                        decimal cbs_reducao_aliquota = 0;
                        if (grupo.cbs != null)
                        {
                            cstCBSIBS = grupo.cbs.cst;
                            CodigocClassTrib = grupo.cbs.cClassTrib;
                            cbs_aliquota = grupo.cbs.aliquota;
                            cbs_reducao_aliquota = grupo.cbs.reducao;
                        }

                        // Only the first rule of each group is read.
                        string codTipoAliquotaICMS = grupo.Regra[0].Csosn;
                        string cst = grupo.Regra[0].Cst;
                        string desonerado = grupo.Regra[0].Desonerado;
                        double fcp = grupo.Regra[0].Fcp;
                        double AliqIcms = grupo.Regra[0].AliqIcms;
                        string CfopCompra = grupo.Regra[0].CfopCompra;

                        string CfopVenda = grupo.Regra[0].CfopVenda;
                        string CodBenef = grupo.Regra[0].CodBenef;
                        double ReducaoBcIcms = grupo.Regra[0].ReducaoBcIcms;

                        string situacaotributaria = grupo.Regra[0].Desonerado;
                        double dIcmsDeson = grupo.Regra[0].IcmsDeson;

                        double PisCofins = grupo.Piscofins.AliqCOFINS;
                        double AliqPis = grupo.Piscofins.AliqPIS;
                        string CstEnt = grupo.Piscofins.CstEnt;
                        string cstSai = grupo.Piscofins.CstSai;
                        string Nri = grupo.Piscofins.Nri;
                        // Besides 01 becoming 49, an output CST of 06 also becomes 49 unless the
                        // revenue nature code is 918.
                        if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2" || POJOS.ConfiguracaoSistema.TipoEmpresa == "3")//para gerar na atualizacao o cst 49 por ser de atacado (igual ao iMendes)
                        {
                            if (cstSai == "01")
                                cstSai = "49";

                            if (cstSai == "06" && Nri != "918")
                                cstSai = "49";
                        }

                        ValviRiaProdutoTributacao objTributacao = new ValviRiaProdutoTributacao();
                        objTributacao.cstCBSIBS = cstCBSIBS;
                        objTributacao.CodigocClassTrib = CodigocClassTrib;
                        objTributacao.cbs_aliquota = cbs_aliquota;
                        objTributacao.cbs_reducao_aliquota = cbs_reducao_aliquota;
                        

                        objTributacao.aliquota_fcp = Convert.ToDecimal(fcp);
                        // The base record takes the group's first EAN. Each EAN in the group gets
                        // its own copy in the loop below.
                        objTributacao.ean = grupo.Produto[0].PadLeft(14, '0');
                        objTributacao.produto_id = UTEIS.UteisForms.RetornaProdutoId_tabProduto(objTributacao.ean);
                        objTributacao.cbenef = CodBenef;
                        // CEST is stored without dots, so "12.345.67" becomes "1234567".
                        objTributacao.cest = cest.Replace(".", "");
                        objTributacao.ncm = ncm;
                        objTributacao.nome_produto = UTEIS.UteisForms.RetornaNomeProdutoPorId(objTributacao.produto_id);
                        objTributacao.percentual_icms = (decimal)AliqIcms;
                        objTributacao.reducao_base_icms = (decimal)ReducaoBcIcms;
                        objTributacao.cst_icms = cst;
                        objTributacao.cod_natureza_receita = Nri;
                        objTributacao.motivo_desoneracao = situacaotributaria;
                        objTributacao.aliquota_icms_desoneracao = (decimal)dIcmsDeson;

                        objTributacao.cst_entrada_piscofins = CstEnt;
                        objTributacao.cst_saida_piscofins = cstSai;


                        // For company types 2 and 3 the CSOSN is mapped to a CST: 101 or 102 to
                        // 000, 500 to 060, 300 to 040. A CST sent in the rule always wins over the
                        // mapping. cst is then updated so the classification below uses the final
                        // value. For other company types the rule's CST is used as sent.
                        if (codTipoAliquotaICMS != "")
                        {
                            if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2" || POJOS.ConfiguracaoSistema.TipoEmpresa == "3")//para gerar na atualizacao o cst 49 por ser de atacado
                            {
                                if (codTipoAliquotaICMS == "101" || codTipoAliquotaICMS == "102")
                                    objTributacao.cst_icms = "000";

                                if (codTipoAliquotaICMS == "500")
                                    objTributacao.cst_icms = "060";

                                if (codTipoAliquotaICMS == "300")
                                    objTributacao.cst_icms = "040";


                                if (cst != "")
                                    objTributacao.cst_icms = cst;
                                cst = objTributacao.cst_icms;
                            }
                        }
                        // 040, 041 and 060 carry no ICMS rate of their own, so rate and base
                        // reduction are zeroed. 020 and 000 keep the values sent. Any other CST is
                        // marked DESCONHECIDO, and AtualizaProdutoTributacao later keeps that CST
                        // unchanged.
                        if (cst == "040")
                        {
                            objTributacao.tipo_aliquota_icms = "ISENTO";
                            objTributacao.percentual_icms = 0;
                            objTributacao.reducao_base_icms = 0;
                        }
                        else if (cst == "041")
                        {
                            objTributacao.tipo_aliquota_icms = "NÃO TRIB";
                            objTributacao.percentual_icms = 0;
                            objTributacao.reducao_base_icms = 0;
                        }
                        else if (cst == "060")
                        {
                            objTributacao.tipo_aliquota_icms = "ST";
                            objTributacao.percentual_icms = 0;
                            objTributacao.reducao_base_icms = 0;
                        }
                        else if (cst == "020" || cst == "000")
                        {
                            objTributacao.tipo_aliquota_icms = "TRIB";
                        }
                        else if (cst == "061")
                        {
                            objTributacao.tipo_aliquota_icms = "MONOFASICO";
                        }
                        else
                        {
                            objTributacao.tipo_aliquota_icms = "DESCONHECIDO";
                        }


                        // A positive COFINS rate or CST 49 makes the product TRIBUTADO, ahead of
                        // every CST check below. CSTs 04 and 08 both map to MONOFASICA-UN. A CST
                        // outside the ones listed leaves tipo_pis_cofins as it was created.
                        if ((Convert.ToDecimal(PisCofins) > 0 || cstSai == "49"))
                        {
                            objTributacao.tipo_pis_cofins = "TRIBUTADO";
                        }
                        else if (cstSai == "06" || cstSai == "05")
                        {
                            objTributacao.tipo_pis_cofins = "ALIQUOTA ZERO";
                        }
                        else if (cstSai == "04")
                        {
                            objTributacao.tipo_pis_cofins = "MONOFASICA-UN";
                        }
                        else if (cstSai == "05")
                        {
                            objTributacao.tipo_pis_cofins = "ST";//DM-441
                        }
                        else if (cstSai == "08")
                        {
                            objTributacao.tipo_pis_cofins = "MONOFASICA-UN";
                        }
                        else if (cstSai == "09")
                        {
                            objTributacao.tipo_pis_cofins = "SUSPENSAO";
                        }

                        int cont = 0;

                        foreach (string EanProduto in grupo.Produto)
                        {
                            cont++;


                            ValviRiaProdutoTributacao objAppTributacao = new ValviRiaProdutoTributacao {
                                cstCBSIBS = objTributacao.cstCBSIBS,
                                CodigocClassTrib = objTributacao.CodigocClassTrib,
                                cbs_aliquota = objTributacao.cbs_aliquota,
                                cbs_reducao_aliquota = objTributacao.cbs_reducao_aliquota,                                
                                aliquota_fcp = objTributacao.aliquota_fcp,                                
                                cbenef = objTributacao.cbenef,
                                cest = objTributacao.cest,
                                ncm = objTributacao.ncm,                                
                                tipo_aliquota_icms = objTributacao.tipo_aliquota_icms,
                                percentual_icms = objTributacao.percentual_icms,
                                reducao_base_icms = objTributacao.reducao_base_icms,
                                cst_icms = objTributacao.cst_icms,
                                cod_natureza_receita = objTributacao.cod_natureza_receita,
                                motivo_desoneracao = objTributacao.motivo_desoneracao,
                                aliquota_icms_desoneracao = objTributacao.aliquota_icms_desoneracao,
                                cst_entrada_piscofins = objTributacao.cst_entrada_piscofins,
                                cst_saida_piscofins = objTributacao.cst_saida_piscofins,
                                ean = EanProduto.PadLeft(14, '0'),
                                tipo_pis_cofins = objTributacao.tipo_pis_cofins
                            };

                            objAppTributacao.produto_id = UTEIS.UteisForms.RetornaProdutoId_tabProduto(objAppTributacao.ean);
                            objAppTributacao.nome_produto = UTEIS.UteisForms.RetornaNomeProdutoPorId(objAppTributacao.produto_id);


                            // An EAN with no local product is logged and left out, because only
                            // known products can be compared and updated.
                            if (objAppTributacao.produto_id == 0)
                            {
                                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  EnivarCargaProdutos  - Retornados - EAN não cadastrado = " + objAppTributacao.ean + " total Reg. Retornados = " + cont);
                            }
                            else
                            {
                                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> EnivarCargaProdutos  - Retornados - EAN = " + objAppTributacao.ean + " total Reg. Retornados = " + cont);
                                listaIMendes.Add(objAppTributacao);
                            }

                        }
                    }
                    CompararDados();
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> EnivarCargaProdutos - Carga enviada com sucesso!");

                    AcertarTributacao();
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> EnivarCargaProdutos - apos AcertarTributacao ");
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> EnivarCargaProdutos - ex. " + ex.Message);
                // Rethrown, and the caller logs it. The rest of the pass still runs.
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the returned products whose stored tax data differs in at least one field,
        /// with the field names put in obs_divergencia. A product with no stored record yields no
        /// difference and is not updated.
        /// </summary>
        private void CompararDados()
        {
            try
            {
                string CNPJEmpresa = UTEIS.UteisEmpresa.Cnpj;

                listaDivergenciasImendes = new ArrayList();

                if (listaIMendes.Count > 0)
                {

                    foreach (ValviRiaProdutoTributacao obj in listaIMendes)
                    {

                        string divergencia_ent = ConsultaDivergencias(obj);

                        if (divergencia_ent != "")
                        {
                            obj.obs_divergencia = divergencia_ent;
                            listaDivergenciasImendes.Add(obj);
                        }

                        TimeSpan startTime = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                        string horaatual = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                        TimeSpan endTime = new TimeSpan(Convert.ToInt32(horaatual.Substring(0, 2)), Convert.ToInt32(horaatual.Substring(3, 2)), Convert.ToInt32(horaatual.Substring(6, 2)));
                        TimeSpan timeDifference = endTime - startTime;

                    }

                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> RecebeDadosMIXFISCAL  - erro " + ex.Message);
                // An error shows a message box, and the pass waits there until it is closed.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes all divergent products in one ReadCommitted transaction. A product rejected by a
        /// check is skipped and counted in tErros, and the commit covers the rest. If anything
        /// throws before the commit, disposing the connection rolls the whole transaction back and
        /// the failure is only logged.
        /// </summary>
        private void AcertarTributacao()
        {
            int i = 0;
            try
            {
                // With an empty list, no connection or transaction is opened.
                if (listaDivergenciasImendes.Count == 0)
                {
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  AcertarTributacao - listaDivergenciasImendes.Count == 0 ");
                    return;
                }
                // Kept in fields because AtualizaProdutoTributacao and AtualizaStatusEnvio write
                // through rmProdutoDAO and tran while the loop below runs.
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                using (conn_TRAN)
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    rmProdutoDAO = new ProdutoDAO(conn_TRAN);
                    tErros = 0;

                    foreach (ValviRiaProdutoTributacao produto in listaDivergenciasImendes)
                    {
                        i++;
                        // These decimals become strings in the current culture and are read back
                        // with Convert.ToDecimal in the same culture, so a comma decimal separator
                        // round-trips.
                        string AliquotaICMS = produto.percentual_icms.ToString();
                        string PercBCICMS = produto.reducao_base_icms.ToString();
                        string TipoAliquotaICMS = produto.tipo_aliquota_icms.ToString();
                        string TipoPisCofins = produto.tipo_pis_cofins.ToString();
                        string produto_id = produto.produto_id.ToString();
                        string EAN = produto.ean.ToString();
                        string NCM = produto.ncm.ToString();
                        string Cest = produto.cest.ToString();
                        string cst_icms = produto.cst_icms.ToString();

                        string nomeproduto = produto.nome_produto.ToString();
                        string natureza = produto.cod_natureza_receita.ToString();

                        string codigo_cbenef = produto.cbenef.ToString();
                        string motivo_cbenef = "";
                        string aliquota_fcp = produto.aliquota_fcp.ToString();
                        decimal aliquota_desoneracao = produto.aliquota_icms_desoneracao;
                        string motivo_desoneracao = produto.motivo_desoneracao;
                        string cst_entrada_pis_cofins = produto.cst_entrada_piscofins;
                        string cst_saida_pis_cofins = produto.cst_saida_piscofins;
                        string cstCBSIBS = produto.cstCBSIBS;
                        string CodigocClassTrib = produto.CodigocClassTrib;
                        decimal cbs_aliquota = produto.cbs_aliquota;
                        decimal cbs_reducao_aliquota = produto.cbs_reducao_aliquota;


                        string ProdID = produto_id.ToString();
                        string EANProd = EAN.ToString();
                        string NCMProd = NCM.ToString();
                        string CestProd = Cest.ToString();
                        string cstProd = cst_icms.ToString();
                        string DescProd = nomeproduto.ToString();
                        string TipoAliquotaEcFProd = TipoAliquotaICMS.ToString();
                        string TipoPisProd = TipoPisCofins.ToString();
                        string NaturezaProd = natureza.ToString();
                        string cbenef = codigo_cbenef.ToString();
                        string motivo = "";
                        if (motivo_cbenef != null)
                        {
                            motivo = motivo_cbenef.ToString();
                        }


                        // The names are crossed: percAliquota holds the base reduction and
                        // percRedBase holds the ICMS rate. They are passed in that order, so
                        // AtualizaProdutoTributacao still receives the rate as PercICMS and the
                        // reduction as ReducaoBase.
                        string percAliquota = PercBCICMS.ToString();
                        string percRedBase = AliquotaICMS.ToString();

                        string AliqFcp = aliquota_fcp.ToString();


                        string tempo = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                        TimeSpan startTime = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                        TimeSpan endTime = new TimeSpan(Convert.ToInt32(tempo.Substring(0, 2)), Convert.ToInt32(tempo.Substring(3, 2)), Convert.ToInt32(tempo.Substring(6, 2)));
                        TimeSpan difference = endTime - startTime;

                        if (UTEIS.UteisForms.IsNumeric(ProdID.ToString()))
                        {
                            // A product id of 0 is looked up again by EAN, and a -1 from that
                            // lookup becomes 0. The update call receives the EAN as well as the
                            // id.
                            if (Convert.ToInt32(ProdID) == 0)
                            {
                                int prod_id = UTEIS.UteisForms.RetornaProdutoId(EANProd.ToString());
                                if (prod_id == -1)
                                {
                                    prod_id = 0;
                                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> AcertarTributacao() -  Produto não encontrado EAN :" + EANProd.ToString());
                                }
                                ProdID = prod_id.ToString();
                            }

                            UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> AcertarTributacao() - ProdutoId = " + ProdID.ToString() + " -  EAN :" + EANProd.ToString() + " -  PisCofins :" + TipoPisProd.ToString() + " -  ICMS :" + TipoAliquotaEcFProd.ToString() + " -  CodNatureza :" + NaturezaProd.ToString() + " -  NCM :" + NCMProd.ToString() + " -  cest :" + CestProd.ToString() + " -  PercIcms :" + percRedBase.ToString() + " -  RedBase :" + percAliquota.ToString() + " -  CST:" + cstProd.ToString() + " -  FCP :" + AliqFcp.ToString());
                            AtualizaProdutoTributacao(Convert.ToInt32(ProdID), TipoPisProd.ToString(), TipoAliquotaEcFProd.ToString(), NaturezaProd.ToString(), NCMProd.ToString(), cbenef.ToString(), motivo.ToString(), percRedBase, percAliquota, CestProd.ToString(), EANProd.ToString(), DescProd.ToString(), Convert.ToDecimal(AliqFcp), cstProd, aliquota_desoneracao, motivo_desoneracao, cst_entrada_pis_cofins, cst_saida_pis_cofins, cstCBSIBS, CodigocClassTrib, cbs_aliquota, cbs_reducao_aliquota);
                        }
                    }
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  AcertarTributacao - antes = tran.Commit() ");
                    tran.Commit();
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  AcertarTributacao - depois = tran.Commit() ");
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  AcertarTributacao - erro = " + ex.Message);
            }
        }

        /// <summary>
        /// Derives the ICMS CST from the type text and looks up the rate record and the PIS/COFINS
        /// type. It then checks the data, and only after that writes the product and marks its send
        /// status "C", both inside tran. Every failure, thrown ones included, is logged and the
        /// product is skipped. Nothing is rethrown, so the batch goes on.
        /// </summary>
        private void AtualizaProdutoTributacao(int ProdutoId, string TipoPisCofins, string TipoAliquotaICMS, string CodNatureza, string NCM,
                string cbenef, string motivo_cbenef, string PercICMS, string ReducaoBase, string Cest, string EAN, string NomeProduto, decimal aliquota_fcp, string cst_icms, decimal aliquota_desoneracao, string motivo_desoneracao
            , string cst_entrada_piscofins, string cst_saida_piscofins,string cstCBSIBS,string CodigocClassTrib, decimal cbs_aliquota, decimal cbs_reducao_aliquota)
        {
            int TipoPisCofinsID = 0;
            int AliquotaEcfId = 0;

            try
            {
                string cst = "";
                // ISENTO, ST and NÃO TRIB force rate and reduction to 0 before the lookup, because
                // the rate record is found by rate, CST and reduction together. MONOFASICO keeps
                // the values it was given. DESCONHECIDO keeps the CST as received. Any other type
                // becomes 020 when there is a base reduction, otherwise 000.
                if (TipoAliquotaICMS == "ISENTO")
                {
                    cst = "040";
                    PercICMS = "0";
                    ReducaoBase = "0";
                }
                else if (TipoAliquotaICMS == "ST")
                {
                    cst = "060";
                    PercICMS = "0";
                    ReducaoBase = "0";
                }
                else if (TipoAliquotaICMS == "NÃO TRIB")
                {
                    cst = "041";
                    PercICMS = "0";
                    ReducaoBase = "0";
                }
                else if (TipoAliquotaICMS == "MONOFASICO")
                {
                    cst = "061";
                }
                else if (TipoAliquotaICMS == "DESCONHECIDO")
                {
                    cst = cst_icms;
                }
                else if (Convert.ToDecimal(ReducaoBase) > 0)
                {
                    cst = "020";
                }
                else
                {
                    cst = "000";//DM-471
                }


                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  antes Produto_id:" + ProdutoId.ToString() + " TipoPISCOFINS:" + TipoPisCofins.ToString() + " NomeAliquotaEcf:" + AliquotaEcfId.ToString() + " Natureza:" + CodNatureza.ToString() + " ncm:" + NCM.ToString());

                // Both lookups run on their own connections, outside tran. Each returns 0 when
                // nothing matches or the lookup fails.
                TipoPisCofinsID = RetornaTipoPisCofins(TipoPisCofins);
                AliquotaEcfId = RetornaAliquotaEcfId(Convert.ToDecimal(PercICMS), cst, Convert.ToDecimal(ReducaoBase));

                // The checks stop at the first failure, in this order: rate record, PIS/COFINS
                // type, an NCM of at least 8 characters, and a revenue nature code for every
                // PIS/COFINS type other than id 1.
                if (AliquotaEcfId == 0)
                {
                    tErros++;
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  Aliquota ECF - NAO CADASTRADA - ProdID :" + ProdutoId.ToString() + " ALIQUOTA :" + AliquotaEcfId.ToString() + " aliq.icms= " + PercICMS + " cst=" + cst + " red.base=" + ReducaoBase);
                }
                else if (TipoPisCofinsID == 0)
                {
                    tErros++;
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  Tipo PisCofins - NAO CADASTRADo - ProdID :" + ProdutoId.ToString() + " tipo :" + TipoPisCofins);
                }
                else if (NCM.Length < 8)
                {
                    tErros++;
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  NCM INVALIDO  - ProdID:" + ProdutoId.ToString() + " NCM :" + NCM);
                }
                else if (TipoPisCofinsID != 1 && CodNatureza == "")
                {
                    tErros++;
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ERRO: NATUREZA DA RECEITA VAZIA - ProdID: " + ProdutoId.ToString() + " TIPO PIS/COFINS: " + TipoPisCofins + " NATUREZA =" + CodNatureza);
                }
                else
                {
                    rmProdutoDAO.AtualizarDadosProdutoTributacao(EAN, NCM, Cest, TipoPisCofinsID, CodNatureza, AliquotaEcfId, cst, "", aliquota_fcp, cbenef, motivo_cbenef, motivo_desoneracao, aliquota_desoneracao, cst_entrada_piscofins, cst_saida_piscofins,cstCBSIBS,CodigocClassTrib,cbs_aliquota,cbs_reducao_aliquota,tran);
                    UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  Atualizou Tib - ProdID:" + ProdutoId.ToString() + " EAN :" + EAN);
                    AtualizaStatusEnvio(EAN, "C");

                    
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  AtualizaProdutoTributacao - erro = " + ex.Message);
            }
        }

        private int RetornaTipoPisCofins(string situacaoPisCofins)
        {
            int id = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TipoPisCofinsDAO rm = new TipoPisCofinsDAO(conn);
                    id = rm.LocalizarIdTipoPisCofins(situacaoPisCofins);
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  RetornaTipoPisCofins - erro = " + ex.Message);
            }

            return id;
        }

        private int RetornaAliquotaEcfId(decimal AliquotaICMS, string cst, decimal RedBase)
        {
            int id = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    AliquotaEcfDAO rm = new AliquotaEcfDAO(conn);
                    id = rm.RetornaIdEcf(AliquotaICMS, cst, RedBase);
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  RetornaAliquotaEcfId - erro = " + ex.Message);
            }

            return id;
        }

        /// <summary>
        /// Valid only while AcertarTributacao runs, because it writes through rmProdutoDAO and
        /// tran, which are set up there.
        /// </summary>
        public void AtualizaStatusEnvio(string ean, string Status)
        {
            try
            {
                rmProdutoDAO.AtualizaStatusEnvioImendes(ean, Status, tran);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas ->  AtualizaStatusEnvio - ean = " + ean + " erro = " + ex.Message);
                // Rethrown to AtualizaProdutoTributacao, which logs it and moves on to the next
                // product.
                throw ex;
            }

        }

        /// <summary>
        /// Returns the names of the fields that differ, or an empty string. The first five checks
        /// assign rather than append, so only the last of those five mismatches stays in the text.
        /// From cest on, each mismatch is appended after a ';'. Callers only test whether the
        /// result is empty.
        /// </summary>
        private string ConsultaDivergencias(ValviRiaProdutoTributacao obj)
        {
            string msg = "";
            ArrayList listaProd = new ArrayList();

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO dao = new ProdutoTributacaoDAO(conn);
                    ProdutoSincronizacaoDivergencias div = dao.CarregaDivergenciasPorItem(UTEIS.UteisEmpresa.IdEmpresa, obj.produto_id);

                    if (div != null)
                    {
                        int produto_id = div.produto_id;

                        if (div.cstCBSIBS != obj.cstCBSIBS)
                            msg = "cstCBS";

                        if (div.CodigocClassTrib != obj.CodigocClassTrib)
                            msg = "ClassTrib";

                        if (div.cbs_aliquota != obj.cbs_aliquota)
                            msg = "cbs_aliquota";

                        if (div.cbs_reducao_aliquota != obj.cbs_reducao_aliquota)
                            msg = "cbs_reducao_aliquota";

                        if (div.NcmProduto != obj.ncm)
                            msg = "NCM";

                        if (div.CestProduto != obj.cest)
                        {
                            if (msg != "")
                                msg += ";cest";
                            else
                                msg = "cest";
                        }

                        if (div.AliquotaIcmsProduto != obj.percentual_icms)
                        {
                            if (msg != "")
                                msg += ";aliq. ICMS";
                            else
                                msg = "aliq. ICMS";
                        }

                        if (div.reducaobaseProduto != obj.reducao_base_icms)
                        {
                            if (msg != "")
                                msg += ";red.base calc.";
                            else
                                msg = "red.base calc.";
                        }

                        if (div.cbenefProduto != obj.cbenef)
                        {
                            if (msg != "")
                                msg += ";cbenef";
                            else
                                msg = "cbenef";
                        }


                        if (div.TributacaoPisCofinsProduto != obj.tipo_pis_cofins)
                        {

                            if (msg != "")
                                msg += ";tipo_pis_cofins";
                            else
                                msg = "tipo_pis_cofins";
                        }

                        if (div.CstIcmsProduto != obj.cst_icms)
                        {

                            if (msg != "")
                                msg += ";cst_icms";
                            else
                                msg = "cst_icms";
                        }

                        if (div.fcpProduto != obj.aliquota_fcp)
                        {

                            if (msg != "")
                                msg += ";aliquota_fcp";
                            else
                                msg = "aliquota_fcp";
                        }

                        if (div.cstPisCofinsSaida != obj.cst_saida_piscofins)
                        {

                            if (msg != "")
                                msg += ";cst_pis_cofins";
                            else
                                msg = "cst_pis_cofins";

                        }

                        if (div.CodNatureza != obj.cod_natureza_receita)
                        {

                            if (msg != "")
                                msg += ";CodNatureza";
                            else
                                msg = "CodNatureza";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return msg;
        }

        /// <summary>
        /// True only when the product is found locally by its code padded to 14 digits and its name
        /// differs from the returned description. A product that is not found, or has the same
        /// name, gives false. Errors propagate to the caller.
        /// </summary>
        private bool ComparaDescricaoProduto(INTEGRACOES.iMendes.Model.ProdutoDevolvido obj)
        {
            bool retorno = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDao = new ProdutoDAO(conn);
                    POJOS.Produto produto = produtoDao.LocalizarProdutoDescricao(obj.Codigo.PadLeft(14, '0'));

                    if (produto != null)
                    {
                        if (produto.nome_produto != obj.Descricao)
                            return true;
                    }
                }
                return retorno;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// True only when the message reads OK, in any letter case. A null response is logged. An
        /// exception returns false without a log entry.
        /// </summary>
        private bool ConsultaStatusCliente()
        {

            try
            {

                iMendesController objiMendes = new iMendesController();
                INTEGRACOES.iMendes.Model.StatusCliente objRetorno = objiMendes.ConsultaStatusCliente();

                if (objRetorno != null)
                {
                    bool sucess = objRetorno.Sucesso;
                    string mensagem = objRetorno.Mensagem;
                    if (mensagem.ToUpper() == "OK")
                    {
                        return true;
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultaStatusCliente - falhou - Mensagem = " + mensagem);
                        return false;

                    }
                }

                UTEIS.UteisForms.ArquivoLog(LogImendes, "AgendadorTarefas -> ConsultaStatusCliente - Falha ao consultar o status do cliente  ");
                return false;

            }
            catch (Exception ex)
            {

                return false;
            }
        }


        /// <summary>
        /// Two independent loads. The weekly load (mode 3) runs when the configured day equals
        /// today's day name in the current culture, in upper case, and the configured hour equals
        /// the current hour, unless a load was already recorded today. On any day other than the
        /// configured one, it also runs when the last recorded load is more than 7 days old. The
        /// partial load (mode 2) runs when the elapsed time passes 10 minutes.
        /// </summary>
        public void EnvioMercadapp(TimeSpan horaFim)
        {
            TimeSpan startTimeMercadapp = new TimeSpan(Convert.ToInt32(HoraServidorInicialMercadapp.Substring(0, 2)), Convert.ToInt32(HoraServidorInicialMercadapp.Substring(3, 2)), Convert.ToInt32(HoraServidorInicialMercadapp.Substring(6, 2)));
            TimeSpan timeDifferenceMercadapp = horaFim - startTimeMercadapp;
            int timeExecutedMercadapp = timeDifferenceMercadapp.Minutes;
            DateTime hoje = DateTime.Now;
            string diaAtual = hoje.ToString("dddd");
            // 14:37 gives "14:00", so the configured hour must be written on the hour with two
            // digits.
            string hora = hoje.ToString("HH:00");
            int timeHttpMercadapp = 10;
            MercadappController objMercadapp = new MercadappController();


            if (POJOS.ConfiguracaoSistema.client_id_mercadapp != "" && POJOS.ConfiguracaoSistema.password_mercadapp != "" && POJOS.ConfiguracaoSistema.user_name_mercadapp != "")
            {
                // The stored text must be exactly "dd/MM/yyyy HH:mm:ss". Any other text throws,
                // and since this method has no try, the exception ends the current pass in
                // verificaArquivos.
                DateTime ultima_carga = DateTime.ParseExact(POJOS.ConfiguracaoSistema.ultima_carga_semanal_mercadapp, "dd/MM/yyyy HH:mm:ss", null);

                if (POJOS.ConfiguracaoSistema.dia_carga_semanal_mercadapp.Equals(diaAtual.ToUpper()))
                {
                    if (POJOS.ConfiguracaoSistema.hora_carga_semanal_mercadapp.Equals(hora))
                    {
                        // A pass runs every 15 seconds, so this keeps the configured hour from
                        // starting more than one weekly load on the same day.
                        if (!hoje.Date.Equals(ultima_carga.Date))
                        {
                            UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, "<TRY> - <- Ultima Carga Semanal: " + POJOS.ConfiguracaoSistema.ultima_carga_semanal_mercadapp + " - Iniciando Nova Carga Semanal!", "EnvioMercadapp", "C:\\Workspace\\DiamanteRetaguarda\\DiamanteRetaguarda\\AGENDADORTAREFAS\\FrmPrincipal.cs");
                            objMercadapp.EnviarDadosMercadappAsync(3);
                            objMercadapp.AtualizaUltimaCargaMercadapp(hoje);
                            UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, "<TRY> - -> Ultima Carga Semanal: " + POJOS.ConfiguracaoSistema.ultima_carga_semanal_mercadapp + " - Carga Semanal Finalizada!", "EnvioMercadapp", "C:\\Workspace\\DiamanteRetaguarda\\DiamanteRetaguarda\\AGENDADORTAREFAS\\FrmPrincipal.cs");
                        }

                    }
                }
                else if (ultima_carga < hoje.AddDays(-7))
                {
                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, "<TRY> - <- Ultima Carga Semanal: " + POJOS.ConfiguracaoSistema.ultima_carga_semanal_mercadapp + " - Iniciando Nova Carga Semanal!", "EnvioMercadapp", "C:\\Workspace\\DiamanteRetaguarda\\DiamanteRetaguarda\\AGENDADORTAREFAS\\FrmPrincipal.cs");
                    objMercadapp.EnviarDadosMercadappAsync(3);
                    objMercadapp.AtualizaUltimaCargaMercadapp(hoje);
                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, "<TRY> - -> Ultima Carga Semanal: " + POJOS.ConfiguracaoSistema.ultima_carga_semanal_mercadapp + " - Carga Semanal Finalizada!", "EnvioMercadapp", "C:\\Workspace\\DiamanteRetaguarda\\DiamanteRetaguarda\\AGENDADORTAREFAS\\FrmPrincipal.cs");
                }


                if (timeExecutedMercadapp > timeHttpMercadapp)
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, string.Format("Mercadapp Tempo = {0} - TempoLimite = {1}", timeExecutedMercadapp, timeHttpMercadapp));
                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, string.Format("<TRY> - <- Carga Parcial - Tempo = {0} - TempoLimite = {1} - Iniciando Nova Carga Parcial!", timeExecutedMercadapp, timeHttpMercadapp), "EnvioMercadapp", "C:\\Workspace\\DiamanteRetaguarda\\DiamanteRetaguarda\\AGENDADORTAREFAS\\FrmPrincipal.cs");
                    objMercadapp.EnviarDadosMercadappAsync(2);
                    HoraServidorInicialMercadapp = UTEIS.UteisForms.HoraServidorSistema().ToString().Substring(0, 8);
                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, string.Format("<TRY> - -> Carga Parcial - HoraServidor = {0} Carga Parcial Finalizada!", HoraServidorInicialMercadapp), "EnvioMercadapp", "C:\\Workspace\\DiamanteRetaguarda\\DiamanteRetaguarda\\AGENDADORTAREFAS\\FrmPrincipal.cs");
                }
            }
        }

        /// <summary>
        /// Start of the archiving window: 1000 days before the server date.
        /// </summary>
        public DateTime PrimeiroDiaMes()
        {
            DateTime primeiroDia = UteisForms.DataServidorSistema().AddDays(-1000);

            return primeiroDia;
        }
        /// <summary>
        /// End of the archiving window: 60 days before the server date, so the last 60 days are
        /// never archived here.
        /// </summary>
        public DateTime UltimoDiaMes()
        {
            DateTime ultimoDiaMes = UteisForms.DataServidorSistema().AddDays(-60);

            return ultimoDiaMes;
        }

        /// <summary>
        /// comando has the form "NAME;param1;param2". Fewer than three parts throws inside the try
        /// and is only logged. Invoke from the UI thread, where the timer runs, executes the
        /// delegate at once. Every call adds a line to ListCarga, even when no branch ran.
        /// </summary>
        private void ExecutarTarefa(AgendadorTarefa rm)
        {
            try
            {
                string[] variaveis = rm.comando.Split(';');

                string nome = variaveis[0].Trim();
                string param1 = variaveis[1].Trim();
                string param2 = variaveis[2].Trim();

                this.Invoke(new Action(() =>
                {

                    if (nome == "ARQUIVAR_XML")
                    {
                        ArquivarXmlBLL arquivarXmlBLL = new ArquivarXmlBLL();
                        arquivarXmlBLL.ArquivarXML(true, param1, param2, false);
                    }


                    if (nome == "ENVIAR_XML")
                    {
                        // With no recorded date the result is null, and Convert.ToDateTime turns
                        // that into DateTime.MinValue. Its year never matches, so the send opens.
                        // A date recorded in the current month and year blocks the send.
                        DateTime? dtvenda = UltimaDataTarefa("ENVIAR_XML");

                        if (VerificaMesAno(Convert.ToDateTime(dtvenda)))
                        {
                            FrmEnviarNotasContabilidade frmenvvendas = new FrmEnviarNotasContabilidade(param1, param2);
                            frmenvvendas.Show();
                        }
                    }

                    ListCarga.Items.Add("Ultima Tarefa: " + rm.nome_tarefa + DateTime.Now.ToString());

                    ListCarga.SelectedIndex = ListCarga.Items.Count - 1;
                }));


            }
            catch (Exception e)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "ExecutarTarefa() erro = " + e.Message);
            }
        }
        private void ExecutarTarefaAntigo(AgendadorTarefa rm)
        {
            DateTime start = DateTime.Now;
            try
            {
                string[] variaveis = rm.comando.Split(';');

                string nome = variaveis[0].Trim();
                string param1 = variaveis[1].Trim();
                string param2 = variaveis[2].Trim();

                //ENVIAR_VENDAS;2021-03-04;2021-03-04;1 
                //REPROCESSAR_SPED_FISCAL;2021-01-01;2021-01-31
                if (nome == "REPROCESSAR_SPED_FISCAL" || nome == "REPROCESSAR_SPED_PISCOFINS")
                {
                    string local = "F";
                    bool pis_cofins = false;

                    if (nome == "REPROCESSAR_SPED_FISCAL")
                    {
                        local = "F";
                    }
                    if (nome == "REPROCESSAR_SPED_PISCOFINS")
                    {
                        local = "P";
                        pis_cofins = true;
                    }

                    if (local != "")//executa o reprocessar
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, local + "  " + start.ToString());
                        FrmReprocessaSped frmReproc = new FrmReprocessaSped(local, param1, param2, true, pis_cofins);
                        frmReproc.Show();
                    }

                }

                if (nome == "ARQUIVAR_XML")
                {
                    FrmArquivarXML frmArquivarXML = new FrmArquivarXML(param1, param2);
                    frmArquivarXML.Show();
                }


                if (nome == "ENVIAR_XML")
                {
                    DateTime? dtvenda = UltimaDataTarefa("ENVIAR_XML");

                    if (VerificaMesAno(Convert.ToDateTime(dtvenda)))
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, nome + "  " + start.ToString() + " periodo = " + param1 + param2);
                        FrmEnviarNotasContabilidade frmenvvendas = new FrmEnviarNotasContabilidade(param1, param2);
                        frmenvvendas.Show();
                    }
                }

                ListCarga.Items.Add("Ultima Tarefa: " + rm.nome_tarefa + start.ToString());

                ListCarga.SelectedIndex = ListCarga.Items.Count - 1;

            }
            catch (Exception e)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "erro = " + e.Message);
                throw e;
            }
        }

        private void FrmPrincipal_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
        }

        private void restaurarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// With the control box off, this tray item is how the program is ended from the UI.
        /// </summary>
        private void fecharAplicaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.ArquivoLog(LogAgendador, "fecharAplicaçãoToolStripMenuItem_Click() - fechou o sistema");
            Application.Exit();
        }

        private void mimimizarToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so Esc reaches the form from any control and hides it in the tray
        /// while the program keeps running.
        /// </summary>
        private void FrmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Hide();
            }
        }

        private DateTime? UltimaDataTarefa(string nome_tarefa)
        {
            DateTime? dtRetorno = null;


            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    TarefaExecudadaDAO rmTarefaExecDAO = new TarefaExecudadaDAO(conn);
                    dtRetorno = rmTarefaExecDAO.UltimaDataMovimento(UteisEmpresa.IdEmpresa, nome_tarefa);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return dtRetorno;
        }

        /// <summary>
        /// Only year and month of the shifted date are used, so the result is always day 1 of the
        /// previous month.
        /// </summary>
        private DateTime PrimeiroDia()
        {
            DateTime data = UteisForms.DataServidorSistema().AddMonths(-1);

            return new DateTime(data.Year, data.Month, 1);
        }

        public DateTime UltimoDia()
        {
            DateTime data = UteisForms.DataServidorSistema().AddMonths(-1);
            // DaysInMonth accounts for leap years, so February gives 28 or 29.
            int totalDias = DateTime.DaysInMonth(data.Year, data.Month);

            return new DateTime(data.Year, data.Month, totalDias);
        }

        /// <summary>
        /// False only when the date lies in the server's current month and year. Any other date,
        /// earlier or later, gives true.
        /// </summary>
        public bool VerificaMesAno(DateTime data)
        {

            if (data.Year == UteisForms.DataServidorSistema().Year)
            {
                if (data.Month == UteisForms.DataServidorSistema().Month)
                {
                    //Está no mês atual;
                    return false;
                }
            }

            return true;

        }

        private void EnviarDadosMixFiscal()
        {
            try
            {
                BLL.MixFiscalBLL rmMixFiscalBLL = new BLL.MixFiscalBLL();
                string CNPJEmpresa = UTEIS.UteisEmpresa.Cnpj;
                List<MixFiscalCenario> listaCenario = new List<MixFiscalCenario>();
                List<MixFiscalCenarioDetalhes> listaCenarioItens = new List<MixFiscalCenarioDetalhes>();
                List<MixFiscalProdutoServico> ListaProdutoServico = new List<MixFiscalProdutoServico>();
                string TokenMixFiscal = POJOS.ConfiguracaoSistema.token_mix_fiscal;


                rmMixFiscalBLL.ListaCenarios();
                List<MixFiscalCenarioRetorno> listaRetorno = rmMixFiscalBLL.ListaCenarios();
                List<MixFiscalProdutoServico> listaProduto = rmMixFiscalBLL.ListaProdutosServico(listaRetorno, false);

                // An empty product list sends nothing. The log entry below is written either way.
                if (listaProduto.Count > 0)
                    rmMixFiscalBLL.EnviarProdutoServicoAPI(listaProduto, TokenMixFiscal);

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosMIXFISCAL - (Operador) resultado = ok");
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosMIXFISCAL - (erro) resultado " + ex.Message);
            }
        }

        /// <summary>
        /// Products, operators and sales each have their own try, so a failure in one still lets
        /// the next run. Local records are marked as synchronised only after the platform returns
        /// Success for the whole list. The value passed with the mark is 3 for products, 2 for
        /// operators and 1 for sales.
        /// </summary>
        private void EnviarDadosMercaFacilPDV()
        {
            try
            {
                MercaFacilBLL rmMercaFacilBLL = null;
                rmMercaFacilBLL = new MercaFacilBLL();
                SolveVioClient cliente = new SolveVioClient(POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil, null);

                //######################ENVIA PRODUTOS###################################
                try
                {
                    List<SolveVio.Produto> produtos = rmMercaFacilBLL.ListaProdutosPDV(UTEIS.UteisEmpresa.IdEmpresa, true);

                    if (produtos != null && produtos.Count > 0 && cliente.dadosErp.Produtos(produtos).Success)
                    {
                        foreach (SolveVio.Produto objProduto in produtos)
                        {
                            // Sku must parse as an int. One that does not throws and stops the
                            // marking of the remaining products.
                            rmMercaFacilBLL.AtualizarSincronizacaoClubeDesconto(Convert.ToInt32(objProduto.Sku), 3);
                        }
                    }
                }
                catch (Exception ex)
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosMercaFacil - (Produto) resultado = " + ex.Message);
                }

                //##################ENVIA OPERADORES###################################
                try
                {
                    List<SolveVio.Operador> operadores = rmMercaFacilBLL.ListaOperadoresPDV(UTEIS.UteisEmpresa.IdEmpresa, true);

                    if (operadores != null && operadores.Count > 0 && cliente.dadosErp.Operadores(operadores).Success)
                    {
                        foreach (SolveVio.Operador objOperador in operadores)
                        {
                            rmMercaFacilBLL.AtualizarSincronizacaoClubeDesconto(Convert.ToInt32(objOperador.Id), 2);
                        }
                    }
                }
                catch (Exception ex)
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosMercaFacil - (Operador) resultado = " + ex.Message);
                }

                //##################ENVIA VENDAS###################################
                try
                {
                    // Only today's sales by server date are listed.
                    string dataatual = UTEIS.UteisForms.formataDataAAAAMMDD(UTEIS.UteisForms.DataServidorSistema().ToShortDateString());
                    List<SolveVio.CupomForm> cupons = rmMercaFacilBLL.ListaVendasPDV(UTEIS.UteisEmpresa.IdEmpresa, dataatual, dataatual, true, 0);

                    if (cupons != null && cupons.Count > 0 && cliente.dadosErp.EnviarCupons(cupons).Success)
                    {
                        foreach (SolveVio.CupomForm objCupom in cupons)
                        {
                            UTEIS.UteisForms.ArquivoLog(LogAgendador, "[FrmPrincipal <AGENDADORTAREFAS>] EnviarDadosMercaFacil - (VENDAS) CPF_CNPJ(ClientId): " + objCupom.ClientId);

                            rmMercaFacilBLL.AtualizarSincronizacaoClubeDesconto(objCupom.nf_saida_id, 1);

                            // Status 3 or 101 cancels the platform transaction and clears the
                            // stored front-end transaction id. Any other status confirms it.
                            if (objCupom.status_sefaz == 3 || objCupom.status_sefaz == 101)
                            {
                                //Cancelar na API
                                cliente.transactions.Cancel(objCupom.TransactionId, "cancelada");

                                POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = "";
                            }
                            else
                            {
                                cliente.transactions.Confirm(objCupom.TransactionId, "confirmada");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosMercaFacil - (Vendas) resultado = " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the pending products. When the list is null or empty, it sends the products sold
        /// today instead. Only the pending list has its products marked as sent afterwards, so the
        /// sold-today list is sent again on each interval.
        /// </summary>
        private void EnviarDadosMercaFacilERP()
        {
            try
            {
                MercaFacilBLL rmMercaFacilBLL = null;
                rmMercaFacilBLL = new MercaFacilBLL();
                bool EventAtivo = false;
                MercaFacilClient cliente = new MercaFacilClient(POJOS.ConfiguracaoSistema.token_mercafacil, POJOS.ConfiguracaoSistema.secret_key_mercafacil, POJOS.ConfiguracaoSistema.url_mercafacil_ecomerce);

                //Recupera Produtos no banco de dados
                List<MERCAFACIL.Produto> produtos = rmMercaFacilBLL.ListaProdutos(UTEIS.UteisEmpresa.IdEmpresa, true, "");

                if (produtos == null)
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "[AgendadorTarefas] - EnviarDadosMercaFacil():  produto = null");
                }
                else
                    EventAtivo = true;

                if (produtos != null && produtos.Count == 0)
                {
                    EventAtivo = false;
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "[AgendadorTarefas] - EnviarDadosMercaFacil():  produtos.Count == 0");
                }

                if (!EventAtivo)//Se entrou aqui, está no modo de atualização de produtos vendidos
                {
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "[AgendadorTarefas] - EnviarDadosMercaFacil():  < ListaIdProdutosVendidos");
                    string ListaIdProdutosVendidos = RetornaProdutosVendidos();
                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "[AgendadorTarefas] - EnviarDadosMercaFacil():  > ListaIdProdutosVendidos");
                    produtos = rmMercaFacilBLL.ListaProdutos(UTEIS.UteisEmpresa.IdEmpresa, true, ListaIdProdutosVendidos);
                }

                // Tamanho do lote
                int TamanhoLote = 500;
                int totalRegistros = produtos.Count;
                // Pages hold 500 products. 1234 products give 3 pages covering 0–499, 500–999 and
                // 1000–1233, the last one being GetRange(1000, 234). An empty list gives 0 pages
                // and no request.
                int totalPaginas = (int)Math.Ceiling((double)totalRegistros / TamanhoLote);

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "[AgendadorTarefas] - EnviarDadosMercaFacil(): Inciando envio da carga de produtos... totalRegistros = " + totalRegistros.ToString());

                for (int pagina = 1; pagina <= totalPaginas; pagina++)
                {
                    // Calcular o início e fim do intervalo da página atual
                    int inicio = (pagina - 1) * TamanhoLote;
                    int fim = Math.Min((pagina * TamanhoLote) - 1, totalRegistros - 1);

                    List<MERCAFACIL.Produto> produtosDaPagina = produtos.GetRange(inicio, fim - inicio + 1);

                    MERCAFACIL.ProdutoResponse resposta = cliente.produtos.EnviarCargaProdutos(produtosDaPagina, POJOS.ConfiguracaoSistema.token_mercafacil, POJOS.ConfiguracaoSistema.secret_key_mercafacil);

                    UTEIS.UteisForms.ArquivoLog(LogAgendador, $"[AgendadorTarefas] - EnviarDadosMercaFacil():  Página {pagina} de {totalPaginas} enviada - Total de Registros: {produtosDaPagina.Count} - Resposta: {resposta}");
                }

                if (EventAtivo)
                {
                    foreach (MERCAFACIL.Produto objproduto in produtos)
                    {
                        UTEIS.UteisForms.ArquivoLog(LogAgendador, "[FrmPrincipal <AGENDADORTAREFAS>] EnviarDadosMercaFacil - (ProdutoId): " + objproduto.Id);

                        // Every product in the list is marked once all pages are sent. resposta is
                        // only logged.
                        rmMercaFacilBLL.AtualizaEnvioMercaFacil(Convert.ToInt32(objproduto.Id), tran);
                    }
                }

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "[AgendadorTarefas] - EnviarDadosMercaFacil(): <OPCAO:  Envio Finalizado!");
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "EnviarDadosMercaFacil - (Produto) resultado = " + ex.Message);
            }
        }

        /// <summary>
        /// Comma-separated ids of the products on today's sale items, in the order returned. Gives
        /// an empty string when there are none or the query fails.
        /// </summary>
        private string RetornaProdutosVendidos()
        {
            string ementrega = "";
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO nfitensDAO = new NfSaidaItensDAO(conn);
                    List<NfSaidaItens> nfsaidaitens = nfitensDAO.ListaUltimosProdutosVendidos(UteisForms.DataServidorSistema().ToShortDateString());

                    foreach (NfSaidaItens objAndamento in nfsaidaitens)
                    {
                        ementrega = ementrega + "," + objAndamento.produto_id.ToString();
                    }
                }

                if (ementrega != "") ementrega = ementrega.Substring(1, ementrega.Length - 1);

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "RetornaProdutosVendidos - resultado  = " + ementrega);
            }
            catch (Exception ex)
            {
                ementrega = "";
                UTEIS.UteisForms.ArquivoLog(LogAgendador, "RetornaProdutosVendidos - erro  = " + ex.Message);
            }
            return ementrega;
        }

        private bool carregaArquivoIni()
        {
            try
            {
                FileInfo arqConfig = new FileInfo(ArquivoConfigXML);

                if (File.Exists(ArquivoConfigXML) == false)
                {
                    MessageBox.Show("Ocorreu um erro ao tentar abrir o AGENDADORTAREFAS\n" +
                   "Arquivo config.xml não foi encontrado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);


                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "carregaArquivoIni() - " +
                                                    "Ocorreu um erro ao tentar abrir o AGENDADORTAREFAS\n" +
                                                    "Arquivo config.xml não foi encontrado.");


                    Application.Exit();
                    return false;
                }
                else
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(ArquivoConfigXML);

                    // The company id is read by position, as the second child of the root Config
                    // element, not by name. A comment or another element placed before it shifts
                    // the index, and a different node is read.
                    string tmp_id_empresa = doc.SelectSingleNode("Config").ChildNodes[1].InnerText;

                    IdEmpresaPadrao = Convert.ToInt32(tmp_id_empresa);

                    UTEIS.UteisForms.ArquivoLog(LogAgendador, "carregaArquivoIni() - IdEmpresaPadrao =" + IdEmpresaPadrao.ToString());


                }


            }
            catch (Exception e)
            {

                UTEIS.UteisForms.ArquivoLog(LogAgendador, "carregaArquivoIni() - erro =" + e.Message);
                // Rethrown so that the load's catch logs it and ends the program.
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Only logs why the form closes. It never cancels the close.
        /// </summary>
        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            string motivo = "";

            switch (e.CloseReason)
            {
                case CloseReason.ApplicationExitCall:
                    motivo = "Fechamento por Application.Exit()";
                    break;
                case CloseReason.FormOwnerClosing:
                    motivo = "Formulário dono está fechando.";
                    break;
                case CloseReason.MdiFormClosing:
                    motivo = "Formulário MDI está fechando.";
                    break;
                case CloseReason.TaskManagerClosing:
                    motivo = "Fechamento via Gerenciador de Tarefas (não confiável).";
                    break;
                case CloseReason.UserClosing:
                    motivo = "Usuário fechou a janela (ALT+F4 ou X).";
                    break;
                case CloseReason.WindowsShutDown:
                    motivo = "Fechamento por desligamento do Windows.";
                    break;
            }

            UTEIS.UteisForms.ArquivoLog(LogAgendador, "FrmPrincipal_FormClosing() - " + motivo);

        }
    }
}
