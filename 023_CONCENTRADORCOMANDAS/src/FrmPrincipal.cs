/*
 * Runs a hidden polling form that, on each timer tick, reads the pending rows of the comandas
 * table for one mesa and turns them into cardapio items and printer lines. It saves them through
 * GerenciadorMesaBLL and passes the rows to BaixaComandas. FrmPrincipal_Load reads empresa_id from
 * config.xml, checks that the machine is a registered terminal, and loads the empresa data and the
 * polling interval. It then minimizes the form so it is reachable only through the notify icon.
 * EnviarNotas drives each batch by calling Processar per row, and Processar feeds AdicionaCardapio
 * and AdicionaImpressora, which append to ListaCardapioProduto and ListaImprimeComanda. The
 * ImprimirConta and CodigoInvalido flags, set by Processar, decide whether a batch is saved or
 * only passed to BaixaComandas.
 */
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

namespace CONCENTRADOR_COMANDAS
{
    /// <summary>
    /// Batch state lives in fields rather than being passed along, so Processar and the methods it
    /// calls talk to EnviarNotas through IdContaMesa, _mesa, the two lists and the two flags; only
    /// one batch runs at a time because EnviarNotas disables the timer while it works.
    /// </summary>
    public class FrmPrincipal : Form
    {
        /// <summary>
        /// Set by Processar when a row's product code is IMPRIMIR; once true for a batch,
        /// EnviarNotas skips SalvarRegistro and only calls BaixaComandas.
        /// </summary>
        private bool ImprimirConta = false;
        /// <summary>
        /// Set by Processar when a product code is not numeric; like ImprimirConta, it makes
        /// EnviarNotas skip SalvarRegistro for the whole batch.
        /// </summary>
        private bool CodigoInvalido = false;
        /// <summary>
        /// Printer lines for the current batch, one per printer returned for each item marked N;
        /// replaced by an empty list at the start of every EnviarNotas and handed to
        /// SetaDadosImpressao.
        /// </summary>
        private List<ImprimeComanda> ListaImprimeComanda = new List<ImprimeComanda>();
        /// <summary>
        /// Items that SalvarRegistro saves for the current batch, including the per-flavor pizza
        /// parts marked S that never reach the printer list.
        /// </summary>
        private List<CardapioItens> ListaCardapioProduto = new List<CardapioItens>();
        private GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();
        private FormataColunaDataGrid formataColunaDataGrid;
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Column specs filled by FormataCardapioImpressora and cleared after each use, so repeated
        /// calls do not pile up columns.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        /// <summary>
        /// ComissaoGarcon is refreshed by BuscaGarcom before each item is built; both values are
        /// reset to 0 at the start of every batch.
        /// </summary>
        private decimal ComissaoGarcon = 0, ComissaoGuia = 0;
        /// <summary>
        /// _mesa, _garcon_id, _guia_id and _quantidade_pessoas hold values from the most recent row
        /// Processar handled; EnviarNotas reads them after its loop to save the batch.
        /// </summary>
        private string _mesa = "";
        /// <summary>
        /// Id of the open conta for the current mesa, or 0 when LocalizarRegistroContaMesa finds
        /// none; it is sent to SalvarRegistro and BaixaComandas.
        /// </summary>
        int IdContaMesa = 0;
        int _quantidade_pessoas = 0, _garcon_id = 0, _guia_id = 0;
        /// <summary>
        /// The log and config files are looked for in the folder the executable starts from.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + "\\LogComandas.txt";
        string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        /// <summary>
        /// Polling interval in milliseconds for timeNFCe, read from the
        /// tempoconsultaconcentradorcomandas parameter in FrmPrincipal_Load.
        /// </summary>
        int TempoConsulta = 0;
        /// <summary>
        /// Replaced by empresa_id from config.xml in carregaArquivoIni before anything else uses
        /// it.
        /// </summary>
        int IdEmpresaPadrao = 1;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timeNFCe;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem restaurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharAplicaçãoToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.DataGridView gridCardapioImpressora;

        /// <summary>
        /// Log lines written here do not survive, because FrmPrincipal_Load deletes the log file
        /// when the form first loads.
        /// </summary>
        public FrmPrincipal()
        {
            UteisForms.ArquivoLog(ArquivoMensagem,"FrmPrincipal() - antes");

            InitializeComponent();

            UteisForms.ArquivoLog(ArquivoMensagem, "FrmPrincipal() - depois ");
        }

        /// <summary>
        /// Loads the empresa's data into UteisEmpresa through a connection that the using block
        /// closes on return; any error is passed up to FrmPrincipal_Load.
        /// </summary>
        public void CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    UteisEmpresa uteisEmpresa = new UteisEmpresa(conexao);

                    uteisEmpresa.LocalizarDados(IdEmpresa);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Startup order matters. config.xml must supply IdEmpresaPadrao before verificaEstacao and
        /// the configuration query use it. The timer is enabled only at the end, so no batch runs
        /// before the empresa and terminal are set.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            UteisForms.ArquivoLog(ArquivoMensagem, "File.Exists(ArquivoMensagem) - ANTES ");            
            // Each run starts a fresh log; a failure to delete the old one is itself logged and
            // ignored.
            try
            {
                if (File.Exists(ArquivoMensagem))
                {
                    File.Delete(ArquivoMensagem);
                }                
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem,"Ex "+ ex.Message);
            }

            UteisForms.ArquivoLog(ArquivoMensagem, "File.Exists(ArquivoMensagem) - apos ");
            UteisForms.ArquivoLog(ArquivoMensagem, "carregaArquivoIni - antes");

            // carregaArquivoIni returns false only when config.xml is absent; the application is
            // then told to exit and Load stops here.
            if (!carregaArquivoIni())
            {
                MessageBox.Show("Foi criado um arquivo CONFIG.XML com a empresa Padrão 1" + "\n" + "Certifiquisse que esta empresa é a Padrão", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                return;
            }
            // If the machine name is not a registered terminal, verificaEstacao ends the process
            // and nothing below runs.
            verificaEstacao(Environment.MachineName);
            UteisForms.ArquivoLog(ArquivoMensagem, "verificaEstacao - apos" + Environment.MachineName);

            UteisEmpresa.IdEmpresa = IdEmpresaPadrao;
            UteisForms.ConfiguracoesSistema();

            CarregaDadosEmpresa(UteisEmpresa.IdEmpresa);

            // Starting minimized fires FrmPrincipal_Resize, which hides the form, so it is
            // reachable only through the notify icon.
            WindowState = FormWindowState.Minimized;           
            ShowInTaskbar = false;  


            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {                   
                    ConfiguracaoSistemaDAO configuracaoSistemaDAO = new ConfiguracaoSistemaDAO(conexao);
                    // Scans the empresa's parameters and stops at the first one whose trimmed name
                    // matches; its value is taken as milliseconds.
                    foreach (ConfiguracaoSistema configuracaoSistema in configuracaoSistemaDAO.TodosRegistros(IdEmpresaPadrao))
                    {
                        if (configuracaoSistema.Parametro.Trim() == "tempoconsultaconcentradorcomandas")
                        {
                            TempoConsulta =Convert.ToInt32(configuracaoSistema.ValorParametro);
                            UteisForms.ArquivoLog(ArquivoMensagem, "tempoconsultaconcentradorcomandas = " + TempoConsulta.ToString());
                            break;
                        }
                    }                  
                    // Polling starts here; if an exception occurs earlier in this block, the timer
                    // stays disabled after the message is shown.
                    timeNFCe.Enabled = true;
                    timeNFCe.Interval = TempoConsulta;                  
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }            
           

        }

        /// <summary>
        /// Handles one mesa per call. It reads the pending comandas, keeps only those of the first
        /// mesa in sort order and runs Processar on each. It then either saves and prints the
        /// collected items or, when ImprimirConta or CodigoInvalido was raised, only passes the
        /// rows to BaixaComandas. Other mesas wait for later ticks.
        /// </summary>
        private void EnviarNotas()
        {
            // Stops the timer while a batch runs, so a tick cannot start a second batch, for
            // instance while a MessageBox from a lookup is pumping messages; every exit path below
            // turns it back on.
            timeNFCe.Enabled = false;         
            // Per-batch state is cleared here; _mesa, _garcon_id, _guia_id and _quantidade_pessoas
            // are not cleared, but are overwritten by Processar.
            IdContaMesa = 0;
            ComissaoGarcon = 0;
            ComissaoGuia = 0;
            ListaCardapioProduto = new List<CardapioItens>();
            ListaImprimeComanda = new List<ImprimeComanda>();
            gridCardapioImpressora.DataSource = null;

            // Sorting by mesa and then comandas_id keeps all rows of a mesa together and in entry
            // order, which the break in the loop below relies on.
            string query = "SELECT  comandas_id , codproduto, codgarcon, codguia, quantidade, preco_venda, n_pessoas, mesa, lugar, obs, lista_pizza " +
                "      FROM  comandas (NOLOCK)     WHERE baixado = 'N' order by mesa, comandas_id";

            try
            {
                ArrayList _listComandas = new ArrayList();
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    ContaMesaDAO contaMesaDAO = new ContaMesaDAO(conexao);

                    string _mesaTemp = "";

                    int _i = 0;

                    // Example: pending rows for mesas ' 5', '5' and '7' become '5', '5' and '7'
                    // after trimming; the first two are collected and the loop breaks at '7'.
                    foreach (Comanda comDto in contaMesaDAO.ListarComandas(query))
                    {
                        _i++;

                        string _mesaId = comDto.mesa;
                        // The trimmed value is written back to comDto.mesa, so the comparison
                        // below and the later Processar calls see it without surrounding spaces.
                        _mesaId = _mesaId.TrimStart();
                        _mesaId = _mesaId.TrimEnd();
                        comDto.mesa = _mesaId;                       
                        _mesaId = _mesaId.Replace(" ", "_");

                        if (_i == 1) //primeiro registro
                        {
                            _mesaTemp = comDto.mesa;
                        }

                        // Reading stops at the first row of a different mesa, so only the first
                        // mesa's rows are taken.
                        if (_mesaTemp != comDto.mesa)
                        {
                            break;
                        }

                        _listComandas.Add(comDto);
                    }
                }
                                
                    // With no pending rows nothing is saved, and the timer simply restarts.
                    if (_listComandas.Count > 0)
                    {
                        // The flags are reset per batch, so an IMPRIMIR row or invalid code from
                        // an earlier batch does not block this one.
                        ImprimirConta = false;
                        CodigoInvalido = false;
                    foreach (Comanda com in _listComandas)
                    {                                          
                        Processar(com.mesa, com.produto_id, com.garcon_id, com.guia_id, com.quantidade, com.obs, com.lugar, com.lista_pizza, com.quantidade_pessoas);

                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - antes SalvarRegistro() Mesa :" + _mesa);

                    // The batch is saved only when neither flag was raised; rows rejected by
                    // ValidaContaMesaItens do not block saving, they are just left out of
                    // ListaCardapioProduto.
                    if (ImprimirConta == false && CodigoInvalido == false)
                        {
                            // Mesa, garcon, guia and pessoas come from the last processed row, and
                            // IdContaMesa from the last conta lookup, where 0 means no open conta
                            // was found; a positive aeID is required before the rows go to
                            // BaixaComandas and then to SetaDadosImpressao.
                            int aeID = gerenciadorMesaBLL.SalvarRegistro(IdContaMesa.ToString(), _mesa, _garcon_id.ToString(),
                                    _guia_id.ToString(), ListaCardapioProduto, _quantidade_pessoas.ToString(), 0, "M", 0);
                            if (aeID > 0)
                            {
                            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - apos SalvarRegistro() Mesa :" + _mesa);
                            //SETA STATUS COMANDA BAIXADO = 'S'
                            bool ok = gerenciadorMesaBLL.BaixaComandas(_listComandas, IdContaMesa, _mesa);
                            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - apos BaixaComandas() Mesa :" + _mesa);
                            // Printing happens only after BaixaComandas reports success.
                            if (ok)
                                {
                                    gerenciadorMesaBLL.SetaDadosImpressao((int)aeID, ListaImprimeComanda, gridCardapioImpressora);//IMPRIMIR
                                    UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - apos SetaDadosImpressao() Mesa :" + _mesa);
                            }

                            }
                      }

                    else //ImprimeConta recebe S
                    {
                        // Even without a save, the rows go to BaixaComandas, so a batch that held
                        // an IMPRIMIR row or an invalid code is not read again as pending.
                        UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - apos SalvarRegistro() Mesa :" + _mesa);
                        //SETA STATUS COMANDA BAIXADO = 'S'                    
                        gerenciadorMesaBLL.BaixaComandas(_listComandas, IdContaMesa, _mesa);
                        UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - apos BaixaComandas() Mesa :" + _mesa);

                    }
                }
                timeNFCe.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors, including those rethrown by Processar, end the batch: they are only
                // logged and the timer restarts, so the next tick starts again from the query.
                UteisForms.ArquivoLog(ArquivoMensagem, "EnviarNotas() - erro: EX " + ex.Message);               
                timeNFCe.Enabled = true;
            }
        }

        /// <summary>
        /// Turns one comanda row into entries of ListaCardapioProduto and ListaImprimeComanda, or
        /// raises a batch flag. The code IMPRIMIR prints the conta and sets ImprimirConta, and a
        /// non-numeric code sets CodigoInvalido. A code equal to zero is a pizza whose flavor ids
        /// are in lista_pizza, and any other number is a single product. Exceptions are logged and
        /// rethrown to EnviarNotas.
        /// </summary>
        private void Processar(string mesa, string produto_id, int garcon_id, int guia_id, decimal quantidade, string obs, string lugar, string lista_pizza, int qte_pessoas)
        {
           
                try
                {

                    // IMPRIMIR is matched before the numeric check, which would otherwise set
                    // CodigoInvalido for it.
                    if (produto_id == "IMPRIMIR")
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - IMPRIMIR CONTA -  Mesa :" + mesa + " produto :" + produto_id.ToString() + " garcon :" + garcon_id.ToString() + " guia :" + guia_id.ToString() + " qte :" + quantidade.ToString() + " obs:" + obs.ToString() + " listapizaa :" + lista_pizza.ToString() + " qte-pessoas :" + qte_pessoas.ToString());

                        if (mesa != "")
                        {
                            _mesa = mesa;

                            LocalizarRegistroContaMesa(mesa);

                            // ImprimeConta runs only when LocalizarRegistroContaMesa found an open
                            // conta, but ImprimirConta is set either way.
                            if (IdContaMesa > 0)
                            {
                                gerenciadorMesaBLL.ImprimeConta(mesa, "N");

                            }
                        }

                        ImprimirConta = true;
                        return;
                    }
                    if (!UteisForms.IsNumeric(produto_id))
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - UteisForms.IsNumeric(produto_id)  - produto id invalid o -  Mesa :" + mesa + " produto :" + produto_id.ToString() + " garcon :" + garcon_id.ToString() + " guia :" + guia_id.ToString() + " qte :" + quantidade.ToString() + " obs:" + obs.ToString() + " listapizaa :" + lista_pizza.ToString() + " qte-pessoas :" + qte_pessoas.ToString());

                        CodigoInvalido = true;
                        return;
                    }
                    // Any numeric code equal to zero takes the pizza branch, which always returns
                    // before the single-product code below.
                    if (Convert.ToDouble(produto_id) == 0) //Monta Array de Pizza
                    {
                        // Example: lista_pizza "12;15;" splits into "12", "15" and ""; both loops
                        // below ignore the empty part, giving _vezes = 2.
                        string[] Sabores = lista_pizza.Split(';');

                        string cardapioPizza = "";

                        if (Sabores.Length > 0)
                        {
                        // The size is the character at index 6 of obs, so obs needs at least 7
                        // characters; with a shorter obs, or a letter other than G, M or P,
                        // cardapioPizza stays empty.
                        if (obs.Length > 6)
                        {
                            string tamanho_pizza = obs.Substring(6, 1);

                            if (tamanho_pizza == "G")
                            {
                                cardapioPizza = ConfiguracaoSistema.CardapioIdPizzaGrande;
                            }
                            else if (tamanho_pizza == "M")
                            {
                                cardapioPizza = ConfiguracaoSistema.CardapioIdPizzaMedia;
                            }
                            else if (tamanho_pizza == "P")
                            {
                                cardapioPizza = ConfiguracaoSistema.CardapioIdPizzaPequena;
                            }
                        }
                        }
                        // _vezes counts the non-empty flavor ids and is the divisor for both the
                        // per-flavor quantity and the mixed price.
                        int _vezes = 0;
                        foreach (string sabor_id in Sabores)
                        {
                            if (sabor_id.ToString() != "") _vezes++;
                        }
                        // Example: quantidade 1 with two flavors gives 0.5 on each flavor item.
                        decimal _quantidade = quantidade / _vezes;
                        decimal _tot_preco = 0;
                        foreach (string sabor_id in Sabores)
                        {
                            if (sabor_id.ToString() != "") //Adiciona sabor e Obs e Quantidade fraçionada
                            {
                                string nome_produto_pizza = "";
                                decimal _preco_PV_pizza = 0;

                                // These are set before the conta lookup, which may replace
                                // _quantidade_pessoas with the value stored on the conta.
                                _mesa = mesa;
                                _guia_id = guia_id;
                                _garcon_id = garcon_id;
                                _quantidade_pessoas = qte_pessoas;

                                UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - antes localizarmesa: Mesa :" + mesa + " produto :" + produto_id.ToString()+ " garcon :" + garcon_id.ToString() + " guia :" + guia_id.ToString() + " qte :" + quantidade.ToString() + " obs:" + obs.ToString()+ " listapizaa :" + lista_pizza.ToString()+ " qte-pessoas :" + qte_pessoas.ToString());

                                if (mesa != "")
                                {
                                    LocalizarRegistroContaMesa(mesa);
                                }

                                UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos localizarmesa: Mesa :" + mesa);

                               int produto_id_pizza = UteisForms.RetornaProdutoId(sabor_id.ToString());

                                // A flavor id that does not resolve to a positive product id is
                                // only logged and adds no item, though it still counts in _vezes.
                                if (produto_id_pizza > 0)
                                {
                                    Produto produtoDTO = LocalizarRegistroProduto(produto_id_pizza.ToString());

                                    if (produtoDTO != null)
                                    {
                                        nome_produto_pizza = produtoDTO.nome_produto;
                                        _preco_PV_pizza = produtoDTO.ProdutoCusto.preco_venda;
                                        // _tot_preco sums the flavor prices; when the product is
                                        // not found, the flavor item is still added, with an empty
                                        // name and price 0.
                                        _tot_preco += _preco_PV_pizza;
                                    }

                                UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos LocalizarRegistroProduto: Mesa :" + mesa + " produto : "+nome_produto_pizza+" prvenda:"+ _preco_PV_pizza.ToString());

                                    // Flavor items are marked S, which AdicionaCardapio keeps out
                                    // of the printer list; they go only to the saved items.
                                    AdicionaCardapio(Convert.ToInt32(produto_id_pizza.ToString()), nome_produto_pizza, _quantidade, _preco_PV_pizza, obs, lugar, ComissaoGarcon, ComissaoGuia, garcon_id, guia_id, "S");

                                    UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos AdicionaCardapio() (ArrayPizza)   Mesa :" + mesa);

                                }
                                else
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Processar() ArrayPizza - apos Mesa :" + mesa + " erro produto não localizado = " + sabor_id.ToString());
                                }
                             
                            }
                        }

                        //PIZZA - INFORMA DADOS PIZZA MISTA
                        if (_tot_preco > 0)
                        {
                            // The mixed pizza item is added only when at least one flavor had a
                            // price; it carries the full quantidade and is marked N, so it is
                            // printed.
                            string nome_produto_pizza_mista = "";
                            decimal _preco_PV_pizza_mista = 0;

                            _mesa = mesa;
                            _guia_id = guia_id;
                            _garcon_id = garcon_id;
                            _quantidade_pessoas = qte_pessoas;

                            UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - antes localizarmesa: Mesa :" + mesa + " produto :" + produto_id.ToString() + " garcon :" + garcon_id.ToString() + " guia :" + guia_id.ToString() + " qte :" + quantidade.ToString() + " obs:" + obs.ToString() + " listapizaa :" + lista_pizza.ToString() + " qte-pessoas :" + qte_pessoas.ToString());

                            if (mesa != "")
                            {
                                LocalizarRegistroContaMesa(mesa);
                            }

                            UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos localizarmesa: Mesa :" + mesa);
                            
                            if (Convert.ToInt32(cardapioPizza) > 0)
                            {                                
                                Produto produtoDTO = LocalizarRegistroProduto(cardapioPizza);

                                if (produtoDTO != null)
                                {
                                    nome_produto_pizza_mista = produtoDTO.nome_produto;
                                    // The price is the average of the flavor prices: flavors at 40
                                    // and 50 with _vezes 2 give 45. If the size product is not
                                    // found, the item is still added, with an empty name and price
                                    // 0.
                                    _preco_PV_pizza_mista = _tot_preco / _vezes;
                                }
                            }

                            UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos (PrecoVenda > 0 ) LocalizarRegistroProduto: Mesa :" + mesa + " produto : " + nome_produto_pizza_mista + " prvenda:" + _preco_PV_pizza_mista.ToString());

                            AdicionaCardapio(Convert.ToInt32(cardapioPizza), nome_produto_pizza_mista, quantidade, _preco_PV_pizza_mista, obs, lugar, ComissaoGarcon, ComissaoGuia, garcon_id, guia_id, "N");


                            UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos AdicionaCardapio() (PrecoVenda > 0 ) Mesa :" + mesa);

                        }
                        return;
                    }

                    //Demais Produtos, NãoPizza
                    if (ValidaContaMesaItens(Convert.ToDouble(produto_id), quantidade, mesa))
                    {

                        // Reached only for a nonzero numeric code that passed
                        // ValidaContaMesaItens, which also requires a nonzero quantidade and a
                        // non-empty mesa; a failed check is only logged in the else branch,
                        // without raising CodigoInvalido.
                        int produto_id_correto = UteisForms.RetornaProdutoId(produto_id.ToString());
                        string nome_produto = "";
                        decimal _preco_PV = 0;

                    _mesa = mesa;
                    _guia_id = guia_id;
                    _garcon_id = garcon_id;
                    _quantidade_pessoas = qte_pessoas;

                    UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - antes localizarmesa: Mesa :" + mesa + " produto :" + produto_id.ToString() + " garcon :" + garcon_id.ToString() + " guia :" + guia_id.ToString() + " qte :" + quantidade.ToString() + " obs:" + obs.ToString() + " listapizaa :" + lista_pizza.ToString() + " qte-pessoas :" + qte_pessoas.ToString());

                    if (mesa != "")
                        {
                            LocalizarRegistroContaMesa(mesa);
                        }

                    UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos localizarmesa: Mesa :" + mesa);

                    // When the code does not resolve to a positive product id, nothing is added
                    // and nothing is logged.
                    if (produto_id_correto > 0)
                        {
                            Produto produtoDTO = LocalizarRegistroProduto(produto_id_correto.ToString());
                            
                            if (produtoDTO != null)
                            {
                                nome_produto = produtoDTO.nome_produto;
                                _preco_PV = produtoDTO.ProdutoCusto.preco_venda;
                            }

                        UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos LocalizarRegistroProduto: Mesa :" + mesa + " produto : " + nome_produto + " prvenda:" + _preco_PV.ToString());

                        AdicionaCardapio(Convert.ToInt32(produto_id_correto), nome_produto, quantidade, _preco_PV, obs, lugar, ComissaoGarcon, ComissaoGuia, garcon_id, guia_id, "N");
                        UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos (ValidaContaMesaItens) AdicionaCardapio() Mesa :" + mesa);

                    }
                    else
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - apos (ValidaContaMesaItens) AdicionaCardapio() Mesa :" + mesa + " erro PRODUTO NAO LOCALIZADO = " + produto_id.ToString());

                    }


                }




            }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Processar() - Ex.:" +ex.Message);
                  
                    // Rethrowing hands the failure to EnviarNotas, which abandons the whole batch.
                    throw;
                }
        }  

        /// <summary>
        /// Fills IdContaMesa and _quantidade_pessoas from the mesa's open conta. With no conta,
        /// IdContaMesa becomes 0 and _quantidade_pessoas keeps the caller's value. A lookup error
        /// shows a message and leaves both fields unchanged.
        /// </summary>
        private void LocalizarRegistroContaMesa(string mesa)
        {
            if (mesa == "")
            {
                return;
            }

            try
            {
                ContaMesa result = gerenciadorMesaBLL.LocalizarRegistroContaMesa(mesa, 0, "N");

                if (result != null)
                {
                    _quantidade_pessoas = result.quantidade_pessoas;
                    IdContaMesa = result.conta_mesa_id;

                }
                else
                {
                    IdContaMesa = 0;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Returns the product or null; errors are shown in a message box and also give null, which
        /// callers turn into an item with no name and zero price.
        /// </summary>
        private Produto LocalizarRegistroProduto(string produtoId)
        {
            Produto result = null;
            try
            {
                result = gerenciadorMesaBLL.LocalizarRegistroProduto(produtoId);
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return result;
        }
        /// <summary>
        /// Each failed check shows a blocking MessageBox; because the timer is stopped during a
        /// batch, processing waits until the box is dismissed.
        /// </summary>
        private bool ValidaContaMesaItens(double produto_id, decimal quantidade, string mesa)
        {
            if (produto_id == 0)
            {
                MessageBox.Show("Produto é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (quantidade == 0)
            {
                MessageBox.Show("Quantidade deve ser maior que zero!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (mesa == "")
            {
                MessageBox.Show("Mesa é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets ComissaoGarcon from the person's comissao_venda; when no person is found or the
        /// lookup fails, the field keeps its previous value.
        /// </summary>
        private void BuscaGarcom(string IdPessoa)
        {
           

            try
            {

                Pessoa result = null;
                result = gerenciadorMesaBLL.BuscaPessoa(IdPessoa, "tipo_vendedor");
                //Buscar Informaçao Garçon
                if (result != null)
                {

                    ComissaoGarcon = result.VendaPessoa.comissao_venda;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
     

        }
        /// <summary>
        /// Appends one item to ListaCardapioProduto and, for items marked N, adds its printer
        /// lines. Errors are shown in a message box and not passed on, so they never reach
        /// EnviarNotas.
        /// </summary>
        private void AdicionaCardapio(int IdCardapio, string NomeCardapio, decimal _Quantidade, decimal _PrecoVendaCardapio,
            string _Acompanhamentos, string lugar, decimal _ComissaoGarcon, decimal ComissaoGuia, int garcon_id, int guia_id, string pizza_mista)
        {

            try
            {
                                
                // ref cardapio          
                BuscaGarcom(garcon_id.ToString());


                // BuscaGarcom above must run first: comissao_garcon is taken from the
                // ComissaoGarcon field it refreshes, and if no person is found, the field keeps
                // the value from an earlier item of the batch.
                CardapioItens dto = new CardapioItens();               
                dto.cardapio_id = IdCardapio;
                dto.nome_cardapio = NomeCardapio;
                dto.quantidade = _Quantidade;
                dto.preco_venda = _PrecoVendaCardapio;
                dto.observacao = _Acompanhamentos;
                dto.comissao_garcon = ComissaoGarcon;
                dto.comissao_guia = ComissaoGuia;
                dto.lugar = lugar;
                dto.vendedor_id = garcon_id;                
                dto.pizza_mista = pizza_mista;                
                ListaCardapioProduto.Add(dto);
               

                // Only items marked N reach the printer list; pizza flavor parts marked S are left
                // out, so only the mixed pizza is printed.
                if (pizza_mista == "N")
                {
                    AdicionaImpressora(IdCardapio, NomeCardapio, _Quantidade, _Acompanhamentos);                 
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Adds one ImprimeComanda per printer row that cardapioDAO returns for the cardapio id; an
        /// item with no printer rows adds nothing to be printed.
        /// </summary>
        private void AdicionaImpressora(int IdCardapio, string NomeCardapio, decimal _Quantidade, string _Acompanhamentos)
        {
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    CardapioDAO cardapioDAO = new CardapioDAO(conexao);


                    ImprimeComanda imprimeComandaDTO = null;
                    foreach (ImprimeComanda imprimeComanda in cardapioDAO.AdicionaImpressora(IdCardapio))
                    {
                        imprimeComandaDTO = new ImprimeComanda();
                        imprimeComandaDTO.nome_impressora = imprimeComanda.nome_impressora;
                        imprimeComandaDTO.nome_cardapio = NomeCardapio;
                        imprimeComandaDTO.quantidade = _Quantidade;
                        imprimeComandaDTO.observacao = _Acompanhamentos;

                        ListaImprimeComanda.Add(imprimeComandaDTO);                   
                    }

                    // Setting DataSource to null first makes the grid rebind, since assigning the
                    // same list object again would not refresh it.
                    gridCardapioImpressora.DataSource = null;
                    gridCardapioImpressora.DataSource = ListaImprimeComanda;
                    // The grid is never visible; it is kept bound and formatted because
                    // SetaDadosImpressao receives it along with the list.
                    FormataCardapioImpressora();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Defines the four column layouts applied by formataGrade1, then empties al_colunas so the
        /// next call starts from an empty list instead of repeating columns.
        /// </summary>
        private void FormataCardapioImpressora()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Impressora";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cárdapio";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCardapioImpressora, al_colunas);
            al_colunas.Clear();
        }
        /// <summary>
        /// Each tick runs one batch for one mesa; EnviarNotas stops and restarts the timer itself.
        /// </summary>
        private void timeNFCe_Tick(object sender, EventArgs e)
        {
            EnviarNotas();

        }
        /// <summary>
        /// Minimizing hides the form, leaving only the notify icon; this also fires at startup,
        /// when Load sets WindowState to Minimized.
        /// </summary>
        private void FrmPrincipal_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {                
                this.Hide();
            }
        }
        /// <summary>
        /// Reverses what FrmPrincipal_Resize did: the form is shown again and taken out of the
        /// minimized state, so the Resize handler does not hide it again.
        /// </summary>
        private void restaurarToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            this.Show();

            this.WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// Ends the whole application from the notify icon menu, which stays reachable while the
        /// form is hidden.
        /// </summary>
        private void fecharAplicaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();           
        }

        /// <summary>
        /// Looks up the terminal registered for this machine name and empresa, stores its id and
        /// type in ConfigFrenteCaixa, and then loads its configuration. An unknown machine ends the
        /// process with exit code 0 after a message. A database error only shows a message, and
        /// startup continues.
        /// </summary>
        private void verificaEstacao(string NomeEstacao)
        {
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    TerminalDAO terminaldao = new TerminalDAO(conexao);

                    Terminal terminalDTO = new Terminal();

                    int terminal_id = 4;
                    terminalDTO = terminaldao.LocalizaEstacao(NomeEstacao, terminal_id, IdEmpresaPadrao);

                    if (terminalDTO != null)
                    {
                        ConfigFrenteCaixa.IdTerminal = terminalDTO.terminal_id;
                        ConfigFrenteCaixa.TipoTerminal = terminalDTO.tipo_terminal;

                        UteisNFCe.carregaTerminalConfiguracao(terminalDTO.terminal_id);
                    }
                    else
                    {
                        MessageBox.Show("Estação : " + NomeEstacao + " não Cadastrada.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Process.GetCurrentProcess().Close();
                        Environment.Exit(0);
                    }

                   
                }
            }
            catch (Exception ex)
            {

                
                MessageBox.Show(ex.Message );
            }
        }
        /// <summary>
        /// Returns false only when config.xml is missing; a missing empresa_id element or a
        /// non-numeric value throws, and the exception leaves FrmPrincipal_Load.
        /// </summary>
        private bool carregaArquivoIni()
        {

            try
            {                
                FileInfo _arquivoConfig = new FileInfo(ArquivoConfigXML);
                
                if (!File.Exists(ArquivoConfigXML))
                {
                    MessageBox.Show("Ocorreu um erro ao tentar abrir o CONCENTRADOR COMANDAS " + "\n" + "Arquivo config.xml não foi encontrado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                // Without a resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;

                doc.Load(ArquivoConfigXML);                

                // Read by name: the programs beside this one keep their own elements in the same file.
                string valorEmpresaPadrao = (doc.SelectSingleNode("Config/empresa_id").InnerText);

                // Example: <Config><empresa_id>3</empresa_id></Config> sets IdEmpresaPadrao to 3.
                IdEmpresaPadrao = Convert.ToInt32(valorEmpresaPadrao);

            }
            catch
            {

                throw;
            }

            return true;
        }

        /// <summary>
        /// Disposes the timer, menu and notify icon registered in components; disposing the notify
        /// icon removes it from the tray.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the hidden grid, the notify icon with its Restaurar and Fechar Aplicação menu,
        /// and the timer; Load replaces the timer's 15000 ms interval with TempoConsulta, and the
        /// timer stays disabled until Load enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.timeNFCe = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restaurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharAplicaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.gridCardapioImpressora = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).BeginInit();
            this.SuspendLayout();
            // 
            // timeNFCe
            // 
            this.timeNFCe.Interval = 15000;
            this.timeNFCe.Tick += new System.EventHandler(this.timeNFCe_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restaurarToolStripMenuItem,
            this.fecharAplicaçãoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.Size = new System.Drawing.Size(165, 48);
            // 
            // restaurarToolStripMenuItem
            // 
            this.restaurarToolStripMenuItem.Name = "restaurarToolStripMenuItem";
            this.restaurarToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.restaurarToolStripMenuItem.Text = "Restaurar";
            this.restaurarToolStripMenuItem.Click += new System.EventHandler(this.restaurarToolStripMenuItem_Click);
            // 
            // fecharAplicaçãoToolStripMenuItem
            // 
            this.fecharAplicaçãoToolStripMenuItem.Name = "fecharAplicaçãoToolStripMenuItem";
            this.fecharAplicaçãoToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fecharAplicaçãoToolStripMenuItem.Text = "Fechar Aplicação";
            this.fecharAplicaçãoToolStripMenuItem.Click += new System.EventHandler(this.fecharAplicaçãoToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Concentrador Comandas";
            this.notifyIcon1.Visible = true;
            // 
            // gridCardapioImpressora
            // 
            this.gridCardapioImpressora.AllowUserToAddRows = false;
            this.gridCardapioImpressora.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCardapioImpressora.Location = new System.Drawing.Point(745, 12);
            this.gridCardapioImpressora.Name = "gridCardapioImpressora";
            this.gridCardapioImpressora.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCardapioImpressora.Size = new System.Drawing.Size(217, 200);
            this.gridCardapioImpressora.TabIndex = 1675;
            this.gridCardapioImpressora.Visible = false;
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 15);
            this.Controls.Add(this.gridCardapioImpressora);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmPrincipal";
            this.Text = "Concentrador de Comandas";
            this.Load += new System.EventHandler(this.FrmPrincipal_Load);
            this.Resize += new System.EventHandler(this.FrmPrincipal_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
