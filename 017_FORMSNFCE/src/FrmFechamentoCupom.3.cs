/*
 * Closes a sale: it writes the fiscal note, its items and its payments to the database, sends the
 * note for authorization, and keeps or discards all the writes depending on the outcome.
 * gerNfSaida opens one connection and creates every DAO on it. It starts a ReadCommitted
 * transaction and then runs the steps in order: client limit check, choice of header number and
 * series, items, discount spreading, pre-venda updates, cash and payment rows, card sales, stock,
 * deliveries and a total check. Only when TransmitirNota succeeds is the transaction committed and
 * the follow-up bookkeeping and printing done. Otherwise it rolls back and offers a retry or
 * contingency emission through fecharVenda. Shared form fields such as IdNfsaida, NumeroNota,
 * MensagemInfAdicionais, ComprovanteDebito and TrocoPagamento carry state between the helper
 * methods called here.
 */
using ACBrConfig;
using ACBrLib.Core.NFe;
using ACBrLib.Core.Sat;
using ACBrLib.PosPrinter;
using DAO;
using DB;
using EXTENSORES;
using FORMSNFCE.Vendas;
using Microsoft.VisualBasic.CompilerServices;
using POJOS;
using POJOS.ACBr;
using POJOS.Monitor;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using UTEIS;
using System.IO.Compression;
using BLL;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Returns true only after the note was transmitted and the transaction committed. Every
        /// abort path returns false, and the outer finally restores SetarConexao to "2" on
        /// connection type 2 whatever the outcome.
        /// </summary>
        private bool gerNfSaida()
        {
            // The waiting message is shown only when the sale does not come from a pre-venda of
            // type "P".
            if (UteisPreVendaOrcamento.Tipo != "P")
                this.SetarMensagem("Aguarde.....");
            // Ends here, before any connection or transaction is opened, when the note validation
            // does not pass.
            if (!ValidacoesNf())
                return true;
            // NumeroNota is cleared so that a value from an earlier sale can't leak into this one.
            // It is only filled again when a new header is generated.
            this.NumeroNota = 0;
            try
            {
                // Set to 1 at the start of each attempt. Only the timeout branches of the catch
                // set it back to 0.
                Numero_Erro = 1;
                if (ConfiguracaoSistema.ativar_log == "S")
                    UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : Inicio Rotina");
                this.conexaoSQL = new ConexaoSql();
                // The same connection is kept in the field and in a local. The inner finally
                // disposes the local, which ends the connection for every DAO created below.
                SqlConnection conn = this.conn = this.conexaoSQL.Open();
                try
                {
                    // Every DAO and helper is built on this single connection, so their commands
                    // can take part in the one transaction opened right after. Creating a DAO on
                    // another connection would put its writes outside the rollback.
                    this.rmNfSaidaDAO = new NfSaidaDAO(this.conn);
                    this.rmNfSaidaItensDAO = new NfSaidaItensDAO(this.conn);
                    this.rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(this.conn);
                    this.rmCaixaMovimentoDAO = new CaixaMovimentoDAO(this.conn);
                    this.rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(this.conn);
                    this.rmUteisEstoque = new UteisEstoque(this.conn);
                    this.rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(this.conn);
                    this.rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(this.conn);
                    this.rmContaPagarReceberDAO = new ContaPagarReceberDAO(this.conn);
                    this.rmVendaCartaoDAO = new VendaCartaoDAO(this.conn);
                    this.rmFormaPagamentoDAO = new FormaPagamentoDAO(this.conn);
                    this.rmAuditoriaDAO = new AuditoriaDAO(this.conn);
                    this.rmProdutoPromocaoComboDAO = new ProdutoPromocaoComboDAO(this.conn);
                    this.rmGradeMovimentoDAO = new GradeMovimentoDAO(this.conn);
                    this.rmGradeNFCeDAO = new GradeNFCeDAO(this.conn);
                    this.rmPreVendaDAO = new PreVendaDAO(this.conn);
                    this.rmPreVendaItemDAO = new PreVendaItemDAO(this.conn);
                    this.rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(this.conn);
                    this.rmSNGPC_MovimentoDAO = new SNGPC_MovimentoDAO(this.conn);
                    this.rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(this.conn);
                    this.rmPessoaCartaoFidelidadeDAO = new PessoaCartaoFidelidadeDAO(this.conn);
                    this.rmProdutoValidadeDAO = new ProdutoValidadeDAO(this.conn);
                    this.rmEntregaDAO = new EntregaDAO(this.conn);
                    this.rmMercaFacilPedidoDAO = new MercaFacilPedidoDAO(this.conn);
                    // ReadCommitted transaction covering the whole sale. Any early return inside
                    // this try that does not commit leaves the work uncommitted, and the
                    // connection disposal in the finally discards it.
                    this.tran = this.conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    if (this.IdCliente > 0)
                    {
                        if (ConfiguracaoSistema.ativar_log == "S")
                        {
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : Inicio verificaLimite");
                        }
                        // The client limit check needs the server. If the connection test fails,
                        // the sale is refused before any note data is written.
                        if (!UteisNFCe.TestarConexao())
                        {
                            MessageBox.Show("Não foi possivel se conectar com o Servidor \npara verificar o limite do Cliente !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        else
                        {
                            // With connection type 2, SetarConexao is switched to "1" just for the
                            // limit check. It is put back to "2" on both the refusal and the
                            // success path, and again in the outer finally.
                            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                                DB.ConexaoSql.SetarConexao = "1";
                            // A refused limit also clears the client CPF/CNPJ and name held in
                            // ConfigFrenteCaixa, so the next attempt starts without a client.
                            if (this.VerificaLimiteCliente && !this.verificaLimite(this.IdCliente))
                            {
                                ConfigFrenteCaixa.CpfCnpj = "";
                                ConfigFrenteCaixa.Cliente = "";
                                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                                    DB.ConexaoSql.SetarConexao = "2";
                                return false;
                            }
                            else
                            {
                                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                                    DB.ConexaoSql.SetarConexao = "2";
                            }
                        }
                    }
                    // The remaining balance label must be zero or negative; for example "0,00"
                    // passes and "5,00" blocks. Label text that Convert.ToDecimal can't parse
                    // throws and ends in the outer catch.
                    if (Convert.ToDecimal(this.lblSaldoRestante.Text) > 0M)
                    {
                        MessageBox.Show("Saldo restante tem que ser zero (0)! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    // At least one payment row is required, because the payment loop below is the
                    // only place that writes caixa and note payment rows.
                    if (this.gridSaidaPagamento.RowCount == 0)
                    {
                        MessageBox.Show("Tem que existir forma de pagamento! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    string _ModeloNota = "";
                    // A header is created only for a new note. When IdNfsaida is already set, this
                    // whole block is skipped, and so are the series selection, the numbering and
                    // the pre-venda check.
                    if (this.IdNfsaida == 0)
                    {
                        int _IdEmpresa = UteisEmpresa.IdEmpresa;
                        int _IdOperacao = 13;
                        DateTime _DataEmissao = UteisForms.DataServidor();
                        DateTime _DataSaida = UteisForms.DataServidor();
                        string _ChaveNFe = "";
                        string Serie = ConfigFrenteCaixa.SerieNfce;
                        string FinalidadeEmissao = "";
                        decimal BaseIcms = 0M;
                        decimal ValorIcms = 0M;
                        decimal Isenta = 0M;
                        decimal OutrosValores = 0M;
                        // Addition and discount are read from the form labels as totals for the
                        // note header. Per-item values are handled in the item loop below.
                        decimal Acrescimos = Convert.ToDecimal(this.lblAcrescimo.Text);
                        decimal ICMSSubTotal = 0M;
                        decimal Descontos = Convert.ToDecimal(this.lblDesconto.Text);
                        decimal BaseIpi = 0M;
                        decimal ValorIpi = 0M;
                        decimal BaseIst = 0M;
                        decimal ValorIst = 0M;
                        decimal PesoBruto = 0M;
                        decimal PesoLiquido = 0M;
                        decimal ValorFrete = 0M;
                        decimal ValorSeguro = 0M;
                        decimal ValorFcp = 0M;
                        string CanceladaNFe = "N";
                        string MotivoCancelamentoNFe = "";
                        string _NomeCliente = this.lblNome.Text;
                        string _CpfNota = this.lblCpf.Text;
                        // The series and model are chosen in this order: a pre-venda model "01" or
                        // "55" uses the company series, and a pre-venda model "65" uses the
                        // terminal NFC-e series. Otherwise the terminal's configured model
                        // decides: "55" takes the company series, and anything else takes the
                        // NFC-e series with the configured model. For example, no pre-venda model
                        // with ConfigFrenteCaixa.ModeloNota "65" gives SerieNfce and model "65".
                        if (UteisPreVendaOrcamento.Modelo == "01" || UteisPreVendaOrcamento.Modelo == "55")
                        {
                            Serie = UteisEmpresa.Serie;
                            _ModeloNota = UteisPreVendaOrcamento.Modelo;
                        }
                        else if (UteisPreVendaOrcamento.Modelo == "65")
                        {
                            Serie = ConfigFrenteCaixa.SerieNfce;
                            _ModeloNota = UteisPreVendaOrcamento.Modelo;
                        }
                        else if (ConfigFrenteCaixa.ModeloNota == "55")
                        {
                            Serie = UteisEmpresa.Serie;
                            _ModeloNota = ConfigFrenteCaixa.ModeloNota;
                        }
                        else
                        {
                            Serie = ConfigFrenteCaixa.SerieNfce;
                            _ModeloNota = ConfigFrenteCaixa.ModeloNota;
                        }
                        // The chosen series is kept in a field so code run after the header can
                        // use the same value.
                        serieNota = Serie;
                        // On the server connection, an imported pre-venda must still be open. If
                        // LocalizarPreVenda fails, another terminal already closed it. Otherwise
                        // its old payment rows are deleted, so that the payment rows written later
                        // in this method can take their place.
                        if (this.IdPreVenda > 0 && ConexaoSql.SetarConexao == "1")
                        {
                            if (!this.LocalizarPreVenda(this.IdPreVenda))
                            {
                                MessageBox.Show("Esta Pré-Venda já foi finalizada em outro terminal !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            else
                                this.ExcluirPreVendaPagamentos();
                        }
                        // When back-dating is enabled for model "01" pre-vendas with an emission
                        // date, that date replaces the server date for both emission and exit.
                        if (ConfiguracaoSistema.fechar_pre_venda_data_anterior == "S" && UteisPreVendaOrcamento.Modelo == "01" && (UteisPreVendaOrcamento.IdPreVendaOrcamento > 0L && this.data_emissao_pv.HasValue))
                        {
                            _DataEmissao = Convert.ToDateTime(this.data_emissao_pv);
                            _DataSaida = Convert.ToDateTime(this.data_emissao_pv);
                        }
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes rmNfSaidaDAO.retornaNumeroNota");
                        // The next note number is read inside the transaction for the company,
                        // series and model.
                        this.NumeroNota = this.rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, Serie, _ChaveNFe, _ModeloNota, this.tran);
                        int _RotaId = this.rmNfSaidaDAO.RetornaRota(this.IdCliente, this.tran);
                        // A result of 1 is treated as the first note of the series. Model "55"
                        // then takes the company's configured starting number, and the other
                        // models take the terminal numbering; an unset value (0) of either setting
                        // aborts the sale.
                        if (this.NumeroNota == 1)
                        {
                            if (UteisPreVendaOrcamento.Modelo == "55")
                            {
                                if (UteisEmpresa.NumeroInicial == 0)
                                {
                                    MessageBox.Show("Favor configurar o número inicial da NFe", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return false;
                                }
                                else
                                    this.NumeroNota = UteisEmpresa.NumeroInicial;
                            }
                            else
                            {
                                if (ConfigFrenteCaixa.NumeracaoNota == 0)
                                {
                                    MessageBox.Show("Favor configurar o número inicial da NFCe", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return false;
                                }
                                else
                                    this.NumeroNota = this.RetornaNumeroNotaTerminal();
                            }
                        }
                        // Only without a pre-venda model and with a configured model other than
                        // "55": on connection type 2 the number is pushed past the last number
                        // found in the local text file. For example, a database number of 120 with
                        // 125 in the file becomes 126, while 130 against 125 is kept.
                        if (UteisPreVendaOrcamento.Modelo == null && ConfigFrenteCaixa.ModeloNota != "55")
                        {
                            int _UltimoNumeroTxt = this.verificaUltimoNumeroNF_txt();
                            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2 && this.NumeroNota <= _UltimoNumeroTxt)
                            {
                                this.NumeroNota = _UltimoNumeroTxt + 1;
                                UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : NumNF_txt :" + this.NumeroNota.ToString());
                            }
                        }
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : NumeroNota :" + this.NumeroNota.ToString());
                        int Terminal = ConfigFrenteCaixa.IdTerminal;
                        // Without a registered client, the name typed on an imported pre-venda is
                        // used as the name on the note.
                        if (FrmImportarOrcamentoPreVenda.IdPreVendaOrcamento != "" && FrmImportarOrcamentoPreVenda.IdPreVendaOrcamento != null && this.IdCliente == 0)
                            _NomeCliente = FrmImportarOrcamentoPreVenda.NomeClientePreVenda;

                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes geraCabecalho");
                        // Writes the note header with the values gathered above. Most tax and
                        // freight totals start at zero here, and atualizaCabecalho refreshes the
                        // header after the items and discounts are written.
                        this.geraCabecalho(_IdEmpresa, _IdOperacao, new DateTime?(_DataEmissao), new DateTime?(_DataSaida), this.IdCliente, _ChaveNFe, this.NumeroNota, Serie, FinalidadeEmissao, BaseIcms, ValorIcms, Isenta, OutrosValores, Acrescimos, ICMSSubTotal, Descontos, BaseIpi, ValorIpi, BaseIst, ValorIst, PesoBruto, PesoLiquido, ValorFrete, ValorSeguro, ValorFcp, CanceladaNFe, MotivoCancelamentoNFe, _ModeloNota, Terminal, _CpfNota, _NomeCliente, _RotaId, 0, 1);
                    }
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes geraItens");
                    // _Item and _SequenciaForaEstoque both follow the item's 1-based position.
                    // After the loop _Item equals the item count plus one, and
                    // RatearDescontoPreVenda receives that value below.
                    int _Item = 1;
                    int _QtdItens = this.ArrayFechaVenda.Count;
                    int _SequenciaForaEstoque = 0;
                    foreach (NfSaidaItemNFCe info in this.ArrayFechaVenda)
                    {
                        ++_SequenciaForaEstoque;
                        decimal ValorTotalMenosDesconto = 0M;
                        // With no discount on the sale, stale per-item discounts are zeroed before
                        // the item is written.
                        if (Convert.ToDecimal(this.lblDesconto.Text) == 0M)
                            info.ValorDesconto = 0M;
                        // For pre-venda type "P" the item value already includes its own addition
                        // and discount; for example, 100.00 + 5.00 − 10.00 gives 95.00. For other
                        // sales the gross item total is passed, and the discount is spread later
                        // by rateiaDesconto.
                        if (UteisPreVendaOrcamento.Tipo == "P")
                            ValorTotalMenosDesconto = info.ValorTotal + info.ValorAcrescimo - info.ValorDesconto;
                        else
                            ValorTotalMenosDesconto = info.ValorTotal;
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes geraItens() NumeroItem = " + _Item.ToString() + " ProdutoId: = " + info.IdProduto.ToString());

                        // A failed item throws instead of returning. That sends control to the
                        // outer catch, which skips the commit, and the error message names the
                        // product id.
                        if (!this.geraItens(info.IdProduto, ValorTotalMenosDesconto, info.Quantidade, info.PrecoVenda, info.ValorDesconto, info.ValorAcrescimo, _Item, info.LocalEstoqueId, this.ArrayFechaVenda.Count, info.PrecoVendaPadrao, _QtdItens, _SequenciaForaEstoque, info.promocao_id))
                            throw new Exception("Erro no produto id =" + info.IdProduto.ToString());
                        ++_Item;
                    }
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : apos geraItens()");
                    // Non-empty product error text stops the sale after all items have been
                    // attempted, so the operator sees the whole message at once.
                    if (this.MensagemErroProdutos != "")
                    {
                        MessageBox.Show(this.MensagemErroProdutos, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    // The sale discount is spread over the items only when there is a discount and
                    // the module is not "PDV".
                    if (Convert.ToDecimal(this.lblDesconto.Text) > 0M && this.Modulo != "PDV")
                        this.rateiaDesconto();
                    // Grade, controlled-medicine movement and loyalty point records are written
                    // after the items, inside the same transaction.
                    this.SalvarProdutoGrade();
                    this.AtualizarSNPGMovimento();
                    // Loyalty points are generated only when the feature is on and no loyalty card
                    // value was used as payment on this sale.
                    if (ConfiguracaoSistema.cartao_fidelidade_habilitar == "S" && this.ctl_valor_cartao_fidelidade.Value == 0M)
                        this.geraPontoCartaoFidelidade(Convert.ToDecimal(this.lblTotalPagar.Text), this.IdCliente, this.IdNfsaida);
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes atualizaCabecalho");
                    // The header is updated after items and discount spreading, so it can reflect
                    // the written item values.
                    this.atualizaCabecalho();
                    // For a pre-venda, a subtotal discount larger than the pre-venda subtotal
                    // aborts the sale. Otherwise the discount is spread over item positions 1 to
                    // _Item, and then the pre-venda is linked to the new note id.
                    if (this.IdPreVenda > 0)
                    {
                        if (this.ConcedeuDescontoAcrescimoNoSubTotal)
                        {
                            if (Convert.ToDecimal(this.lblDesconto.Text) > Convert.ToDecimal(this.lblSubTotal.Text))
                            {
                                MessageBox.Show("O valor do desconto não pode ser superior ao SubTotal da Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                            else
                                this.RatearDescontoPreVenda(1, _Item);
                        }
                        else if (this.TeveDescontoCresceVendas)
                        {
                            if (Convert.ToDecimal(this.lblDesconto.Text) > Convert.ToDecimal(this.lblSubTotal.Text))
                            {
                                MessageBox.Show("O valor do desconto não pode ser superior ao SubTotal da Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                            else
                                this.RatearDescontoPreVenda(1, _Item);
                        }
                        this.AtualizarPreVenda(this.IdPreVenda, this.IdNfsaida);
                    }
                    // An external order is linked to the note only when a token is configured and
                    // a recovered order with a positive id exists.
                    if (ConfiguracaoSistema.token_mercafacil != "" && ConfigFrenteCaixa.PedidoMercaFacilRecuperado != null && ConfigFrenteCaixa.PedidoMercaFacilRecuperado.IdPedido > 0L)
                        this.AtualizarMercaFacilPedido(ConfigFrenteCaixa.PedidoMercaFacilRecuperado.IdPedido, this.IdNfsaida);
                    this.CarregaDadosImpressao();
                    // The tax totals and the additional-information text are reset before they are
                    // rebuilt for this note.
                    this.TotalTributos = 0M;
                    this.PorcentagemTributos = 0M;
                    this.MensagemInfAdicionais = "";
                    // C# evaluates the left operand first, so the nested assignment is
                    // overwritten: with an empty start value the result is just "Operador : " plus
                    // the operator name. The same pattern on the tax line appends to the text
                    // already built.
                    this.MensagemInfAdicionais = this.MensagemInfAdicionais + (this.MensagemInfAdicionais = "Operador : " + ConfigFrenteCaixa.NomeOperador);
                    if (this.ctl_observacao.Text != "")
                        this.MensagemInfAdicionais = this.MensagemInfAdicionais + ";" + UteisForms.removeCaracteresEspeciais(this.ctl_observacao.Text);
                    this.GeraTotalTributos();
                    // The tax share is computed against the amount to pay; for example, 12.50 in
                    // taxes on 50.00 gives 25. A zero total throws a divide-by-zero that ends in
                    // the outer catch.
                    this.PorcentagemTributos = this.TotalTributos * 100M / Convert.ToDecimal(this.lblTotalPagar.Text);
                    this.MensagemInfAdicionais = this.MensagemInfAdicionais + (this.MensagemInfAdicionais = "; Total aprox. Tributos  R$" + this.TotalTributos.ToString("###,##0.00") + " (" + this.PorcentagemTributos.ToString("###,##0.00") + "% ) -  Fonte IBPT");
                    // Model "59" skips the promotion text and the vale-credito balance line in the
                    // additional information.
                    if (ConfigFrenteCaixa.ModeloNota != "59")
                    {
                        this.MensagemInfAdicionais += MsgPromocao;
                        if (Convert.ToDecimal(this.ctl_valor_vale_credito.Text) > 0M)
                        {
                            // The balance printed is the saldo before the sale minus the amount
                            // used now; for example, 100.00 − 30.00 prints "70,00" under a culture
                            // that uses a comma for decimals.
                            decimal _SaldoValeCredito = Convert.ToDecimal(this.ctl_saldo_vale_credito.Text) - Convert.ToDecimal(this.ctl_valor_vale_credito.Text);
                            this.MensagemInfAdicionais = this.MensagemInfAdicionais + (this.MensagemInfAdicionais = ";Saldo Vale Credito:" + _SaldoValeCredito.ToString("N2"));
                        }
                    }
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes gravaCaixaMovimento");
                    // These hold the values of the current payment row. TrocoPagamento sums the
                    // change over all rows.
                    string ComprovanteCupom = "N";
                    decimal Troco = 0M;
                    this.TrocoPagamento = 0M;


                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes ComparaValoresFaturas");
                    // Invoice values must match before any cash or payment row is written.
                    if (!ComparaValoresFaturas())
                        return false;

                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : Apos ComparaValoresFaturas");

                    // The cash movement is recorded before its payment-form rows, which are
                    // written per grid row below.
                    this.gravaCaixaMovimento();
                    if (this.gridSaidaPagamento.RowCount > 0)
                    {
                        // Grid columns used: 1 is the payment form id, 3 the amount, 5 the payment
                        // type, 6 the receipt flag and 7 the change. Each row writes a caixa
                        // payment-form row, a note payment row and the payment-form check, in that
                        // order.
                        for (int index = 0; index <= this.gridSaidaPagamento.Rows.Count - 1; ++index)
                        {
                            int _IdEntrada = Convert.ToInt32(this.gridSaidaPagamento.Rows[index].Cells[1].Value.ToString());
                            decimal _ValorEntrada = Convert.ToDecimal(this.gridSaidaPagamento.Rows[index].Cells[3].Value.ToString());
                            ComprovanteCupom = this.gridSaidaPagamento.Rows[index].Cells[6].Value.ToString();
                            Troco = Convert.ToDecimal(this.gridSaidaPagamento.Rows[index].Cells[7].Value.ToString());
                            this.TrocoPagamento += Troco;
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : Pagamentos IdForma: " + _IdEntrada.ToString() + " Valor: " + _ValorEntrada.ToString() + " Troco:" + Troco.ToString());
                            gravaCaixaFormaPagamentos(_IdEntrada, _ValorEntrada);

                            // Payment type "2" builds a debit receipt in ComprovanteDebito. Its
                            // lines are separated by ";" and the text is appended to the field,
                            // not replaced.
                            if (gridSaidaPagamento.Rows[index].Cells[5].Value.ToString() == "2")
                            {
                                string strtitulo = "                           COMPROVANTE DE DÉBITO";
                                string strNome = "NOME:    " + IdCliente.ToString() + " - " + lblNome.Text;
                                string strIdNota = "IdNota: " + IdNfsaida.ToString() + " Num.:" + NumeroNota.ToString() + "    SÉRIE: " + ConfigFrenteCaixa.SerieNfce;
                                string strEmissao = "EMISSÃO: " + UteisForms.DataServidor().ToString();
                                string strValorCompra = "VALOR COMPRA: " + this.lblTotalPagar.Text;
                                string strValorDebito = "VALOR DÉBITO: " + _ValorEntrada.ToString();

                                // The field keeps the last debit amount as text. After commit it
                                // is compared with "0,00" to decide on printing the receipt.
                                this.ValorDebito = _ValorEntrada.ToString();

                                string strOperador = "OPERADOR: " + ConfigFrenteCaixa.NomeOperador + "    TURNO: " + ConfigFrenteCaixa.Turno;


                                // The client name line is cut to 50 characters before padding.
                                if (strNome.Length > 50)
                                {
                                    strNome = strNome.Substring(0, 50);
                                }

                                int TamanhoLinha = 50;


                                string mens = "                                                  ;";
                                this.ComprovanteDebito += mens;


                                mens = ";------------------------------------------------------------------;";
                                this.ComprovanteDebito += mens;



                                mens = "                                                  ;";
                                this.ComprovanteDebito += mens;

                                mens = strtitulo + ";";
                                this.ComprovanteDebito += mens;


                                mens = "                                                  ;";
                                this.ComprovanteDebito += mens;


                                // PadRight takes the total width, so padding happens only for
                                // lines shorter than 25 characters. For example, a 10-character
                                // line is padded to 40, while a 30-character line gets a width of
                                // 20 and stays unchanged.
                                mens = strOperador.PadRight(TamanhoLinha - strOperador.Length, ' ') + ";";
                                this.ComprovanteDebito += mens;



                                mens = strNome.PadRight(TamanhoLinha - strNome.Length, ' ') + ";";
                                this.ComprovanteDebito += mens;



                                mens = strIdNota.PadRight(TamanhoLinha - strIdNota.Length, ' ') + ";";
                                this.ComprovanteDebito += mens;


                                mens = strEmissao + ";";
                                this.ComprovanteDebito += mens;


                                mens = strValorCompra + ";";
                                this.ComprovanteDebito += mens;


                                // The width here is based on the length of the amount text alone;
                                // for example, "12,50" gives a width of 45, and the 19-character
                                // debit line is padded to 45.
                                mens = strValorDebito.PadRight(TamanhoLinha - this.ValorDebito.Length, ' ') + ";";
                                this.ComprovanteDebito += mens;


                                mens = "                                                  ;";
                                this.ComprovanteDebito += mens;

                                mens = "                                                  ;";
                                this.ComprovanteDebito += mens;

                                mens = "                                                  ;";
                                this.ComprovanteDebito += mens;

                                // Signature line. The client name goes below it with no trailing
                                // ";", using the width of the name line.
                                mens = "___________________________________               ;";
                                this.ComprovanteDebito += mens;
                                mens = lblNome.Text.PadRight(TamanhoLinha - strNome.Length, ' ');
                                this.ComprovanteDebito += mens;

                            }
                            if (ConfiguracaoSistema.ativar_log == "S")
                                UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes gravaNfSaidaPagamentos");

                            gravaNfSaidaPagamentos(IdNfsaida, _IdEntrada, _ValorEntrada, ComprovanteCupom, Troco);
                            if (ConfiguracaoSistema.ativar_log == "S")
                                UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes buscaFormaPagamento");
                            // A failed payment-form check rolls back everything written so far. It
                            // also zeroes the paid field, clears the form and sends focus back to
                            // the payment list.
                            if (!this.buscaFormaPagamento(_IdEntrada, _ValorEntrada))
                            {
                                if (ConfiguracaoSistema.ativar_log == "S")
                                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : Rollback");

                                this.tran.Rollback();
                                this.txtValorPago.Text = "0";
                                this.limpaDados();
                                this.listaFormaPagamento.Focus();
                                return false;
                            }

                            // On models other than "59", the debit receipt text is added to the
                            // note's additional information.
                            if (ComprovanteDebito != "")
                            {
                                if (ConfigFrenteCaixa.ModeloNota != "59")
                                {
                                    this.MensagemInfAdicionais += ComprovanteDebito;
                                }
                            }
                        }
                    }
                    // Total change is recorded once, as a negative entry on payment form 1; for
                    // example, 5.00 of change is written as −5.00.
                    if (this.TrocoPagamento > 0M)
                    {
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes gravaNfSaidaPagamentos");
                        this.gravaCaixaFormaPagamentos(1, this.TrocoPagamento * -1M);
                    }
                    // Each card sale collected for this sale is written with its brand, NSU, due
                    // date, installment value, sale value and payment form.
                    foreach (VendaCartao vendaCartao in this.ListaVendaCartao)
                    {
                        //GRAVA VENDA CARTÃO
                        int BandeiraId = vendaCartao.IdBandeiraCartao;
                        string Nsu = vendaCartao.Nsu;
                        DateTime DataVencimento = Convert.ToDateTime(vendaCartao.DataVencimento);
                        decimal valorParcela = vendaCartao.ValorParcela;
                        decimal ValorVenda = vendaCartao.ValorVenda;
                        int idFormaPgto = vendaCartao.IdFormaPagamento;
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes gravaVendaCartao");
                        this.gravaVendaCartao(BandeiraId, Nsu, DataVencimento, valorParcela, ValorVenda, idFormaPgto);
                    }
                    // Stock is lowered only on the server connection ("1"), and the chosen note
                    // model is passed to BaixaEstoque.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes BaixaEstoque()");
                        this.BaixaEstoque(_ModeloNota);
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : depois BaixaEstoque()");
                    }
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes acertaEstoque");
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes transmitirNFCE");

                    // The delivery dialog receives the open transaction and the entrega DAO, so
                    // its records are committed or rolled back together with the note. In "PDV" it
                    // always opens; elsewhere it opens only when a delivery client name was typed.
                    if (ConfiguracaoSistema.controle_entregas == "S" && ConexaoSql.SetarConexao == "1")
                    {
                        if (Modulo == "PDV")
                        {
                            var prevenda = UteisPreVendaOrcamento.IdPreVendaOrcamento;
                            FrmEntregaProdutos fe = new FrmEntregaProdutos(IdNfsaida, IdCliente, tran, rmEntregaDAO, (int)prevenda);
                            fe.ShowDialog();
                        }
                        else if (ctl_entrega_nome_cliente.Text != "")
                        {
                            var prevenda = UteisPreVendaOrcamento.IdPreVendaOrcamento;
                            FrmEntregaProdutos fe = new FrmEntregaProdutos(IdNfsaida, IdCliente, tran, rmEntregaDAO, (int)prevenda);
                            fe.ShowDialog();

                        }
                    }
                    // When the note total differs from the amount to pay, a copy of strPathFile is
                    // saved under PastaLogDif, with commas stripped from both values in the file
                    // name. An existing copy is replaced.
                    if (this.TotalNotalGeral != Convert.ToDecimal(this.lblTotalPagar.Text))
                    {
                        if (File.Exists(strPathFile))
                        {
                            string strArquivo = PastaLogDif + "\\venda-" + this.IdNfsaida.ToString() + " - ValorItens" + this.lblTotalPagar.Text.Replace(",", "") + " Valor NF" + this.TotalNotalGeral.ToString().Replace(",", "") + ".txt";
                            if (File.Exists(strArquivo))
                            {
                                File.Delete(strArquivo);
                                File.Copy(strPathFile, strArquivo);
                            }
                            else
                                File.Copy(strPathFile, strArquivo);
                        }
                        // Only a difference larger than 1 in either direction aborts. For example,
                        // 52.30 against 50.00 rolls back, while 50.40 or exactly 1.00 only leaves
                        // the log copy.
                        decimal _Diferenca = this.TotalNotalGeral - Convert.ToDecimal(this.lblTotalPagar.Text);
                        if (_Diferenca > 1M || _Diferenca < -1M)
                        {
                            this.txtValorPago.Text = "0";
                            this.limpaDados();
                            this.listaFormaPagamento.Focus();
                            MessageBox.Show("IdNota: " + this.IdNfsaida + " - Foi encontrada uma diferença entre o Total da NF \ne a Soma dos Itens !\nTotal da Nota:" + this.TotalNotalGeral.ToString() + "\nTotal dos Itens: " + this.lblTotalPagar.Text, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.tran.Rollback();
                            return false;
                        }
                    }
                    // The accumulated note total is cleared before transmission, so the next sale
                    // starts from zero.
                    this.TotalNotalGeral = 0M;
                    // Transmission decides the outcome. On success the transaction is committed,
                    // and only after the commit are synchronization, numbering, audit and printing
                    // done.
                    if (this.TransmitirNota())
                    {
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida :  ANTES COMMIT");
                        this.tran.Commit();
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida :  DEPOIS COMMIT");
                        if (UteisPreVendaOrcamento.Tipo != "P")
                            this.SetarMensagem("Aguarde..... ");
                        // These follow-up updates run after the commit, outside the transaction,
                        // using the committed note id.
                        this.atualizaSincronizacao(this.IdNfsaida);
                        if (ConfigFrenteCaixa.promocao_scantech == "S")
                            this.atualizaPromocaoScanTech(this.IdNfsaida);
                        NumeroNotaGerada = this.IdNfsaida;
                        ConfigFrenteCaixa.GerouNota = "S";
                        // The used number is recorded in ArquivoNumeroNF and in
                        // ConfigFrenteCaixa.NumeracaoNota. On terminal type 1 with the local
                        // database enabled, it is also stored for the terminal through
                        // AtualizaNumeroNotaTerminal.
                        UteisForms.ArquivoNumeroNF(this.ArquivoNumeroNF, this.NumeroNota.ToString());
                        if (ConfigFrenteCaixa.TipoTerminal == 1 && ConfigFrenteCaixa.HabilitarLocalDB == "S")
                            UteisNFCe.AtualizaNumeroNotaTerminal(ConfigFrenteCaixa.IdTerminal, this.NumeroNota);
                        ConfigFrenteCaixa.NumeracaoNota = this.NumeroNota;
                        // Writes a per-note file named after the note id into the VendaTemp
                        // folder.
                        UteisForms.ArquivoLog(this.VendaTemp + "NFCe-" + this.IdNfsaida.ToString() + ".txt", "xxxx");
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes auditoria");
                        this.auditoria(ConfigFrenteCaixa.IdOperador, "Fechamento de Cupom", "IdNota: " + this.IdNfsaida.ToString() + " - Nº : " + this.NumeroNota.ToString() + " Serie: " + this.nfSaida.serie + " - Mod.: " + this.nfSaida.modelo + " - Total Nf: R$ " + this.lblTotalPagar.Text);
                        if (ConfiguracaoSistema.ativar_log == "S")
                            UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : antes Commit");

                        this.Cursor = Cursors.Default;

                        this.lblTroco.Text = this.TrocoPagamento.ToString();
                        // The debit receipt state is reset, and the receipt is printed only when a
                        // debit amount other than "0,00" was recorded and printing is enabled.
                        if (this.ValorDebito != "0,00")
                        {
                            this.UltimoItem = 0;
                            this.PaginaAtual = 0;
                            this.NovaImpressao = 0;
                            if (ConfiguracaoSistema.imprimir_comprovante_debito == "S")
                                this.ImprimeRecebimento();
                        }

                        // A vale-credito receipt is printed whenever vale credito was used on this
                        // sale.
                        if (this.ctl_valor_vale_credito.Value > 0M)
                        {
                            this.UltimoItem = 0;
                            this.PaginaAtual = 0;
                            this.NovaImpressao = 0;
                            this.ImprimeValeCredito();
                        }
                        // The form is cleared for the next sale. The change label is set again
                        // after limpaDados, and then TrocoPagamento is zeroed.
                        this.IdCaixaMovimento = 0;
                        this.limpaDados();
                        this.lblTroco.Text = this.TrocoPagamento.ToString();
                        this.TrocoPagamento = 0M;
                    }
                    else
                    {
                        // A failed transmission clears the client, rolls back every write and
                        // resets the note id and the generated-note flags.
                        ConfigFrenteCaixa.CpfCnpj = "";
                        ConfigFrenteCaixa.Cliente = "";
                        this.tran.Rollback();
                        this.IdNfsaida = 0;
                        if (UteisPreVendaOrcamento.Tipo != "P")
                            this.SetarMensagem("Ocorreu um ao Tentar se Conectar com a SEFAZ !");
                        this.Cursor = Cursors.Default;
                        ConfigFrenteCaixa.GerouNota = "N";
                        NumeroNotaGerada = 0;
                        // The subtotal discount and addition are kept so that a retry through
                        // fecharVenda can start from them.
                        this.ValorTotalDescontoSubTotal = Convert.ToDecimal(this.lblDesconto.Text);
                        this.ValorTotalAcrescimoSubTotal = Convert.ToDecimal(this.lblAcrescimo.Text);
                        // The first failure offers a plain retry. Later failures offer emission
                        // with TpEmis "9", which reloads the library configuration with that mode
                        // before calling fecharVenda again. Declining either prompt resets
                        // iTentativa and closes the form.
                        if (this.iTentativa == 0)
                        {
                            if (MessageBox.Show("Ocorreu um ao Tentar se Conectar com a SEFAZ !\nDeseja tentar transmitir novamente ? ", "Diamante NFC-e", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            {
                                ++this.iTentativa;
                                this.fecharVenda();
                            }
                            else
                            {
                                this.Close();
                                this.iTentativa = 0;
                            }
                        }
                        else if (MessageBox.Show("Ocorreu um ao Tentar se Conectar com a SEFAZ !\nDeseja Emitir Nota em Contingência ? ", "Diamante NFC-e", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            ConfigFrenteCaixa.TpEmis = "9";
                            CarregaLibsImpressao.AlterarModoEnviarNFe(ConfigFrenteCaixa.TpEmis);
                            CarregaLibsImpressao.LoadConfigLibs();
                            ++this.iTentativa;
                            this.fecharVenda();
                        }
                        else
                        {
                            this.iTentativa = 0;
                            this.Close();
                        }
                        // Returns false even when a retry was started, because the retry runs its
                        // own fecharVenda call.
                        return false;
                    }
                }
                finally
                {
                    // Disposing the connection ends it for all DAOs created above. Any transaction
                    // not committed by this point does not keep its changes.
                    if (conn != null)
                        ((IDisposable)conn).Dispose();
                }
                // Reached only after a successful transmission and commit; every other path inside
                // the try returns false before this line.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception marks the closing as failed and clears the note id.
                ErroNoFechamento = true;

                UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNfSaida - Erro:   " + ex.Message);

                this.IdNfsaida = 0;
                // Timeouts are recognized by their message text in English or Portuguese. The
                // method waits 5 seconds and calls fecharVenda again instead of closing the form.
                if (ex.ToString().Contains("Timeout expired."))
                {
                    Numero_Erro = 0;
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "Timeout expired  : Antes");
                    Thread.Sleep(5000);
                    this.fecharVenda();
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "Timeout expired  : Depois");
                }
                else if (ex.ToString().Contains("Tempo limite expirou."))
                {
                    Numero_Erro = 0;
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "Tempo limite expirou : Antes");
                    Thread.Sleep(5000);
                    this.fecharVenda();
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "Tempo limite expirou : Depois");
                }
                else
                {
                    // Other errors are shown to the operator, the client held in ConfigFrenteCaixa
                    // is cleared and the form is closed.
                    if (ConfiguracaoSistema.ativar_log == "S")
                        UteisForms.ArquivoLog(this.ArquivoMensagem, "gerNFSaida : ERRO:" + ex.Message);

                    MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ConfigFrenteCaixa.CpfCnpj = "";
                    ConfigFrenteCaixa.Cliente = "";
                    this.Close();
                }
                return false;
            }
            finally
            {
                // Runs after every path, including returns and the catch, so connection type 2
                // always goes back to "2" after the limit check or a pre-venda step switched it.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    DB.ConexaoSql.SetarConexao = "2";
            }
        }
    }
}
