/*
 * Builds the entry-invoice item rows and spreads freight, expense and ICMS ST totals from the note
 * header over those rows. GeraItens turns one product line into an NfEntradaItens record: it takes
 * the product's cost and tax setup, works out the ICMS and PIS/COFINS credits, the net cost, the
 * final cost and a suggested price, and inserts the row through the shared tran. The freight and
 * expense key handlers open conn_TRAN, start tran, split the typed amount, save the note's
 * checkbox flags, and then commit or roll back. Existing items are read on a separate connection
 * held in conn.
 */
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds one NfEntradaItens row for a product line and inserts it through the shared tran,
        /// so the caller must have tran open on conn_TRAN. The method returns true when it
        /// finishes. Any failure is logged and rethrown rather than returned as false, so the
        /// caller's handler decides whether to roll back. ValorDesconto lowers the PIS/COFINS base
        /// and the discounted cost, and ValorDespesa is the only expense that reaches the net cost.
        /// </summary>
        private bool GeraItens(int IdProduto, decimal TotalItem, decimal Quantidade, decimal ValorProduto, decimal AliquotaIcmsCredito, int NumeroItem, decimal ValorDespesa, decimal ValorDesconto)
        {
            // CFOP and CstIcms are form fields, and clearing them first keeps the previous item's
            // codes from carrying over if the lookups below leave them unset.
            CFOP = "";
            CstIcms = "";
            decimal DespesaOperacional = 0;
            decimal IcmsDebito = 0;
            decimal PisDebito =0;
            decimal CofinsDebito =0;
            decimal IrDebito =0;
            decimal CsDebito =0;
            decimal ComissaoDebito =0;
            decimal PrecoVenda =0;
            int unidadeMedida = 0;
            // Nothing below assigns codigoFornecedor again, so every generated row gets an empty
            // ref_fornecedor.
            string codigoFornecedor = "";

            // Freight, IPI, insurance, ST, ISS and the other amounts in this group are not
            // assigned again in this method, so they reach the row as zero. The rateio methods
            // further down fill the freight, expense and ST fields on the stored items later.
            decimal BaseIcms = 0;
            decimal ValorIcms = 0;
            decimal BasePis = 0;
            decimal ValorPis = 0;
            decimal BaseCofins = 0;
            decimal ValorCofins = 0;
            decimal BaseCalculoST = 0;
            decimal Imposto = 0;
            decimal DespesaFinanceira = 0;
            decimal Iss = 0;
            decimal Inss = 0;
            decimal InssVenda = 0;
            decimal ValorSt = 0;
            decimal CustoLiquido = 0;
            decimal CustoFinal = 0;
            decimal ValorIpi = 0;
            decimal ValorFrete = 0;
            decimal ValorSeguro = 0;
            decimal ValorAntecipacaoParcial = 0;
            decimal ValorSimplesNacional = 0;
            decimal ValorBonificacao = 0;
            decimal ValorPautaFiscal = 0;
            decimal DescontoCustoLiquido = 0;
            decimal ValorTotalImpostos = 0;
            decimal ValorTotalDespesas = 0;
            decimal PercentualIpi = 0;
            decimal PercentualInss = 0;
            decimal PercentualMva = 0;
            decimal PrecoVendaSugerido = 0;
            decimal MarkUp = 0;
            decimal IncidenciaVenda = 0;
            decimal PercentualMargemLucro = 0;
            decimal AliquotaIcmsStCredito = 0;
            decimal AliquotaIcmsStDebito = 0;
            decimal AliquotaIss = 0;

            decimal MargemPadrao = 0;
            decimal MargemLucro = 0;
            decimal Markup1 = 0;
            decimal MargemLucro2 = 0;
            string codNaturezaRendimento = "";
            int tipoPisCofins = 0;
            decimal percentual_reducao_icms = 0;
            // The stock location comes from the system configuration, not from the note, so every
            // item generated here gets the same entry location.
            int idLocalEstoque = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);

            try
            {
                using (new DB.ConexaoSql().Open())
                {
                    // rmProduto is read right after LocalizaDadosProduto, and its grupo_id and
                    // aliquota_ecf_id feed the next two lookups, so these three calls must stay in
                    // this order and come before any cost value is read.
                    LocalizaDadosProduto(Convert.ToInt32(IdProduto));
                    CarregaMargensGrupo(rmProduto.grupo_id);
                    Localiza_Cfop_Cst_icms(rmProduto.ProdutoCusto.aliquota_ecf_id);

                    // The unit of measure is fixed at 1 for every generated item; it is not taken
                    // from the product.
                    unidadeMedida = 1;

                    // Only these two outgoing codes are mapped to entry codes, and any other CFOP
                    // passes through unchanged.
                    if (CFOP == "5102")
                    {
                        CFOP = "1102";
                    }

                    if (CFOP == "5405")
                    {
                        CFOP = "1403";
                    }

                    // This test runs last, so nature of operation 4 forces 1152 even when one of
                    // the mappings above has already applied.
                    if (txtNaturezaOperacao.Text == "4")
                    {
                        CFOP = "1152";
                    }

                    // These sale-side debit percentages from the product's cost setup feed
                    // IncidenciaVenda below, and the current sale price is stored unchanged as
                    // preco_venda_atual.
                    DespesaOperacional = rmProduto.ProdutoCusto.despesa_operacional;
                    IcmsDebito = rmProduto.ProdutoCusto.icms_debito;
                    PisDebito = rmProduto.ProdutoCusto.pis_debito;
                    CofinsDebito = rmProduto.ProdutoCusto.cofins_debito;
                    IrDebito = rmProduto.ProdutoCusto.ir_debito;
                    CsDebito = rmProduto.ProdutoCusto.cs_debito;
                    ComissaoDebito = rmProduto.ProdutoCusto.comissao_debito;
                    PrecoVenda = rmProduto.ProdutoCusto.preco_venda;
                    tipoPisCofins = rmProduto.ProdutoCusto.tipo_piscofins_id;
                    codNaturezaRendimento = rmProduto.ProdutoCusto.cod_natureza_receita;
                    // A revenue-nature code of "0" is turned into an empty string, so the row
                    // never carries "0" in cod_natureza_receita.
                    if (codNaturezaRendimento == "0")
                    {
                        codNaturezaRendimento = "";
                    }

                    // The ICMS credit is worked out on the full TotalItem passed in. With a zero
                    // or negative rate, both the base and the value stay 0.
                    if (AliquotaIcmsCredito > 0)
                    {
                        ValorIcms = UTEIS.UteisForms.calculaValor(TotalItem, AliquotaIcmsCredito);
                        BaseIcms = TotalItem;
                    }

                    // LocalizaCst runs for this PIS/COFINS type just before AliquotaPis,
                    // AliquotaCofins and later CstPisCofins are read, so it has to be called
                    // first.
                    LocalizaCst(tipoPisCofins);

                    // Only AliquotaPis and ValorProduto gate this step, so a zero PIS rate also
                    // zeroes COFINS. Example: ValorProduto 100, ValorDesconto 10, PIS 1.65 and
                    // COFINS 7.6 give bases of 90, a ValorPis of 1.485 and a ValorCofins of 6.84,
                    // none of them rounded here.
                    if (AliquotaPis > 0 && ValorProduto > 0)
                    {
                        BasePis = ValorProduto - ValorDesconto;
                        ValorPis = (BasePis * AliquotaPis / 100);
                        BaseCofins = ValorProduto - ValorDesconto;
                        ValorCofins = BaseCofins * AliquotaCofins / 100;
                    }
                    else
                    {
                        BasePis = 0;
                        ValorPis = 0;
                        BaseCofins = 0;
                        ValorCofins = 0;
                    }

                    //Margem de Lucro

                    if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "1")
                    {
                        //Margem de Lucro Na Venda
                        PercentualMargemLucro = rmProduto.ProdutoCusto.margem_lucro1;

                    }
                    else
                    {
                        //Margem de Lucro Por Dentro Da Venda
                        PercentualMargemLucro = rmProduto.ProdutoCusto.margem_lucro2;
                    }

                    if (PercentualMargemLucro == 0)
                    {
                        Markup1 = MargemPadrao;
                    }
                    else
                    {
                        Markup1 = MargemPadrao;
                    }

                    // nfEntradaItens is a form field reused for each item, so each property
                    // written here replaces the previous item's value. The row starts
                    // unconsolidated ("N"), with the packaged and unit quantities equal and every
                    // not-included amount and flag cleared.
                    nfEntradaItens.nf_entrada_id = IdNota;
                    nfEntradaItens.produto_id = Convert.ToInt32(IdProduto);
                    nfEntradaItens.ref_fornecedor = codigoFornecedor;
                    nfEntradaItens.unidademedida_id = unidadeMedida;
                    nfEntradaItens.quantidade = Quantidade;
                    nfEntradaItens.quantidade_unitaria = Quantidade;
                    nfEntradaItens.consolida_estoque = "N";
                    nfEntradaItens.quantidade_anterior = 0;
                    nfEntradaItens.MVA = 0;
                    nfEntradaItens.base_icms_MVA = 0;
                    nfEntradaItens.valor_despesas_nao_incluso = 0;
                    nfEntradaItens.valor_frete_nao_incluso = 0;
                    nfEntradaItens.valor_seguro_nao_incluso = 0;
                    nfEntradaItens.valor_icms_st_nao_incluso = 0;
                    nfEntradaItens.substituicao_tributacao_nao_incluso_nf = "N";
                    nfEntradaItens.frete_naoincluso_nf = "N";
                    nfEntradaItens.despesa_naoincluso_nf = "N";
                    nfEntradaItens.seguro_naoincluso_nf = "N";

                    // Every term except the ValorDespesa argument is still zero here, so the
                    // expense total equals ValorDespesa and the tax total is the ICMS, PIS and
                    // COFINS worked out above.
                    ValorTotalImpostos = ValorIcms + ValorPis + ValorCofins;
                    ValorTotalDespesas = ValorFrete + ValorIpi + ValorDespesa + ValorAntecipacaoParcial + ValorSeguro + ValorSt + DespesaFinanceira;

                    nfEntradaItens.quantidade_embalagem = 1;
                    nfEntradaItens.preco_custo_fornecedor = ValorProduto;
                    nfEntradaItens.preco_custo_descontado = ValorProduto - ValorDesconto;
                    // The guard avoids a division by zero. With Quantidade 0, CustoLiquido stays
                    // 0, and that also skips the margin block further down.
                    if (Quantidade != 0)
                    {
                        CustoLiquido = (UTEIS.UteisForms.calculaCustoLiquido(ValorProduto, ValorTotalImpostos, ValorTotalDespesas, DescontoCustoLiquido)) / Quantidade;
                    }

                    // IncidenciaVenda combines the product's debit percentages, the on-screen INSS
                    // value and Markup1, read according to TipoMargemLucro. calculaMarkup then
                    // turns that incidence into the MarkUp factor stored on the row.
                    IncidenciaVenda = UTEIS.UteisForms.calculaIncidenciaVenda(DespesaOperacional, IcmsDebito, PisDebito, CofinsDebito, IrDebito, CsDebito, ComissaoDebito, ValorSimplesNacional, txtInss.Value, Markup1, POJOS.ConfiguracaoSistema.TipoMargemLucro);
                    MarkUp = UTEIS.UteisForms.calculaMarkup(IncidenciaVenda);

                    /*Custo Final*/
                    /**Novo Calculo**/

                    CustoFinal = UTEIS.UteisForms.calculaCustoFinal(MarkUp, CustoLiquido, PrecoVendaSugerido, IncidenciaVenda, Markup1, POJOS.ConfiguracaoSistema.TipoMargemLucro);
                    // The first CustoFinal is computed while PrecoVendaSugerido is still 0. The
                    // suggested price is derived from it, and CustoFinal is then recomputed with
                    // that price, so these three calls must keep this order.
                    PrecoVendaSugerido = UTEIS.UteisForms.calculaPrecoVenda(MarkUp, CustoLiquido, CustoFinal, POJOS.ConfiguracaoSistema.TipoMargemLucro, Markup1);

                    /*Atualiza o Custo Final pois o preco de venda foi atualizado*/
                    CustoFinal = 0;
                    CustoFinal = UTEIS.UteisForms.calculaCustoFinal(MarkUp, CustoLiquido, PrecoVendaSugerido, IncidenciaVenda, Markup1, POJOS.ConfiguracaoSistema.TipoMargemLucro);

                    // Margins are only derived when both the price and the net cost are positive,
                    // which also keeps the division by PrecoVendaSugerido away from zero.
                    // Otherwise MargemLucro and MargemLucro2 stay 0.
                    if (PrecoVendaSugerido > 0 && CustoLiquido > 0)
                    {
                        decimal MargemLucroCalc1 = 0;
                        decimal MargemLucroCalc2 = 0;
                        decimal teste = 0;

                        // MargemLucroCalc1 is the cost as a share of the price, MargemLucroCalc2
                        // is the sale incidence recomputed with no margin, and teste is what
                        // remains of 100. Example: a cost of 60 on a price of 100 gives 60, and an
                        // incidence of 25 then leaves teste at 15.
                        MargemLucroCalc1 = (CustoLiquido / PrecoVendaSugerido) * 100;
                        MargemLucroCalc2 = UTEIS.UteisForms.calculaIncidenciaVenda(DespesaOperacional, IcmsDebito, PisDebito, CofinsDebito, IrDebito, CsDebito, ComissaoDebito, ValorSimplesNacional, InssVenda, 0, POJOS.ConfiguracaoSistema.TipoMargemLucro);
                        teste = 100 - MargemLucroCalc1 - MargemLucroCalc2;

                        if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "2")
                        {
                            MargemLucro2 = teste;
                            // This is the margin over the final cost: a price of 100 on a
                            // CustoFinal of 80 gives 100/80*100-100 = 25.
                            MargemLucro = ((PrecoVendaSugerido / (CustoFinal) * 100) - 100);
                        }
                        else
                        {
                            MargemLucro = ((PrecoVendaSugerido / (CustoFinal) * 100) - 100);
                            MargemLucro2 = teste;
                        }
                    }

                    // Markup1 is overwritten with the margin that matches the configured margin
                    // type, which replaces the value used for IncidenciaVenda above.
                    if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "1")
                    {
                        /*Margem de Lucro Na Venda*/
                        Markup1 = MargemLucro;
                    }
                    else
                    {
                        /*Margem de Lucro Por Dentro Da Venda*/
                        Markup1 = MargemLucro2;
                    }

                    /*Percentuais*/
                    decimal PercentualDescontoCalc = 0;
                    decimal PercentualFreteCalc = 0;
                    decimal PercentualDespesaCalc = 0;
                    decimal PercentualDespFinanceiraCalc = 0;


                    // The discount and financial-expense percentages are always taken against
                    // ValorProduto. The freight, IPI and expense percentages use the ICMS base
                    // when there is one, and that base equals TotalItem whenever an ICMS credit
                    // rate was given.
                    PercentualDescontoCalc = UTEIS.UteisForms.calculaPercentual(ValorProduto, ValorDesconto);

                    if (BaseIcms > 0)
                    {
                        PercentualFreteCalc = UTEIS.UteisForms.calculaPercentual(BaseIcms, ValorFrete);
                        PercentualIpi = UTEIS.UteisForms.calculaPercentual(BaseIcms, ValorIpi);
                    }
                    else
                    {
                        PercentualFreteCalc = UTEIS.UteisForms.calculaPercentual(ValorProduto, ValorFrete);
                        PercentualIpi = UTEIS.UteisForms.calculaPercentual(ValorProduto, ValorIpi);
                    }

                    // With no expense, the percentage stays 0 and calculaPercentual is never
                    // called for it.
                    if (ValorDespesa > 0)
                    {
                        if (BaseIcms > 0)
                        {
                            PercentualDespesaCalc = UTEIS.UteisForms.calculaPercentual(BaseIcms, ValorDespesa);
                        }
                        else
                        {
                            PercentualDespesaCalc = UTEIS.UteisForms.calculaPercentual(ValorProduto, ValorDespesa);
                        }
                    }

                    PercentualDespFinanceiraCalc = UTEIS.UteisForms.calculaPercentual(ValorProduto, DespesaFinanceira);
                    PercentualInss = UTEIS.UteisForms.calculaPercentual(ValorProduto, Inss);

                    // The debit ICMS rate stored on the row comes from the product setup, while
                    // the credit rate is the one passed in by the caller.
                    nfEntradaItens.preco_custo_liquido = CustoLiquido;
                    nfEntradaItens.preco_custo_final = CustoFinal;
                    nfEntradaItens.preco_venda_atual = PrecoVenda;
                    nfEntradaItens.preco_venda_sugerido = PrecoVendaSugerido;
                    nfEntradaItens.margem_padrao = MargemPadrao;
                    nfEntradaItens.margem_lucro = MargemLucro;
                    nfEntradaItens.margem_lucro2 = MargemLucro2;
                    nfEntradaItens.markup = MarkUp;
                    nfEntradaItens.valor_frete = ValorFrete;
                    nfEntradaItens.valor_ipi = ValorIpi;
                    nfEntradaItens.valor_despesas = ValorDespesa;
                    nfEntradaItens.valor_seguro = ValorSeguro;
                    nfEntradaItens.valor_desconto = ValorDesconto;
                    nfEntradaItens.base_calc_icms = BaseIcms;
                    nfEntradaItens.valor_icms = ValorIcms;
                    nfEntradaItens.valor_iss = Iss;
                    nfEntradaItens.valor_inss = Inss;
                    nfEntradaItens.valor_bonificacao = ValorBonificacao;
                    nfEntradaItens.valor_despesa_financeira = DespesaFinanceira;
                    nfEntradaItens.valor_icms_st = ValorSt;
                    nfEntradaItens.valor_pauta_fiscal = ValorPautaFiscal;
                    nfEntradaItens.valor_antecipacao_parcial = ValorAntecipacaoParcial;
                    nfEntradaItens.valor_simples_nacional = ValorSimplesNacional;
                    nfEntradaItens.percentual_frete = PercentualFreteCalc;
                    nfEntradaItens.percentual_ipi = PercentualIpi;
                    nfEntradaItens.percentual_despesas = PercentualDespesaCalc;
                    nfEntradaItens.percentual_seguro = PercentualFreteCalc;
                    nfEntradaItens.percentual_desconto = PercentualDescontoCalc;
                    nfEntradaItens.percentual_mva = PercentualMva;
                    nfEntradaItens.percentual_inss = PercentualInss;
                    nfEntradaItens.percentual_antecipacao_parcial = 0;
                    nfEntradaItens.percentual_despesa_financeira = PercentualDespFinanceiraCalc;
                    nfEntradaItens.aliquota_icms_credito = AliquotaIcmsCredito;
                    nfEntradaItens.aliquota_icms_debito = IcmsDebito;
                    nfEntradaItens.aliquota_icms_st_credito = AliquotaIcmsStCredito;
                    nfEntradaItens.aliquota_icms_st_debito = AliquotaIcmsStDebito;
                    nfEntradaItens.aliquota_iss = AliquotaIss;
                    nfEntradaItens.aliquota_simples_nacional = Imposto;
                    nfEntradaItens.base_calc_simples_nacional = 0;
                    nfEntradaItens.base_calc_icms_st = BaseCalculoST;
                    nfEntradaItens.cfop = CFOP;
                    nfEntradaItens.cst = CstIcms;
                    nfEntradaItens.base_pis = BasePis;
                    nfEntradaItens.valor_pis = ValorPis;
                    nfEntradaItens.aliquota_pis = AliquotaPis;
                    nfEntradaItens.base_cofins = BaseCofins;
                    nfEntradaItens.aliquota_cofins = AliquotaCofins;
                    nfEntradaItens.valor_cofins = ValorCofins;
                    nfEntradaItens.conferido = "S";
                    nfEntradaItens.tipo_pis_cofins_id = tipoPisCofins;
                    nfEntradaItens.cst_pis_cofins = CstPisCofins;
                    nfEntradaItens.cod_natureza_receita = codNaturezaRendimento;
                    nfEntradaItens.reducao_base_caulculo = percentual_reducao_icms;
                    nfEntradaItens.local_estoque_id = idLocalEstoque;
                    nfEntradaItens.marcacao_preco = "S";
                    // The validity date, the lot and the M105 credit codes start empty on every
                    // generated item.
                    nfEntradaItens.data_validade = null;
                    nfEntradaItens.lote = "";
                    nfEntradaItens.tipo_credito_pis_cofins = "";
                    nfEntradaItens.natureza_base_calculo_pis_cofins = "";

                    // Taken together, the two tests pass only when TipoEmpresa is "0". For that
                    // type the PIS/COFINS amounts, rates and bases are cleared and the CST becomes
                    // 70.
                    if (POJOS.ConfiguracaoSistema.TipoEmpresa != "2")
                    {
                        if ((POJOS.ConfiguracaoSistema.TipoEmpresa == "0") || (POJOS.ConfiguracaoSistema.TipoEmpresa == "2")) //Lucro Real = 0; Presumido = 1; Simples Nacional = 2;  
                        {
                            nfEntradaItens.valor_pis = 0;
                            nfEntradaItens.aliquota_pis = 0;
                            nfEntradaItens.valor_cofins = 0;
                            nfEntradaItens.aliquota_cofins = 0;
                            nfEntradaItens.base_cofins = 0;
                            nfEntradaItens.base_pis = 0;
                            nfEntradaItens.cst_pis_cofins = "70";
                            nfEntradaItens.tipo_credito_pis_cofins = "";
                            nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                        }
                    }

                    // PIS/COFINS types 1 and 10 keep the figures worked out above. Any other type
                    // clears the rates, bases and values but leaves cst_pis_cofins as it already
                    // is.
                    switch (tipoPisCofins)
                    {
                        case 1: //"TRIBUTADO INTEGRALMENTE":
                            break;
                        case 10: //"Regime de Caixa":
                            break;
                        default:

                            nfEntradaItens.aliquota_pis = 0;
                            nfEntradaItens.aliquota_cofins = 0;
                            nfEntradaItens.base_pis = 0;
                            nfEntradaItens.base_cofins = 0;
                            nfEntradaItens.valor_pis = 0;
                            nfEntradaItens.valor_cofins = 0;
                            nfEntradaItens.tipo_credito_pis_cofins = "";
                            nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                            break;
                    }

                    /*EXCEÇÃO DO PIS E COFINS*/
                    if ((!verificaCfop(nfEntradaItens.cfop)) || Contribuinte == "N")
                    {
                        // This block runs last and overrides every earlier step. When the CFOP has
                        // no entry in the credit table, when that lookup fails, or when
                        // Contribuinte is "N", the item gets no PIS/COFINS and CST 70.
                        nfEntradaItens.valor_pis = 0;
                        nfEntradaItens.aliquota_pis = 0;
                        nfEntradaItens.valor_cofins = 0;
                        nfEntradaItens.aliquota_cofins = 0;
                        nfEntradaItens.base_cofins = 0;
                        nfEntradaItens.base_pis = 0;
                        nfEntradaItens.cst_pis_cofins = "70";
                        nfEntradaItens.tipo_credito_pis_cofins = "";
                        nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                    }

                    // The insert is given the shared tran, so the row is only kept if the caller
                    // commits that transaction.
                    nfEntradaItens.numero_item = NumeroItem;
                    rmDAOItems.InserirRegistro(nfEntradaItens, tran);
                }
            }
            catch (Exception ex)
            {
                // The error goes to the log file and is rethrown, so this method never returns
                // false.
                UTEIS.UteisForms.ArquivoLogErros("FrmFechamentoCupom", "geraItens ", ex.Message);
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the CFOP is listed in the PIS/COFINS credit table, reading on conn_TRAN
        /// inside tran. An exception shows a message box and returns false, which GeraItens treats
        /// the same as a CFOP that was not found.
        /// </summary>
        private bool verificaCfop(string Cfop)
        {
            bool exito = false;
            try
            {

                DAO.CfopCreditoPisCofinsDAO rmDAO = new DAO.CfopCreditoPisCofinsDAO(conn_TRAN);
                POJOS.CfopCreditoPisCofins model = new POJOS.CfopCreditoPisCofins();
                model = rmDAO.LocalizarRegistro(Cfop, tran);

                if (model != null)
                {
                    exito = true;
                }

                return exito;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }

            return exito;
        }

        /// <summary>
        /// Looks up the CFOP among the M105 validation records and, when it is found, copies its
        /// credit type and base-calculation nature into the form fields. When it is missing, the
        /// method clears both fields, adds a line to the import error log, increments tErro and
        /// returns false. If the lookup itself throws, a message box is shown and the initial true
        /// is returned.
        /// </summary>
        private bool RegistroM105(string Cfop)
        {
            bool exito = true;
            try
            {
                DAO.ValidaRegistroM105DAO rmDAO = new DAO.ValidaRegistroM105DAO(conn_TRAN);
                POJOS.ValidaRegistroM105 model = null;
                model = rmDAO.LocalizarRegistroCfop(Cfop, tran);
                if (model != null)
                {
                    tipo_credito_pis_cofins = model.tipo_credito_pis_cofins;
                    natureza_base_calculo_pis_cofins = model.natureza_base_calculo_pis_cofins;
                    exito = true;
                }
                else
                {
                    tipo_credito_pis_cofins = "";
                    natureza_base_calculo_pis_cofins = "";
                    UTEIS.UteisForms.ArquivoLog(LogErroImportacaoNotaBalanco, "CFOP : " + Cfop + " (CFOP vinculado a produto gerador de Crédito PIS/COFINS). \nCFOP não localizado na validação do registro M105");
                    tErro++;
                    exito = false;
                }

                return exito;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }

            return exito;
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        private void button8_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter starts the freight split only when a note is loaded and freight is marked as
        /// outside the invoice. Any other key or state does nothing.
        /// </summary>
        private void txtFreteDigitado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtCodigo.Text != "" && txtFreteNaoNf.Checked)
            {
                RatearFrete();
            }
        }

        /// <summary>
        /// Spreads the typed freight over the note's items inside one transaction. The item updates
        /// run first, then the note and item flags are saved, and a false result from either step
        /// rolls back before any commit.
        /// </summary>
        private void RatearFrete()
        {
            decimal PercentualFrete = 0;
            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();
                using (conn_TRAN)
                {
                    // conn_TRAN and tran are form fields, and assigning them here is what lets
                    // atualizaCustoFrete and the parametrization methods write inside this
                    // transaction.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    // The base is the product total minus discounts, which matches the per-item
                    // net that AtualizaFrete computes from quantity, supplier cost and discount.
                    PercentualFrete = UTEIS.UteisForms.calculaRateio(txtFreteDigitado.Value, txtTotalProduto.Value - txtDescontos.Value);

                    if (!AtualizaFrete(PercentualFrete))
                    {
                        tran.Rollback();
                        return;
                    }

                    if (!AtualizaParametrizacao(Convert.ToInt32(txtCodigo.Text), 2))
                    {
                        tran.Rollback();
                        return;
                    }

                    // An exception from either step skips this commit and ends in the error
                    // message below.
                    tran.Commit();

                    /************************************/
                    /*REFAZ O CALCULO PARA ATUALIZAR CAMPOS*/
                    /************************************/
                    MessageBox.Show("Frete rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The code and the typed freight are captured before txtCodigo is cleared and
                    // reset, then written back, so the amount the user typed is what shows after
                    // the reset.
                    string codigo = txtCodigo.Text;
                    decimal valorFreteFinal = txtFreteDigitado.Value;

                    /*CARREGA O NECESSÁRIO PARA ATUALIZAR*/
                    txtCodigo.Text = "";
                    txtCodigo.Text = codigo;

                    /*AGORA RETORNA O VALOR DIGITADO*/
                    ((Control)ctl_valor_frete_nao_incluso).Text = valorFreteFinal.ToString();
                    ((Control)txtFreteDigitado).Text = valorFreteFinal.ToString();

                    /*ATUALIZA O CABEÇALHO*/
                    AtualizaValoresNfEntrada();

                    /*AGORA REFAZ PARA FORMATAR O GRID*/
                    txtCodigo.Text = "";
                    txtCodigo.Text = codigo;
                    codigo = "";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the connection, the updates or the reload ends here as a
                // message box and is not passed on to the key handler.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Splits the header ST figures (MVA base, ST base and ST value) evenly across the note's
        /// items. For items whose ICMS CST is 060, 070 or 010, it writes the share through
        /// atualizaCustoICMSST_rateio. The method returns true or rethrows.
        /// </summary>
        private bool AtualizaST()
        {
            bool exito = true;

            try
            {
                int totalProdutos = 0;
                int processados = 0;

                // A count of zero makes the per-item divisions below throw DivideByZeroException,
                // and the catch rethrows it.
                totalProdutos = RetornaTotalProdutosST(Convert.ToInt32(txtCodigo.Text));

                decimal somaCalculo = 0;

                // Items are read on a fresh connection held in conn, which is separate from
                // conn_TRAN.
                conexaoSQL = new DB.ConexaoSql();
                conn = conexaoSQL.Open();
                using (conn)
                {
                    // Every item of the note is visited and gets its shares computed, but only
                    // those passing the CST filter below are written.
                    foreach (POJOS.NfEntradaItens rmGrid in new DAO.NfEntradaItensDAO(conn).TodosRegistros(Convert.ToInt32(txtCodigo.Text)))
                    {
                        POJOS.NfEntradaItens model = new POJOS.NfEntradaItens();

                        // Each share is an equal split and is not weighted by item value. Example:
                        // a txtValorSt of 100 over 3 items gives 33.333…, which is stored rounded
                        // to 33.33.
                        decimal MVA = txtBaseIcmsST2.Value / totalProdutos;
                        decimal BaseST = txtBaseCalcSt.Value / totalProdutos;
                        decimal calcICMSCred = UTEIS.UteisForms.calculaValor(MVA, txtIcmsCredMVA.Value);
                        decimal calcICMSDeb = UTEIS.UteisForms.calculaValor(BaseST, txtIcmsDebMVA.Value);
                        decimal ValorST = txtValorSt.Value / totalProdutos;

                        // The MVA percentage compares the item's ST share with its net value,
                        // valor_total minus valor_desconto.
                        decimal calcPercMva = UTEIS.UteisForms.calculaPorcentagemMVA(ValorST, rmGrid.valor_total - rmGrid.valor_desconto);

                        // When ST outside the invoice is checked, the share goes to
                        // valor_icms_st_nao_incluso, valor_icms_st is 0 and the flag is "N". When
                        // it is unchecked, the share goes to valor_icms_st and the flag is "S".
                        if (txtSubNaoNf.Checked)
                        {
                            model.MVA = txtMva.Value;
                            model.base_icms_MVA = MVA;
                            model.aliquota_icms_st_credito = txtIcmsCredMVA.Value;
                            model.aliquota_icms_st_debito = txtIcmsDebMVA.Value;
                            model.base_calc_icms_st = BaseST;
                            model.aliquota_icms_st_credito = txtIcmsCredMVA.Value;
                            model.aliquota_icms_st_debito = txtIcmsDebMVA.Value;
                            model.valor_icms_st_nao_incluso = UTEIS.UteisForms.ArredonaDecimal(ValorST, 2);
                            model.valor_icms_st = 0;
                            model.substituicao_tributacao_nao_incluso_nf = "N";
                            model.percentual_mva = calcPercMva;
                        }
                        else
                        {
                            model.MVA = txtMva.Value;
                            model.base_icms_MVA = MVA;
                            model.aliquota_icms_st_credito = txtIcmsCredMVA.Value;
                            model.aliquota_icms_st_debito = txtIcmsDebMVA.Value;
                            model.base_calc_icms_st = BaseST;
                            model.aliquota_icms_st_credito = txtIcmsCredMVA.Value;
                            model.aliquota_icms_st_debito = txtIcmsDebMVA.Value;

                            model.valor_icms_st_nao_incluso = 0;
                            model.valor_icms_st = UTEIS.UteisForms.ArredonaDecimal(ValorST, 2);
                            model.percentual_mva = calcPercMva;
                            model.substituicao_tributacao_nao_incluso_nf = "S";
                        }
                        // model carries only the fields set here plus the item id, and rmGrid
                        // itself is never written back.
                        model.nf_entrada_itens_id = rmGrid.nf_entrada_itens_id;

                        if (rmGrid.cst == "060" || rmGrid.cst == "070" || rmGrid.cst == "010")
                        {
                            /*ATUALIZAR SOMENTE SE O CST DO PRODUTO FOR 060 ; 070 OU 010*/
                            processados++;

                            // The running total uses the same 2-decimal rounding as the stored
                            // share. Example: three shares of 33.33 sum to 99.99, so the last item
                            // gets the 0.01 difference added to its valor_icms_st.
                            somaCalculo += UTEIS.UteisForms.ArredonaDecimal(ValorST, 2);

                            // The remainder step assumes that RetornaTotalProdutosST counts
                            // exactly the items passing the CST filter. Otherwise processados
                            // never reaches totalProdutos and no remainder is added.
                            if (processados == totalProdutos)
                            {
                                decimal Dif = (txtValorSt.Value - somaCalculo);
                                model.valor_icms_st = model.valor_icms_st + Dif;
                            }

                            atualizaCustoICMSST_rateio(model);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return exito;
        }

        //======================================================
        // BEGIN :: RATEIO DE FRETE
        //======================================================
        private bool AtualizaFrete(decimal Percentual)
        {
            // Applies the freight percentage to each item of the loaded note. Items are read on
            // conn, and each update goes through atualizaCustoFrete on conn_TRAN inside tran. The
            // method returns true or rethrows.
            bool exito = true;
            try
            {
                decimal calcFrete = 0;
                decimal totalLiquido = 0;

                conexaoSQL = new DB.ConexaoSql();
                conn = conexaoSQL.Open();
                using (conn)
                {
                    foreach (POJOS.NfEntradaItens rmGrid in new DAO.NfEntradaItensDAO(conn).TodosRegistros(Convert.ToInt32(txtCodigo.Text)))
                    {
                        // The net value of an item is quantity times supplier cost minus discount,
                        // for example 2 × 50 − 10 = 90. The freight share is the percentage
                        // applied to that net through calculaValor.
                        totalLiquido = (rmGrid.quantidade * rmGrid.preco_custo_fornecedor) - rmGrid.valor_desconto;
                        calcFrete = UTEIS.UteisForms.calculaValor(Percentual, totalLiquido);

                        POJOS.NfEntradaItens model = new POJOS.NfEntradaItens();

                        // RatearFrete is only reached with freight outside the invoice checked, so
                        // on that path the share lands in valor_frete_nao_incluso with the flag
                        // "S". When unchecked, the share goes to valor_frete instead.
                        if (!txtFreteNaoNf.Checked)
                        {
                            model.valor_frete = calcFrete;
                            model.valor_frete_nao_incluso = 0;
                            model.frete_naoincluso_nf = "N";
                        }
                        else
                        {
                            model.valor_frete_nao_incluso = calcFrete;
                            model.valor_frete = 0;
                            model.frete_naoincluso_nf = "S";
                        }
                        model.percentual_frete = Percentual;
                        model.nf_entrada_itens_id = rmGrid.nf_entrada_itens_id;

                        atualizaCustoFrete(model);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return exito;
        }

        /// <summary>
        /// Writes the freight fields of one item through conn_TRAN and tran, so it must run while
        /// the transaction started by RatearFrete is open.
        /// </summary>
        private void atualizaCustoFrete(POJOS.NfEntradaItens model)
        {
            try
            {
                new DAO.NfEntradaItensDAO(conn_TRAN).AtualizarCustoFrete(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //======================================================
        // END :: RATEIO DE FRETE
        //======================================================

        private bool AtualizaParametrizacao(int IdNfEntrada, int Tipo)
        {
            // Turns each checkbox on the note into an "S" or "N" flag and saves the flags on the
            // note, and with Tipo 2 also on its items, all inside the shared tran. The result is
            // true unless an exception escapes, in which case it is rethrown.
            bool exito = true;

            try
            {
                decimal diff = txtDiferenca.Value;
                string subNaoIncluso = "";
                string freteNaoIncluso = "";
                string despesaNaoIncluso = "";
                string seguroNaoIncluso = "";
                string ipiBaseIcms = "";
                string freteBaseIcms = "";
                string despesaBaseIcms = "";
                string pautaFiscal = "";
                string descontoNaoIncluso = "";
                string naopermiteatualizacaocustos = "N";

                if (txtSubNaoNf.Checked)
                {
                    subNaoIncluso = "S";
                }
                else
                {
                    subNaoIncluso = "N";
                }

                if (txtFreteNaoNf.Checked)
                {
                    freteNaoIncluso = "S";
                }
                else
                {
                    freteNaoIncluso = "N";
                }

                if (txtDespesasNaoNf.Checked)
                {
                    despesaNaoIncluso = "S";
                }
                else
                {
                    despesaNaoIncluso = "N";
                }

                if (ctl_nao_atualiza_preco_custo.Checked)
                {
                    naopermiteatualizacaocustos = "S";
                }
                else
                {
                    naopermiteatualizacaocustos = "N";
                }

                if (txtSeguroNaoNf.Checked)
                {
                    seguroNaoIncluso = "S";
                }
                else
                {
                    seguroNaoIncluso = "N";
                }

                if (txtIpiNaoBc.Checked)
                {
                    ipiBaseIcms = "S";
                }
                else
                {
                    ipiBaseIcms = "N";
                }

                if (txtFreteNaoBc.Checked)
                {
                    freteBaseIcms = "S";
                }
                else
                {
                    freteBaseIcms = "N";
                }

                if (txtDespesasNaoBC.Checked)
                {
                    despesaBaseIcms = "S";
                }
                else
                {
                    despesaBaseIcms = "N";
                }

                if (txtPautaFiscal.Checked)
                {
                    pautaFiscal = "S";
                }
                else
                {
                    pautaFiscal = "N";
                }

                if (txtDescontoNaoIncluso.Checked)
                {
                    descontoNaoIncluso = "S";
                }
                else
                {
                    descontoNaoIncluso = "N";
                }

                // The header update runs for any Tipo. Both split callers pass 2, so the items get
                // the same flags within the same transaction.
                exito = atualizaNfEntradaParametrizacao(IdNfEntrada, subNaoIncluso, freteNaoIncluso, despesaNaoIncluso, seguroNaoIncluso, ipiBaseIcms, freteBaseIcms, despesaBaseIcms, pautaFiscal, naopermiteatualizacaocustos, descontoNaoIncluso);

                if (Tipo == 2)
                {
                    exito = atualizaNfEntradaItensParametrizacao(IdNfEntrada, subNaoIncluso, freteNaoIncluso, despesaNaoIncluso, seguroNaoIncluso, ipiBaseIcms, freteBaseIcms, despesaBaseIcms, pautaFiscal, naopermiteatualizacaocustos, descontoNaoIncluso);
                }

                exito = true;
            }
            catch (Exception ex)
            {
                exito = false;
                throw ex;
            }
            return exito;
        }

        /// <summary>
        /// Saves the ten flags on the note header through NfEntradaDAO on conn_TRAN within tran.
        /// The rmEntradaDAO field is replaced with a DAO bound to that connection.
        /// </summary>
        private bool atualizaNfEntradaParametrizacao(int IdNfEntrada, string SubstituicaoTributacaoNaoIncluso, string FreteNaoIncluso, string DespesaNaoIncluso, string SeguroNaoIncluso, string IpiNaoInclusoBaseIcms, string FreteNaoInclusoBaseIcms, string DespesaNaoInclusoBaseIcms, string PautaFiscal, string naoAtualizaPrecoCusto, string DescontoNaoIncluso)
        {
            bool exito = false;

            try
            {
                rmEntradaDAO = new DAO.NfEntradaDAO(conn_TRAN);

                POJOS.NfEntrada model = new POJOS.NfEntrada();
                model.nf_entrada_id = IdNfEntrada;
                model.substituicao_tributacao_nao_incluso_nf = SubstituicaoTributacaoNaoIncluso;
                model.frete_naoincluso_nf = FreteNaoIncluso;
                model.despesa_naoincluso_nf = DespesaNaoIncluso;
                model.seguro_naoincluso_nf = SeguroNaoIncluso;
                model.ipi_naoincluso_baseicms = IpiNaoInclusoBaseIcms;
                model.frete_naoincluso_baseicms = FreteNaoInclusoBaseIcms;
                model.despesa_naoincluso_baseicms = DespesaNaoInclusoBaseIcms;
                model.PautaFiscal = PautaFiscal;
                model.nao_atualiza_preco_custo = naoAtualizaPrecoCusto;
                model.desconto_naoincluso_nf = DescontoNaoIncluso;

                rmEntradaDAO.AtualizarParametrizacao(model, tran);
                exito = true;
            }
            catch (Exception ex)
            {
                exito = false;
                throw ex;
            }

            return exito;
        }

        /// <summary>
        /// Builds the same model as the header update but passes it to
        /// AtualizarParametrizacao_itens, so the note's item rows receive the header's flags inside
        /// the same tran.
        /// </summary>
        private bool atualizaNfEntradaItensParametrizacao(int IdNfEntrada, string SubstituicaoTributacaoNaoIncluso, string FreteNaoIncluso, string DespesaNaoIncluso, string SeguroNaoIncluso, string IpiNaoInclusoBaseIcms, string FreteNaoInclusoBaseIcms, string DespesaNaoInclusoBaseIcms, string PautaFiscal, string naoAtualizaPrecoCusto, string DescontoNaoIncluso)
        {
            bool exito = false;

            try
            {
                rmEntradaDAO = new DAO.NfEntradaDAO(conn_TRAN);

                POJOS.NfEntrada model = new POJOS.NfEntrada();
                model.nf_entrada_id = IdNfEntrada;
                model.substituicao_tributacao_nao_incluso_nf = SubstituicaoTributacaoNaoIncluso;
                model.frete_naoincluso_nf = FreteNaoIncluso;
                model.despesa_naoincluso_nf = DespesaNaoIncluso;
                model.seguro_naoincluso_nf = SeguroNaoIncluso;
                model.ipi_naoincluso_baseicms = IpiNaoInclusoBaseIcms;
                model.frete_naoincluso_baseicms = FreteNaoInclusoBaseIcms;
                model.despesa_naoincluso_baseicms = DespesaNaoInclusoBaseIcms;
                model.PautaFiscal = PautaFiscal;
                model.nao_atualiza_preco_custo = naoAtualizaPrecoCusto;
                model.desconto_naoincluso_nf = DescontoNaoIncluso;

                rmEntradaDAO.AtualizarParametrizacao_itens(model, tran);
                exito = true;
            }
            catch (Exception ex)
            {
                exito = false;
                throw ex;
            }
            return exito;
        }

        /// <summary>
        /// Enter starts the expense split only when a note is loaded and expenses are marked as
        /// outside the invoice.
        /// </summary>
        private void txtDespesasDigitado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtCodigo.Text != "" && txtDespesasNaoNf.Checked)
            {
                RatearDespesa();
            }
        }

        /// <summary>
        /// Follows the same steps as RatearFrete for expenses: the same transaction setup, the same
        /// base of products net of discounts and the same reload, with AtualizaDespesa doing the
        /// per-item update.
        /// </summary>
        private void RatearDespesa()
        {
            // This variable holds the expense share worked out from txtDespesasDigitado.
            decimal PercentualFrete = 0;
            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();
                using (conn_TRAN)
                {
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    PercentualFrete = UTEIS.UteisForms.calculaRateio(txtDespesasDigitado.Value, txtTotalProduto.Value - txtDescontos.Value);

                    if (!AtualizaDespesa(PercentualFrete))
                    {
                        tran.Rollback();
                        return;
                    }

                    if (!AtualizaParametrizacao(Convert.ToInt32(txtCodigo.Text), 2))
                    {
                        tran.Rollback();
                        return;
                    }

                    tran.Commit();

                    /************************************/
                    /*REFAZ O CALCULO PARA ATUALIZAR CAMPOS*/
                    /************************************/
                    MessageBox.Show("Despesa rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The typed expense is saved before the reset and written back into both
                    // expense boxes afterwards, so the amount the user typed is what shows.
                    string codigo = txtCodigo.Text;
                    decimal despesaFinalDigitada = txtDespesasDigitado.Value;

                    /*CARREGA O NECESSÁRIO PARA ATUALIZAR*/
                    txtCodigo.Text = "";
                    txtCodigo.Text = codigo;

                    /*AGORA RETORNA O VALOR DIGITADO*/
                    ((Control)ctl_valor_despesas_nao_incluso).Text = despesaFinalDigitada.ToString();
                    ((Control)txtDespesasDigitado).Text = despesaFinalDigitada.ToString();

                    /*ATUALIZA O CABEÇALHO*/
                    AtualizaValoresNfEntrada();

                    /*AGORA REFAZ PARA FORMATAR O GRID*/
                    txtCodigo.Text = "";
                    txtCodigo.Text = codigo;
                    codigo = "";
                }
            }
            catch (Exception ex)
            {
                // Errors from the transaction or the reload end in this message box and are not
                // rethrown.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
