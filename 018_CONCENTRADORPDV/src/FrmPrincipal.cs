/*
 * Polls a remote order service and writes the orders it returns into the local database as
 * pre-sales or quotes, running minimized in the tray. On load it reads the company id from
 * config.xml, loads company and system settings, and only then starts timeNFCe, whose every tick
 * calls ConsultarPedidos. Each poll posts the company CNPJ to fetch order headers and then items,
 * opens one SQL connection shared by the DAO fields, and handles each header inside its own
 * transaction: resolve or create the client, check seller and client, insert header and items,
 * then totals, payment and installments for pre-sales. Per-order state lives in fields (tran,
 * IdPreVenda, IdCliente, the delivery address), so the helpers depend on the order in which
 * ConsultarPedidos calls them. Outcomes go to three text logs beside the executable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BLL;
using DAO;
using DB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;

namespace CONCENTRADORPDV
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Company CNPJ, copied from UTEIS.UteisEmpresa.Cnpj once at load; every poll posts it as
        /// cnpjEmpresa and every BaixaPedido call sends it back, so it has to be set before the
        /// timer is enabled.
        /// </summary>
        private string CnpjEmpresa = "";

        /// <summary>
        /// Business layer used for person, product and tipo-venda lookups and for expanding kits
        /// into items inside the current transaction.
        /// </summary>
        private PreVendaBll bll = new PreVendaBll();
        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Set by SetaModeloNota and stamped as tipo_documento_fiscal_id on every pre-sale header;
        /// stays 0 when the setting matches none of the four mapped values.
        /// </summary>
        int ModeloNotaPadrao;
        /// <summary>
        /// Transaction of the order being processed. A new one is begun on conn_TRAN for each
        /// header, and every insert and totals update of that order passes it, so those writes
        /// commit or roll back together.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// Filled by CarregaDadosTipoVenda together with TipoPreco.
        /// </summary>
        int IdTabelPreco;

        /// <summary>
        /// Connection of the current poll, opened at the start of the database phase of
        /// ConsultarPedidos and disposed at its end; the DAO fields below are bound to it and are
        /// only usable while it is open.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        /// <summary>
        /// Rebuilt on conn_TRAN at every poll; the insert helpers use these instances together with
        /// tran, while the lookup helpers open their own connections instead.
        /// </summary>
        PessoaDAO rmPessoaDAO;
        PreVendaDAO rmPreVendaDAO;
        PreVendaItemDAO rmPreVendaItemDAO;
        OrcamentoDAO rmOrcamentoDAO;
        OrcamentoItemDAO rmOrcamentoItemDAO;
        PreVendaPagamentoDAO rmPreVendaPagamentoDAO;
        PreVendaFaturaDAO rmPreVendaFaturaDAO;


        /// <summary>
        /// Price-column selector written by CarregaDadosTipoVenda and read by
        /// RetornaPrecoVendaPadrao; a parameter of SalvarPreVendaCabecalho has the same name and
        /// hides this field there.
        /// </summary>
        private string TipoPreco = "";

        /// <summary>
        /// Errors and product-not-found notes. This file and the sent-orders log are deleted at
        /// every start, so they cover only the current run.
        /// </summary>
        private string ArquivoPreVendaErro = Application.StartupPath + @"\LogPreVendaErros.txt";
        private string ArquivoPreVendaEnviadas = Application.StartupPath + @"\LogPreVendaEnviadas.txt";
        /// <summary>
        /// Orders refused for an unknown client or seller; unlike the two files above it is not
        /// deleted at start, so it accumulates across runs.
        /// </summary>
        private string ArquivoPedidosRejeitados = Application.StartupPath + @"\LogPedidosRejeitados.txt";


        /// <summary>
        /// Payment form loaded by GeraCondicao; the two installment generators read its account,
        /// revenue centre and document type for each record, so GeraCondicao must set it before
        /// calling them.
        /// </summary>
        FormaPagamento rmFormaPagamento = new FormaPagamento();

        /// <summary>
        /// Holds empresa_id; written with default values by criarArquivoConfig when it is missing.
        /// </summary>
        string ArquivoConfigXML = Application.StartupPath + @"\config.xml";

        /// <summary>
        /// Delivery address of the current client, cleared and refilled by buscaPessoa and copied
        /// into the header by SalvarPreVendaCabecalho, so buscaPessoa has to run first for each
        /// order.
        /// </summary>
        string _entrega_estado;
        string _entrega_cep;
        string _entrega_logradouro;
        string _entrega_numero;
        string _entrega_complemento;
        string _entrega_referencia;
        string _entrega_bairro;
        string _entrega_codibge;
        string _entrega_cidade;
        int _tipo_venda;

        /// <summary>
        /// Id of the header just inserted: pre_venda_id for a pre-sale, orcamento_id for a quote.
        /// Items, payments and installments of the same order use it, and ConsultarPedidos resets
        /// it to 0 after each header.
        /// </summary>
        int IdPreVenda;
        /// <summary>
        /// Company id read from config.xml by carregaArquivoIni.
        /// </summary>
        int IdEmpresaPadrao;
        /// <summary>
        /// Client of the current order: starts as the order's codcliente, then replaced by the id
        /// found by CPF/CNPJ or by the id of a newly inserted client.
        /// </summary>
        int IdCliente;
        /// <summary>
        /// Order and seller ids of the current order, kept in fields so the catch of
        /// ConsultarPedidos can put them in the error log.
        /// </summary>
        string IdPedidoPalm = "";
        int IdVendedorPalm;

        public FrmPrincipal()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Tray menu entry: shows the form again and takes it out of the minimized state set at
        /// load.
        /// </summary>
        private void restaurarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void fecharAplicaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Startup order matters: the config file gives the company id, the company id drives the
        /// settings and company data, and only then is the timer enabled, so the first poll happens
        /// one interval after load.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {

            UTEIS.UteisForms.CheckInstance("");

            // Fresh logs for each run; the rejected-orders log is left as it is.
            if (File.Exists(ArquivoPreVendaErro))
                File.Delete(ArquivoPreVendaErro);

            if (File.Exists(ArquivoPreVendaEnviadas))
                File.Delete(ArquivoPreVendaEnviadas);

            // carregaArquivoIni returns false only when config.xml is missing; a file that exists
            // but cannot be read makes it throw, and since this call sits before the try that
            // exception leaves the Load handler.
            if (!carregaArquivoIni())
            {
                // A default file is written and the program exits, so empresa_id can be checked
                // before the next start; no polling happens in this run.
                criarArquivoConfig();
                MessageBox.Show("Foi criado um arquivo CONFIG.XML com a empresa Padrão 1\nCertifiquisse que esta empresa é a Padrão", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
                return;
            }


            // The company id is published in UteisEmpresa before settings and company data load;
            // SalvarPreVendaCabecalho and InsereCliente later stamp it on each record.
            UTEIS.UteisEmpresa.IdEmpresa = IdEmpresaPadrao;

            try
            {

                UTEIS.UteisForms.ConfiguracoesSistema();

                CarregaDadosEmpresa(UTEIS.UteisEmpresa.IdEmpresa);
                SetaModeloNota();
                // CnpjEmpresa is copied only after the company data has been loaded.
                CnpjEmpresa = UTEIS.UteisEmpresa.Cnpj;

                // Runs hidden, minimized and out of the taskbar, reachable only through the tray
                // icon menu.
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                // The configured value, in milliseconds, replaces the designer's 15000 default; a
                // value below 1 makes the Interval setter throw, which ends in the catch below and
                // closes the program.
                timeNFCe.Interval = Convert.ToInt32(POJOS.ConfiguracaoSistema.tempo_consulta_concentrador_pdv);
                timeNFCe.Enabled = true;
            }
            catch (Exception ex)
            {
                // Enabling the timer is the last step of the try, so after any startup failure it
                // is never running; the error is shown, logged and the program exits.
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "CarregaDadosEmpresa : ERRO: " + ex.Message);
                Application.Exit();
            }
        }

        /// <summary>
        /// Loads the company record through UteisEmpresa.LocalizarDados on a short-lived
        /// connection; errors are logged and rethrown to the Load handler.
        /// </summary>
        public void CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    UTEIS.UteisEmpresa utilEmpresa = new UTEIS.UteisEmpresa(conn);
                    utilEmpresa.LocalizarDados(IdEmpresa);
                    conexaoSQL.Close();
                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "CarregaDadosEmpresa : ERRO: " + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Reads empresa_id into IdEmpresaPadrao, e.g. an element holding 3 gives IdEmpresaPadrao =
        /// 3. A missing file shows a message and returns false; an unreadable file, a missing
        /// Config/empresa_id element or a non-numeric value throws, is logged and rethrown.
        /// </summary>
        private bool carregaArquivoIni()
        {
            FileInfo fi = null;

            try
            {

                fi = new FileInfo(ArquivoConfigXML);

                if (!File.Exists(ArquivoConfigXML))
                {
                    MessageBox.Show("Ocorreu um erro ao tentar abrir o CONCENTRADOR PDV\n" +
                            "Arquivo config.xml não foi encontrado.",
                            "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(ArquivoConfigXML);
      
                // Read by name: the programs beside this one keep their own elements in the same file.
                string IdEmpresa = xmlDoc.SelectSingleNode("Config/empresa_id").InnerText;
                // Convert.ToInt32 throws on text such as abc and on an empty element, both ending
                // in the catch below.
                IdEmpresaPadrao = Convert.ToInt32(IdEmpresa);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "carregaArquivoIni : ERRO: " + ex.Message);
                throw ex;
            }

            return true;
        }


        /// <summary>
        /// Writes a minimal config.xml with a Config root holding tipo_conexao and empresa_id, both
        /// 1, replacing any file at that path; on failure the error is logged and rethrown.
        /// </summary>
        private void criarArquivoConfig()
        {
            XmlTextWriter xt = null;

            try
            {
                xt = new XmlTextWriter(ArquivoConfigXML, null);
                xt.WriteStartDocument();
                xt.WriteStartElement("Config");
                xt.WriteElementString("tipo_conexao", "1");
                xt.WriteElementString("empresa_id", "1");
                xt.WriteEndElement();
                xt.Close();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: " + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Each tick runs one full poll synchronously on the UI thread, so the form does not
        /// respond while a poll lasts.
        /// </summary>
        private void timeNFCe_Tick(object sender, EventArgs e)
        {
            ConsultarPedidos();
        }

        /// <summary>
        /// Fetches headers, then items, then writes each header with its matching items in its own
        /// transaction. Any exception ends the whole poll in the catch at the end: the current
        /// order is not committed, no BaixaPedido is sent for it, and the remaining headers of this
        /// reply are not handled in this poll.
        /// </summary>
        private void ConsultarPedidos()
        {

            // Declared outside the try so the catch can log the last product being handled.
            string CodProduto = "";

            try
            {
                string postUrl = null;
                string urlPedidosCab = System.Configuration.ConfigurationManager.AppSettings["Pedidos.UrlCabecalhos"] ?? "http://pedidos.example/json/json_recebepedidos_cab.php";
                // Reset at each poll so the error log does not name an order from an earlier poll
                // when the fetch phase fails.
                IdVendedorPalm = 0;
                IdPedidoPalm = "";

                int IdProduto = 0;
                int condicaopagamento = 0;


                // Both requests post this same form body; CnpjEmpresa is appended as it is,
                // without URL encoding.
                string queryString = "cnpjEmpresa=" + CnpjEmpresa;
                using (var webclient = new WebClient())
                {
                    webclient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // UploadString posts the body and returns the reply text, expected to be JSON
                    // with a pedidos_cab array or a short marker.
                    postUrl = webclient.UploadString(urlPedidosCab, queryString);
                }


                // A reply under 10 characters containing VASIO means there are no headers; any
                // other reply, short or not, goes to the JSON parser and, if it is not JSON,
                // throws into the catch.
                if (postUrl.Length < 10 && postUrl.Contains("VASIO"))
                    return;


                // A missing pedidos_cab key yields null and the Children call throws, ending the
                // poll in the catch.
                var jsonLinqCaptura = JObject.Parse(postUrl);
                List<JToken> jsonResultCab = jsonLinqCaptura["pedidos_cab"].Children().ToList();

                IList<PedidosCab> ListaCabecalho = new List<PedidosCab>();
                // Each token is turned back into text and deserialized into PedidosCab, so
                // property names in the reply have to map onto PedidosCab members.
                foreach (JToken result in jsonResultCab)
                {
                    PedidosCab POCab = JsonConvert.DeserializeObject<PedidosCab>(result.ToString());
                    ListaCabecalho.Add(POCab);
                }


                String PostItemUrl = null;
                // Items for all headers come in one reply and are matched to their header later by
                // order id, seller and date.
                var urlItenspedido = System.Configuration.ConfigurationManager.AppSettings["Pedidos.UrlItens"] ?? "http://pedidos.example/json/json_recebepedidos_itens.php";
                using (var webclient = new WebClient())
                {
                    webclient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                    PostItemUrl = webclient.UploadString(urlItenspedido, queryString);
                }

                // Unlike the header check, any item reply containing VASIO stops the poll, here
                // with headers already read and nothing written.
                if (PostItemUrl.Contains("VASIO"))
                    return;

                var jsonLinqItem = JObject.Parse(PostItemUrl);
                List<JToken> jsonResultItem = jsonLinqItem["pedidos_itens"].Children().ToList();

                IList<PedidosItens> ListaItens = new List<PedidosItens>();
                foreach (JToken result in jsonResultItem)
                {
                    PedidosItens POItem = JsonConvert.DeserializeObject<PedidosItens>(result.ToString());
                    ListaItens.Add(POItem);
                }

                // The database phase starts only after both replies are parsed, so a network or
                // parse failure leaves the database untouched.
                conexaoSQL_TRAN = new ConexaoSql();

                // conn and conn_TRAN are the same connection; the using disposes it at the end of
                // the poll or when an exception leaves the block.
                using (SqlConnection conn = conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // The DAO fields are rebuilt on this connection every poll; the insert helpers
                    // use them with tran.
                    rmPessoaDAO = new PessoaDAO(conn_TRAN);
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn_TRAN);
                    rmOrcamentoDAO = new OrcamentoDAO(conn_TRAN);
                    rmOrcamentoItemDAO = new OrcamentoItemDAO(conn_TRAN);
                    rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn_TRAN);
                    rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn_TRAN);

                    foreach (var item in ListaCabecalho)
                    {
                        // One transaction per header, with ReadUncommitted isolation; it is
                        // committed on success and rolled back on both rejection branches.
                        tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                        // IdCliente starts as the order's client code; Convert.ToInt32 throws on a
                        // non-numeric code, ending the poll.
                        IdCliente = Convert.ToInt32(item.codcliente);
                        IdVendedorPalm = Convert.ToInt32(item.codvendedor);
                        IdPedidoPalm = item.idpedido;

                        // A non-empty CPF/CNPJ is looked up first: when found,
                        // VerificaClienteCPFCNPJ replaces IdCliente with that person's id; when
                        // not, a client is inserted inside this order's transaction and IdCliente
                        // becomes the new id. Orders with an empty CPF/CNPJ keep codcliente.
                        if (item.cpf_cnpj != "")
                            if (!VerificaClienteCPFCNPJ(item.cpf_cnpj))
                            {
                                // An empty IBGE code, returned when the city is not found, makes
                                // InsereCliente fall back to the company's own code.
                                var CodIbge = RetornoCodigoCidade(item.uf, item.cidade);
                                IdCliente = InsereCliente(item.cpf_cnpj, item.nomecliente, item.nomecliente, item.rg_inscricao, item.endereco, item.numero, item.bairro,
                                    CodIbge, item.cidade, item.uf, item.cep, item.telefone, item.email);
                            }

                        // The seller check comes first, so an unknown seller rejects the order
                        // even when the client exists.
                        if (buscaPessoaVendedor(IdVendedorPalm))
                        {
                            int Tipo = 0;

                            if (VerificaClienteId(IdCliente))
                            {
                                // buscaPessoa fills the delivery fields that
                                // SalvarPreVendaCabecalho copies, so it must run before the header
                                // insert.
                                buscaPessoa(IdCliente);
                                // The client's own payment condition, used later for the
                                // installment split; 0 when none is found.
                                condicaopagamento = BuscaCondicaoPagamento(IdCliente);

                                // Inserts the header and sets IdPreVenda; item.tipo 0 makes a
                                // pre-sale, any other value a quote, and the same value is passed
                                // to each item so the items land in the matching table.
                                SalvarPreVendaCabecalho(IdCliente, Convert.ToInt32(item.codvendedor), item.observacao, item.nomecliente, item.tipo_preco, item.tipo);

                                foreach (var itens in ListaItens)
                                {
                                    // Items belong to this header when order id, seller code and
                                    // the first 10 characters of the date all match; a date
                                    // shorter than 10 characters throws in Substring. Items of
                                    // other headers are skipped here and handled in their own
                                    // header's pass.
                                    if (item.idpedido == itens.idpedido && item.codvendedor == itens.codvendedor && item.data.Substring(0, 10) == itens.data.Substring(0, 10))
                                    {
                                        // Codes are left-padded with zeros to 14 characters before
                                        // the lookup, e.g. 789 becomes 00000000000789.
                                        IdProduto = RetornaIdProduto(itens.codproduto.PadLeft(14, '0'));
                                        CodProduto = itens.codproduto;

                                        // The kit check runs before the not-found case, so a code
                                        // that resolves to 0 is first checked as a kit and, if it
                                        // is not one, logged as not found below.
                                        if (VerificaProdutoKit(IdProduto))
                                        {
                                            // Kit adjustment type: D unless the addition is
                                            // positive, which makes it A.
                                            string Tipo1 = "D";
                                            // Replacing the dot with a comma lets the reply's dot
                                            // decimals parse under a culture whose decimal
                                            // separator is a comma, e.g. 2.50 reads as 2.5.
                                            if (Convert.ToDecimal(itens.desconto.Replace(".", ",")) > 0)
                                            {
                                                Tipo1 = "D";
                                            }
                                            if ((Convert.ToDecimal(itens.adicional.Replace(".", ","))) > 0)
                                            {
                                                Tipo1 = "A";
                                            }

                                            // Percentual comes from the discount, then from the
                                            // addition when that is positive, so an item with both
                                            // uses the addition and one with neither stays at 0.
                                            // The base is quantity times list price, e.g. 3 ×
                                            // 10.50 = 31.50.
                                            decimal Percentual = 0;

                                            decimal Quantidade1 = Convert.ToDecimal(itens.quantidade.Replace(".", ","));
                                            decimal ValorVenda1 = Convert.ToDecimal(itens.preco_venda.Replace(".", ","));
                                            decimal Acrescimo1 = Convert.ToDecimal(itens.adicional.Replace(".", ","));
                                            decimal Desconto1 = Convert.ToDecimal(itens.desconto.Replace(".", ","));

                                            decimal ValorTotal1 = Quantidade1 * ValorVenda1;

                                            if (Desconto1 > 0)
                                            {
                                                Percentual = UTEIS.UteisForms.calculaPercentual(ValorTotal1, Desconto1);
                                            }
                                            if (Acrescimo1 > 0)
                                            {
                                                Percentual = UTEIS.UteisForms.calculaPercentual(ValorTotal1, Acrescimo1);
                                            }
                                            ValorTotal1 = Quantidade1 * ValorVenda1;

                                            // Kit expansion errors are logged inside VendaKit and
                                            // not rethrown, and its result is not checked here, so
                                            // the order goes on without that kit.
                                            VendaKit(IdPreVenda, IdProduto, Tipo1, Percentual, Quantidade1);
                                        }
                                        else if (IdProduto == 0)
                                        {
                                            // Unknown products are logged and left out; the rest
                                            // of the order is still saved and committed.
                                            UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "PRODUTO NÃO LOCALIZADO NA BASE:" + CodProduto + " -  Pedido :   " + IdPedidoPalm + " Vendedor : " + IdVendedorPalm);
                                        }
                                        else
                                        {

                                            // Regular item: list price, sold price, quantity,
                                            // discount and addition are passed as parsed values,
                                            // and SalvaPreVendaItem decides which price the total
                                            // uses.
                                            SalvaPreVendaItem(item.tipo, IdProduto, Convert.ToDecimal(itens.preco_venda.Replace(".", ",")),
                                            Convert.ToDecimal(itens.preco_vendido.Replace(".", ",")),
                                            Convert.ToDecimal(itens.quantidade.Replace(".", ",")),
                                            Convert.ToDecimal(itens.desconto.Replace(".", ",")),
                                            Convert.ToDecimal(itens.adicional.Replace(".", ",")));
                                        }
                                    }
                                }

                                decimal Total;
                                Total = 0;

                                // Pre-sales get totals, one payment for the full total and
                                // installment records; quotes only get their totals updated.
                                if (item.tipo == "0")
                                {
                                    Tipo = 1;
                                    // Totals are recalculated inside the transaction before they
                                    // are read back as the payment value.
                                    AtualizaCabecalho(IdPreVenda);
                                    Total = TotalPreVenda(IdPreVenda);
                                    // codcondpagto serves as the payment form id for both the
                                    // payment row and GeraCondicao, while the installment plan
                                    // comes from the client's condition found earlier.
                                    gravaPreVendaPagamentos(IdPreVenda, Convert.ToInt32(item.codcondpagto), "N", Total);
                                    GeraCondicao(Convert.ToInt32(item.codcondpagto), Total, condicaopagamento, IdCliente);

                                }
                                else
                                {
                                    AtualizaOrcamentoCabecalho(IdPreVenda);
                                    Total = TotalOrcamento(IdPreVenda);
                                    Tipo = 2;
                                }

                                string msg = "";
                                // Commit comes before BaixaPedido, so the order is stored locally
                                // before the remote side is notified; if that call throws, the
                                // local order stays committed and the remaining headers are not
                                // handled in this poll.
                                tran.Commit();
                                UTEIS.UteisPreVendaOrcamento.BaixaPedido(CnpjEmpresa, item.codvendedor, item.idpedido, "N", msg);

                                // Tipo only chooses the wording of the sent-orders log line.
                                if (Tipo == 1)
                                { 
                                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaEnviadas, " Pré Venda : " + IdPreVenda + " enviada. ");
                                }
                                else
                                {
                                    UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaEnviadas, " Orçamento : " + IdPreVenda + " enviado. ");
                                }
                                // Cleared so the next header does not start with a stale header
                                // id.
                                IdPreVenda = 0;
                                Total = 0;
                            }
                            else
                            {
                                // Unknown client: BaixaPedido is still called, with the same N
                                // flag used on success, and the order goes to the rejected log.
                                IdPreVenda = 0;
                                decimal Total;
                                Total = 0;
                                //Cliente Não existe
                                // nothing of a rejected order is kept, and the next order opens its own transaction
                                tran.Rollback();
                                string msg = "";
                               // Baixa o pedido de vendas
                                UTEIS.UteisPreVendaOrcamento.BaixaPedido(CnpjEmpresa, item.codvendedor, item.idpedido, "N", msg);

                                UTEIS.UteisForms.ArquivoLog(ArquivoPedidosRejeitados, "Cliente não existe - VENDEDOR : " + IdVendedorPalm + " IDPEDIDO PALM: " + IdPedidoPalm + " CLIENTE: " + item.nomecliente);
                            }

                        }
                        else
                        {
                            // Unknown seller: rollback, BaixaPedido with N and a rejected-log
                            // line, as for an unknown client; the rollback also removes a client
                            // inserted for this order at the CPF/CNPJ step.
                            IdPreVenda = 0;
                            decimal Total;
                            Total = 0;
                            tran.Rollback();
                            string msg = "";
                            // Baixa o pedido de vendas
                            UTEIS.UteisPreVendaOrcamento.BaixaPedido(CnpjEmpresa, item.codvendedor, item.idpedido, "N", msg);

                            UTEIS.UteisForms.ArquivoLog(ArquivoPedidosRejeitados, "Vendedor não existe - VENDEDOR : " + IdVendedorPalm + " IDPEDIDO PALM: " + IdPedidoPalm);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in the poll lands here with the current order, seller and product;
                // it is logged rather than shown, and the timer keeps running, so the next tick
                // polls again.
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: ConsultarPedidos : Pedido :   " + IdPedidoPalm + " Vendedor : " + IdVendedorPalm + " Produto: " + CodProduto + " " + ex.Message);
            }
        }

        /// <summary>
        /// Maps the configured model 0, 1, 2 or 3 to 0, 18, 13 or 14; any other value leaves
        /// ModeloNotaPadrao unchanged.
        /// </summary>
        private void SetaModeloNota()
        {
            if (ConfiguracaoSistema.ModeloPreVendaorcamento == "0")
                ModeloNotaPadrao = 0;
            if (ConfiguracaoSistema.ModeloPreVendaorcamento == "1")
                ModeloNotaPadrao = 18;
            if (ConfiguracaoSistema.ModeloPreVendaorcamento == "2")
                ModeloNotaPadrao = 13;
            if (ConfiguracaoSistema.ModeloPreVendaorcamento == "3")
                ModeloNotaPadrao = 14;
        }


        /// <summary>
        /// Loads the payment form into rmFormaPagamento and, by its destino, writes installment
        /// records typed CHR (destino 4) or CR (destino 2); any other destino or a missing form
        /// writes none. Returns true on every path, and errors are shown in a message box instead
        /// of being rethrown, so the caller still commits.
        /// </summary>
        private bool GeraCondicao(int IdFormaPagamento, decimal Valor, int IdCondicaoPagamento, int IdCliente)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    FormaPagamentoDAO rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);

                    rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, null);

                    if (rmFormaPagamento != null)
                    {
                        if (rmFormaPagamento.destino == "4")
                        {
                            gerarChequeCondicaoPagamento(IdCondicaoPagamento, Valor, IdCliente);
                        }
                        if (rmFormaPagamento.destino == "2")
                        {
                            gerarFaturaCondicaoPagamento(IdCondicaoPagamento, Valor, IdCliente);
                        }

                    }


                    conexao.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Splits ValorFatura over the condition's parcel count and writes one CHR record per prazo
        /// row through GeraPreVendaReceber, numbering them from 1. It has to run inside the order's
        /// transaction because GeraPreVendaReceber inserts with tran.
        /// </summary>
        private void gerarChequeCondicaoPagamento(int IdCondicaoPagamento, decimal ValorFatura, int IdCliente)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    CondicaoPagamentoPrazoDAO rmCondPagPrazoDAO = new CondicaoPagamentoPrazoDAO(conn);
                    int Parcelas = rmCondPagPrazoDAO.QuatidadeParcelas(IdCondicaoPagamento);
                    int Parcela = 1;

                    decimal RestoDiferenca = 0;
                    decimal VlrParc = 0;

                    //Descobrir se tem resto de divisao do total/numero prestações

                    if (Parcelas == 0)
                    {
                        // A condition with no parcels is treated as a single one, which also keeps
                        // the division below from dividing by zero.
                        Parcelas = 1;
                    }

                    // RestoDiferenca is the rounding remainder that parcel 1 absorbs. E.g. 100.00
                    // over 3: VlrParc = 33.3333…, rounded to 33.33, 3 × 33.33 = 99.99, so
                    // RestoDiferenca = 0.01 and the parcels are 33.34, 33.33, 33.33.
                    VlrParc = ValorFatura / Parcelas;
                    RestoDiferenca = ValorFatura - (Parcelas * Math.Round(VlrParc, 2));

                    // The number of records follows the prazo rows, while the split uses
                    // QuatidadeParcelas; the two come from separate queries.
                    List<CondicaoPagamentoPrazo> listPrazo = rmCondPagPrazoDAO.LocalizaPrazo(IdCondicaoPagamento).ToList();

                    foreach (var item in listPrazo)
                    {
                        GeraPreVendaReceber(UTEIS.UteisForms.DataServidor(), ValorFatura,
                                Parcelas, item.prazo, Parcela, rmFormaPagamento, IdCliente.ToString(), IdPreVenda.ToString(), RestoDiferenca, "CHR");
                        Parcela++;
                    }
                }
                conexao.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Same split as gerarChequeCondicaoPagamento, but the records are typed CR.
        /// </summary>
        private void gerarFaturaCondicaoPagamento(int IdCondicaoPagamento, decimal ValorFatura, int IdCliente)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    CondicaoPagamentoPrazoDAO rmCondPagPrazoDAO = new CondicaoPagamentoPrazoDAO(conn);
                    int Parcelas = rmCondPagPrazoDAO.QuatidadeParcelas(IdCondicaoPagamento);
                    int Parcela = 1;

                    decimal RestoDiferenca = 0;
                    decimal VlrParc = 0;

                    //Descobrir se tem resto de divisao do total/numero prestações

                    if (Parcelas == 0)
                    {
                        Parcelas = 1;
                    }

                    VlrParc = ValorFatura / Parcelas;
                    // Math.Round on a decimal rounds half to even, e.g. 0.125 becomes 0.12; the
                    // remainder makes up whatever the rounding drops or adds.
                    RestoDiferenca = ValorFatura - (Parcelas * Math.Round(VlrParc, 2));

                    List<CondicaoPagamentoPrazo> listPrazo = rmCondPagPrazoDAO.LocalizaPrazo(IdCondicaoPagamento).ToList();

                    foreach (var item in listPrazo)
                    {
                        GeraPreVendaReceber(UTEIS.UteisForms.DataServidor(), ValorFatura,
                                Parcelas, item.prazo, Parcela, rmFormaPagamento, IdCliente.ToString(), IdPreVenda.ToString(), RestoDiferenca, "CR");
                        Parcela++;
                    }
                }
                conexao.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Builds one installment record and inserts it with tran, so it needs the open conn_TRAN
        /// and the current transaction. Due date is DataEmissao plus Prazo days; numero_documento
        /// is IdPreVenda/Parcela, e.g. 57/2. Parcel 1 gets its rounded share plus Diferenca, the
        /// others only the rounded share, e.g. 100 over 3 with Diferenca 0.01 gives 33.34 then
        /// 33.33.
        /// </summary>
        private void GeraPreVendaReceber(DateTime DataEmissao, decimal TotalNota,
            int QuantidadeParcelas, int Prazo, int Parcela,
            FormaPagamento rmCondicaoPagamento, string Pessoa, string IdPreVenda, decimal Diferenca, string Tipo)
        {

            PreVendaFatura rmPreVendaFatura = new PreVendaFatura();
            rmPreVendaFatura.pre_venda_fatura_id = 0;
            rmPreVendaFatura.pre_venda_id = Convert.ToInt32(IdPreVenda);
            rmPreVendaFatura.tipo = Tipo;
            rmPreVendaFatura.pessoa_id = Int32.Parse(Pessoa);
            // Account, revenue centre and document type come from the payment form loaded by
            // GeraCondicao.
            rmPreVendaFatura.plano_conta_id = rmCondicaoPagamento.plano_conta_venda_id;
            rmPreVendaFatura.centro_receita_id = rmCondicaoPagamento.centro_receita_venda_id;
            rmPreVendaFatura.tipo_documento_id = rmCondicaoPagamento.tipo_documento_id_venda_id;
            rmPreVendaFatura.data_vencimento = DataEmissao.AddDays(Prazo);
            rmPreVendaFatura.numero_documento = IdPreVenda + "/" + Parcela;
            if (Parcela == 1)
                rmPreVendaFatura.valor = Diferenca + (Math.Round((TotalNota / QuantidadeParcelas), 2));
            else
                rmPreVendaFatura.valor = (Math.Round((TotalNota / QuantidadeParcelas), 2));
            rmPreVendaFatura.conta_bancaria_id = 0;
            rmPreVendaFatura.agencia = "";
            rmPreVendaFatura.banco_id = 0;
            rmPreVendaFatura.emitente_id = 0;
            rmPreVendaFatura.conta_emitente = "";
            rmPreVendaFatura.departamento_id = 1;
            rmPreVendaFaturaDAO.InserirRegistro(rmPreVendaFatura, tran);
        }

        /// <summary>
        /// Finds the client's payment condition through LocalizarPessoa, restricted by the appended
        /// filter to persons flagged as clients, and returns 0 when none is found. InsereCliente
        /// flags new persons with tipo_cliente S, so they pass this filter.
        /// </summary>
        public int BuscaCondicaoPagamento(int IdPessoa)
        {
            int Id = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {
                    PreVendaDAO rmPreVendaDAO = new PreVendaDAO(conn);
                    PreVenda rmPreVenda = new PreVenda();

                    rmPreVenda = rmPreVendaDAO.LocalizarPessoa(IdPessoa, " AND P.Tipo_Cliente = 'S' ");

                    if (rmPreVenda != null)
                        Id = rmPreVenda.condicao_pagamento_id;

                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Id;
        }


        /// <summary>
        /// Looks up the product id for an already padded code on its own connection; the caller
        /// treats 0 as not found.
        /// </summary>
        private int RetornaIdProduto(string idProduto)
        {
            int Id = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                    Id = produtoDAO.Retorna_Id_Produto(idProduto);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Id;
        }


        /// <summary>
        /// True only when the product's kit flag is exactly S.
        /// </summary>
        private bool VerificaProdutoKit(int idProduto)
        {
            bool varg = false;

            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                    if (produtoDAO.Retorna_ProdutoKit(idProduto) == "S")
                    {
                        varg = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return varg;
        }



        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the pre-sale totals inside the transaction; errors are logged and rethrown
        /// so the order is not committed.
        /// </summary>
        private void AtualizaCabecalho(int IdPreVenda)
        {
            try
            {
                rmPreVendaDAO.AtualizarTotaisPreVenda(IdPreVenda, tran);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: AtualizaCabecalho : Id. Pré Venda :   " + IdPreVenda + " " + ex.Message);
                throw ex;
            }

        }
        /// <summary>
        /// Quote counterpart of AtualizaCabecalho, with the same log and rethrow.
        /// </summary>
        private void AtualizaOrcamentoCabecalho(int IdPreVenda)
        {
            try
            {
                rmOrcamentoDAO.AtualizarTotaisOrcamento(IdPreVenda, tran);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: AtualizaCabecalho : Id. Pré Venda :   " + IdPreVenda + " " + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Writes one payment row for the given value, with no change and the given card flag,
        /// inside the order's transaction.
        /// </summary>
        private void gravaPreVendaPagamentos(int IdPreVenda, int IdFormaPagamento, string Cartao, decimal Valor)
        {
            try
            {
                PreVendaPagamento rmPreVendaPagamento = new PreVendaPagamento();
                rmPreVendaPagamento.pre_venda_id = IdPreVenda;
                rmPreVendaPagamento.forma_pagamento_id = IdFormaPagamento;
                rmPreVendaPagamento.valor = Valor;
                rmPreVendaPagamento.Troco = 0;
                rmPreVendaPagamento.Cartao = Cartao;
                rmPreVendaPagamentoDAO.InserirRegistro(rmPreVendaPagamento, tran);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: gravaPreVendaPagamentos : Id. Pré Venda :   " + IdPreVenda + " " + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Inserts either a pre-sale header (Tipo 0) or a quote header with zero totals, which the
        /// totals update fills in after the items, and stores the new id in IdPreVenda. Both kinds
        /// take the delivery fields set by buscaPessoa and the server date. The TipoPreco parameter
        /// hides the field of the same name.
        /// </summary>
        private void SalvarPreVendaCabecalho(int IdPessoa, int IdVendedor, string Observacao, string NomeCliente, string TipoPreco, string Tipo)
        {
            try
            {
                if (Tipo == "0")
                {
                    PreVenda PreVenda = new PreVenda();

                    PreVenda.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;
                    PreVenda.pessoa_id = IdPessoa;
                    PreVenda.vendedor_id = IdVendedor;
                    PreVenda.entrega_cep = _entrega_cep;
                    PreVenda.entrega_logradouro = _entrega_logradouro;
                    PreVenda.entrega_numero = _entrega_numero;
                    PreVenda.entrega_complemento = _entrega_complemento;
                    PreVenda.entrega_referencia = _entrega_referencia;
                    PreVenda.entrega_bairro = _entrega_bairro;
                    PreVenda.entrega_codibge = _entrega_codibge;
                    PreVenda.entrega_telefone = "";
                    PreVenda.entrega_email = "";
                    PreVenda.data_emissao = UTEIS.UteisForms.DataServidor();

                    // The observation is cut to 1000 characters, e.g. a 1200-character text keeps
                    // its first 1000.
                    if (Observacao.Length > 1000)
                        Observacao = Observacao.Substring(0, 1000);

                    PreVenda.observacao = Observacao;

                    PreVenda.subtotal = 0;
                    PreVenda.acrescimos = 0;
                    PreVenda.descontos = 0;
                    PreVenda.total_pre_venda = 0;

                    PreVenda.peso = 0;

                    // An empty price type becomes 0; non-numeric text throws and ends the poll.
                    if (TipoPreco != "")
                    {
                        PreVenda.tipo_venda_id = Convert.ToInt32(TipoPreco);
                    }
                    else
                    {
                        PreVenda.tipo_venda_id = 0;
                    }

                    PreVenda.usuario_cadastro_id = 0;
                    PreVenda.romaneio_id = 0;
                    PreVenda.rota_id = 0;
                    PreVenda.status_pre_venda = "F";
                    PreVenda.venda = "V";
                    PreVenda.codigo_pre_venda = "";


                    // The client name is cut to 60 characters before special characters are
                    // removed.
                    if (NomeCliente.Length > 60)
                        NomeCliente = NomeCliente.Substring(0, 60);

                    PreVenda.nome_cliente = UTEIS.UteisForms.removeCaracteresEspeciais(NomeCliente);
                    PreVenda.venda_externa = "S";
                    PreVenda.tipo_pre_venda = "P";
                    PreVenda.tipo_documento_fiscal_id = ModeloNotaPadrao;
                    PreVenda.nf_saida_id = 0;
                    PreVenda.entrega_domicilio = "N";
                    PreVenda.operacao_presencial = "N";

                    // The new key is read back from the object right after the insert.
                    rmPreVendaDAO.InserirRegistro(PreVenda, tran);

                    IdPreVenda = PreVenda.pre_venda_id;
                }
                else
                {
                    // Quote header: the name goes into Pessoa without the 60-character cut, and
                    // the creating user comes from ConfigRetaguarda.IdUsuario instead of 0.
                    Orcamento Orcamento = new Orcamento();

                    Orcamento.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;
                    Orcamento.pessoa_id = IdPessoa;
                    Orcamento.Pessoa = NomeCliente;
                    Orcamento.vendedor_id = IdVendedor;
                    Orcamento.entrega_cep = _entrega_cep;
                    Orcamento.entrega_logradouro = _entrega_logradouro;
                    Orcamento.entrega_numero = _entrega_numero;
                    Orcamento.entrega_complemento = _entrega_complemento;
                    Orcamento.entrega_referencia = _entrega_referencia;
                    Orcamento.entrega_bairro = _entrega_bairro;
                    Orcamento.entrega_codibge = _entrega_codibge;
                    Orcamento.entrega_telefone = "";
                    Orcamento.data_emissao = UTEIS.UteisForms.DataServidor();

                    if (Observacao.Length > 1000)
                        Observacao = Observacao.Substring(0, 1000);

                    Orcamento.observacao = Observacao;
                    Orcamento.subtotal = 0;
                    Orcamento.acrescimos = 0;
                    Orcamento.descontos = 0;
                    Orcamento.total_orcamento = 0;
                    Orcamento.peso = 0;
                    Orcamento.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    if (TipoPreco != "")
                    {
                        Orcamento.tipo_venda_id = Convert.ToInt32(TipoPreco);
                    }
                    else
                    {
                        Orcamento.tipo_venda_id = 0;
                    }
                    Orcamento.romaneio_id = 0;
                    Orcamento.rota_id = 0;
                    Orcamento.status_orcamento = "A";
                    Orcamento.venda = "V";

                    rmOrcamentoDAO.InserirRegistro(Orcamento, tran);

                    IdPreVenda = Orcamento.orcamento_id;
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: SalvarPreVendaCabecalho : Id. Pré Venda :   " + IdPreVenda + " " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns a product price for a tipo de venda: CarregaDadosTipoVenda sets TipoPreco, which
        /// picks the column, 1 and 2 as stored, 3 to 7 rounded to 2 places, anything else the first
        /// price. An empty product id or a product not found gives 0; errors are shown and the
        /// price found so far, normally 0, is returned.
        /// </summary>
        private decimal RetornaPrecoVendaPadrao(string IdProduto, int IdTipoVenda)
        {
            decimal PrecoVenda = 0;

            if (!String.IsNullOrEmpty(IdProduto))
            {
                try
                {

                    // When the tipo de venda is not found, TipoPreco keeps the value from an
                    // earlier call.
                    CarregaDadosTipoVenda(IdTipoVenda);

                    Produto Produto = bll.BuscaProduto(IdProduto, "C");

                    if (Produto != null)
                    {
                        if (TipoPreco == "1")
                        {
                            PrecoVenda = Produto.ProdutoCusto.preco_venda;
                        }
                        else if (TipoPreco == "2")
                        {
                            PrecoVenda = Produto.ProdutoCusto.preco_venda2;
                        }
                        else if (TipoPreco == "3")
                        {
                            PrecoVenda = UTEIS.UteisForms.ArredonaDecimal(Produto.ProdutoCusto.preco_venda3, 2);
                        }
                        else if (TipoPreco == "4")
                        {
                            PrecoVenda = UTEIS.UteisForms.ArredonaDecimal(Produto.ProdutoCusto.preco_venda4, 2);
                        }
                        else if (TipoPreco == "5")
                        {
                            PrecoVenda = UTEIS.UteisForms.ArredonaDecimal(Produto.ProdutoCusto.preco_venda5, 2);
                        }
                        else if (TipoPreco == "6")
                        {
                            PrecoVenda = UTEIS.UteisForms.ArredonaDecimal(Produto.ProdutoCusto.preco_atacado, 2);
                        }
                        else if (TipoPreco == "7")
                        {
                            PrecoVenda = UTEIS.UteisForms.ArredonaDecimal(Produto.ProdutoCusto.preco_especial, 2);
                        }
                        else
                        {
                            PrecoVenda = Produto.ProdutoCusto.preco_venda;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return PrecoVenda;
        }

        /// <summary>
        /// Copies the price type and price table of a tipo de venda into TipoPreco and
        /// IdTabelPreco; nothing changes when it is not found, and errors only show a message.
        /// </summary>
        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            try
            {
                TipoVenda rmTipoVenda = bll.BuscaTipoVenda(IdTipoVenda);

                if (rmTipoVenda != null)
                {
                    TipoPreco = rmTipoVenda.tipo_preco;
                    IdTabelPreco = rmTipoVenda.tabela_preco_id;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Inserts one item into the current header, choosing the pre-sale or quote table by Tipo
        /// as the header did. With ativar_conta_corrente_mobile S the total uses the sold price and
        /// drops discount and addition; otherwise it uses the list price and the sold price is
        /// overwritten with it. E.g. qty 2, list 10, sold 9, discount 1: mode S gives total 18 and
        /// no discount, otherwise total 20, sold 10, discount 1.
        /// </summary>
        private void SalvaPreVendaItem(string Tipo, int Produto, decimal ValorVenda, decimal PrecoVendido, decimal Quantidade, decimal Desconto, decimal Acrescimo)
        {
            decimal ValorBruto = 0;
            decimal VlrDesconto;
            decimal VlrAcrescimo;

            try
            {
                if (ConfiguracaoSistema.ativar_conta_corrente_mobile == "S")
                {
                    ValorBruto = Quantidade * PrecoVendido;
                    Acrescimo = 0;
                    Desconto = 0;
                }
                else
                {
                    ValorBruto = Quantidade * ValorVenda;
                    PrecoVendido = ValorVenda;
                }

                // calculaPercentual gets the gross total and the amount; its results go to
                // percentual_desconto and percentual_acrescimo, while the amounts themselves go to
                // descontos and acrescimos.
                VlrDesconto = UTEIS.UteisForms.calculaPercentual(ValorBruto, Desconto);
                VlrAcrescimo = UTEIS.UteisForms.calculaPercentual(ValorBruto, Acrescimo);

                if (Tipo == "0")
                {
                    PreVendaItem PreVendaItem = new PreVendaItem();

                    PreVendaItem.produto_id = Produto;
                    PreVendaItem.pre_venda_id = IdPreVenda;
                    PreVendaItem.preco_custo = 0;
                    PreVendaItem.preco_venda = ValorVenda;
                    PreVendaItem.preco_vendido = PrecoVendido;
                    PreVendaItem.quantidade = Quantidade;
                    PreVendaItem.percentual_desconto = VlrDesconto;
                    PreVendaItem.percentual_acrescimo = VlrAcrescimo;
                    PreVendaItem.acrescimos = Acrescimo;
                    PreVendaItem.descontos = Desconto;
                    PreVendaItem.total_item = ValorBruto;
                    PreVendaItem.observacao = "";
                    PreVendaItem.data_validade = null;
                    PreVendaItem.entrega = 0;
                    PreVendaItem.reservar_estoque = "N";
                    PreVendaItem.sngpc_movimento_id = 0;

                    rmPreVendaItemDAO.InserirRegistro(PreVendaItem, tran);
                }
                else
                {
                    OrcamentoItem rmOrcamentoItem = new OrcamentoItem();

                    rmOrcamentoItem.produto_id = Produto;
                    rmOrcamentoItem.orcamento_id = IdPreVenda;
                    rmOrcamentoItem.preco_custo = 0;
                    rmOrcamentoItem.preco_venda = ValorVenda;
                    rmOrcamentoItem.preco_vendido = PrecoVendido;
                    // The stock location comes from configuration and must be numeric, or
                    // Convert.ToInt32 throws.
                    rmOrcamentoItem.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoquePreVenda);
                    rmOrcamentoItem.percentual_desconto = VlrDesconto;
                    rmOrcamentoItem.percentual_acrescimo = VlrAcrescimo;
                    rmOrcamentoItem.acrescimos = Acrescimo;
                    rmOrcamentoItem.descontos = Desconto;
                    rmOrcamentoItem.quantidade = Quantidade;
                    rmOrcamentoItem.total_item = ValorBruto;
                    rmOrcamentoItem.observacao = "";
                    rmOrcamentoItem.reservar_estoque = "N";
                    rmOrcamentoItem.orcamento_item_id = IdPreVenda;

                    rmOrcamentoItemDAO.InserirRegistro(rmOrcamentoItem, tran);
                }
            }
            catch (Exception ex)
            {
                // Logged with the header and product ids, then rethrown so the order is not
                // committed.
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: SalvaPreVendaItem : Id. Pré Venda :   " + IdPreVenda + "  ProdutoId: " + Produto + " " + ex.Message);
                throw ex;
            }

        }


        /// <summary>
        /// Hands kit expansion to the business layer with the pre-sale item DAO and the current
        /// transaction, so the expanded items commit or roll back with the order. Errors are logged
        /// and turned into false.
        /// </summary>
        private bool VendaKit(int IdPrevenda, int idProdutoKit, string Tipo, decimal Percentual, decimal Quantidade)
        {
            bool Grava = false;

            try
            {
                Grava = bll.SalvaNotaKitConcentrador(IdPrevenda, idProdutoKit, Tipo, Percentual, Quantidade, rmPreVendaItemDAO, tran);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: VendaKit : Id. Pré Venda :   " + IdPreVenda + " " + ex.Message);
            }

            return Grava;
        }


        /// <summary>
        /// Writes every public and non-public, instance and static property of the pessoa field to
        /// the error log by reflection; list values are written element by element, others as name
        /// and value. InsereCliente calls it from its catch, so the log shows the record as built
        /// when the insert failed.
        /// </summary>
        private void ImprimirObjeto(string Cpf)
        {
            var objType = pessoa.GetType();
            foreach (PropertyInfo property in objType.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
            {
                var propValue = property.GetValue(pessoa, null);
                var elems = propValue as IList;
                if (elems != null)
                {
                    foreach (var item in elems)
                    {
                        UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "InsereCliente:  item : " + (item != null ? item.ToString() : null));
                    }
                }
                else
                {
                    if (property.PropertyType.Assembly == objType.Assembly)
                    {
                        UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "InsereCliente:  property.Name : " + property.Name + " propValue: " + (propValue != null ? propValue.ToString() : null));
                    }
                    else
                    {
                        UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "InsereCliente: property.Name : " + property.Name + " propValue: " + (propValue != null ? propValue.ToString() : null));
                    }
                }
            }

        }
        /// <summary>
        /// Person built by the latest InsereCliente call; kept as a field so ImprimirObjeto can
        /// dump it after a failure.
        /// </summary>
        Pessoa pessoa = new Pessoa();


        /// <summary>
        /// Builds a client person with address, document, contact, information and sales sections
        /// and inserts it with tran, so the new client is kept only if the whole order commits.
        /// Returns the new pessoa_id, read back from the object after the insert.
        /// </summary>
        private int InsereCliente(string Cnpj, string RazaoSocial, string Fantasia,
            string IE, string Logradouro, string Numero, string Bairro,
            string CodMunicipio, string Municipio, string Uf, string CEP, string Fone, string email)
        {

            int codCliente = 0;

            try
            {
                // A fresh object on each call, so a failure dump does not show the previous
                // client.
                pessoa = new Pessoa();

                // An empty trade name falls back to the legal name; both are then cut to 60
                // characters, e.g. a 75-character name keeps its first 60.
                if (Fantasia == "")
                    Fantasia = RazaoSocial;

                if (Fantasia.Length > 60)
                    Fantasia = Fantasia.Substring(0, 60);

                if (RazaoSocial.Length > 60)
                    RazaoSocial = RazaoSocial.Substring(0, 60);


                RazaoSocial = UTEIS.UteisForms.removeCaracteresEspeciais(RazaoSocial);
                RazaoSocial = UTEIS.UteisForms.removeCaracteresEspeciais(RazaoSocial);

                pessoa.nome_pessoa = UTEIS.UteisForms.removeCaracteresEspeciais(Fantasia);
                pessoa.razao_social = RazaoSocial;
                pessoa.tipo_cliente = "S";
                pessoa.tipo_fornecedor = "N";
                pessoa.tipo_fabricante = "N";
                pessoa.tipo_funcionario = "N";
                pessoa.tipo_transportador = "N";
                pessoa.tipo_emitente = "N";
                pessoa.tipo_vendedor = "N";
                pessoa.tipo_tecnico = "N";
                pessoa.tipo_entregador = "N"; ;
                pessoa.codigo_migracao = "";
                pessoa.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;
                pessoa.convenio_id = Convert.ToInt32(0);


                PessoaEndereco endereco = new PessoaEndereco();
                endereco.logradouro = Logradouro;
                endereco.numero = Numero;
                endereco.complemento = "";
                endereco.referencia = "";
                endereco.bairro = Bairro;
                endereco.cep = CEP;

                // An empty IBGE code, as returned by RetornoCodigoCidade for an unknown city, is
                // replaced by the company's own code.
                if (CodMunicipio == "")
                {
                    endereco.codibge = UTEIS.UteisEmpresa.CodIbge;
                }
                else
                {
                    endereco.codibge = CodMunicipio;
                }
                endereco.codigo_pais = 1058;
                pessoa.EnderecoPessoa = endereco;

                PessoaDocumento documento = new PessoaDocumento();

                // IE is kept only for documents longer than 11 characters, e.g. a 14-digit CNPJ
                // keeps it while an 11-digit CPF gets an empty IE.
                if (Cnpj.Length > 11)
                {
                    documento.ie = IE;
                }
                else
                {
                    documento.ie = "";
                }
                documento.im = "";

                //Cpf Cnpj

                documento.cpfCnpj = Cnpj;

                documento.rg = "";
                documento.orgao_emissor_rg = "";
                documento.data_emissao_rg = null;
                documento.pis = "";
                documento.cnh = "";
                documento.ctps = "";
                documento.titulo_eleitor = "";
                documento.titulo_zona = "";
                documento.titulo_secao = "";
                pessoa.DocumentoPessoa = documento;

                PessoaContato contato = new PessoaContato();
                contato.nome_contato = "";
                contato.telefone_celular = "";
                contato.telefone_residencial = "";
                contato.telefone_comercial = Fone;
                contato.facebook = "";
                contato.whatsapp = "";
                contato.email = email;
                contato.site = "";
                contato.linkedin = "";
                contato.skype = "";
                pessoa.ContatoPessoa = contato;

                PessoaInformacao informacao = new PessoaInformacao();
                informacao.foto = null;
                informacao.data_ultimavenda = null;
                informacao.data_ultimacompra = null;
                informacao.data_nascimento = null;
                informacao.nome_pai = "";
                informacao.nome_mae = "";
                informacao.local_trabalho = "";
                informacao.renda_mensal = 0.0M;
                informacao.cargo_id = 0;
                informacao.data_admissao = null;
                informacao.data_demissao = null;
                informacao.tipo_sanguineo = "";
                informacao.naturalidade = "";
                informacao.escolaridade = "";
                informacao.nome_conjuge = "";
                informacao.quantidade_filhos = 0;
                informacao.observacao = "";
                informacao.foto_caminho = null;
                pessoa.InformacaoPessoa = informacao;

                PessoaVenda pessoaVenda = new PessoaVenda();
                pessoaVenda.rota_id = 0;
                pessoaVenda.vendedor_id = 0;
                pessoaVenda.planoconta_id = 0;
                pessoaVenda.tipo_venda_id = 1;
                pessoaVenda.departamento_id = 0;
                pessoaVenda.descontomaximo = 0;
                pessoaVenda.limitecredito = 0;
                pessoaVenda.saldo_credor = 0;
                pessoaVenda.saldo_devedor = 0;
                pessoaVenda.vendedor = "N";
                pessoaVenda.bloqueio = "";
                pessoaVenda.motivo_bloqueio = "";
                pessoaVenda.tipo_bloqueio = "";
                pessoaVenda.login_palm = "";
                pessoaVenda.senha_palm = "";
                pessoaVenda.senha_farmacia_popular = "";

                pessoa.VendaPessoa = pessoaVenda;

                // Inserted in the order's transaction, so a rollback of the order removes it too.
                rmPessoaDAO.InserirRegistro(pessoa, tran);

                codCliente = pessoa.pessoa_id;
            }
            catch (Exception ex)
            {
                // Logs the CPF/CNPJ, dumps the half-built person and rethrows, which ends the
                // poll.
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: InsereCliente : Cnpj :   " + Cnpj + " " + ex.Message);
                ImprimirObjeto(Cnpj);
                throw ex;
            }

            return codCliente;
        }


        /// <summary>
        /// True when a person with this CPF/CNPJ exists, and then IdCliente is overwritten with
        /// that person's id as a side effect; false leaves IdCliente unchanged. The lookup uses its
        /// own connection, outside the order's transaction.
        /// </summary>
        private bool VerificaClienteCPFCNPJ(string Cnpj)
        {
            bool Grava = true;

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {

                    PessoaDAO rmPessoaDAO = new PessoaDAO(conn);
                    Pessoa rmPessoacnpj = rmPessoaDAO.LocalizarPessoa(Cnpj);

                    if (rmPessoacnpj == null)
                    {
                        Grava = false;
                    }
                    else
                    {
                        IdCliente = rmPessoacnpj.pessoa_id;
                    }

                    conexaoSQL.Close();



                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: VerificaCliente : Cnpj :   " + Cnpj + " " + ex.Message);
                throw ex;
            }

            return Grava;
        }


        /// <summary>
        /// Finds the IBGE code for a state and city name and returns an empty string when no city
        /// matches; errors are logged and rethrown.
        /// </summary>
        private string RetornoCodigoCidade(string UF, string NomeCidade)
        {
            string Codibge = "";
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {
                    CidadeDAO rmCidadeDAO = new CidadeDAO(conn);
                    Cidade rmCidade = rmCidadeDAO.LocalizarRegistroCodCidade(UF, NomeCidade);

                    if (rmCidade != null)
                    {
                        Codibge = rmCidade.cod_cidade;
                    }

                    conexao.Close();



                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "RetornoCodigoCidade : ERRO: " + ex.Message);
                throw ex;
            }

            return Codibge;
        }

        /// <summary>
        /// True when a person with this id exists, read on a separate connection; errors are logged
        /// and rethrown.
        /// </summary>
        private bool VerificaClienteId(int IdCliente)
        {
            bool Grava = true;

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    PessoaDAO rmPessoaDAO = new PessoaDAO(conn);
                    Pessoa rmPessoacnpj = rmPessoaDAO.LocalizarRegistro(IdCliente);


                    if (rmPessoacnpj == null)
                    {
                        Grava = false;
                    }


                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: VerificaCliente : Id:   " + IdCliente + " " + ex.Message);
                throw ex;
            }

            return Grava;
        }

        /// <summary>
        /// Loads the client's delivery data into the _entrega_ fields and _tipo_venda. They are
        /// cleared first, so a client without data, or a failed lookup, never carries over the
        /// previous order's address. Errors show a message box and are not rethrown.
        /// </summary>
        private void buscaPessoa(int IdPessoa)
        {
            try
            {

                _entrega_estado = "";
                _entrega_cep = "";
                _entrega_logradouro = "";
                _entrega_numero = "";
                _entrega_complemento = "";
                _entrega_referencia = "";
                _entrega_bairro = "";
                _entrega_codibge = "";
                _entrega_cidade = "";
                _tipo_venda = 0;

                PreVenda pessoa = bll.BuscaPessoa(IdPessoa, "C");

                if (pessoa != null)
                {

                    _entrega_estado = pessoa.Estado;
                    _entrega_cep = pessoa.entrega_cep;
                    _entrega_logradouro = pessoa.entrega_logradouro;
                    _entrega_numero = pessoa.entrega_numero;
                    _entrega_complemento = pessoa.entrega_complemento;
                    _entrega_referencia = pessoa.entrega_referencia;
                    _entrega_bairro = pessoa.entrega_bairro;
                    _entrega_codibge = pessoa.entrega_codibge;
                    _entrega_cidade = pessoa.Cidade;
                    _tipo_venda = pessoa.tipo_venda_id;

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// True when BuscaPessoa finds the id with the V flag. An exception shows a message box and
        /// returns false, which sends the order to the unknown-seller branch.
        /// </summary>
        private bool buscaPessoaVendedor(int IdPessoa)
        {
            try
            {

                PreVenda pessoa = bll.BuscaPessoa(IdPessoa, "V");

                if (pessoa != null)
                {

                    return true;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;

        }

        /// <summary>
        /// Reads the pre-sale total on its own connection after AtualizaCabecalho; the result
        /// becomes the payment value and the base of the installments.
        /// </summary>
        private decimal TotalPreVenda(int IdPreVenda)
        {
            decimal TotalPreVenda = 0;
            try
            {

                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    PreVendaDAO preVendaDAO = new PreVendaDAO(conn);
                    TotalPreVenda = preVendaDAO.retornaTotalPreVenda(IdPreVenda);


                }
                conexaoSQL.Close();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: TotalPreVenda " + ex.Message);
                throw ex;
            }

            return TotalPreVenda;
        }

        /// <summary>
        /// Reads the quote total on its own connection after AtualizaOrcamentoCabecalho; errors are
        /// logged and rethrown.
        /// </summary>
        private decimal TotalOrcamento(int IdPreVenda)
        {
            decimal TotalPreVenda = 0;
            try
            {

                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    OrcamentoDAO orcamentoDAO = new OrcamentoDAO(conn);
                    TotalPreVenda = orcamentoDAO.retornaTotalOrcamento(IdPreVenda);


                }
                conexaoSQL.Close();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoPreVendaErro, "criarArquivoConfig : ERRO: TotalPreVenda " + ex.Message);
                throw ex;
            }

            return TotalPreVenda;
        }
        private void button2_Click(object sender, EventArgs e)
        {

        }
    }
}
