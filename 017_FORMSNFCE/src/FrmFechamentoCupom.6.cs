/*
 * Records a finished sale as an outgoing fiscal document: first a header row, then one row per
 * item with its ICMS, PIS, COFINS and cost figures, then negative grade-stock movements. The
 * inserts shown here all pass the shared transaction field tran. geraCabecalho must run first,
 * because it stores the new header id in IdNfsaida, and geraItens and SalvarProdutoGrade copy that
 * id into every row they write. geraItens is called once per item, with totReg and RegAtual. It
 * takes each item's part of a subtotal discount or surcharge out of the running fields
 * ValorTotalDescontoSubTotal and ValorTotalAcrescimoSubTotal, so the last item receives whatever
 * is left. The two builders report a failure by logging it, showing a message box and returning
 * false, while SalvarProdutoGrade rethrows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;
using BLL;
using DB;

namespace FORMSNFCE {
    public partial class FrmFechamentoCupom : System.Windows.Forms.Form
    {

        #region Métodos

        /// <summary>
        /// Builds a new NfSaida from the parameters plus terminal and sale settings, inserts it
        /// under tran, and keeps the generated nf_saida_id in IdNfsaida for the item and grade
        /// rows. Several fields get fixed values in the body, so check the assignments rather than
        /// the signature to know what is stored. Any exception is logged and shown to the user, and
        /// the method returns false so the caller can stop before writing items.
        /// </summary>
        private bool geraCabecalho(int IdEmpresa, int IdNaturezaOperacao, DateTime? DataEmissao, DateTime? DataSaida,
                    int IdPessoa, string ChaveNfe, int NumeroNota, string Serie, string SubSerie,
                    decimal ValorProdutos, decimal ValorNf, decimal ValorFrete, decimal ValorIpi,
                    decimal ValorDespesas, decimal ValorSeguro, decimal ValorDesconto, decimal ValorIcms, decimal ValorIcmsSt,
                    decimal ValorIss, decimal ValorPis, decimal ValorCofins, decimal BaseIcms, decimal BaseIcmsSt, decimal BasePis
                    , decimal BaseCofins, string NfImportada, string Observacao, string Modelo, int IdTerminal,
                    string CpfCnpj, string NomePessoa, int IdRota, int IdOrcamento, int IdTipoVenda) {
            try {
                // The form field is replaced on each call, so nfSaida always holds the header
                // built last.
                nfSaida = new NfSaida();
                nfSaida.modelo_importado = "";
                nfSaida.lista_notas_importada = "";
                nfSaida.orcamento_id = IdOrcamento;
                // The pre-sale id comes from the form field IdPreVenda, not from a parameter.
                nfSaida.pre_venda_id = IdPreVenda;
                nfSaida.tipo_venda_id = IdTipoVenda;
                nfSaida.pessoa_id = IdPessoa;
                nfSaida.natureza_operacao_id = IdNaturezaOperacao;
                nfSaida.modelo = Modelo;
                nfSaida.serie = Serie;
                nfSaida.subserie = SubSerie;
                nfSaida.numero_nota = NumeroNota;
                nfSaida.data_saida = DataSaida;
                nfSaida.data_emissao = DataEmissao;
                nfSaida.observacao = Observacao;
                nfSaida.chavenfe = ChaveNfe;
                nfSaida.base_icms = BaseIcms;
                nfSaida.base_icms_st = BaseIcmsSt;
                nfSaida.base_cofins = BaseCofins;
                nfSaida.base_pis = BasePis;
                nfSaida.valor_icms = ValorIcms;
                nfSaida.valor_icms_st = ValorIcmsSt;
                nfSaida.valor_cofins = ValorCofins;
                nfSaida.valor_pis = ValorPis;
                nfSaida.valor_iss = 0;
                nfSaida.valor_frete = ValorFrete;
                nfSaida.valor_despesas = ValorDespesas;
                nfSaida.valor_ipi = ValorIpi;
                nfSaida.valor_seguro = ValorSeguro;
                nfSaida.valor_desconto = ValorDesconto;
                nfSaida.valor_produtos = ValorProdutos;
                nfSaida.valor_nf = ValorNf;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                nfSaida.status_sefaz = 0;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                // The emission type is taken from the terminal configuration.
                nfSaida.tpEmis = POJOS.ConfigFrenteCaixa.TpEmis;
                nfSaida.finNFe = "1";
                nfSaida.observacao = "";
                nfSaida.indFinal = "1";


                //1=Presencial;
                //2=Internet;
                //3=Teleatendimento;
                //4=NFC-e em operação com
                //entrega em domicílio;
                //5=Presencial, fora do
                //estabelecimento;
                //9=Operação não presencial,
                //outros

                if (UteisPreVendaOrcamento.IndPres != null) {
                    // A null presence indicator is stored as an empty string. geraItens still
                    // reads the raw UteisPreVendaOrcamento.IndPres, where null counts the same as
                    // "9".
                    nfSaida.indPres = UteisPreVendaOrcamento.IndPres;
                } else {
                    nfSaida.indPres = "";
                }

                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                nfSaida.nf_importada = "N";

                // Model "01" in either the pre-sale or the terminal configuration gives status
                // "F", and every other case gives "A". The pre-sale value is checked first, but
                // both matches lead to the same status.
                if (UteisPreVendaOrcamento.Modelo == "01") {
                    nfSaida.status_nf_saida = "F";
                } else if (POJOS.ConfigFrenteCaixa.ModeloNota == "01") {
                    nfSaida.status_nf_saida = "F";
                } else {
                    nfSaida.status_nf_saida = "A";
                }

                // The registering user is always the terminal operator, whatever the sale type.
                nfSaida.usuario_cadastro_id = POJOS.ConfigFrenteCaixa.IdOperador;
                nfSaida.empresa_id = IdEmpresa;

                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;

                nfSaida.valor_seguro = 0;
                nfSaida.FCPUFDest = 0;
                nfSaida.ICMSUFDest = 0;
                nfSaida.ICMSUFRemet = 0;

                // The freight type is fixed at "9" for every header built here.
                nfSaida.tipo_frete = "9";
                nfSaida.terminal_id = IdTerminal;
                nfSaida.cpfcnpj = CpfCnpj;
                nfSaida.vendedor_id = 0;

                // For an NFCe sale, the configured seller is used, and the operator stands in when
                // that id is 0. For example, IdVendedor 0 and IdOperador 7 store vendedor_id 7.
                // Any type other than NFCe, "O" or "P" keeps the 0 set just above.
                if (UteisPreVendaOrcamento.Tipo == "NFCe") {
                    if (POJOS.ConfigFrenteCaixa.IdVendedor == 0) {
                        nfSaida.vendedor_id = POJOS.ConfigFrenteCaixa.IdOperador;
                    } else {
                        nfSaida.vendedor_id = POJOS.ConfigFrenteCaixa.IdVendedor;
                    }
                }

                // Quotes ("O") and pre-sales ("P") take the seller chosen on the pre-sale. This
                // check is exclusive with the NFCe one because Tipo can hold only one value.
                if (UteisPreVendaOrcamento.Tipo == "O" || UteisPreVendaOrcamento.Tipo == "P") {
                    nfSaida.vendedor_id = UteisPreVendaOrcamento.IdVendedor;
                }

                nfSaida.nome_pessoa = NomePessoa;
                nfSaida.rota_id = IdRota;
                nfSaida.observacao = "";
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_envio = "";
                nfSaida.xml_retorno = "";

                // These trace lines are written only when logging is switched on with "S". The
                // error line in the catch is written in every case.
                if (POJOS.ConfiguracaoSistema.ativar_log == "S") {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes InserirRegistro (nf_saida)");
                }

                // The insert runs inside tran, so the header is committed or rolled back together
                // with the items and movements written later.
                rmNfSaidaDAO.InserirRegistro(nfSaida, tran);

                if (POJOS.ConfiguracaoSistema.ativar_log == "S") {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois InserirRegistro (nf_saida)");
                }

                // The id is read from the object after the insert, so this relies on
                // InserirRegistro filling nf_saida_id. geraItens and SalvarProdutoGrade use
                // IdNfsaida as the foreign key.
                IdNfsaida = nfSaida.nf_saida_id;

            } catch (Exception ex) {
                // Any failure while building or inserting lands here. The user sees the exception
                // text, and false tells the caller that no header id is available.
                UteisForms.ArquivoLog(ArquivoMensagem, "geraCabecalho    " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds and inserts one NfSaidaItens row under tran for the header in IdNfsaida. Along
        /// the way it sets the CST and CFOP, shares out any subtotal discount or surcharge, applies
        /// the interstate rules, and computes ICMS, PIS, COFINS, FCP and final cost. It also writes
        /// kit-input and expiry-lot rows. totReg is the number of items and RegAtual is this item's
        /// position, and RegAtual equal to totReg marks the last item. Failures are logged and
        /// shown, and the method returns false.
        /// </summary>
        private bool geraItens(int IdProduto, decimal TotalItem, decimal Quantidade, decimal PrecoVenda, decimal Descontos, decimal Acrescimos
            , int NumeroItem, string LocalEstoqueID, int QteTotalItens, decimal PrecoVendaPadrao, int totReg, int RegAtual, int IdPromocao) {
            // Cfop stays empty when the lookup finds nothing. An empty CFOP is reported in
            // MensagemErroProdutos later, unless the interstate branch throws first on Substring.
            string Cfop = "";
            decimal aliquotaCofins = 0;
            decimal aliquotaPis = 0;

            try {
                // The using block disposes the connection when it exits, including the early
                // return for a missing product.
                ConexaoSql conn = new ConexaoSql();
                using (conn.Open()) {
                    //caso use desconto,Frete e acres no final, zerar o desconto do item pois vai usar a tela de desconto e acre
                    if (DescontoAcrescimoItem == false) {
                        // The label texts are parsed with Convert.ToDecimal. Text that is not a
                        // number throws FormatException, which the outer catch turns into false.
                        Acrescimos = Convert.ToDecimal(this.lblAcrescimo.Text);
                        Descontos = Convert.ToDecimal(this.lblDesconto.Text);
                    }

                    // When the product is not found, no item row is written and the caller gets
                    // false.
                    rmProduto = UteisForms.LocalizaDadosProduto(IdProduto);

                    if (rmProduto == null) {
                        MessageBox.Show("O Produto Id:" + IdProduto + " não localizado ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The CST and the ICMS rate both come from the product's aliquota_ecf_id. The
                    // checks below can replace both of them.
                    CstProduto = UteisForms.LocalizaCST_ICMS(rmProduto.ProdutoCusto.aliquota_ecf_id);

                    nfSaidaItens = new NfSaidaItens();

                    decimal ValorPis = 0;
                    decimal ValorCofins = 0;
                    decimal ValorIcms = 0;

                    AliquotaIcmDebito = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);

                    // Model 55 in either the terminal configuration or the pre-sale selects the
                    // NF-e CFOP table. Any other model uses the standard table.
                    if (POJOS.ConfigFrenteCaixa.ModeloNota == "55" || UteisPreVendaOrcamento.Modelo == "55") {
                        Cfop = UteisForms.LocalizaCfopNFe(rmProduto.ProdutoCusto.aliquota_ecf_id);
                    } else {
                        Cfop = UteisForms.LocalizaCfop(rmProduto.ProdutoCusto.aliquota_ecf_id);
                    }

                    // CFOPs 5405 and 5403 force a zero ICMS rate and CST "060", whatever the table
                    // returned.
                    if (Cfop == "5405" || Cfop == "5403") {
                        AliquotaIcmDebito = 0;
                        CstProduto = "060";
                    }

                    // Ids 11, 12 and 13 are fixed mappings to CST "060", "040" and "041", each
                    // with a zero ICMS rate.
                    if (rmProduto.ProdutoCusto.aliquota_ecf_id == 11) {
                        AliquotaIcmDebito = 0;
                        CstProduto = "060";
                    }

                    if (rmProduto.ProdutoCusto.aliquota_ecf_id == 12) {
                        AliquotaIcmDebito = 0;
                        CstProduto = "040";
                    }

                    if (rmProduto.ProdutoCusto.aliquota_ecf_id == 13) {
                        AliquotaIcmDebito = 0;
                        CstProduto = "041";
                    }

                    nfSaidaItens.orig_N11 = "0";
                    nfSaidaItens.gerou_nota = "N";
                    nfSaidaItens.cfop = Cfop;
                    nfSaidaItens.cst = CstProduto;
                    nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                    nfSaidaItens.promocao_id = IdPromocao;

                    nfSaidaItens.base_cofins = 0;

                    nfSaidaItens.base_calc_icms = 0;
                    nfSaidaItens.base_pis = 0;
                    nfSaidaItens.nf_saida_id = IdNfsaida;
                    nfSaidaItens.produto_id = IdProduto;
                    nfSaidaItens.unidademedida_id = rmProduto.unidade_medida_id;
                    nfSaidaItens.quantidade = Quantidade;
                    nfSaidaItens.preco_venda = PrecoVenda;
                    nfSaidaItens.preco_venda_padrao = PrecoVendaPadrao;
                    nfSaidaItens.valor_frete = 0;
                    nfSaidaItens.valor_ipi = 0;
                    nfSaidaItens.valor_seguro = 0;
                    nfSaidaItens.valor_iss = 0;
                    nfSaidaItens.valor_icms_st = 0;
                    nfSaidaItens.valor_simples_nacional = 0;

                    nfSaidaItens.percentual_frete = 0;
                    nfSaidaItens.percentual_ipi = 0;
                    nfSaidaItens.percentual_despesas = 0;
                    nfSaidaItens.percentual_seguro = 0;


                    decimal PercentualDesconto = 0;
                    decimal PercentualDespesa = 0;
                    decimal ValorDesconto = 0;
                    decimal ValorDespesa = 0;

                    // The gross line value before any adjustment. For example, quantity 3 at 50.00
                    // gives 150.00.
                    decimal TotalPedido = Quantidade * PrecoVenda;
                    decimal SubTotal = 0;

                    // The on-screen subtotal. It is the base for percentages when the item total
                    // exceeds its gross value.
                    SubTotal = Convert.ToDecimal(lblSubTotal.Text);


                    // In per-item mode, the Descontos and Acrescimos parameters are the item's own
                    // amounts, and which branch runs depends on how TotalItem compares to
                    // TotalPedido.
                    if (DescontoAcrescimoItem) {
                        //desconto diretamente no item
                        ValorDesconto = Descontos;
                        ValorDespesa = Acrescimos;

                        // A lower item total means a discount, so the percentages are taken
                        // against the item's gross value TotalPedido. The surcharge percentage is
                        // computed only when a surcharge amount was also given.
                        if (TotalPedido > TotalItem) { //foi feito algum desconto ou acrescimo no item
                            nfSaidaItens.valor_despesas = 0;
                            PercentualDesconto = UteisForms.calculaPercentual(TotalPedido, ValorDesconto);

                            if (ValorDespesa > 0) // foi setado um acrescimo em item diferente de R$0,00 (zero)
                                PercentualDespesa = UteisForms.calculaPercentual(TotalPedido, ValorDespesa);
                        } else if (TotalPedido < TotalItem) { //foi feito algum acrescimo ou acrescimo no subtotal ( Levar em conta o item)
                            // A higher item total means a surcharge. Here the percentages are
                            // taken against the screen subtotal instead of the item's gross value.
                            nfSaidaItens.valor_desconto = 0;
                            PercentualDespesa = UteisForms.calculaPercentual(SubTotal, ValorDespesa);

                            if (ValorDesconto > 0)// foi setado um desconto em item diferente de R$0,00 (zero)
                                PercentualDesconto = UteisForms.calculaPercentual(SubTotal, ValorDesconto);

                        } else {//sem desconto ou acrescimo
                            // When the item total matches its gross value, both amounts are
                            // cleared, even if nonzero values were passed in.
                            nfSaidaItens.valor_despesas = 0;
                            nfSaidaItens.valor_desconto = 0;
                            ValorDesconto = 0;
                            ValorDespesa = 0;
                        }
                    } else {
                        // In subtotal mode, the discount is shared out from the running remainder.
                        // A single item takes all of it at 100 percent, and middle items take the
                        // general percentage of their gross value, rounded to two places. The last
                        // item takes the exact remainder, so rounding never leaves cents
                        // unassigned. For example, with 10.00 over three items, if the first two
                        // take 3.33 each, the last takes 3.34.
                        if (ValorTotalDescontoSubTotal > 0) {

                            if (totReg == 1) {
                                PercentualDesconto = 100;
                                ValorDesconto = ValorTotalDescontoSubTotal;
                            } else if (totReg == RegAtual) {
                                PercentualDesconto = PercentualDescontoGeral;
                                ValorDesconto = ValorTotalDescontoSubTotal;
                            } else {
                                PercentualDesconto = PercentualDescontoGeral;
                                ValorDesconto = UteisForms.ArredonaDecimal(UteisForms.calculaValor(TotalPedido, PercentualDesconto), 2);
                            }

                        }
                        // The remainder shrinks after every item. When no subtotal discount
                        // exists, ValorDesconto is 0 and the remainder is unchanged.
                        ValorTotalDescontoSubTotal = ValorTotalDescontoSubTotal - ValorDesconto;
                    }

                    // The subtotal surcharge follows the same split by item position as the
                    // discount, but it runs in both modes. A positive remainder therefore replaces
                    // any per-item surcharge chosen above.
                    if (ValorTotalAcrescimoSubTotal > 0) {

                        if (totReg == 1) {
                            PercentualDespesa = 100;
                            ValorDespesa = ValorTotalAcrescimoSubTotal;
                        } else if (totReg == RegAtual) {
                            PercentualDespesa = PercentualDespesaGeral;
                            ValorDespesa = ValorTotalAcrescimoSubTotal;
                        } else {
                            PercentualDespesa = PercentualDespesaGeral;
                            ValorDespesa = UteisForms.ArredonaDecimal(UteisForms.calculaValor(TotalPedido, PercentualDespesa), 2);
                        }
                        ValorTotalAcrescimoSubTotal = ValorTotalAcrescimoSubTotal - ValorDespesa;
                    }

                    nfSaidaItens.percentual_desconto = PercentualDesconto;
                    nfSaidaItens.percentual_despesas = PercentualDespesa;

                    nfSaidaItens.valor_desconto = ValorDesconto;
                    nfSaidaItens.valor_despesas = ValorDespesa;

                    // The line total is the gross value, quantity times price rounded to two
                    // places, before any discount or surcharge.
                    nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(Quantidade * PrecoVenda, 2);
                    nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;
                    nfSaidaItens.cst_pis_cofins = UteisForms.LocalizaCstPISCOFINS(rmProduto.ProdutoCusto.tipo_piscofins_id);
                    nfSaidaItens.cod_natureza_receita = rmProduto.ProdutoCusto.cod_natureza_receita;

                    // The ICMS base is the line total minus the discount plus the surcharge. For
                    // example, 150.00 - 10.00 + 0 = 140.00.
                    decimal BaseCalculoIcms = UteisForms.ArredonaDecimal(nfSaidaItens.valor_total - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas, 2);

                    // The interstate rules apply only to model 55, only when the presence
                    // indicator is "9" or null, and only when the company's state differs from the
                    // customer's.
                    if (UteisPreVendaOrcamento.IndPres == "9" || UteisPreVendaOrcamento.IndPres == null) {
                        if (POJOS.ConfigFrenteCaixa.ModeloNota == "55" || UteisPreVendaOrcamento.Modelo == "55") {

                            if (UteisEmpresa.Estado != EstadoCliente) {
                                //Situações de saídas interestaduais
                                if (AliquotaIcmDebito > 0) {
                                    // A positive rate becomes 12 for an interstate sale, and a
                                    // zero rate stays zero.
                                    AliquotaIcmDebito = 12;
                                }

                                // The first CFOP digit becomes 6, so "5102" turns into "6102".
                                // "5405" becomes "6405", which is then mapped to "6403". A CFOP
                                // shorter than four characters throws here.
                                Cfop = "6" + Cfop.Substring(1, 3);

                                if (Cfop == "6405") {
                                    Cfop = "6403";
                                }

                                if (nfSaidaItens.reducao_base_caulculo > 0) {
                                    nfSaidaItens.reducao_base_caulculo = 0;
                                }

                                // calculaPartilha sets the form fields _Partilha,
                                // _Aliquota_UfDestino, FundoCombatePobreza, AliquotaFCP,
                                // _AliquotaEstado, vValorICMSDest and vValorICMSRemet. These
                                // fields are copied into the item only when _Partilha is "S", and
                                // otherwise the item's destination fields are zeroed.
                                calculaPartilha(BaseCalculoIcms);

                                if (_Partilha == "S") {
                                    nfSaidaItens.pICMSInterPart = _Aliquota_UfDestino;
                                    nfSaidaItens.vFCPUFDest = FundoCombatePobreza;
                                    nfSaidaItens.aliquota_FCP = AliquotaFCP;
                                    nfSaidaItens.aliquota_icms_dest = _AliquotaEstado;
                                    nfSaidaItens.valor_icms_dest = vValorICMSDest;
                                    nfSaidaItens.valor_icms_rem = vValorICMSRemet;
                                } else {
                                    nfSaidaItens.pICMSInterPart = 0;
                                    nfSaidaItens.vFCPUFDest = 0;
                                    nfSaidaItens.aliquota_FCP = 0;
                                    nfSaidaItens.aliquota_icms_dest = 0;
                                    nfSaidaItens.valor_icms_dest = 0;
                                    nfSaidaItens.valor_icms_rem = 0;
                                }
                            }
                        }
                    }

                    // CST "020" needs a base reduction, so with a zero reduction it is downgraded
                    // to "000". Every other CST keeps its code, but its reduction is cleared.
                    if (CstProduto == "020") {
                        if (nfSaidaItens.reducao_base_caulculo == 0) { //inconsistencia no calculo de reducao
                            CstProduto = "000";
                            nfSaidaItens.cst = CstProduto;
                        }

                    } else {
                        nfSaidaItens.reducao_base_caulculo = 0; //inconsistencia no calculo de reducao
                    }

                    // ICMS is computed only for a positive rate. The base is reduced by
                    // calculaValor(base, reduction) first, and the rate is then applied to the
                    // reduced base with calculaValor. With a zero rate, the base and the value
                    // stay 0.
                    if (AliquotaIcmDebito > 0) {
                        nfSaidaItens.base_calc_icms = BaseCalculoIcms;

                        if (nfSaidaItens.reducao_base_caulculo > 0) {
                            decimal ValorIcmsReducao = UteisForms.calculaValor(nfSaidaItens.base_calc_icms, nfSaidaItens.reducao_base_caulculo);
                            nfSaidaItens.base_calc_icms = nfSaidaItens.base_calc_icms - ValorIcmsReducao;
                        }

                        ValorIcms = UteisForms.calculaValor(nfSaidaItens.base_calc_icms, AliquotaIcmDebito);
                    }

                    nfSaidaItens.aliquota_icms_debito = AliquotaIcmDebito;
                    nfSaidaItens.valor_icms = ValorIcms;

                    nfSaidaItens.cfop = Cfop;

                    // PIS and COFINS rates come from the system settings only when
                    // tipo_piscofins_id is 1. For any other type both rates are zero, so no base
                    // is computed.
                    if (rmProduto.ProdutoCusto.tipo_piscofins_id == 1) {
                        aliquotaCofins = POJOS.ConfiguracaoSistema.AliquotaCofins;
                        aliquotaPis = POJOS.ConfiguracaoSistema.AliquotaPis;
                    } else {
                        aliquotaCofins = 0;
                        aliquotaPis = 0;
                    }

                    if (aliquotaCofins > 0) {
                        // The PIS and COFINS bases exclude the ICMS value. For example, a base of
                        // 140.00 with 16.80 of ICMS gives 123.20.
                        nfSaidaItens.base_cofins = UteisForms.ArredonaDecimal(BaseCalculoIcms - nfSaidaItens.valor_icms, 2);
                        ValorCofins = UteisForms.calculaValor(nfSaidaItens.base_cofins, aliquotaCofins);
                    } else {
                        nfSaidaItens.base_cofins = 0;
                    }

                    if (aliquotaPis > 0) {
                        nfSaidaItens.base_pis = UteisForms.ArredonaDecimal(BaseCalculoIcms - nfSaidaItens.valor_icms, 2);
                        ValorPis = UteisForms.calculaValor(nfSaidaItens.base_pis, aliquotaPis);
                    } else {
                        nfSaidaItens.base_pis = 0;
                    }

                    nfSaidaItens.percentual_mva = 0;
                    nfSaidaItens.aliquota_icms_st_credito = 0;
                    nfSaidaItens.aliquota_icms_st_debito = 0;
                    nfSaidaItens.aliquota_iss = 0;
                    nfSaidaItens.aliquota_simples_nacional = 0;
                    nfSaidaItens.base_calc_icms_st = 0;
                    nfSaidaItens.aliquota_pis = aliquotaPis;
                    nfSaidaItens.valor_pis = ValorPis;
                    nfSaidaItens.aliquota_cofins = aliquotaCofins;
                    nfSaidaItens.valor_cofins = ValorCofins;
                    // Convert.ToInt32 turns a null LocalEstoqueID into 0 and throws
                    // FormatException on text that is not a number.
                    nfSaidaItens.local_estoque_id = Convert.ToInt32(LocalEstoqueID);
                    nfSaidaItens.data_validade = null;
                    nfSaidaItens.consolida_estoque = "N";
                    nfSaidaItens.quantidade_anterior = 0;
                    nfSaidaItens.tipo_ipi_id = rmProduto.tipo_ipi_id;
                    nfSaidaItens.enquadramento_ipi = rmProduto.enquadramento_ipi;

                    // A missing CFOP or NCM does not stop the insert. It only adds a line to
                    // MensagemErroProdutos, which builds up across all items of the sale.
                    if (nfSaidaItens.cfop == "") {
                        if (MensagemErroProdutos == "") {
                            MensagemErroProdutos = " O produto: " + nfSaidaItens.produto_id + " sem CFOP!  \n";
                        } else {
                            MensagemErroProdutos = MensagemErroProdutos + " O produto: " + nfSaidaItens.produto_id + " sem CFOP!  \n";
                        }
                    }

                    if (nfSaidaItens.Ncm == "") {
                        if (MensagemErroProdutos == "") {
                            MensagemErroProdutos = " O produto: " + nfSaidaItens.produto_id + " sem NCM!  \n";
                        } else {
                            MensagemErroProdutos = MensagemErroProdutos + " O produto: " + nfSaidaItens.produto_id + " sem NCM!  \n";
                        }
                    }

                    ValidaProdutos(nfSaidaItens.produto_id);

                    // These overrides run in order after all calculations. The listed CSTs clear
                    // ICMS, CRT "1" clears ICMS and PIS/COFINS, and a PIS/COFINS type other than 1
                    // clears PIS/COFINS even if the earlier rates were set.
                    if (CstProduto == "060" || CstProduto == "040" || CstProduto == "041") { // Esta na Tabela vai direto
                        nfSaidaItens.valor_icms = 0;
                        nfSaidaItens.base_calc_icms = 0;
                        nfSaidaItens.aliquota_icms_debito = 0;
                    }

                    if (POJOS.ConfigFrenteCaixa.CRT == "1") { //Regime de Tributação Simplificado
                        nfSaidaItens.valor_icms = 0;
                        nfSaidaItens.base_calc_icms = 0;
                        nfSaidaItens.aliquota_icms_debito = 0;
                        nfSaidaItens.aliquota_pis = 0;
                        nfSaidaItens.aliquota_cofins = 0;
                        nfSaidaItens.base_cofins = 0;
                        nfSaidaItens.base_pis = 0;
                        nfSaidaItens.valor_cofins = 0;
                        nfSaidaItens.valor_pis = 0;
                    }

                    if (rmProduto.ProdutoCusto.tipo_piscofins_id != 1) { // 1=tributado 2=isemnte 3=nao sujeito
                        nfSaidaItens.aliquota_pis = 0;
                        nfSaidaItens.aliquota_cofins = 0;
                        nfSaidaItens.base_cofins = 0;
                        nfSaidaItens.base_pis = 0;
                        nfSaidaItens.valor_cofins = 0;
                        nfSaidaItens.valor_pis = 0;
                    }

                    nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                    nfSaidaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                    nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;

                    decimal vcustofinal = 0;


                    // With margin type "1", the product's stored final cost is used. Otherwise the
                    // cost is recomputed from the effective unit price, which is the price minus
                    // the per-unit discount plus the per-unit surcharge. For example, 10.00 -
                    // 2.00/2 + 0/2 = 9.00. A zero quantity throws DivideByZeroException, which the
                    // catch reports.
                    if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "1") {
                        vcustofinal = rmProduto.ProdutoCusto.custo_final;
                    } else {
                        vcustofinal = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id,
                       (nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade))
                       , nfSaidaItens.aliquota_pis, nfSaidaItens.aliquota_cofins,
                       nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                    }

                    // A computed cost of 0 falls back to the product's net cost, custo_liquido.
                    if (vcustofinal == 0) {
                        nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                    } else {
                        nfSaidaItens.custo_final = vcustofinal;
                    }

                    // FCP is the rate times the unreduced ICMS base, divided by 100. For example,
                    // 2 percent of 140.00 is 2.80. It is stored only for CST "000" or "020", and
                    // only when the company type is not "2".
                    if (rmProduto.aliquota_FCP > 0) { // Fundo combate a pobreza da Barhia 

                        decimal acFCP = ((rmProduto.aliquota_FCP * BaseCalculoIcms) / 100);
                        if (nfSaidaItens.cst == "000" || nfSaidaItens.cst == "020") {
                            if (POJOS.ConfiguracaoSistema.TipoEmpresa != "2") { //Prestação Serviço

                                nfSaidaItens.aliquota_FCP = rmProduto.aliquota_FCP;
                                nfSaidaItens.valor_fcp = acFCP;
                            }
                        }
                    }

                    if (POJOS.ConfiguracaoSistema.ativar_log == "S") {
                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes InserirRegistro (nf_saida_itens)");
                    }

                    nfSaidaItens.numero_item = NumeroItem;
                    nfSaidaItens.tipo_credito_pis_cofins = "";
                    nfSaidaItens.natureza_base_calculo_pis_cofins = "";

                    // nf_saida_itens_id is read after this insert by the kit and expiry steps, so
                    // they depend on InserirRegistro filling it. These kit trace lines are written
                    // even when logging is off.
                    rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);

                    if (rmProduto.produto_kit_insumos == "S") {
                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes SalvarRegistroSaidaItemInsumo()");

                        SalvarRegistroSaidaItemInsumo(nfSaidaItens.nf_saida_itens_id, nfSaidaItens.produto_id, nfSaidaItens.quantidade);


                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois SalvarRegistroSaidaItemInsumo()");
                    }

                    // Stock is drawn from expiry lots only when expiry control is "S" and the
                    // connection setting is "1".
                    if (POJOS.ConfiguracaoSistema.ValidadeProduto == "S" && ConexaoSql.SetarConexao == "1") {

                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes LocalizarEstoqueValidade()");

                        decimal QuantidadeFeita = 0;

                        // Each pass asks for a lot and records either the remaining quantity or
                        // the lot's whole quantity. For example, selling 5 with lots of 3 and 4
                        // records 3 and then 2. When no lot is found, the loop ends with the rest
                        // unrecorded.
                        while (QuantidadeFeita < nfSaidaItens.quantidade) {

                            NfSaidaItens nfSaidaItensValidade = LocalizarEstoqueValidade(nfSaidaItens.produto_id, nfSaidaItens.local_estoque_id);

                            if (nfSaidaItensValidade != null) {
                                decimal QteRestanteParaDar = nfSaidaItens.quantidade - QuantidadeFeita;

                                if (nfSaidaItensValidade.quantidade >= QteRestanteParaDar) {
                                    SalvarProdutoValidadeSaida(nfSaidaItens.nf_saida_itens_id, nfSaidaItensValidade.data_validade.ToString(), nfSaidaItens.produto_id, nfSaidaItens.nf_saida_id, QteRestanteParaDar, nfSaidaItens.local_estoque_id);
                                    QuantidadeFeita = QuantidadeFeita + QteRestanteParaDar;
                                } else {
                                    SalvarProdutoValidadeSaida(nfSaidaItens.nf_saida_itens_id, nfSaidaItensValidade.data_validade.ToString(), nfSaidaItens.produto_id, nfSaidaItens.nf_saida_id, nfSaidaItensValidade.quantidade, nfSaidaItens.local_estoque_id);
                                    QuantidadeFeita = QuantidadeFeita + nfSaidaItensValidade.quantidade;
                                }
                            } else { QuantidadeFeita = nfSaidaItens.quantidade; }
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois LocalizarEstoqueValidade()");
                    }

                    if (POJOS.ConfiguracaoSistema.ativar_log == "S") {
                        UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois InserirRegistro (nf_saida_itens)");
                    }
                }

                conn.Close();
            } catch (Exception ex) {
                // This is reached for any failure after the try starts, including the insert. The
                // item is dumped to the log before the message box, and false tells the caller to
                // stop.
                UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : ProdutoId: " + IdProduto + " - " + ex.Message);
                ImprimirObjeto(IdProduto.ToString());
                MessageBox.Show("Produto Id:" + IdProduto + "\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs every property of nfSaidaItens through reflection, for diagnosis after a failed
        /// item. List values are logged one element per line. The dump shows whatever object the
        /// field holds at that moment, which is a previous item's row if the failure happened
        /// before the new row was created.
        /// </summary>
        private void ImprimirObjeto(string IdProduto) {

            Type type = nfSaidaItens.GetType();
            // loop through all properties of the item, logging name and value
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
                object propValue = property.GetValue(nfSaidaItens);

                IList collection = propValue as IList;
                if (collection != null) {
                    foreach (var item in collection) {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  item : " + (item != null ? item.ToString() : null));
                    }
                } else {
                    if (property.PropertyType.Assembly == type.Assembly) {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  property.Name : " + property.Name + " propValue: " + (propValue != null ? propValue.ToString() : null));
                    } else {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: property.Name : " + property.Name + " propValue: " + (propValue != null ? propValue.ToString() : null));
                    }
                }

            }
        }

        #endregion

        #region Click

        private void btnCancelar_Click(object sender, EventArgs e) {

        }

        #endregion


        #region Carrega Dados

        /// <summary>
        /// Chooses the loader by sale type. "P" loads the pre-sale. "NFCe" and "REST" use the
        /// bobina loader only when BobinaDetalhe is non-null and not empty. Any other type loads
        /// nothing here.
        /// </summary>
        private void carregaDados() {
            if (UteisPreVendaOrcamento.Tipo == "P") {
                CarregaDadosPreVenda();
            }

            if (UteisPreVendaOrcamento.Tipo == "NFCe" || UteisPreVendaOrcamento.Tipo == "REST") {
                if (BobinaDetalhe != null) {
                    if (BobinaDetalhe.Count > 0) {
                        CarregaDadosNFCeBobina();
                    } else {
                        CarregaDadosNFCe();
                    }
                } else {
                    CarregaDadosNFCe();
                }
            }
        }

        #endregion

        #region Grade Movimento

        /// <summary>
        /// Writes one stock movement with a negative quantity for every grade row of the sale,
        /// linked to IdNfsaida, so it must run after geraCabecalho. The method either returns true
        /// or throws.
        /// </summary>
        private bool SalvarProdutoGrade() {
            int _idPreVenda = 0;

            // A positive form pre-sale id is used first. Otherwise the id comes from
            // UteisPreVendaOrcamento, and 0 means a direct terminal sale.
            if (IdPreVenda > 0)
                _idPreVenda = IdPreVenda;
            else
                _idPreVenda = UteisPreVendaOrcamento.IdPreVendaOrcamento;

            bool retorno = false;

            try {
                using (SqlConnection conn = new ConexaoSql().Open()) {

                    // Without a pre-sale, the grade rows staged for this terminal are read through
                    // a separate connection, while the movements are written under tran.
                    if (_idPreVenda == 0) {
                        GradeNFCeDAO _gradeNfceDao = new GradeNFCeDAO(conn);
                        string _criterio = " WHERE terminal_id=" + ConfigFrenteCaixa.IdTerminal;
                        foreach (GradeNFCe rmGrade in _gradeNfceDao.TodosRegistros(_criterio)) {
                            GradeMovimento rmMovimento = new GradeMovimento();
                            rmMovimento.item_id = 0;
                            rmMovimento.nf_entrada_id = 0;
                            rmMovimento.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                            // The sign is flipped so the movement leaves stock. For example, a
                            // grade quantity of 3 becomes -3.
                            rmMovimento.quantidade = rmGrade.quantidade * -1;
                            rmMovimento.produto_grade_id = rmGrade.produto_grade_id;
                            rmMovimento.consolida_estoque = "S";
                            rmMovimento.pre_venda_id = 0;
                            rmMovimento.nf_saida_id = IdNfsaida;
                            rmGradeMovimentoDAO.InserirRegistro(rmMovimento, tran);

                        }
                        // The terminal's staged grade rows are deleted under the same transaction,
                        // so they go away only if the sale commits.
                        rmGradeNFCeDAO.ExcluirRegistro_todos(ConfigFrenteCaixa.IdTerminal, tran);
                    } else {
                        // With a pre-sale, its grade rows are read by pre_venda_id and tagged with
                        // that id. These rows are not deleted here.
                        PreVendaGradeDAO _preVendaGradeDAO = new PreVendaGradeDAO(conn);
                        string _criterio = " WHERE pre_venda_id=" + _idPreVenda;
                        foreach (PreVendaGrade rmGrade in _preVendaGradeDAO.TodosRegistros(_criterio)) {
                            GradeMovimento rmMovimento = new GradeMovimento();
                            rmMovimento.item_id = 0;
                            rmMovimento.nf_entrada_id = 0;
                            rmMovimento.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                            rmMovimento.quantidade = rmGrade.quantidade * -1;
                            rmMovimento.produto_grade_id = rmGrade.produto_grade_id;
                            rmMovimento.consolida_estoque = "S";
                            rmMovimento.pre_venda_id = _idPreVenda;
                            rmMovimento.nf_saida_id = IdNfsaida;
                            rmGradeMovimentoDAO.InserirRegistro(rmMovimento, tran);
                        }
                    }
                }
                retorno = true;
            } catch (Exception ex) {
                // Any failure is rethrown, so the caller's handling decides whether tran is rolled
                // back.
                throw ex;
            }
            return retorno;
        }
        #endregion
    }
}
