/*
 * Imports sales from a POS web service into the local invoicing database, and uploads catalog data
 * (product groups, products, users) to that service. For an import, BuscarVendasAsync or
 * BuscarVendaPorIdAsync fetch the sales. SalvarNota then opens one connection and one transaction.
 * Inside it, SalvarRegistroSaida writes the invoice header and sets IdNota,
 * SalvarRegistroSaidaItem writes the items, processarPagamentosPOS writes payments, card rows and
 * account entries, and acertaEstoque posts stock before the commit. The helpers share the
 * connection, transaction, DAOs and invoice id through instance fields, so they only work inside
 * that sequence. Uploads post groups in batches of five, then products in batches of 25, then
 * users. A static flag drops overlapping runs, and every step is logged to a file and, optionally,
 * to a UI callback.
 */
using BLL;
using DAO;
using DB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using UTEIS;

namespace RenmeRex.Controler
{
    public class RenmeRexController
    {
        /// <summary>
        /// Relative endpoint paths given to RenmeRexClient. The group and product paths serve both
        /// the POST uploads and the GET readbacks that rebuild the group map and the product id
        /// dictionary.
        /// </summary>
        private const string EP_GRUPOS = "/v2/productgroups";
        private const string EP_PRODUTOS = "/v2/products";
        private const string EP_USUARIOS = "/v2/users";
        /// <summary>
        /// Products per POST in EnviarProdutosAsync. For example, 60 products give Ceiling(60 / 25)
        /// = 3 requests carrying 25, 25 and 10 items. Groups use a fixed batch size of 5, written
        /// inline in EnviarGruposAsync.
        /// </summary>
        private const int TAMANHO_LOTE_PRODUTOS = 25;

        /// <summary>
        /// The log file lives in a RenmeRex folder under the application's startup folder.
        /// </summary>
        private static string _logPath = Application.StartupPath + @"\RenmeRex\Log_RenmeRex.txt";

        /// <summary>
        /// Static, so it is shared by every controller instance. While one instance runs a full or
        /// selected upload, a start from any instance logs a message and returns. Both upload
        /// methods clear it in finally, so an exception does not leave it set.
        /// </summary>
        private static bool _executando = false;

        /// <summary>
        /// Optional sink that shows each log line with a background color. It is null with the
        /// parameterless constructor, and Log then writes only to the file.
        /// </summary>
        private readonly Action<string, Color?> _logUi;

        /// <summary>
        /// Connection and transaction opened per sale by SalvarNota or SalvarComanda. The DAOs
        /// below are rebuilt around conn_TRAN on each call, and every helper passes tran into its
        /// writes. All rows of one sale therefore commit or roll back together.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        private POJOS.NfSaidaPagamento rmNfSaidaPagamento;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaDAO rmNfSaidaDAO;
        /// <summary>
        /// Id of the invoice created by SalvarRegistroSaida, the same value as IdNota. It is
        /// cleared to 0 at the start of every import. Cash movements and account entries read it.
        /// </summary>
        private int IdNfsaida;
        private ProdutoDAO rmProdutoDAO;
        private POJOS.MovimentaEstoque rmMovimentaEstoque;
        /// <summary>
        /// Bound to the sale connection; atualizaEstoque posts each stock movement through it with
        /// tran.
        /// </summary>
        private UTEIS.UteisEstoque rmUteisEstoque;
        private AuditoriaDAO rmAuditoriaDAO;
        private VendaCartaoDAO rmVendaCartaoDAO;
        private CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        /// <summary>
        /// Ids of the cash movement written by gravaCaixaMovimento: first in the main database, and
        /// second in the local copy when that copy is enabled. gravaCaixaFormaPagamentos links its
        /// rows to these ids, so it must run after gravaCaixaMovimento.
        /// </summary>
        private int IdCaixaMovimento;
        private int IdCaixaMovimentoOFF;
        private POJOS.CaixaMovimento rmCaixaMovimento;
        private SqlTransaction tran;
        /// <summary>
        /// Invoice being built for the current sale. Every item, payment and card row uses it as
        /// its foreign key, so SalvarRegistroSaida must run before the other writers. It is cleared
        /// to 0 after a commit.
        /// </summary>
        private int IdNota;
        private readonly BLL.RenmeRexBLL bll;
        private BLL.ProdutoBll produtoBll = new BLL.ProdutoBll();
        /// <summary>
        /// Filled by buscaFormaPagamento inside the transaction and then read by
        /// geraContaMovimentacao. The second method depends on the first having just loaded the
        /// matching form.
        /// </summary>
        private POJOS.FormaPagamento rmFormaPagamento = new POJOS.FormaPagamento();
        private BLL.GerenciadorMesaBLL gerenciadorMesaBLL = new BLL.GerenciadorMesaBLL();
        /// <summary>
        /// Menu items collected by AdicionaCardapio. SalvarComanda replaces the list with a new
        /// empty one on each call, so entries never carry over between sales.
        /// </summary>
        private List<POJOS.CardapioItens> ListaCardapioProduto = new List<POJOS.CardapioItens>();
        private string ModeloNotaGerada = "";

        /// <summary>
        /// Without a UI callback, log lines go only to the log file.
        /// </summary>
        public RenmeRexController() { _logUi = null; }

        /// <summary>
        /// Each log line is passed to this callback together with one of the light background
        /// colors defined at the end of the class, or null.
        /// </summary>
        public RenmeRexController(Action<string, Color?> logUi) { _logUi = logUi; }

        /// <summary>
        /// Imports one POS sale as an invoice in a single transaction. The order is fixed: header
        /// first, because it sets IdNota. Then come the items, the payments, stock for the stored
        /// items, status "F" with the header refresh, and finally the commit. Null input or an
        /// already imported sale returns quietly. Any exception rolls back and is shown in a
        /// message box rather than thrown, so a caller looping over sales goes on to the next one.
        /// </summary>
        public void SalvarNota(RenmeRexVenda vendaPOS)
        {
            // Cleared before the null check, so a previous sale's invoice id cannot leak into this
            // call.
            IdNfsaida = 0;
            if (vendaPOS == null) return;

            // The duplicate check uses the POS sale code and status and runs before any connection
            // or transaction is opened. A skipped sale is only logged, with the warning color.
            if (VendaJaImportada(vendaPOS.SalePosCodeID, vendaPOS.SaleStatus))
            {
                Log($"<INFO> Venda {vendaPOS.SalePosCodeID} já importada, pulando.", CorAviso());
                return;
            }

            try
            {
                // A new connection for each sale. The using block closes it when the sale ends,
                // whether after a commit or a rollback.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // The DAOs are rebuilt around the new connection on every call. All of them
                    // must exist before the helpers run, because the helpers reach them through
                    // the fields.
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn_TRAN);
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn_TRAN);
                    rmProdutoDAO = new ProdutoDAO(conn_TRAN);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                    rmVendaCartaoDAO = new VendaCartaoDAO(conn_TRAN);
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn_TRAN);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);

                    // Every write below passes this transaction. A failure at any later step rolls
                    // back the header, items and payments together.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // Header, items and payments run strictly in this order, because items and
                    // payments reference the IdNota created by the header step.
                    if (SalvarRegistroSaida(vendaPOS))
                    {
                        if (SalvarRegistroSaidaItem(vendaPOS.SaleItems))
                        {
                            processarPagamentosPOS(vendaPOS.SalePaymentType);
                        }
                        else { tran.Rollback(); return; }
                    }
                    else
                    {
                        tran.Rollback();
                        MessageBox.Show("Operação cancelada!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The value 10 is passed to every stock movement as
                    // IdOperacaoMovimentaEstoque. If this step reports failure, the whole invoice
                    // is rolled back before it is closed.
                    if (!acertaEstoque(10, IdNota, tran))
                    {
                        tran.Rollback();
                        return;
                    }
                    // The invoice is switched to status "F" only after items, payments and stock
                    // are in place. The header refresh that follows runs in the same transaction.
                    rmNfSaidaDAO.AtualizaStatusNf(IdNota, "F", 0, tran);
                    AtualizaCabecalhoNFSaida(IdNota);

                    tran.Commit();
                    // Cleared after the commit, so the next sale starts with no invoice id.
                    // IdNfsaida is cleared instead at the start of the next call.
                    ModeloNotaGerada = "";
                    IdNota = 0;
                }
            }
            catch (SqlException ex)
            {
                // The null-conditional covers the case where no transaction object exists. The
                // error is shown, not rethrown, and the using block has already closed the
                // connection.
                tran?.Rollback();
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                tran?.Rollback();
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // ==========================================================
        // PASSO 2 — Processa comandas POS como mesas por comanda.
        // ==========================================================
        public void SalvarComanda(RenmeRexVenda vendaPOS)
        {
            // Same transaction flow as SalvarNota, but the header step is SalvarRegistroMesa,
            // which must return a positive value to continue. No stock step runs before the
            // invoice is closed.
            IdNfsaida = 0;
            if (vendaPOS == null) return;

            if (VendaJaImportada(vendaPOS.SalePosCodeID, vendaPOS.SaleStatus))
            {
                Log($"<INFO> Venda {vendaPOS.SalePosCodeID} já importada, pulando.", CorAviso());
                return;
            }

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn_TRAN);
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn_TRAN);
                    rmProdutoDAO = new ProdutoDAO(conn_TRAN);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                    rmVendaCartaoDAO = new VendaCartaoDAO(conn_TRAN);
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn_TRAN);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                    // Fresh list for each sale, so menu items gathered by AdicionaCardapio during
                    // this call are the only ones present.
                    ListaCardapioProduto = new List<CardapioItens>();

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // A result of 0 or less rolls back and shows the cancel message. Nothing is
                    // committed in that case.
                    if (SalvarRegistroMesa(vendaPOS) > 0)
                    {
                        if (SalvarRegistroSaidaItem(vendaPOS.SaleItems))
                        {
                            processarPagamentosPOS(vendaPOS.SalePaymentType);
                        }
                        else { tran.Rollback(); return; }
                    }
                    else
                    {
                        tran.Rollback();
                        MessageBox.Show("Operação cancelada!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // Uses IdNota as the header step left it. Items, payments and status all hang
                    // off that id.
                    rmNfSaidaDAO.AtualizaStatusNf(IdNota, "F", 0, tran);
                    AtualizaCabecalhoNFSaida(IdNota);

                    tran.Commit();
                    ModeloNotaGerada = "";
                    IdNota = 0;
                }
            }
            catch (SqlException ex)
            {
                tran?.Rollback();
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                tran?.Rollback();
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // ==========================================================
        // SalvarRegistroMesa
        // ==========================================================
        private int SalvarRegistroMesa(RenmeRexVenda vendaPos)
        {
            // Starts at 0 and is returned as is. An exception is shown in a message box and also
            // yields 0, which makes SalvarComanda roll back.
            int retorno = 0;
            try
            {
                foreach (RenmeRexVendaItem item in vendaPos.SaleItems)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return retorno;
        }

        /// <summary>
        /// Builds one CardapioItens from the arguments, with empty pizza_mista and vendor 0, and
        /// appends it to ListaCardapioProduto. Errors only show a message box, so the caller cannot
        /// tell that an item was not added.
        /// </summary>
        private void AdicionaCardapio(int IdCardapio, string NomeCardapio, decimal _Quantidade,
            decimal _PrecoVendaCardapio, string _Acompanhamentos, string lugar,
            decimal ComissaoGarcon, decimal ComissaoGuia, string Origem)
        {
            try
            {
                CardapioItens cardapioItem = new CardapioItens();
                cardapioItem.cardapio_id = IdCardapio;
                cardapioItem.nome_cardapio = NomeCardapio;
                cardapioItem.quantidade = _Quantidade;
                cardapioItem.preco_venda = _PrecoVendaCardapio;
                cardapioItem.observacao = _Acompanhamentos;
                cardapioItem.comissao_garcon = ComissaoGarcon;
                cardapioItem.comissao_guia = ComissaoGuia;
                cardapioItem.lugar = lugar;
                cardapioItem.pizza_mista = "";
                cardapioItem.origem = Origem;
                cardapioItem.vendedor_id = 0;
                ListaCardapioProduto.Add(cardapioItem);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // ==========================================================
        // PROCESSAR PAGAMENTOS POS — versão sem reimpressão
        // ==========================================================
        private void processarPagamentosPOS(List<RenmeRexVendaPagamento> pagamentos)
        {
            // Matches each POS payment to a local payment form by name and writes the payment row.
            // It also writes a card sale row for card payments and an account entry when the form
            // requires one. A null or empty list writes nothing.
            if (pagamentos == null || pagamentos.Count == 0) return;

            int IdFormaCandidata = 0;

            // Each payment is handled on its own. One that cannot be matched to a local form is
            // logged and skipped, and the remaining payments are still written.
            foreach (RenmeRexVendaPagamento pagamento in pagamentos)
            {
                string NomeFormaPagamento = pagamento.Name;
                string CodigoTef          = "";
                string ehCartao           = "N";

                // TEF codes: "01" becomes DEB, "02" becomes CRED and "06" becomes PIX. Any other
                // code, or an empty one, leaves CodigoTef empty, and the POS payment name is then
                // looked up unchanged.
                if (!string.IsNullOrEmpty(pagamento.TEFType))
                {
                    if (pagamento.TEFType == "01")
                        CodigoTef = "DEB";
                    else if (pagamento.TEFType == "02")
                        CodigoTef = "CRED";
                    else if (pagamento.TEFType == "06")
                        CodigoTef = "PIX";
                }

                // Reset for each payment, so a form id found for the previous payment is never
                // reused.
                IdFormaCandidata = 0;

                // Card payments try names from most to least specific and stop at the first id
                // other than 0. Example: TEFType "02", TEFBandeira " abcde" and TEFRede "xyzw" try
                // "CARTAO CRED ABC XYZ", then "CARTAO CRED ABC", then "CARTAO CRED XYZ", and
                // finally "CARTAO CRED".
                if (CodigoTef == "CRED" || CodigoTef == "DEB")
                {
                    // The prefix is the first three characters of the trimmed text, upper-cased. A
                    // shorter value is kept whole, so "ab" becomes "AB". Trim is applied again
                    // inside Math.Min so that the length matches the trimmed text.
                    string PrefixoBand = !string.IsNullOrEmpty(pagamento.TEFBandeira)
                        ? pagamento.TEFBandeira.Trim().Substring(0, Math.Min(3, pagamento.TEFBandeira.Trim().Length)).ToUpper()
                        : "";
                    string PrefixoRede = !string.IsNullOrEmpty(pagamento.TEFRede)
                        ? pagamento.TEFRede.Trim().Substring(0, Math.Min(3, pagamento.TEFRede.Trim().Length)).ToUpper()
                        : "";

                    // The combined brand-and-network name is tried only when both prefixes are
                    // present. Otherwise the lookup starts at the single-prefix names.
                    if (!string.IsNullOrEmpty(PrefixoBand) && !string.IsNullOrEmpty(PrefixoRede))
                    {
                        NomeFormaPagamento = "CARTAO " + CodigoTef + " " + PrefixoBand + " " + PrefixoRede;
                        IdFormaCandidata = RetornaIdFormaPagamento(NomeFormaPagamento);
                    }

                    if (IdFormaCandidata == 0 && !string.IsNullOrEmpty(PrefixoBand))
                    {
                        NomeFormaPagamento = "CARTAO " + CodigoTef + " " + PrefixoBand;
                        IdFormaCandidata = RetornaIdFormaPagamento(NomeFormaPagamento);
                    }

                    if (IdFormaCandidata == 0 && !string.IsNullOrEmpty(PrefixoRede))
                    {
                        NomeFormaPagamento = "CARTAO " + CodigoTef + " " + PrefixoRede;
                        IdFormaCandidata = RetornaIdFormaPagamento(NomeFormaPagamento);
                    }

                    if (IdFormaCandidata == 0)
                    {
                        NomeFormaPagamento = "CARTAO " + CodigoTef;
                        IdFormaCandidata = RetornaIdFormaPagamento(NomeFormaPagamento);
                    }

                    // The payment is flagged as a card even when no form matched. The unmatched
                    // check below then skips it before any row is written.
                    ehCartao = "S";
                }
                else if (CodigoTef == "PIX")
                {
                    // PIX always looks up the form named exactly "PIX" and ignores the POS payment
                    // name.
                    NomeFormaPagamento = "PIX";
                    IdFormaCandidata   = RetornaIdFormaPagamento(NomeFormaPagamento);
                }
                else
                {
                    // Payments without a recognised TEF code, such as cash, are looked up by the
                    // POS name exactly as received.
                    IdFormaCandidata = RetornaIdFormaPagamento(NomeFormaPagamento);
                }

                // An unmatched form is written to the log file. The payment is skipped without
                // rolling back the sale, so the invoice can be committed with fewer payment rows
                // than the POS sent.
                if (IdFormaCandidata == 0)
                {
                    UTEIS.UteisForms.ArquivoLog(_logPath,
                        "processarPagamentosPOS — forma não encontrada: " + NomeFormaPagamento);
                    continue;
                }

                // Parsed with the invariant culture, so a dot is the decimal separator. Text that
                // cannot be parsed becomes 0, and a zero-value payment row is still written.
                decimal ValorPago = decimal.TryParse(pagamento.PaidAmount,
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out var vp)
                    ? vp : 0;

                // The payment row always records zero change. The card flag is "S" only for credit
                // and debit.
                gravaNfSaidaPagamentos(IdFormaCandidata, ValorPago, ehCartao, 0);

                if (ehCartao == "S")
                {
                    // Looks up the card brand by the raw TEFBandeira text on a separate
                    // connection. When no brand is found, the card detail row is not written, but
                    // the payment row above remains in the transaction.
                    BandeiraCartao bandeira_cartao = RetornaIdBandeiraPorNome(pagamento.TEFBandeira);
                    if (bandeira_cartao != null)
                    {
                        int IdBandeiraCartao  = bandeira_cartao.bandeira_cartao_id;
                        string Nsu            = pagamento.TEFNSUSitef;
                        // The due date is the server date plus the brand's receiving term in days.
                        // For example, a term of 30 puts it 30 days after the server's current
                        // date.
                        DateTime Vencimento   = UTEIS.UteisForms.DataServidor()
                            .AddDays(Convert.ToDouble(bandeira_cartao.prazo_recebimento));
                        decimal ValorVenda    = ValorPago;
                        // Example: 300.00 paid in "3" installments gives 100.00 per installment.
                        // An empty or non-numeric count gives 0, and the full amount is then
                        // recorded as the installment value.
                        int Parcelas          = int.TryParse(pagamento.TEFParcelas, out var qtdParcelas)
                            ? qtdParcelas : 0;
                        decimal ValorParcela  = Parcelas > 0
                            ? ValorVenda / Parcelas
                            : ValorVenda;
                        // The card row stores the matched payment form id in IdFormaPagamento; the
                        // brand id goes in its own field.
                        int IdCartao          = IdFormaCandidata;
                        gravaVendaCartao(IdBandeiraCartao, Nsu, Vencimento,
                            ValorParcela, ValorVenda, IdCartao);
                    }
                }

                NfSaida rmNotaBll = new BLL.NfSaidaBll().LocalizarRegistro(IdNfsaida.ToString());

                // buscaFormaPagamento creates the account entry when the form calls for one. It
                // returns false only when it caught an exception.
                if (!buscaFormaPagamento(IdNfsaida, IdFormaCandidata, ValorPago))
                {
                    bool ativar_log = POJOS.ConfiguracaoSistema.ativar_log == "S";
                    this.tran.Rollback();
                }
            }
        }

        /// <summary>
        /// Builds a cash movement of type 0 linked to IdNfsaida, with model "01", the company
        /// series and the given number, and inserts it in the sale transaction. Its new id is kept
        /// in IdCaixaMovimento. The row is flagged synchronized only when the connection type is 1.
        /// </summary>
        private void gravaCaixaMovimento(decimal valor, int numeroNota)
        {
            CaixaMovimento rmCaixaMovimento = new CaixaMovimento();
            rmCaixaMovimento.IdCaixaTurnos = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador    = POJOS.ConfigFrenteCaixa.IdOperadorTurno;
            rmCaixaMovimento.IdSupervisor  = POJOS.ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdFormaPagamento = 0;
            rmCaixaMovimento.Valor       = valor;
            rmCaixaMovimento.Observacao  = "";
            rmCaixaMovimento.Tipo        = 0;
            rmCaixaMovimento.IdNfSaida   = IdNfsaida;
            rmCaixaMovimento.modelo      = "01";
            rmCaixaMovimento.serie       = UTEIS.UteisEmpresa.Serie;
            rmCaixaMovimento.numero_nota = numeroNota;
            rmCaixaMovimento.sincronizado = POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 ? "S" : "N";
            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
            IdCaixaMovimento = rmCaixaMovimento.IdCaixaMovimento;

            // When the local DB copy is enabled and the connection type is 1, the same movement is
            // also written to the local store.
            if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S" &&
                POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                UTEIS.UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);
                // Read after the local write, so it holds whatever id the local store put on the
                // same object. gravaCaixaFormaPagamentos uses this id for its local copy.
                IdCaixaMovimentoOFF = rmCaixaMovimento.IdCaixaMovimento;
            }
        }

        /// <summary>
        /// Finds a card brand by name on its own connection, outside the sale transaction. Any
        /// exception is discarded and null is returned, which the caller treats as "no brand": the
        /// card detail row is then skipped.
        /// </summary>
        private POJOS.BandeiraCartao RetornaIdBandeiraPorNome(string nome_bandeira)
        {
            POJOS.BandeiraCartao bandeira_cartao = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    DAO.BandeiraCartaoDAO rmBandeiraCartaoDAO =
                        new DAO.BandeiraCartaoDAO(conn);
                    bandeira_cartao =
                        rmBandeiraCartaoDAO.LocalizarBandeiraPorNome(nome_bandeira);
                }
            }
            catch (Exception ex) { ex = null; }
            return bandeira_cartao;
        }

        // ==========================================================
        // buscaFormaPagamento
        // ==========================================================
        private bool buscaFormaPagamento(int IdNfsaida, int IdFormaPagamento, decimal valor)
        {
            // Loads the form inside the sale transaction into the shared rmFormaPagamento field,
            // which geraContaMovimentacao reads next. An entry is created only for forms with
            // destino "1" and cartao "N", so card forms get no entry here. Returns false only
            // after an exception; a missing form returns true with nothing written.
            try
            {
                rmFormaPagamento = rmFormaPagamentoDAO
                    .LocalizarRegistro(IdFormaPagamento, tran);

                if (rmFormaPagamento != null &&
                    rmFormaPagamento.destino == "1" &&
                    rmFormaPagamento.cartao == "N")
                {
                    geraContaMovimentacao(IdNfsaida, UTEIS.UteisForms.DataServidor(), valor, IdFormaPagamento);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a credit entry for Valor using the account plan, bank account and revenue center
        /// of the form just loaded by buscaFormaPagamento, so it must run after that lookup. When
        /// lancar_conta_corrente_fechamento_venda is "S" the entry is always inserted. Otherwise it
        /// is inserted for every form except id 1. Exceptions are shown and rethrown to
        /// buscaFormaPagamento.
        /// </summary>
        private void geraContaMovimentacao(int IdNfsaida, DateTime Data, decimal Valor, int IdFormaPagamento)
        {
            decimal TaxaCartao = 0;
            try
            {
                if (rmFormaPagamento != null)
                {
                    if (IdFormaPagamento == 1 && TaxaCartao > 0)
                        Valor = Valor - TaxaCartao;

                    ContaMovimentacao rmConta = new ContaMovimentacao();
                    rmConta.plano_conta_id = rmFormaPagamento.plano_conta_venda_id;
                    rmConta.conta_bancaria_id = rmFormaPagamento.conta_bancaria_venda_Id;
                    rmConta.pagamento_id = 0;
                    rmConta.centro_receita_id = rmFormaPagamento.centro_receita_venda_id;
                    rmConta.centro_custo_id = 0;
                    rmConta.data_lancamento = Data;
                    rmConta.valor_debito = 0;
                    rmConta.valor_credito = Valor;
                    // The observation text carries the invoice id, e.g. "Venda POS - NfSaidaId:
                    // 812", so the entry can be traced back to its sale.
                    rmConta.observacao = string.Format("Venda POS - NfSaidaId: {0}", IdNfsaida);
                    rmConta.historico_id = 2;
                    rmConta.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmConta.conta_pagar_receber_id = 0;
                    rmConta.nf_entrada_id = 0;
                    rmConta.nf_saida_id = IdNfsaida;
                    rmConta.data_competencia = Data;
                    rmConta.conta_movimentacao_transferencia_id = 0;
                    rmConta.empresa_id = UteisEmpresa.IdEmpresa;
                    rmConta.forma_pagamento_id = IdFormaPagamento;

                    // Both branches insert the same entry. The setting only decides whether form
                    // id 1 is included.
                    if (ConfiguracaoSistema.lancar_conta_corrente_fechamento_venda == "S")
                        rmContaMovimentacaoDAO.InserirRegistro(rmConta, tran);
                    else if (IdFormaPagamento != 1)
                        rmContaMovimentacaoDAO.InserirRegistro(rmConta, tran);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the percentage of the brand found by name. It returns 0 when the brand is
        /// missing or the lookup fails, and a failure is also shown in a message box. It uses its
        /// own connection outside any transaction.
        /// </summary>
        private decimal retornaJurosBandeira(string Bandeira)
        {
            POJOS.BandeiraCartao rmBandeira = new POJOS.BandeiraCartao();
            decimal Taxa = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    DAO.BandeiraCartaoDAO rmBandeiraCartaoDAO =
                        new DAO.BandeiraCartaoDAO(conn);
                    rmBandeira = rmBandeiraCartaoDAO.LocalizarBandeiraPorNome(Bandeira);
                    if (rmBandeira != null) Taxa = rmBandeira.percentual;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return Taxa;
        }

        /// <summary>
        /// Writes one cash payment row linked to IdCaixaMovimento and IdNota, so
        /// gravaCaixaMovimento must run first. With the local copy enabled and connection type 1,
        /// the same object is re-pointed to IdCaixaMovimentoOFF and written to the local store. By
        /// then the main-database row has already been inserted with the original id.
        /// </summary>
        private void gravaCaixaFormaPagamentos(int IdFormaPagamento, decimal Valor)
        {
            CaixaFormaPagamentos rmFormaPagamentos = new CaixaFormaPagamentos();
            rmFormaPagamentos.IdCaixaMovimento  = IdCaixaMovimento;
            rmFormaPagamentos.IdFormaPagamento  = IdFormaPagamento;
            rmFormaPagamentos.IdNfSaida         = IdNota;
            rmFormaPagamentos.Valor             = Valor;
            rmFormaPagamentos.IdCaixaTurnos     = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
            rmFormaPagamentos.Sincronizado      =
                POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 ? "S" : "N";
            rmCaixaFormaPagamentosDAO.InserirRegistro(rmFormaPagamentos, tran);

            if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S" &&
                POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmFormaPagamentos.IdCaixaMovimento = IdCaixaMovimentoOFF;
                UTEIS.UteisNFCe.gravaCaixaFormasPagamentos_localDb(rmFormaPagamentos);
            }
        }

        /// <summary>
        /// Delegates the duplicate check to a RenmeRexBLL created for each call with the log path.
        /// </summary>
        private bool VendaJaImportada(string salePosCodeId, string saleStatus)
        {
            return new BLL.RenmeRexBLL(_logPath).VendaJaImportada(salePosCodeId, saleStatus);
        }

        /// <summary>
        /// Looks up a payment form id by name on a separate connection, outside the sale
        /// transaction. The caller treats 0 as "not found". Exceptions pass straight through and
        /// end up in SalvarNota's catch, which rolls back the sale.
        /// </summary>
        private int RetornaIdFormaPagamento(string nomeForma)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    FormaPagamentoDAO dao = new FormaPagamentoDAO(conn);
                    return dao.LocalizarIdPorNomeForma(nomeForma);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads an invoice by id on its own connection, outside any sale transaction. Exceptions
        /// are rethrown to the caller.
        /// </summary>
        public POJOS.NfSaida LocalizarNota(int Id)
        {
            NfSaida rmNota = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    rmNota = dao.LocalizarRegistro(Id);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rmNota;
        }

        /// <summary>
        /// Refreshes the header of the given invoice inside the current sale transaction. It zeroes
        /// typed-in discount, freight, expenses and FCP, and stamps the server time and the
        /// operator. It passes 13 and 1 along with the DAO bound to the sale connection. Errors are
        /// written to the error log and rethrown, so SalvarNota rolls back.
        /// </summary>
        public void AtualizaCabecalhoNFSaida(int idNotaAtual)
        {
            BLL.NfSaidaBll nfSaidaBll = new BLL.NfSaidaBll();
            try
            {
                NfSaida rmNotaAux = new NfSaida();
                rmNotaAux.valor_desconto_digitado  = 0;
                rmNotaAux.valor_frete_digitado     = 0;
                rmNotaAux.valor_despesas_digitado  = 0;
                rmNotaAux.valor_fcp                = 0;
                rmNotaAux.data_ultima_alteracao    = UTEIS.UteisForms.DataServidor();
                rmNotaAux.usuario_cadastro_id      = POJOS.ConfigFrenteCaixa.IdOperador;
                rmNotaAux.nf_saida_id              = idNotaAtual;
                rmNotaAux.observacao               = "";
                nfSaidaBll.AtualizaCabecalho(idNotaAtual, "", POJOS.ConfigRetaguarda.IdLogin,
                    13, 1, rmNfSaidaDAO, rmNotaAux, tran);
                nfSaidaBll.RetornaTotaisNfSaida(idNotaAtual);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogErros("POSController", "atualizaCabecalho ", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reads the invoice items through a separate connection with no transaction. For each item
        /// whose consolida_estoque is "N", it posts a stock movement with the given operation.
        /// SalvarRegistroSaidaItem stores "N" on every item, so every imported item is moved.
        /// Returns true, or throws, in which case the caller rolls back.
        /// </summary>
        private bool acertaEstoque(int Operacao, int IdNfSaida, SqlTransaction Tran)
        {
            bool Retorno = true;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(conn);
                    foreach (NfSaidaItens rmNfSaidaItens in
                        rmNfSaidaItensDAO.TodosRegistros(IdNfSaida, (SqlTransaction)null))
                    {
                        if (rmNfSaidaItens.consolida_estoque != "N") continue;
                        // The reversal id stays 0 on this path, and the quantity and previous
                        // quantity are copied straight from the stored item.
                        int IdOperacaoEstorno = 0;
                        int IdProduto         = rmNfSaidaItens.produto_id;
                        int IdLocalEstoque    = rmNfSaidaItens.local_estoque_id;
                        decimal Quantidade    = rmNfSaidaItens.quantidade;
                        decimal Precovenda    = rmNfSaidaItens.preco_venda;
                        decimal QtdAnterior   = rmNfSaidaItens.quantidade_anterior;
                        string Cfop           = rmNfSaidaItens.cfop;
                        // History text joins the terminal and invoice ids. For example, terminal 3
                        // and invoice 812 give "Venda pela POS: 3 - NFE : 812".
                        string Historico      = "Venda pela POS: " +
                            POJOS.ConfigFrenteCaixa.IdTerminal.ToString() +
                            " - NFE : " + IdNfSaida.ToString();
                        int IdNfItens         = rmNfSaidaItens.nf_saida_itens_id;
                        decimal PrecoCusto    = rmNfSaidaItens.valor_custo;
                        atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, Precovenda,
                            Historico, IdNfItens, QtdAnterior, Operacao, IdOperacaoEstorno,
                            Cfop, PrecoCusto, IdNfSaida);
                    }
                }
            }
            catch (Exception ex) { Retorno = false; throw ex; }
            return Retorno;
        }

        /// <summary>
        /// Fills one MovimentaEstoque with the company, stock location, product, operation,
        /// quantity, cost, history, item and invoice ids, and the server time. It then posts it
        /// through UteisEstoque inside the sale transaction. The instance stays in the
        /// rmMovimentaEstoque field, and exceptions are rethrown.
        /// </summary>
        private void atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade,
            decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior,
            int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto, int _IdNota)
        {
            try
            {
                rmMovimentaEstoque = new MovimentaEstoque();
                rmMovimentaEstoque.IdEmpresa                 = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque            = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto                 = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade                = Quantidade;
                rmMovimentaEstoque.PrecoCusto                = PrecoCusto;
                rmMovimentaEstoque.Historico                 = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro         = POJOS.ConfigFrenteCaixa.IdOperador;
                rmMovimentaEstoque.IdNfItens                 = IdNfItens;
                rmMovimentaEstoque.nf_saida_id               = _IdNota;
                rmMovimentaEstoque.QuantidadeAnterior        = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno         = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP                      = Cfop;
                rmMovimentaEstoque.data_movimento            = UTEIS.UteisForms.DataServidor();
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes the invoice header and sets IdNota and IdNfsaida to its new id, so it must be the
        /// first write of a sale. It returns true or throws. A throw reaches SalvarNota, which
        /// rolls back.
        /// </summary>
        private bool SalvarRegistroSaida(POJOS.RenmeRexVenda vendaPOS)
        {
            bool Retorno = true;
            int IdUsuario = 0, pessoa = 0, IdNaturezaOperacao = 13,
                Modelo = 0, Numero_Nota = 0;
            string cpf_cnpj = "", Modelo_Nota = "", chave = "", CFOP = "",
                   TipFrete = "9", Recibo = "", Protocolo = "", xml_retorno = "",
                   xml_cancelamento = "";

            IdNota = 0;

            // A local instance used only to resolve the terminal from the sale's serial number. It
            // hides the readonly bll field for the rest of this method.
            BLL.RenmeRexBLL bll = new BLL.RenmeRexBLL(_logPath);

            NfSaida rmNota = new NfSaida();
            try
            {
                IdUsuario = 0;
                // IdUsuarioLocal was filled by BuscarVendasAsync with the person id matched from
                // the sale's user name, or 0 when none matched. It becomes the seller on the
                // invoice.
                IdUsuario = Convert.ToInt32(vendaPOS.IdUsuarioLocal);
                rmNota.modelo_importado      = "";
                rmNota.lista_notas_importada = "";
                rmNota.orcamento_id          = 0;
                rmNota.pre_venda_id          = 0;
                rmNota.vendedor_id           = IdUsuario;
                rmNota.pessoa_id             = pessoa;
                IdNaturezaOperacao           = 13;
                rmNota.natureza_operacao_id  = IdNaturezaOperacao;
                // The company's configured starting number. It is used below only when the number
                // sequence is still at 1.
                int Num_Select               = UTEIS.UteisEmpresa.NumeroInicial;
                string Serie                 = UteisEmpresa.Serie;
                rmNota.serie                 = Serie;
                rmNota.subserie              = "";
                string Data_Select           = "";
                string Chave_Nfe             = "";

                DateTime? _Data_Saida;
                DateTime? _Data_Emissao;

                _Data_Saida   = null;
                _Data_Emissao = null;

                // With Data_Select empty, the invoice uses model "01", the next number from the
                // DAO inside the transaction, and the server time for both exit and issue dates.
                if (Data_Select == "")
                {
                    Modelo_Nota  = "01";
                    Numero_Nota  = rmNfSaidaDAO.retornaNumeroNota(
                        UTEIS.UteisEmpresa.IdEmpresa, rmNota.serie, rmNota.subserie, Modelo_Nota, tran);
                    // Example: if retornaNumeroNota returns 1 and NumeroInicial is 500, this
                    // invoice gets number 500. Any returned value other than 1 is used as is, and
                    // so is 1 when NumeroInicial is not larger.
                    if (Numero_Nota == 1 && Num_Select > Numero_Nota) Numero_Nota = Num_Select;
                    _Data_Saida   = UTEIS.UteisForms.DataServidor();
                    _Data_Emissao = UTEIS.UteisForms.DataServidor();
                }
                else
                {
                    Modelo_Nota          = "";
                    _Data_Saida    = UTEIS.UteisForms.DataServidor();
                    _Data_Emissao  = UTEIS.UteisForms.DataServidor();
                    rmNota.chavenfe = "";
                }

                rmNota.modelo                   = Modelo_Nota;
                rmNota.numero_nota              = Numero_Nota;
                rmNota.data_saida               = _Data_Saida;
                rmNota.data_emissao             = _Data_Emissao;
                rmNota.observacao               = "";
                rmNota.chavenfe                 = "";
                rmNota.base_icms                = 0;
                rmNota.base_pis                 = 0;
                rmNota.base_cofins              = 0;
                rmNota.valor_icms               = 0;
                rmNota.valor_icms_st            = 0;
                rmNota.valor_cofins             = 0;
                rmNota.valor_pis                = 0;
                rmNota.valor_iss                = 0;
                rmNota.valor_frete              = 0;
                rmNota.valor_despesas           = 0;
                rmNota.valor_ipi                = 0;
                rmNota.valor_seguro             = 0;
                rmNota.valor_desconto           = 0;
                rmNota.valor_produtos           = 0;
                rmNota.valor_nf                 = 0;
                rmNota.valor_diferenca          = 0;
                rmNota.ipi_naoincluso_baseicms      = "N";
                rmNota.frete_naoincluso_baseicms    = "N";
                rmNota.despesa_naoincluso_baseicms  = "N";
                rmNota.seguro_naoincluso_baseicms   = "N";
                rmNota.status_sefaz             = 1;
                rmNota.recibo_sefaz             = Recibo;
                rmNota.protocolo_sefaz          = Protocolo;
                rmNota.tpEmis                   = POJOS.ConfiguracaoSistema.TipoEmissaoNFe;
                rmNota.finNFe                   = "1";
                rmNota.indFinal                 = "1";
                rmNota.dhCont                   = "";
                rmNota.xJust                    = "";
                rmNota.indPres                  = "";
                rmNota.nf_importada             = "N";
                // Created with status "A". SalvarNota and SalvarComanda switch it to "F" after the
                // items and payments are written.
                rmNota.status_nf_saida          = "A";
                rmNota.usuario_cadastro_id      = POJOS.ConfigRetaguarda.IdUsuario;
                rmNota.empresa_id               = UTEIS.UteisEmpresa.IdEmpresa;
                rmNota.valor_desconto_digitado  = 0;
                rmNota.valor_seguro_digitado    = 0;
                rmNota.valor_frete_digitado     = 0;
                rmNota.valor_despesas_digitado  = 0;
                rmNota.FCPUFDest                = 0;
                rmNota.ICMSUFDest               = 0;
                rmNota.ICMSUFRemet              = 0;

                // Resolve TerminalId pelo SerialNumber do RenmeRexVenda
                rmNota.terminal_id = bll.ResolverIdTerminalPorSerial(vendaPOS.SerialNumber);

                rmNota.cpfcnpj          = "";
                TipFrete                = "9";
                rmNota.tipo_frete       = TipFrete;
                rmNota.nome_pessoa      = "";
                rmNota.xml_cancelamento = xml_cancelamento;
                rmNota.xml_retorno      = xml_retorno;
                rmNota.xml_envio        = "";

                // The insert fills nf_saida_id on rmNota. That id becomes IdNota and IdNfsaida for
                // every later writer in this sale.
                rmNfSaidaDAO.InserirRegistro(rmNota, tran);
                IdNota    = rmNota.nf_saida_id;
                IdNfsaida = IdNota;

                // Grava GUID da POS na nota fiscal
                rmNfSaidaDAO.GravarGuidPOS(IdNota, vendaPOS.SalePosCodeID, tran);

                Retorno = true;
            }
            catch (Exception ex) { Retorno = false; throw ex; }
            return Retorno;
        }

        /// <summary>
        /// Writes one invoice item per POS item, numbered from 1 in list order. ICMS, PIS/COFINS
        /// and IBS/CBS values are derived from the local product's tax setup. POS numbers are
        /// parsed with the invariant culture and rounded to four places. A null string counts as 0,
        /// while non-numeric text throws. Any exception propagates, so the whole sale rolls back.
        /// </summary>
        private bool SalvarRegistroSaidaItem(List<POJOS.RenmeRexVendaItem> vendaItens)
        {
            bool Retorno        = true;
            string Cfop         = "";
            NfSaidaItens rmNotaItens = new NfSaidaItens();
            decimal PercCofins      = 0;
            decimal PercPis         = 0;
            int ProductId           = 0;
            decimal Quantidade      = 0;
            decimal Desconto        = 0;
            decimal Total           = 0;

            try
            {
                // Open only for the duration of the loop. The inserts themselves go through the
                // DAO bound to the sale connection and transaction.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    int numero_Item = 1;
                    foreach (RenmeRexVendaItem item in vendaItens)
                    {
                        // InternalCode must hold the numeric local product id. A non-numeric code
                        // throws here and aborts the sale.
                        ProductId   = Convert.ToInt32(item.InternalCode);
                        decimal VPrecoVenda = Math.Round(
                            decimal.Parse(item.UnitPrice ?? "0",
                                System.Globalization.CultureInfo.InvariantCulture), 4);
                        Quantidade  = Math.Round(
                            decimal.Parse(item.Quantity ?? "0",
                                System.Globalization.CultureInfo.InvariantCulture), 4);
                        Desconto    = Math.Round(
                            decimal.Parse(item.Discount ?? "0",
                                System.Globalization.CultureInfo.InvariantCulture), 4);
                        Total       = Math.Round(
                            decimal.Parse(item.AmntTotal ?? "0",
                                System.Globalization.CultureInfo.InvariantCulture), 4);

                        // The local product record supplies the unit price, tax setup, CST, CFOP
                        // and costs. From the POS item, the line keeps only quantity, discount and
                        // total.
                        Produto rmProduto = UTEIS.UteisForms.LocalizaDadosProduto(ProductId);

                        string CST = UTEIS.UteisForms.LocalizaCST_ICMS(
                            rmProduto.ProdutoCusto.aliquota_ecf_id);

                        // PIS and COFINS rates come from the system configuration for
                        // tipo_piscofins_id 1 or 5; every other type gets 0. A later check clears
                        // these values again for every type other than 1.
                        if (rmProduto.ProdutoCusto.tipo_piscofins_id == 1 ||
                            rmProduto.ProdutoCusto.tipo_piscofins_id == 5)
                        {
                            PercCofins = POJOS.ConfiguracaoSistema.AliquotaCofins;
                            PercPis    = POJOS.ConfiguracaoSistema.AliquotaPis;
                        }
                        else
                        {
                            PercCofins = 0;
                            PercPis    = 0;
                        }

                        rmNotaItens = new NfSaidaItens();
                        decimal VValorPis      = 0;
                        decimal VValorCofins   = 0;
                        decimal VValorIcms     = 0;

                        // Preenche o cst_pis_cofins correto em rmNotaItens após LocalizaDadosProduto
                        rmNotaItens.tipo_pis_cofins_id       = rmProduto.ProdutoCusto.tipo_piscofins_id;
                        rmNotaItens.cst_pis_cofins           = rmProduto.ProdutoCusto.cst_pis_cofins_saida;
                        rmNotaItens.cod_natureza_receita     = rmProduto.ProdutoCusto.cod_natureza_receita;

                        rmNotaItens.orig_N11                 = "0";
                        decimal VPercentualIcms = produtoBll.CarregaAliquotaIcms(
                            rmProduto.ProdutoCusto.aliquota_ecf_id);
                        // Model "55" in either the front-desk configuration or the pre-sale module
                        // selects the NFe CFOP lookup. Otherwise the other CFOP lookup is used.
                        if (POJOS.ConfigFrenteCaixa.ModeloNota == "55" ||
                            UteisPreVendaOrcamento.Modelo == "55")
                            Cfop = UTEIS.UteisForms.LocalizaCfopNFe(
                                rmProduto.ProdutoCusto.aliquota_ecf_id);
                        else
                            Cfop = UTEIS.UteisForms.LocalizaCfop(
                                rmProduto.ProdutoCusto.aliquota_ecf_id);

                        rmNotaItens.gerou_nota = "N";
                        rmNotaItens.cfop    = Cfop;
                        rmNotaItens.cst     = CST;
                        rmNotaItens.aliquota_icms_debito = VPercentualIcms;
                        rmNotaItens.base_cofins          = 0;
                        rmNotaItens.base_calc_icms       = 0;
                        rmNotaItens.base_pis             = 0;
                        rmNotaItens.nf_saida_id          = IdNota;
                        rmNotaItens.produto_id           = ProductId;
                        rmNotaItens.unidademedida_id     = rmProduto.unidade_medida_id;
                        rmNotaItens.quantidade           = Quantidade;
                        rmNotaItens.preco_venda          = rmProduto.ProdutoCusto.preco_venda; 
                        rmNotaItens.preco_venda_padrao   = rmProduto.ProdutoCusto.preco_venda;
                        rmNotaItens.valor_frete          = 0;
                        rmNotaItens.valor_ipi            = 0;
                        rmNotaItens.valor_seguro         = 0;
                        rmNotaItens.valor_iss            = 0;
                        rmNotaItens.valor_icms_st        = 0;
                        rmNotaItens.valor_simples_nacional = 0;
                        rmNotaItens.percentual_frete     = 0;
                        rmNotaItens.percentual_ipi       = 0;
                        rmNotaItens.percentual_seguro    = 0;
                        rmNotaItens.percentual_desconto  = 0;
                        rmNotaItens.valor_desconto       = Desconto; 
                        rmNotaItens.percentual_despesas  = 0;
                        rmNotaItens.valor_despesas       = 0;
                        rmNotaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;

                        // The ICMS base is total minus discount, cut by the product's reduction
                        // percent, which also forces CST "020". Example: total 100, discount 10
                        // and reduction 40 give a base of 90 - 36 = 54. With a zero ICMS rate,
                        // base and value stay 0.
                        if (VPercentualIcms > 0)
                        {
                            rmNotaItens.base_calc_icms   = Total - Desconto;
                            if (rmNotaItens.reducao_base_caulculo > 0)
                            {
                                rmNotaItens.cst = "020";
                                rmNotaItens.base_calc_icms =
                                    rmNotaItens.base_calc_icms -
                                    (rmNotaItens.base_calc_icms *
                                     rmNotaItens.reducao_base_caulculo / 100);
                            }
                            VValorIcms = UTEIS.UteisForms.calculaValor(
                                rmNotaItens.base_calc_icms, VPercentualIcms);
                        }
                        rmNotaItens.valor_icms = VValorIcms;

                        // PIS and COFINS use the same total-minus-discount base, with no
                        // reduction, and only when their rate is positive.
                        if (PercCofins > 0)
                        {
                            rmNotaItens.base_cofins = Total - Desconto;
                            VValorCofins = UTEIS.UteisForms.calculaValor(
                                rmNotaItens.base_cofins, PercCofins);
                        }
                        if (PercPis > 0)
                        {
                            rmNotaItens.base_pis = Total - Desconto;
                            VValorPis = UTEIS.UteisForms.calculaValor(
                                rmNotaItens.base_pis, PercPis);
                        }

                        rmNotaItens.percentual_mva             = 0;
                        rmNotaItens.aliquota_icms_st_credito   = 0;
                        rmNotaItens.aliquota_icms_st_debito    = 0;
                        rmNotaItens.aliquota_iss               = 0;
                        rmNotaItens.aliquota_simples_nacional  = 0;
                        rmNotaItens.base_calc_icms_st          = 0;
                        rmNotaItens.aliquota_pis               = PercPis;
                        rmNotaItens.valor_pis                  = VValorPis;
                        rmNotaItens.aliquota_cofins            = PercCofins;
                        rmNotaItens.valor_cofins               = VValorCofins;
                        rmNotaItens.tipo_pis_cofins_id         = rmProduto.ProdutoCusto.tipo_piscofins_id;
                        rmNotaItens.cst_pis_cofins             = rmProduto.ProdutoCusto.cst_pis_cofins_saida;
                        rmNotaItens.cod_natureza_receita       = "";
                        rmNotaItens.local_estoque_id           = POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida;
                        rmNotaItens.data_validade              = null;
                        // "N" marks the item for acertaEstoque, which posts a stock movement only
                        // for items carrying this value.
                        rmNotaItens.consolida_estoque          = "N";
                        rmNotaItens.quantidade_anterior        = 0;
                        // The total is rounded to 2 places here, although it was parsed with 4.
                        // This rounded value also feeds the IBS/CBS base below.
                        rmNotaItens.valor_total                = decimal.Round(Total, 2);
                        rmNotaItens.tipo_ipi_id                = rmProduto.tipo_ipi_id;
                        rmNotaItens.enquadramento_ipi          = rmProduto.enquadramento_ipi;
                        // CRT "1", or CST 060, 040 or 041, clears the ICMS base, rate and value
                        // even when they were computed above. The test reads the product's CST,
                        // not the "020" set for a reduced base.
                        if (POJOS.ConfigFrenteCaixa.CRT == "1" || CST == "060" ||
                            CST == "040"                        || CST == "041")
                        {
                            rmNotaItens.valor_icms = 0;
                            rmNotaItens.base_calc_icms = 0;
                            rmNotaItens.aliquota_icms_debito = 0;
                        }
                        // Only tipo_piscofins_id 1 keeps PIS/COFINS bases and values. Type 5 loses
                        // them here, although it kept its rates above.
                        if (rmProduto.ProdutoCusto.tipo_piscofins_id != 1)
                        {
                            rmNotaItens.base_cofins  = 0;
                            rmNotaItens.base_pis     = 0;
                            rmNotaItens.valor_cofins = 0;
                            rmNotaItens.valor_pis    = 0;
                        }
                        rmNotaItens.valor_custo           = rmProduto.ProdutoCusto.custo_liquido;
                        rmNotaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                        rmNotaItens.custo_final            = rmProduto.ProdutoCusto.custo_final;

                        decimal CustoFinal = 0;
                        // With margin type "1", the stored final cost is used. Otherwise it is
                        // recalculated from the net unit price: price, minus discount per unit,
                        // plus expenses per unit. Example: price 10, discount 2 and quantity 4
                        // give 10 - 0.5 + 0 = 9.5. This branch divides by quantity, so the
                        // quantity must be nonzero. A result of 0 falls back to custo_liquido.
                        if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "1")
                            CustoFinal = rmProduto.ProdutoCusto.custo_final;
                        else
                            CustoFinal = UTEIS.UteisForms.CalculaCustoFinalnaVenda(
                                rmNotaItens.produto_id,
                                rmNotaItens.preco_venda -
                                    (rmNotaItens.valor_desconto / rmNotaItens.quantidade) +
                                    (rmNotaItens.valor_despesas / rmNotaItens.quantidade),
                                rmNotaItens.aliquota_pis,
                                rmNotaItens.aliquota_cofins,
                                rmNotaItens.aliquota_icms_debito,
                                rmNotaItens.valor_custo,
                                rmNotaItens.reducao_base_caulculo);

                        if (CustoFinal == 0)
                            rmNotaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                        else
                            rmNotaItens.custo_final = CustoFinal;

                        rmNotaItens.numero_item = numero_Item;

                        // ===================================================================
                        // CAMPOS DA REFORMA TRIBUTÁRIA (IBS/CBS)
                        // ===================================================================
                        rmNotaItens.tipo_credito_pis_cofins = "";
                        rmNotaItens.natureza_base_calculo_pis_cofins = "";
                        rmNotaItens.cst_ibs_cbs = rmProduto.ProdutoCusto.cst_codigo;
                        rmNotaItens.cclasstrib_codigo = rmProduto.ProdutoCusto.cclasstrib_codigo;
                        rmNotaItens.ibs_reducao_aliquota = rmProduto.ProdutoCusto.ibs_reducao_aliquota;
                        rmNotaItens.cbs_reducao_aliquota = rmProduto.ProdutoCusto.cbs_reducao_aliquota;

                        // The IBS/CBS base is built from the rounded total, the expenses and the
                        // discount, with every other argument 0.
                        decimal base_calculo_composta = UTEIS.UteisReformaTributaria.CalcularBaseCalculo(
                            rmNotaItens.valor_total, 0, 0,
                            rmNotaItens.valor_despesas, rmNotaItens.valor_desconto, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                        rmNotaItens.cbs_ibs_base = base_calculo_composta;

                        // --- IBS ---
                        rmNotaItens.ibs_aliquota = rmProduto.ProdutoCusto.aliquota_padrao_ibs;
                        // A zero IBS rate zeroes the shared base variable. CBS and both credit
                        // values below use that same variable, so they are computed on 0 too.
                        if (rmNotaItens.ibs_aliquota == 0)
                        {
                            rmNotaItens.cbs_ibs_base = 0;
                            base_calculo_composta = 0;
                        }
                        // The effective IBS rate is the rate minus its reduction percent. For
                        // example, rate 10 with reduction 60 gives 10 - 6 = 4, which calculaValor
                        // applies to the base.
                        decimal reducao_aliquota = rmNotaItens.ibs_aliquota - (rmNotaItens.ibs_aliquota * rmNotaItens.ibs_reducao_aliquota / 100);
                        decimal valor_tributo = UTEIS.UteisForms.calculaValor(base_calculo_composta, reducao_aliquota);

                        rmNotaItens.ibs_valor = valor_tributo;
                        // The credit percent is stored as is, and its value is computed on the
                        // same base without any reduction.
                        rmNotaItens.ibs_credito_percent = rmProduto.ProdutoCusto.credito_padrao_ibs;
                        decimal ibs_credito_valor = UTEIS.UteisForms.calculaValor(base_calculo_composta,
                            rmProduto.ProdutoCusto.credito_padrao_ibs);
                        rmNotaItens.ibs_credito_valor = ibs_credito_valor;

                        // --- CBS ---
                        rmNotaItens.cbs_aliquota = rmProduto.ProdutoCusto.aliquota_padrao_cbs;
                        
                        // CBS follows the same rule as IBS. For example, rate 8 with reduction 50
                        // gives an effective rate of 4.
                        decimal cbs_reducao_aliquota = rmNotaItens.cbs_aliquota - (rmNotaItens.cbs_aliquota * rmNotaItens.cbs_reducao_aliquota / 100);

                        decimal cbs_valor_tributo = UTEIS.UteisForms.calculaValor(base_calculo_composta, cbs_reducao_aliquota);
                        rmNotaItens.cbs_valor = cbs_valor_tributo;
                        rmNotaItens.cbs_credito_percent = rmProduto.ProdutoCusto.credito_padrao_cbs;
                        decimal cbs_credito_valor = UTEIS.UteisForms.calculaValor(base_calculo_composta,
                            rmProduto.ProdutoCusto.credito_padrao_cbs);
                        rmNotaItens.cbs_credito_valor = cbs_credito_valor;

                        // The IS fields use base type "vBC" with base and value 0, and take only
                        // their rate from the product.
                        rmNotaItens.is_base_tipo = "vBC";
                        rmNotaItens.is_base_valor = 0;
                        rmNotaItens.is_aliquota = rmProduto.ProdutoCusto.is_aliquota_padrao;
                        rmNotaItens.is_valor = 0;
                        rmNotaItens.regime_especial_id = rmProduto.ProdutoCusto.regime_especial_id_padrao;
                        rmNotaItens.beneficio_id = rmProduto.ProdutoCusto.beneficio_id_padrao;
                        rmNotaItens.ind_subst_trib = false;
                        rmNotaItens.flag_cesta_basica = rmProduto.ProdutoCusto.flag_cesta_basica;
                        // ===================================================================
                        // FIM DOS CAMPOS DA REFORMA TRIBUTÁRIA
                        // ===================================================================

                        rmNfSaidaItensDAO.InserirRegistro(rmNotaItens, tran);
                        // The item number advances only after a successful insert, so the numbers
                        // stay consecutive within one invoice.
                        numero_Item = numero_Item + 1;
                    }
                }
            }
            catch (Exception ex) { Retorno = false; throw ex; }
            return Retorno;
        }

        /// <summary>
        /// Writes one payment row for IdNota inside the sale transaction, with the given form,
        /// value, change and card flag, tied to the current cash shift. The object remains in
        /// rmNfSaidaPagamento.
        /// </summary>
        private void gravaNfSaidaPagamentos(int IdFormaPagamento, decimal Valor,
            string Cartao, decimal Troco)
        {
            rmNfSaidaPagamento               = new NfSaidaPagamento();
            rmNfSaidaPagamento.nf_saida_id   = IdNota;
            rmNfSaidaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmNfSaidaPagamento.valor         = Valor;
            rmNfSaidaPagamento.Troco         = Troco;
            rmNfSaidaPagamento.Cartao        = Cartao;
            rmNfSaidaPagamento.caixa_turnos_id = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
            rmNfSaidaPagamentoDAO.InserirRegistro(rmNfSaidaPagamento, tran);
        }

        /// <summary>
        /// Writes one card sale row for IdNota inside the transaction. BandeiraTef comes from
        /// UteisTef.NomeRede rather than from the POS payment, and is empty when that value is
        /// null. Exceptions are rethrown.
        /// </summary>
        private void gravaVendaCartao(int IdBandeiraCartao, string Nsu,
            DateTime Vencimento, decimal ValorParcela, decimal ValorVenda,
            int IdFormaPagamento)
        {
            try
            {
                VendaCartao rmVendaCartao = new VendaCartao();
                rmVendaCartao.IdBandeiraCartao = IdBandeiraCartao;
                rmVendaCartao.Nsu              = Nsu;
                rmVendaCartao.IdNfSaida        = IdNota;
                rmVendaCartao.DataVencimento   = Vencimento;
                rmVendaCartao.ValorParcela     = ValorParcela;
                rmVendaCartao.ValorVenda       = ValorVenda;
                rmVendaCartao.IdFormaPagamento = IdFormaPagamento;
                string BandeiraTef = "";
                if (UTEIS.UteisTef.NomeRede != null) BandeiraTef = UTEIS.UteisTef.NomeRede;
                rmVendaCartao.BandeiraTef   = BandeiraTef;
                rmVendaCartao.empresa_id    = UTEIS.UteisEmpresa.IdEmpresa;
                rmVendaCartaoDAO.InserirRegistro(rmVendaCartao, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Executa o envio completo de carga para o RenmeRex:
        ///   1. Grupos de Produto  (POST /v2/productgroups) — obrigatório antes dos produtos
        ///   2. Produtos           (POST /v2/products)       — depende dos grupos
        ///   3. Usuários           (POST /v2/users)          — independente
        ///
        /// Proteção contra execução concorrente: se já estiver em andamento,
        /// a chamada é ignorada (útil quando o botão manual é acionado em paralelo).
        /// </summary>
        public async Task EnviarCargaCompletaAsync(int idEmpresa)
        {
            if (_executando)
            {
                Log("<INFO> EnviarCargaCompletaAsync — carga anterior em execução, pulando.");
                return;
            }

            _executando = true;
            Log("<INFO> ══ Início da carga automática POS Controle ══");

            try
            {
                // Client and BLL are created for each run, and CriarClient reads the credentials
                // from configuration every time, so changed settings take effect on the next run.
                RenmeRexClient client = CriarClient();
                BLL.RenmeRexBLL bll = new BLL.RenmeRexBLL(_logPath);

                // The group step runs first, and its map is passed to the product step. One try
                // covers all three steps, so users are sent only when the group and product
                // uploads did not throw.
                List<POJOS.RenmeRexGrupoMap> mapaGrupos = await EnviarGruposAsync(client, bll, idEmpresa);
                await EnviarProdutosAsync(client, bll, idEmpresa, mapaGrupos);
                await EnviarUsuariosAsync(client, bll);

                Log("<INFO> ══ Carga automática finalizada com sucesso ══");
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so an automatic trigger is not interrupted. The
                // finally block still clears the running flag.
                Log($"<ERRO> EnviarCargaCompletaAsync — {ex.Message}");
            }
            finally
            {
                _executando = false;
            }
        }

        /// <summary>
        /// Executa a carga manual respeitando as opções selecionadas pelo usuário.
        /// Lança exceção em caso de falha para que o form possa exibir o erro e reabilitar o botão.
        /// </summary>
        public async Task EnviarCargaSelecionadaAsync(int idEmpresa, RenmeRexCargaOpcoes opcoes)
        {
            if (_executando)
            {
                Log("<AVISO> Carga anterior ainda em execução. Aguarde.", CorInfo());
                return;
            }

            _executando = true;
            Log("<INFO> ══ Início da carga manual POS Controle ══", CorInfo());

            try
            {
                RenmeRexClient client = CriarClient();
                BLL.RenmeRexBLL bll = new BLL.RenmeRexBLL(_logPath);

                // Stays empty when products are not selected, because the group step only runs
                // together with the product step.
                List<POJOS.RenmeRexGrupoMap> mapaGrupos = new List<POJOS.RenmeRexGrupoMap>();

                // Grupos + Produtos
                if (opcoes.EnviarProdutos)
                {
                    mapaGrupos = await EnviarGruposAsync(client, bll, idEmpresa);
                    await EnviarProdutosAsync(client, bll, idEmpresa, mapaGrupos);
                }
                else
                {
                    Log("<INFO> Grupos e Produtos: ignorado pelo usuário.", CorInfo());
                }

                // Usuários
                if (opcoes.EnviarUsuarios)
                {
                    await EnviarUsuariosAsync(client, bll);
                }
                else
                {
                    Log("<INFO> Usuários: ignorado pelo usuário.", CorInfo());
                }

                Log("<INFO> ══ Carga manual finalizada com sucesso ══", CorOk());
            }
            catch (Exception ex)
            {
                Log($"<ERRO> EnviarCargaSelecionadaAsync — {ex.Message}", CorErro());
                throw; // relança para o form reabilitar o botão
            }
            finally
            {
                _executando = false;
            }
        }

        // -------------------------------------------------------
        // Grupos
        // -------------------------------------------------------
        private async Task<List<POJOS.RenmeRexGrupoMap>> EnviarGruposAsync(RenmeRexClient client, BLL.RenmeRexBLL bll, int idEmpresa)
        {
            Log("<INFO> Grupos: carregando do banco...", CorInfo());
            // An empty list returns an empty map without any request. The product step still runs
            // afterwards.
            List<POJOS.RenmeRexGrupoRequest> grupos = bll.ListarGrupos(idEmpresa);

            if (grupos.Count == 0)
            {
                Log("<INFO> Grupos: nenhum grupo ativo encontrado, pulando.", CorAviso());
                return new List<POJOS.RenmeRexGrupoMap>();
            }

            // ---- envio em lotes de 5 ----
            int lotesGrupos = (int)Math.Ceiling(grupos.Count / (double)5);
            // Example: 12 groups give Ceiling(12 / 5) = 3 batches of 5, 5 and 2.
            Log($"<INFO> Grupos: {grupos.Count} encontrados. Enviando em {lotesGrupos} lote(s) de 5...", CorInfo());

            for (int lote = 0; lote < lotesGrupos; lote++)
            {
                // Slice start and size. With 12 groups, batch index 2 starts at 10 and takes
                // Min(5, 2) = 2 groups.
                int inicio = lote * 5;
                List<POJOS.RenmeRexGrupoRequest> fatia = grupos.GetRange(inicio, Math.Min(5, grupos.Count - inicio));

                // The slice is wrapped in w before serialization, and the response is expected to
                // carry a "retorno" array.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(
                    new w<List<POJOS.RenmeRexGrupoRequest>>(fatia));

                string retornoJson = await PostJsonAsync(client, EP_GRUPOS, json);

                // ---- captura GUID devolvido e salva local por Name ----
                Newtonsoft.Json.Linq.JArray jaLote = Newtonsoft.Json.Linq.JObject.Parse(retornoJson)["retorno"] as Newtonsoft.Json.Linq.JArray;
                // A response without a "retorno" array skips saving GUIDs for this batch, and the
                // loop continues. A body that is not a JSON object makes JObject.Parse throw,
                // which ends the whole upload.
                if (jaLote != null)
                {
                    foreach (Newtonsoft.Json.Linq.JToken t in jaLote)
                    {
                        string nomePOS = (string)t["Name"] ?? "";
                        string guidPOS = (string)t["ProductGroupID"] ?? "";
                        if (string.IsNullOrEmpty(guidPOS)) continue;

                        // Matches by name within this slice only, ignoring case; with duplicate
                        // names the first one wins. The GUID is saved only for a positive local
                        // id, and entries without a GUID were already skipped.
                        POJOS.RenmeRexGrupoRequest grupoEncontrado = fatia.Find(g =>
                            string.Equals(g.Name, nomePOS, StringComparison.OrdinalIgnoreCase));

                        if (grupoEncontrado != null && grupoEncontrado.GrupoIdLocal > 0)
                        {
                            bll.AtualizarGuidPOSGrupo(grupoEncontrado.GrupoIdLocal, guidPOS);
                            Log($"<INFO> Grupo '{nomePOS}' — GUID salvo localmente.", CorOk());
                        }
                    }
                }

                Log($"<INFO> Grupos: lote {lote + 1}/{lotesGrupos} " + $"({fatia.Count} grupos, {inicio + fatia.Count}/{grupos.Count} total).", CorOk());
            }

            // ---- busca GUIDs reais da API para montar o mapa (Name → ProductGroupID) ----
            Log("<INFO> Grupos: montando mapa final...", CorInfo());
            // The final map comes from a GET of all groups, not from the POST responses. Groups
            // that were already on the service before this run are therefore matched by name as
            // well.
            List<POJOS.RenmeRexGrupoMap> mapa = await BuscarGruposDaApiAsync(client, grupos);
            Log($"<INFO> Grupos: {mapa.Count} grupos mapeados.", CorOk());
            return mapa;
        }

        /// <summary>
        /// Chama GET /v2/productgroups e cruza os grupos retornados com os grupos locais
        /// para montar o mapa com os GUIDs reais gerados pela API.
        /// </summary>
        private async Task<List<POJOS.RenmeRexGrupoMap>> BuscarGruposDaApiAsync(
            RenmeRexClient client,
            List<POJOS.RenmeRexGrupoRequest> gruposLocais)
        {
            List<POJOS.RenmeRexGrupoMap> mapa = new List<POJOS.RenmeRexGrupoMap>();

            try
            {
                // Any failure here, including an unreadable body, is logged with the error color
                // and rethrown to the upload method.
                var req    = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, EP_GRUPOS);
                string json = await client.SendAsync(req).ConfigureAwait(false);
                Newtonsoft.Json.Linq.JArray jaGrupos = Newtonsoft.Json.Linq.JObject.Parse(json)["ProductGroups"] as Newtonsoft.Json.Linq.JArray;

                if (jaGrupos == null)
                {
                    Log("<AVISO> BuscarGruposDaApiAsync — retorno inesperado.", CorAviso());
                    return mapa;
                }

                // Case-insensitive by name. A later entry with the same name overwrites an earlier
                // one, so the last GUID listed for a name wins.
                Dictionary<string, string> dicApi = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (Newtonsoft.Json.Linq.JToken t in jaGrupos)
                {
                    string name = (string)t["Name"] ?? "";
                    string guid = (string)t["ProductGroupID"] ?? "";
                    if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(guid))
                        dicApi[name] = guid;
                }

                // Cruza: para cada grupo local, busca o GUID pelo Name
                foreach (POJOS.RenmeRexGrupoRequest grupo in gruposLocais)
                {
                    // GrupoId comes from the "{Id} - {Nome}" prefix of the local name, and names
                    // without that prefix give 0. Local groups missing on the service are logged
                    // and left out of the map.
                    if (dicApi.TryGetValue(grupo.Name, out string guid))
                    {
                        mapa.Add(new POJOS.RenmeRexGrupoMap
                        {
                            GrupoId         = ExtrairIdDoPrefixo(grupo.Name),
                            NomePOS         = grupo.Name,
                            ProductGroupID  = guid
                        });
                    }
                    else
                    {
                        Log($"<AVISO> Grupo não encontrado na API após envio: {grupo.Name}", CorAviso());
                    }
                }
            }
            catch (Exception ex)
            {
                Log($"<ERRO> BuscarGruposDaApiAsync — {ex.Message}", CorErro()); throw;
            }

            return mapa;
        }

        /// <summary>
        /// Chama GET /v2/products e retorna um dicionário InternalCode → ProductID
        /// para sincronizar os produtos que já estão cadastrados na POS.
        /// </summary>
        private async Task<Dictionary<string, string>> BuscarProdutosDaApiAsync(RenmeRexClient client)
        {
            // Keyed by InternalCode, ignoring case, with the last entry winning for duplicates. A
            // response without "Products" returns an empty dictionary, and every product is then
            // sent without a service id.
            Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                var req    = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, EP_PRODUTOS);
                string json = await client.SendAsync(req).ConfigureAwait(false);

                Newtonsoft.Json.Linq.JArray jaProdutos = Newtonsoft.Json.Linq.JObject.Parse(json)["Products"] as Newtonsoft.Json.Linq.JArray;
                if (jaProdutos == null) return dic;

                foreach (Newtonsoft.Json.Linq.JToken t in jaProdutos)
                {
                    string codigo = (string)t["InternalCode"] ?? "";
                    string guid   = (string)t["ProductID"] ?? "";
                    if (!string.IsNullOrEmpty(codigo) && !string.IsNullOrEmpty(guid))
                        dic[codigo] = guid;
                }

                Log($"<INFO> BuscarProdutosDaApiAsync — {dic.Count} produto(s) já cadastrados na POS.", CorInfo());
            }
            catch (Exception ex)
            {
                Log($"<ERRO> BuscarProdutosDaApiAsync — {ex.Message}", CorErro()); throw;
            }
            return dic;
        }

        /// <summary>
        /// Busca o caminho da foto de cada grupo na POS e grava em grupo_produto.imagem_0.
        /// </summary>
        public async Task BuscarFotosGruposAsync()
        {
            // Delegates the search and storage to RenmeRexBLL. A callback routes its messages
            // through Log with the info color, and failures are logged and rethrown.
            Log("<INFO> ══ Iniciando busca automática de fotos de grupos ══", CorInfo());
            try
            {
                BLL.RenmeRexBLL bll = new BLL.RenmeRexBLL(_logPath);
                await bll.BuscarEGravarFotosGruposAsync(msg => Log(msg, CorInfo()));
                Log("<INFO> ══ Busca de fotos concluída ══", CorOk());
            }
            catch (Exception ex)
            {
                Log($"<ERRO> BuscarFotosGruposAsync — {ex.Message}", CorErro());
                throw;
            }
        }

        // -------------------------------------------------------
        // Produtos
        // -------------------------------------------------------
        private async Task EnviarProdutosAsync(RenmeRexClient client, BLL.RenmeRexBLL bll, int idEmpresa, List<POJOS.RenmeRexGrupoMap> mapaGrupos)
        {
            Log("<INFO> Produtos: carregando do banco...", CorInfo());
            // Products already on the service are fetched first, so each local product whose
            // InternalCode matches gets the service's ProductID before upload. Products with no
            // match keep whatever ProductID the BLL gave them.
            Dictionary<string, string> produtosPOS = await BuscarProdutosDaApiAsync(client);
            List<POJOS.RenmeRexProductWrapper> produtos = bll.ListarProdutos(idEmpresa);

            if (produtos.Count == 0)
            {
                Log("<INFO> Produtos: nenhum produto encontrado, pulando.", CorAviso());
                return;
            }

            foreach (POJOS.RenmeRexProductWrapper wrapper in produtos)
            {
                string internalCode = wrapper.Product.InternalCode;
                if (produtosPOS.TryGetValue(internalCode, out string productId))
                    wrapper.Product.ProductID = productId;
            }

            // Example: 60 products give Ceiling(60 / 25) = 3 batches. The last batch takes Min(25,
            // 60 - 50) = 10 items.
            int totalLotes = (int)Math.Ceiling(produtos.Count / (double)TAMANHO_LOTE_PRODUTOS);

            Log($"<INFO> Produtos: {produtos.Count} encontrados. " +
                    $"Enviando em {totalLotes} lote(s) de {TAMANHO_LOTE_PRODUTOS}...", CorInfo());

            for (int lote = 0; lote < totalLotes; lote++)
            {
                int inicio = lote * TAMANHO_LOTE_PRODUTOS;
                List<POJOS.RenmeRexProductWrapper> fatia =
                    produtos.GetRange(inicio, Math.Min(TAMANHO_LOTE_PRODUTOS, produtos.Count - inicio));

                // Each product slice is sent as a plain JSON array of wrappers. The response is
                // only logged, cut to 200 characters by Resumir.
                string json        = Newtonsoft.Json.JsonConvert.SerializeObject(fatia);
                string retornoJson = await PostJsonAsync(client, EP_PRODUTOS, json);

                Log($"<INFO> Produtos: lote {lote + 1}/{totalLotes} "
                    + $"({fatia.Count} itens, {inicio + fatia.Count}/{produtos.Count} total). "
                    + $"Retorno: {Resumir(retornoJson)}", CorOk());
            }
        }

        // -------------------------------------------------------
        // Usuários
        // -------------------------------------------------------
        private async Task EnviarUsuariosAsync(RenmeRexClient client, BLL.RenmeRexBLL bll)
        {
            Log("<INFO> Usuários: carregando do banco...", CorInfo());
            // All users are sent in one POST, without batching.
            List<POJOS.RenmeRexUserWrapper> usuarios = bll.ListarUsuarios();

            if (usuarios.Count == 0)
            {
                Log("<INFO> Usuários: nenhum usuário encontrado, pulando.", CorAviso());
                return;
            }

            Log($"<INFO> Usuários: {usuarios.Count} encontrados. Enviando...", CorInfo());

            string json        = Newtonsoft.Json.JsonConvert.SerializeObject(usuarios);
            string retornoJson = await PostJsonAsync(client, EP_USUARIOS, json);

            // Captura UsersID devolvidos e salva localmente
            Newtonsoft.Json.Linq.JArray results = Newtonsoft.Json.Linq.JObject.Parse(retornoJson)["Result"] as Newtonsoft.Json.Linq.JArray;
            // An entry is used only when its status is "SUCESSO" in any case and it has both a
            // UsersID and an e-mail. It is matched to the local wrapper by e-mail, ignoring case,
            // and its GUID is stored when the local id is positive.
            if (results != null)
            {
                foreach (Newtonsoft.Json.Linq.JToken t in results)
                {
                    string status = (string)t["status"] ?? "";
                    string upid   = (string)t["UsersID"] ?? "";
                    string email  = (string)t["EMail"] ?? "";

                    if (!string.Equals(status, "SUCESSO", StringComparison.OrdinalIgnoreCase)) continue;
                    if (string.IsNullOrEmpty(upid) || string.IsNullOrEmpty(email)) continue;

                    // Busca o wrapper correspondente pelo e-mail
                    POJOS.RenmeRexUserWrapper wrapper = usuarios.Find(u =>
                        string.Equals(u.Users.EMail, email, StringComparison.OrdinalIgnoreCase));

                    if (wrapper != null && wrapper.Users.UsuarioIdLocal > 0)
                    {
                        bll.AtualizarGuidPOSUsuario(wrapper.Users.UsuarioIdLocal, upid);
                        Log($"<INFO> Usuário '{email}' — GUID salvo localmente.", CorOk());
                    }
                }
            }

            // Reports how many users were sent, not how many GUIDs were stored.
            Log($"<INFO> Usuários: {usuarios.Count} enviados.", CorOk());
        }

        // -------------------------------------------------------
        // Utilitários
        // -------------------------------------------------------
        private RenmeRexClient CriarClient()
        {
            // Reads the three connection settings from ConfiguracaoSistema on every call.
            return new RenmeRexClient(
                POJOS.ConfiguracaoSistema.ocp_pos_controle,
                POJOS.ConfiguracaoSistema.login_pos_controle,
                POJOS.ConfiguracaoSistema.senha_pos_controle);
        }

        /// <summary>
        /// The body is the JSON encoded as UTF-8 bytes, with Content-Type application/json and no
        /// charset parameter. The endpoint is relative, and the method returns the response text
        /// from client.SendAsync.
        /// </summary>
        private async Task<string> PostJsonAsync(RenmeRexClient client, string endpoint, string json)
        {
            var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(json));
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var req = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, endpoint)
            {
                Content = content
            };

            return await client.SendAsync(req).ConfigureAwait(false);
        }

        /// <summary>
        /// Parseia o JSON de retorno do envio de grupos e monta a lista de GrupoIdLocal → ProductGroupID.
        ///
        /// O Name enviado é "{Id} - {Nome}", então extraímos o primeiro segmento numérico
        /// antes do " - " para recuperar o GrupoIdLocal sem depender de re-consulta ao banco.
        ///
        /// Retorno esperado da API:
        /// { "retorno": [ { "Name": "16 - NOME", "ProductGroupID": "guid", ... } ] }
        /// </summary>
        private List<POJOS.RenmeRexGrupoMap> ParsearRetornoGrupos(string retornoJson)
        {
            // Builds map entries from a group POST response, skipping entries without a GUID. A
            // parse error is logged as a warning, and the entries collected before it are
            // returned.
            List<POJOS.RenmeRexGrupoMap> mapa = new List<POJOS.RenmeRexGrupoMap>();
            try
            {
                Newtonsoft.Json.Linq.JArray ja = Newtonsoft.Json.Linq.JObject.Parse(retornoJson)["retorno"] as Newtonsoft.Json.Linq.JArray;
                if (ja == null) return mapa;

                foreach (Newtonsoft.Json.Linq.JToken token in ja)
                {
                    string nomePOS = (string)token["Name"] ?? "";
                    string guidPOS = (string)token["ProductGroupID"] ?? "";
                    if (string.IsNullOrEmpty(guidPOS)) continue;

                    // O Name chega como "{Id} - {Nome}" — extrai o Id antes do " - "
                    int grupoId = ExtrairIdDoPrefixo(nomePOS);

                    mapa.Add(new POJOS.RenmeRexGrupoMap
                    {
                        GrupoId        = grupoId,
                        NomePOS        = nomePOS,
                        ProductGroupID = guidPOS
                    });
                }
            }
            catch (Exception ex)
            {
                Log($"<AVISO> ParsearRetornoGrupos — erro ao parsear: {ex.Message}. " +
                        "Produtos serão enviados sem ProductGroupID.", CorAviso());
            }
            return mapa;
        }

        /// <summary>
        /// Extrai o Id numérico do prefixo "{Id} - {Nome}" enviado à API POS.
        /// Ex: "16 - Bebidas" → 16
        /// </summary>
        private static int ExtrairIdDoPrefixo(string nome)
        {
            // Examples: "Bebidas" has no separator and gives 0. " - Bebidas" finds the separator
            // at index 0 and gives 0. "A1 - Bebidas" fails to parse and gives 0. "16 - A - B" uses
            // the first separator and gives 16.
            if (string.IsNullOrEmpty(nome)) return 0;
            int posHifen = nome.IndexOf(" - ");
            if (posHifen <= 0) return 0;
            return int.TryParse(nome.Substring(0, posHifen), out int id) ? id : 0;
        }

        /// <summary>
        /// Shortens text for the log: a 500-character response becomes its first 200 characters
        /// plus an ellipsis, and null or empty text gives "".
        /// </summary>
        private static string Resumir(string texto, int max = 200)
        {
            if (string.IsNullOrEmpty(texto)) return "";
            return texto.Length <= max ? texto : texto.Substring(0, max) + "…";
        }

        /// <summary>
        /// Busca vendas do POS no período informado via GET /v2/sales.
        /// </summary>
        public async Task<List<POJOS.RenmeRexVenda>> BuscarVendasAsync(
            DateTime dataInicio, DateTime dataFim)
        {
            Log($"<INFO> BuscarVendasAsync — período: " +
                $"{dataInicio:yyyy-MM-dd HH:mm:ss} a {dataFim:yyyy-MM-dd HH:mm:ss}", CorInfo());

            try
            {
                RenmeRexClient client = CriarClient();

                // The start is moved back one day, so a start at 08:00 asks for sales from 08:00
                // of the previous day. Sales in that extra window that were already imported are
                // later skipped by VendaJaImportada. Both bounds are sent as yyyy-MM-dd HH:mm:ss
                // and URL-encoded.
                string dtIni = dataInicio.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                string dtFim = dataFim.ToString("yyyy-MM-dd HH:mm:ss");

                string endpoint =
                    $"/v2/sales?datetimeini={Uri.EscapeDataString(dtIni)}" +
                    $"&datetimeend={Uri.EscapeDataString(dtFim)}";

                var req = new HttpRequestMessage(HttpMethod.Get, endpoint);
                string json = await client.SendAsync(req).ConfigureAwait(false);

                var container = Newtonsoft.Json.Linq.JObject.Parse(json);
                // A response without "Sales" yields an empty list, not null.
                List<POJOS.RenmeRexVenda> vendas = container["Sales"]?
                    .ToObject<List<POJOS.RenmeRexVenda>>()
                    ?? new List<POJOS.RenmeRexVenda>();

                // Each sale's UserName is resolved to a local person id, with one database query
                // per sale; names with no match give 0. SalvarRegistroSaida later uses this id as
                // the seller.
                foreach (POJOS.RenmeRexVenda v in vendas)
                {
                    v.IdUsuarioLocal = ExtrairIdLocalDoNome(v.UserName);
                }

                Log($"<INFO> BuscarVendasAsync — {vendas.Count} venda(s) encontrada(s).", CorOk());

                return vendas;
            }
            catch (Exception ex)
            {
                Log($"<ERRO> BuscarVendasAsync — {ex.Message}", CorErro());
                throw;
            }
        }
        /// <summary>
        /// Busca uma venda específica na POS pelo SalePosCodeID via GET /v2/salebySaleID.
        /// </summary>
        public async Task<POJOS.RenmeRexVenda> BuscarVendaPorIdAsync(string salePosCodeId)
        {
            Log($"<INFO> BuscarVendaPorIdAsync — SalePosCodeID: {salePosCodeId}", CorInfo());
            try
            {
                RenmeRexClient client = CriarClient();
                // The sale code is URL-encoded, so characters such as spaces or ampersands cannot
                // break the query string.
                string endpoint = $"/v2/salebySaleID?SalePosCodeID={Uri.EscapeDataString(salePosCodeId)}";

                var req  = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, endpoint);
                string json = await client.SendAsync(req).ConfigureAwait(false);

                var container = Newtonsoft.Json.Linq.JObject.Parse(json);
                List<POJOS.RenmeRexVenda> vendas = container["Sales"]?
                    .ToObject<List<POJOS.RenmeRexVenda>>()
                    ?? new List<POJOS.RenmeRexVenda>();

                // No match returns null. When several sales come back, only the first one is
                // returned.
                if (vendas.Count == 0)
                {
                    Log($"<AVISO> BuscarVendaPorIdAsync — nenhuma venda encontrada para SalePosCodeID: {salePosCodeId}", CorAviso());
                    return null;
                }

                Log($"<INFO> BuscarVendaPorIdAsync — venda encontrada: {vendas[0].SaleID}", CorOk());
                return vendas[0];
            }
            catch (Exception ex)
            {
                Log($"<ERRO> BuscarVendaPorIdAsync — {ex.Message}", CorErro());
                throw;
            }
        }

        /// <summary>
        /// Null or empty names return 0 without any database query.
        /// </summary>
        private int ExtrairIdLocalDoNome(string name)
        {
            if (string.IsNullOrEmpty(name))
                return 0;
        
            return BuscaPessoaPeloNome(name);
        }

        private int BuscaPessoaPeloNome(string nome_pessoa)
        {
            // Looks up the seller by name on its own connection and returns its pessoa_id, or 0
            // when none is found. Exceptions are rethrown to the sale fetch, which logs them.
            int _retorno = 0;
            try
            {
                DB.ConexaoSql objConexao = new DB.ConexaoSql();
                using (SqlConnection conn = objConexao.Open())
                {
                    DAO.PessoaDAO rmPessoaDAO = new DAO.PessoaDAO(conn);
                    POJOS.Pessoa rmPessoa = new POJOS.Pessoa();
                    rmPessoa = rmPessoaDAO.LocalizarPessoaVendedorPeloNome(nome_pessoa);
                    if (rmPessoa != null)
                        _retorno = rmPessoa.pessoa_id;
                    objConexao.Close();
                }
                return _retorno;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        

        /// <summary>
        /// Every message goes to the log file. When a UI callback exists, it receives the message
        /// too, with the given color or null.
        /// </summary>
        private void Log(string mensagem, Color? corUi = null)
        {
            UTEIS.UteisForms.ArquivoLogAuto(_logPath, mensagem);
            _logUi?.Invoke(mensagem, corUi);
        }

        // Helpers de cor para o Log
        private static Color? CorOk()     => Color.FromArgb(232, 245, 233); // verde
        /// <summary>
        /// The colors are light tints used as line backgrounds in the UI log: green for success,
        /// red for errors, amber for warnings and blue for information.
        /// </summary>
        private static Color? CorErro()   => Color.FromArgb(255, 235, 238); // vermelho
        private static Color? CorAviso()  => Color.FromArgb(255, 248, 225); // amarelo
        private static Color? CorInfo()   => Color.FromArgb(227, 242, 253); // azul
    }
}
