/*
 * Turns a closed table account into the item lines of an outgoing invoice (nota de saída). It can
 * also build installment rows for the receivable and format the grid that shows them.
 * SalvarRegistroSaidaItem reads the grouped account items and loads each product into the shared
 * rmProduto field through localizaDadosProduto. It then works out CFOP, CST, the prorated discount
 * and charges, ICMS, PIS/COFINS and IBS/CBS, and inserts each line under the form's tran
 * transaction. For products flagged to consume raw material, it also records the component
 * quantities. gerarFatura splits txtValorFatura into installments, either from a fixed day step or
 * from a payment condition's term list, and then binds listaFatura to gridFatura.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using UTEIS;
using DB;
using BLL;
using MaskedNumber;
using DAO;
using FORMSPADRAO;

namespace RESTAURANTE
{
    public partial class FrmFechamentoConta : Form
    {
        #region metodos
        /// <summary>
        /// Writes one invoice item per grouped product of account _IdContaMesa, numbered from 1 in
        /// query order. IdNota, tran, rmNfSaidaItensDAO and the configuration values must already
        /// be set. Discount and charges are spread over the items in proportion to each item's
        /// total, and any rounding remainder goes onto one row.
        /// </summary>
        private bool SalvarRegistroSaidaItem()
        {
            // Set to false only just before an exception is rethrown, so callers get either true
            // or the exception, never false.
            bool retorno = true;
            string Cfop = "";
            // The soma* accumulators hold the rounded shares assigned so far. The Vdif* values
            // hold what is still left of the form totals after each row.
            decimal vDesconto = 0;
            decimal vDespesa = 0;
            decimal somaDesconto = 0;
            decimal somaDespesa = 0;
            decimal VdifSomaDesconto = 0;
            decimal VdifSomaDespesa = 0;

            try
            {

                // Tip, cover and service fee form a single "despesa" amount, prorated over the
                // items the same way as the discount.
                decimal valorCouvert = ctl_valor_gorjeta.Value + ctl_valor_couvert.Value + ctl_taxa_servico.Value;
                // Both proration factors are computed once against the form subtotal. calculaValor
                // then applies them to each item total in the loop.
                var percentualDesconto = UteisForms.calculaRateio(ctl_valor_desconto.Value, lblSubTotal.Value);
                var percentualDespesa = UteisForms.calculaRateio(valorCouvert, lblSubTotal.Value);

                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    ContaMesaItensDAO cmiDAO = new ContaMesaItensDAO(conn);


                    // ordem is both the item number written to numero_item and the position
                    // compared with ultimoRegistro to find the row that takes the remainder.
                    int ordem = 1;
                    // Row count used to spot the last item. The remainder is added only on the row
                    // whose position equals this count.
                    int ultimoRegistro = cmiDAO.TotalRegistrosComPizzasFilhasSemPizzaMae(_IdContaMesa);

                    // Account lines are summed per product, keeping an average price and per-line
                    // discount and charge sums. _IdContaMesa is an int, so only digits are
                    // concatenated into the statement.
                    string strSql = "SELECT " +
                        "  P.produto_id " +
                        ", SUM(CI.quantidade) AS quantidade " +
                        ", AVG(CI.preco_venda) AS preco_venda " +
                        ", SUM(valor_desconto) AS valor_desconto " +
                        ", SUM(valor_taxa_servico + valor_gorjeta + valor_couvert) AS valor_despesa " +
                        ", SUM(CI.quantidade * CI.preco_venda) AS total_item" +
                        ", P.baixar_materia_prima_venda " +
                        " FROM conta_mesa_itens CI(NOLOCK) " +
                        " INNER JOIN produto P(NOLOCK) ON(P.produto_id = CI.cardapio_id ) " +
                        " WHERE CI.conta_mesa_id = " + _IdContaMesa.ToString();

                    // Each configured pizza-size menu id that is not empty is excluded from the
                    // query. An empty setting adds no filter for that size.
                    if (ConfiguracaoSistema.CardapioIdPizzaPequena != "")
                    {
                        // Convert.ToInt32 throws FormatException on a non-numeric setting. The
                        // catch below rethrows it.
                        int IdCardapioPequeno = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaPequena);
                        strSql += " AND P.produto_id NOT IN(" + IdCardapioPequeno + ")";
                    }

                    if (ConfiguracaoSistema.CardapioIdPizzaMedia != "")
                    {
                        int IdCardapioMedio = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaMedia);
                        strSql += " AND P.produto_id NOT IN(" + IdCardapioMedio + ")";
                    }

                    if (ConfiguracaoSistema.CardapioIdPizzaGrande != "")
                    {
                        int IdCardapioGrande = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaGrande);
                        strSql += " AND P.produto_id NOT IN(" + IdCardapioGrande + ")";
                    }

                    // Grouping by price as well means a product sold at two prices yields two
                    // invoice rows, each with its own AVG equal to that price.
                    strSql += "  GROUP BY P.produto_id, CI.preco_venda ";
                    strSql += ", P.baixar_materia_prima_venda ";

                    IList<FechamentoContaItens> lista = new List<FechamentoContaItens>(cmiDAO.FechamentoContaItens(strSql));

                    foreach (FechamentoContaItens cs in lista)
                    {
                        // localiza o cst 

                        CstProduto = localizaDadosProduto(cs.produto_id);

                        // A new item object per row, so no value from the previous product carries
                        // over into this insert.
                        nfSaidaItens = new NfSaidaItens();

                        // localizaDadosProduto must run first: it replaces rmProduto, which every
                        // rmProduto read in this iteration depends on.
                        AliquotaIcmDebito = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);

                        // The product's own NFC-e CFOP and output CST take priority. Otherwise the
                        // CFOP comes from its ECF rate record, and the CST stays the one returned
                        // by localizaDadosProduto.
                        if (rmProduto.cfop_saida_nfce != "")
                        {
                            Cfop = rmProduto.cfop_saida_nfce;
                            CstProduto = rmProduto.cst_saida;
                        }
                        else
                        {
                            Cfop = localizaCfop(rmProduto.ProdutoCusto.aliquota_ecf_id);
                        }
                        // With CFOP 5405 the ICMS rate is forced to zero and the CST to "060".
                        // That CST also triggers the zeroing block further down.
                        if (Cfop == "5405")
                        {
                            AliquotaIcmDebito = 0;
                            CstProduto = "060";
                        }

                        nfSaidaItens.cfop = Cfop;
                        nfSaidaItens.cst = CstProduto;
                        nfSaidaItens.aliquota_icms_debito = AliquotaIcmDebito;
                        nfSaidaItens.orig_N11 = "0";
                        // The tax bases start at zero and are filled below only when the matching
                        // rate and type conditions hold.
                        nfSaidaItens.base_cofins = 0;
                        nfSaidaItens.base_calc_icms = 0;
                        nfSaidaItens.base_pis = 0;
                        nfSaidaItens.nf_saida_id = IdNota;
                        nfSaidaItens.produto_id = cs.produto_id;
                        nfSaidaItens.unidademedida_id = rmProduto.unidade_medida_id;
                        nfSaidaItens.quantidade = cs.quantidade;
                        nfSaidaItens.preco_venda = cs.preco_venda;
                        nfSaidaItens.preco_venda_padrao = rmProduto.ProdutoCusto.preco_venda;
                        nfSaidaItens.valor_frete = 0;
                        nfSaidaItens.valor_ipi = 0;
                        nfSaidaItens.valor_seguro = 0;
                        nfSaidaItens.valor_iss = 0;
                        nfSaidaItens.valor_icms_st = 0;
                        nfSaidaItens.valor_simples_nacional = 0;
                        nfSaidaItens.percentual_frete = 0;
                        nfSaidaItens.percentual_ipi = 0;
                        nfSaidaItens.percentual_seguro = 0;

                        // Each share is the factor applied to the item total, rounded to 2 places.
                        // Rounding each row separately is why the sum can drift from the form
                        // total.
                        vDesconto = UteisForms.ArredonaDecimal(UteisForms.calculaValor(percentualDesconto, cs.total_item), 2);
                        vDespesa = UteisForms.ArredonaDecimal(UteisForms.calculaValor(percentualDespesa, cs.total_item), 2);

                        somaDespesa += vDespesa;
                        somaDesconto += vDesconto;
                        // Remaining amount after this row. Example: a 10.00 discount split evenly
                        // over three rows gives 3.33 each, and the sum reaches 9.99 with 0.01
                        // left.
                        VdifSomaDesconto = ctl_valor_desconto.Value - somaDesconto;
                        VdifSomaDespesa = valorCouvert - somaDespesa;

                        // On the counted last row the leftover is added, so in that example the
                        // third row gets 3.34 and the rows add up exactly to the form values.
                        if (ultimoRegistro == ordem)
                        {
                            //e o último registro add a diferenca
                            vDesconto += VdifSomaDesconto;
                            vDespesa += VdifSomaDespesa;
                        }

                        decimal valorDesconto = vDesconto;
                        decimal valorDespesa = vDespesa;

                        // Percentages are recomputed from the final rounded amounts, so they match
                        // what is stored rather than the raw proration factors.
                        var vPercentualDesconto = UteisForms.calculaPercentual(cs.total_item, valorDesconto);
                        var vPercentualDespesa = UteisForms.calculaPercentual(cs.total_item, valorDespesa);

                        nfSaidaItens.percentual_desconto = vPercentualDesconto;
                        nfSaidaItens.valor_desconto = valorDesconto;
                        nfSaidaItens.percentual_despesas = vPercentualDespesa;
                        nfSaidaItens.valor_despesas = valorDespesa;

                        decimal varIcms = 0;
                        // ICMS is computed only when a rate exists, on base = item total −
                        // discount + charges. Example: 50.00 − 5.00 + 5.00 gives a base of 50.00.
                        if (AliquotaIcmDebito > 0)
                        {
                            nfSaidaItens.base_calc_icms = cs.total_item - valorDesconto + valorDespesa;
                            varIcms = UteisForms.calculaValor(nfSaidaItens.base_calc_icms, AliquotaIcmDebito);
                        }

                        nfSaidaItens.valor_icms = varIcms;

                        decimal varCofins = 0;
                        decimal varPis = 0;

                        // Types 1 and 5 take the system PIS/COFINS rates and any other type gets
                        // zero rates. Only type 1 gets a base and value below, so type 5 keeps its
                        // rates with zero amounts.
                        if (rmProduto.ProdutoCusto.tipo_piscofins_id == 1 || rmProduto.ProdutoCusto.tipo_piscofins_id == 5)
                        {
                            AliquotaCofins = ConfiguracaoSistema.AliquotaCofins;
                            AliquotaPis = ConfiguracaoSistema.AliquotaPis;
                        }
                        else
                        {
                            AliquotaCofins = 0;
                            AliquotaPis = 0;
                        }
                        // The stored total is the raw quantity × price sum rounded to 2 places.
                        // The IBS/CBS base below also starts from this value.
                        nfSaidaItens.valor_total = decimal.Round(cs.total_item, 2);

                        // Net item value used as the starting point for the PIS and COFINS bases,
                        // which subtract the ICMS value from it.
                        var dif = (nfSaidaItens.valor_total - nfSaidaItens.valor_desconto) + nfSaidaItens.valor_despesas;

                        dif = UteisForms.ArredonaDecimal(dif, 2);

                        // COFINS base = net value − ICMS, rounded to 2 places. Example: net 50.00
                        // with ICMS 9.00 gives 41.00, and the rate is then applied through
                        // calculaValor.
                        if (AliquotaCofins > 0 && rmProduto.ProdutoCusto.tipo_piscofins_id == 1)
                        {
                            nfSaidaItens.base_cofins = UteisForms.ArredonaDecimal(dif - nfSaidaItens.valor_icms, 2);
                            varCofins = UteisForms.calculaValor(nfSaidaItens.base_cofins, AliquotaCofins);
                        }
                        else
                        {
                            nfSaidaItens.base_cofins = 0;
                        }

                        if (AliquotaPis > 0 && rmProduto.ProdutoCusto.tipo_piscofins_id == 1)
                        {
                            nfSaidaItens.base_pis = UteisForms.ArredonaDecimal(dif - nfSaidaItens.valor_icms, 2);
                            varPis = UteisForms.calculaValor(nfSaidaItens.base_pis, AliquotaPis);
                        }
                        else
                        {
                            nfSaidaItens.base_pis = 0;
                        }

                        nfSaidaItens.aliquota_pis = AliquotaPis;
                        nfSaidaItens.valor_pis = varPis;

                        nfSaidaItens.aliquota_cofins = AliquotaCofins;
                        nfSaidaItens.valor_cofins = varCofins;
                        nfSaidaItens.percentual_mva = 0;
                        nfSaidaItens.aliquota_icms_st_credito = 0;
                        nfSaidaItens.aliquota_icms_st_debito = 0;
                        nfSaidaItens.aliquota_iss = 0;
                        nfSaidaItens.aliquota_simples_nacional = 0;
                        nfSaidaItens.base_calc_icms_st = 0;
                        nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;
                        // One database lookup per item for the PIS/COFINS CST text. An empty
                        // string is stored when the type is not found or the lookup failed.
                        nfSaidaItens.cst_pis_cofins = localizaCst(rmProduto.ProdutoCusto.tipo_piscofins_id);
                        nfSaidaItens.cod_natureza_receita = "";
                        nfSaidaItens.reducao_base_caulculo = 0;
                        nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        nfSaidaItens.data_validade = null;
                        nfSaidaItens.consolida_estoque = "N";
                        nfSaidaItens.quantidade_anterior = 0;
                        nfSaidaItens.tipo_ipi_id = rmProduto.tipo_ipi_id;
                        nfSaidaItens.enquadramento_ipi = rmProduto.enquadramento_ipi;

                        // CRT "1" or CST 060/040/041 clears every ICMS and PIS/COFINS amount and
                        // rate already computed above. This must stay after those calculations so
                        // that it overrides them.
                        if (CRT == "1" || CstProduto == "060" || CstProduto == "040" || CstProduto == "041")
                        {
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
                        // Anything other than type 1 ends with zero PIS/COFINS bases and values,
                        // whatever the CRT/CST check did.
                        if (rmProduto.ProdutoCusto.tipo_piscofins_id != 1)
                        {
                            nfSaidaItens.base_cofins = 0;
                            nfSaidaItens.base_pis = 0;
                            nfSaidaItens.valor_cofins = 0;
                            nfSaidaItens.valor_pis = 0;

                        }
                        nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                        // Read before ordem is incremented, so items are numbered 1, 2, 3 in query
                        // order.
                        nfSaidaItens.numero_item = ordem;
                        nfSaidaItens.tipo_credito_pis_cofins = "";
                        nfSaidaItens.natureza_base_calculo_pis_cofins = "";
                        nfSaidaItens.gerou_nota = "N";

                        nfSaidaItens.cst_ibs_cbs = rmProduto.ProdutoCusto.cst_codigo;
                        nfSaidaItens.cclasstrib_codigo = rmProduto.ProdutoCusto.cclasstrib_codigo;
                        nfSaidaItens.ibs_reducao_aliquota = rmProduto.ProdutoCusto.ibs_reducao_aliquota;
                        nfSaidaItens.cbs_reducao_aliquota = rmProduto.ProdutoCusto.cbs_reducao_aliquota;

                        // The IBS/CBS base is built from the final, post-zeroing item values.
                        // Changing the order so it ran before the zeroing blocks would feed it
                        // amounts that are later cleared.
                        decimal ibsBase = UteisReformaTributaria.CalcularBaseCalculo(
                                        nfSaidaItens.valor_total,
                                        seguro: 0,
                                        frete: 0,
                                        outrasDespesas: nfSaidaItens.valor_despesas,
                                        descontoIncond: nfSaidaItens.valor_desconto,
                                        vPis: nfSaidaItens.valor_pis,
                                        vCofins: nfSaidaItens.valor_cofins,
                                        vICMS: nfSaidaItens.valor_icms,
                                        vFCP: nfSaidaItens.valor_fcp,
                                        casasDecimais: 2
                                        );

                        nfSaidaItens.cbs_ibs_base = ibsBase;

                        nfSaidaItens.ibs_aliquota = rmProduto.ProdutoCusto.aliquota_padrao_ibs;
                        // IBS, CBS and both presumed credits all use the same base, each with the
                        // product's default percentage.
                        decimal ibsValor = UteisForms.calculaValor(ibsBase, rmProduto.ProdutoCusto.aliquota_padrao_ibs);
                        nfSaidaItens.ibs_valor = ibsValor;
                        nfSaidaItens.ibs_cod_credito_presumido = 0;
                        nfSaidaItens.cbs_cod_credito_presumido = 0;
                        nfSaidaItens.ibs_credito_percent = rmProduto.ProdutoCusto.credito_padrao_ibs;
                        decimal ibsCreditoValor = UteisForms.calculaValor(ibsBase, rmProduto.ProdutoCusto.credito_padrao_ibs);
                        nfSaidaItens.ibs_credito_valor = ibsCreditoValor;

                        nfSaidaItens.cbs_aliquota = rmProduto.ProdutoCusto.aliquota_padrao_cbs;
                        decimal cbsValor = UteisForms.calculaValor(ibsBase, rmProduto.ProdutoCusto.aliquota_padrao_cbs);
                        nfSaidaItens.cbs_valor = cbsValor;
                        nfSaidaItens.cbs_credito_percent = rmProduto.ProdutoCusto.credito_padrao_cbs;
                        decimal cBSCreditoValor = UteisForms.calculaValor(ibsBase, rmProduto.ProdutoCusto.credito_padrao_cbs);
                        nfSaidaItens.cbs_credito_valor = cBSCreditoValor;
                        nfSaidaItens.is_base_tipo = "vBC";
                        nfSaidaItens.is_base_valor = 0;
                        nfSaidaItens.is_aliquota = rmProduto.ProdutoCusto.is_aliquota_padrao;
                        nfSaidaItens.is_valor = 0;
                        nfSaidaItens.regime_especial_id = rmProduto.ProdutoCusto.regime_especial_id_padrao;
                        // The explicit cast turns the product's default benefit id into the
                        // decimal type the item field holds.
                        nfSaidaItens.beneficio_id = (decimal)rmProduto.ProdutoCusto.beneficio_id_padrao;
                        nfSaidaItens.ind_subst_trib = false;
                        nfSaidaItens.flag_cesta_basica = rmProduto.ProdutoCusto.flag_cesta_basica;

                        // The insert goes through the form's tran, not the connection opened in
                        // this method. That connection is only used for the grouped item query.
                        rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);


                        // Incremented before the raw-material step, and on every row whether or
                        // not the product consumes inputs.
                        ordem++;

                        //é para sair o estoque da matéria prima
                        if (cs.baixar_materia_prima_venda == "S")
                        {
                            // Passes the item id as read after the insert, so the component rows
                            // reference the line just written.
                            SalvarRegistroSaidaItemInsumo(nfSaidaItens.nf_saida_itens_id, nfSaidaItens.produto_id, nfSaidaItens.quantidade);
                        }
                    }


                }


            }
            catch (Exception ex)
            {

                // retorno is changed here, but the throw that follows means this value never
                // reaches a caller.
                retorno = false;

                throw ex;
            }


            return retorno;
        }

        /// <summary>
        /// Records the components consumed by a sold item. Each technical-sheet row of the product,
        /// for the current company, becomes one production row with a quantity scaled by the units
        /// sold.
        /// </summary>
        private void SalvarRegistroSaidaItemInsumo(int idNFSaidaItens, int produtoId, decimal quantidade)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {


                    ProdutoFichaTecnicaDAO pftDAO = new ProdutoFichaTecnicaDAO(conn);

                    // Both values are ints turned to text, which filters the sheet by company and
                    // by the product being sold.
                    string restricao = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString()
                        + " and pf.produto_id=" + produtoId.ToString();

                    foreach (ProdutoFichaTecnica pft in pftDAO.TodosRegistros(restricao))
                    {

                        NfSaidaItensProducao nfItensProducao = new NfSaidaItensProducao();

                        nfItensProducao.consolida_estoque = "N";
                        nfItensProducao.nf_saida_itens_id = idNFSaidaItens;
                        // Component quantity per unit × units sold. Example: a sheet quantity of
                        // 0.2 with 3 units sold records 0.6.
                        nfItensProducao.quantidade = (pft.quantidade * quantidade);
                        // produto_id_2 is taken as the component product whose stock the row
                        // refers to.
                        nfItensProducao.produto_id = pft.produto_id_2;
                        nfItensProducao.local_estoque_Id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        // Written under the same tran as the invoice item, with consolida_estoque
                        // "N" as on the item.
                        rmNfSaidaItensProducaoDAO.InserirRegistro(nfItensProducao, tran);


                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns the output CST name for a PIS/COFINS type id, or "" when no record matches.
        /// </summary>
        private string localizaCst(int IdTipoPisCofins)
        {
            string retorno = "";
            try
            {
                ConexaoSql conex = new ConexaoSql();
                using (SqlConnection conn = conex.Open())
                {
                    TipoPisCofinsDAO tpcDAO = new TipoPisCofinsDAO(conn);
                    TipoPisCofins tv = null;
                    tv = tpcDAO.LocalizarCst(IdTipoPisCofins);
                    if (tv != null)
                    {
                        retorno = tv.NomeCstSaida;
                    }
                }
                conex.Close();
            }
            catch (Exception ex)
            {
                // Unlike the other lookups here, an error is shown to the user and swallowed. The
                // item loop then goes on with an empty CST.
                System.Windows.Forms.MessageBox.Show("Erro :  " + ex.Message, "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return retorno;
        }

        /// <summary>
        /// Posts a stock movement for every production row recorded under one invoice item, using
        /// cost 0 and an observation that names the note, product and row id.
        /// </summary>
        private bool BaixarEstoqueInsumos(int IdNfSaidaItens, int idNota, int idProduto)
        {
            bool retorno = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensProducaoDAO nfsipDAO = new NfSaidaItensProducaoDAO(conn);

                    string restricao = " WHERE nf_saida_itens_id   = " + IdNfSaidaItens.ToString();

                    foreach (NfSaidaItensProducao nfsip in nfsipDAO.TodosRegistros(restricao))
                    {
                        int idProdutoEstoque = nfsip.produto_id;
                        int idlocalEstoque = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        decimal quantidade = nfsip.quantidade;
                        decimal valorCusto = 0;
                        string cfopEntrada = "5102";
                        string observacao = "Baixa Insumo: IdNota:" + idNota.ToString() + " ProdutoId - " + idProduto.ToString()
                            + " IdItemNota:" + nfsip.nf_saida_itens_producao_id.ToString();

                        // Only the result of the last movement is kept, and the method returns
                        // false when the item has no production rows.
                        retorno = atualizaEstoque(idProdutoEstoque, idlocalEstoque, quantidade,
                            valorCusto, observacao, nfsip.nf_saida_itens_producao_id,
                            0, 24, 0, cfopEntrada, valorCusto);



                    }
                }



            }
            catch (Exception ex)
            {

                throw ex;
            }


            return retorno;
        }

        /// <summary>
        /// Returns the sales CFOP of an ECF rate record, or "" when the record is not found.
        /// </summary>
        private string localizaCfop(int IdAliquotaEcf)
        {
            string retorno = "";
            try
            {
                ConexaoSql conex = new ConexaoSql();
                using (SqlConnection conn = conex.Open())
                {
                    AliquotaEcfDAO aedDAO = new AliquotaEcfDAO(conn);
                    AliquotaEcf tv = new AliquotaEcf();
                    tv = aedDAO.LocalizarRegistro(IdAliquotaEcf);
                    if (tv != null)
                    {
                        retorno = tv.cfop_venda;
                    }
                }
                conex.Close();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Loads the product for the current company into the shared rmProduto field and returns
        /// the CST for its ECF rate. When the product is not found, rmProduto is left null and ""
        /// is returned.
        /// </summary>
        private string localizaDadosProduto(int IdProduto)
        {

            string retorno = "";
            try
            {
                ConexaoSql conex = new ConexaoSql();
                using (SqlConnection conn = conex.Open())
                {
                    ProdutoDAO prodDAO = new ProdutoDAO(conn);
                    // This first new Produto is replaced at once by the lookup result.
                    rmProduto = new Produto();
                    rmProduto = prodDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id",
                        null,
                        UteisEmpresa.IdEmpresa,false);

                    if (rmProduto != null)
                    {
                        retorno = prodDAO.getCST(rmProduto.ProdutoCusto.aliquota_ecf_id);
                    }

                }
                conex.Close();
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Adds one payment row to the current note (IdNota) under tran, tied to the open cash turn
        /// in ConfigFrenteCaixa. The shared rmNfSaidaPagamento field is replaced on each call.
        /// </summary>
        private void gravaNfSaidaPagamentos(int IdFormaPagamento, decimal Valor, string Cartao, decimal Troco)
        {
            rmNfSaidaPagamento = new NfSaidaPagamento();
            rmNfSaidaPagamento.nf_saida_id = IdNota;
            rmNfSaidaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmNfSaidaPagamento.valor = Valor;
            rmNfSaidaPagamento.Troco = Troco;
            rmNfSaidaPagamento.Cartao = Cartao;
            rmNfSaidaPagamento.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;
            rmNfSaidaPagamentoDAO.InserirRegistro(rmNfSaidaPagamento, tran);
        }
        #endregion
        #region eventos
        private void btnGerar_Click(object sender, EventArgs e)
        {
            // Only negative amounts are rejected, so a zero value still goes on to generate
            // installments.
            if (txtValorFatura.Value < 0)
            {
                System.Windows.Forms.MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            gerarFatura();
        }


        /// <summary>
        /// Builds installment entries for txtValorFatura through geraContasPagar and then shows
        /// listaFatura in gridFatura. Any exception is logged and shown instead of propagated.
        /// </summary>
        private void gerarFatura()
        {
            try
            {
                ConexaoSql conex = new ConexaoSql();
                using (SqlConnection conn = conex.Open())
                {

                    CondicaoPagamentoPrazoDAO cppDAO = new CondicaoPagamentoPrazoDAO(conn);
                    

                    int numeroParcela = 1;
                    // First due offset in days, read from configuration. A non-numeric setting
                    // throws and ends up in the catch.
                    int diasPrazo = Convert.ToInt32(ConfiguracaoSistema.PrazoParcelasNfce);
                    // With no payment condition chosen, installments come from the typed count and
                    // a fixed day step. Otherwise the condition's stored terms drive them.
                    if (txtCondicaoPagamento.Text == "")
                    {
                        if (txtQuantidadeParcelas.Text == "")
                        {
                            // An empty count leaves without generating anything or touching the
                            // grid.
                            return;
                        }
                        else
                        {
                            // A count of "0" is raised to 1, so at least one installment is made.
                            if (txtQuantidadeParcelas.Text == "0")
                            {
                                txtQuantidadeParcelas.Text = "1";
                            }
                        }
                        // The text is parsed on every pass. Non-numeric input raises
                        // FormatException, which the catch reports.
                        while (numeroParcela <= int.Parse(txtQuantidadeParcelas.Text))
                        {
                            geraContasPagar(UteisForms.DataServidor(), txtValorFatura.Value,
                                        int.Parse(txtQuantidadeParcelas.Text), diasPrazo, numeroParcela,
                                        rmFormaPagamento.plano_conta_recebimento_id, rmFormaPagamento.centro_receita_recebimento_id,
                                        rmFormaPagamento.conta_bancaria_recebimento_Id, rmFormaPagamento.departamento_venda_id,
                                        rmFormaPagamento.tipo_documento_id_venda_id);
                            numeroParcela++;

                            // Each installment moves the due offset by one more step. Example: a
                            // step of 30 with 3 installments gives offsets 30, 60 and 90.
                            diasPrazo += Convert.ToInt32(ConfiguracaoSistema.PrazoParcelasNfce);
                        }
                    }
                    else
                    {
                        int NumeroParcela = 1;
                        // One installment per stored term, with v.prazo as its offset. The count
                        // passed along still comes from txtQuantidadeParcelas, so an empty box
                        // throws here.
                        foreach (var v in cppDAO.LocalizaPrazo((int)txtCondicaoPagamento.SelectedValue))
                        {
                            geraContasPagar(UteisForms.DataServidor(), txtValorFatura.Value, int.Parse(txtQuantidadeParcelas.Text),
                                v.prazo, NumeroParcela, rmFormaPagamento.plano_conta_recebimento_id, rmFormaPagamento.centro_receita_recebimento_id,
                                rmFormaPagamento.conta_bancaria_recebimento_Id, rmFormaPagamento.departamento_venda_id,
                                rmFormaPagamento.tipo_documento_id_venda_id);

                            NumeroParcela++;
                        }
                    }

                }
                conex.Close();

                // Rebinding the list before formatting means the column specs below apply to the
                // new data.
                gridFatura.DataSource = listaFatura;
                formataFaturaNova();

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "gerarFatura   ", ex.Message);
                System.Windows.Forms.MessageBox.Show("Erro :  " + ex.Message, "Atenção!",
                                          MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }


        }

        /// <summary>
        /// Builds one column spec per grid column, in column order, and applies them to gridFatura.
        /// The list is positional, so a column added to the data needs a spec at the matching
        /// position.
        /// </summary>
        private void formataFaturaNova()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            // formataColunaDataGrid is replaced before each Add, so each entry is a separate
            // object.
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Plano de Conta";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Centro Receita";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Entrada";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Saída";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Lançamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            // The three date columns are the only specs without the "x" in InvisivelColuna, apart
            // from Número Documento and Valor Documento.
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            // Data Vencimento, Número Documento and Valor Documento leave TravarColuna empty,
            // while every other column has "x".
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFatura, al_colunasFaturaNova);
            // Clearing after use keeps repeated calls from appending a second set of specs to the
            // shared list.
            al_colunasFaturaNova.Clear();
        }
        #endregion
    }
}
