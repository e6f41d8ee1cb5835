/*
 * Turns each row of the imported invoice's item grid into an nfEntradaItens record and inserts it
 * through rmDAOItems inside the shared transaction tran. Along the way it converts the supplier's
 * outgoing CFOP into an entry CFOP, computes net cost, markup, suggested sale price and margins,
 * and decides which PIS/COFINS fields to keep or zero. Validation problems go into an ArrayList of
 * ManistacaoNotaErros bound to gridErros, which FormataErros lays out. verificaCfop queries the
 * PIS/COFINS credit CFOP table on conn_TRAN and tran. ImprimirObjeto dumps nfEntradaItens to the
 * log when an exception escapes the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


using System.Linq;
using System.Windows.Forms;

using System.Reflection;
using System.Data.SqlClient;
using BLL;
using UTEIS;
using DAO;
using POJOS;

using DB;

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        /// <summary>
        /// Returns true only when every grid row was inserted and no validation error was raised.
        /// It returns false at the first row that fails a lookup or leaves errors in gridErros.
        /// Rows already inserted before that point stay in tran, and undoing them is left to the
        /// caller. Exceptions are logged and rethrown.
        /// </summary>
        private bool SalvarRegistroItem()
        {
            // Accumulates error rows across the whole loop and serves as the DataSource of
            // gridErros, so errors from earlier rows stay visible.
            ArrayList lstItens = new ArrayList();
            ManistacaoNotaErros Itens = null;
            // Sequential item number written to numero_item. It starts at 1 and advances only
            // after a successful insert.
            int IdItem = 1;
            // Declared outside the try so the catch block can log the product of the row that
            // failed.
            string codigoIntProduto = "";
            bool blnSalvar = true;
            try
            {
                // All per-row values below are re-initialised on each pass, so nothing computed
                // for one row leaks into the next except the form fields (CstPisCofins,
                // AliquotaPis, AliquotaCofins, nfEntradaItens, rmProduto).
                for (int Index = 0; Index < gridItensNota.Rows.Count; Index++)
                {
                    decimal nValorUnitario = 0; //Valor UNITÁRIO
                    decimal nValorTotal = 0; //Valor TOTAL
                    decimal nQuantidade = 0; // Quantidade

                    int nUnidadeMedida = 0; // Unidade Medida
                    codigoIntProduto = "";
                    string cRefFornecedor = "";
                    string cCfop = "";

                    decimal nBaseCalculoIcmsProprio = 0; // Base de Calculo do ICMS
                    decimal nAliquotaIcms = 0; // Alíquota ICMS
                    decimal nValorIcms = 0; // Valor ICMS
                    decimal nBaseCalculoIcmsST = 0; // Base de Calculo do ICMS ST
                    decimal nValorIcmsST = 0; //Valor ICMS Substituido

                    decimal nBasePis = 0;
                    decimal nValorPis = 0;
                    decimal nBaseCofins = 0;
                    decimal nValorCofins = 0;

                    decimal nValorIPI = 0; //Valor de IPI
                    decimal nCreditos = 0;
                    decimal nAcrescimos = 0;
                    decimal nOutrosCreditos = 0;
                    decimal nPrecoCustoLiquido = 0;
                    decimal nPrecoCustoFinal = 0;
                    decimal nIncidenciaVenda = 0;

                    decimal nValorFrete = 0;
                    decimal nValorDespesaAcessoria = 0; //Valor de Despesas Acessórias
                    decimal nValorAntecipacaoParcial = 0;
                    decimal nValorSeguro = 0;
                    decimal nValorDespesaFinanceira = 0; //Valor de Despesa Financeira

                    decimal nBaseFcpSt = 0;
                    decimal nAliquotaFcpSt = 0;
                    decimal nValorFcpSt = 0;
                    decimal nBaseFcp = 0;
                    decimal nAliquotaFcp = 0;
                    decimal nValorFcp = 0;
                    decimal nValorIcmsDesonerado = 0;

                    decimal nDespesaOperacional = 0;
                    decimal nAliquotaIcmsDebito = 0;
                    decimal nAliquotaPisDebito = 0;
                    decimal nAliquotaCofinsDebito = 0;
                    decimal nIrDebito = 0;
                    decimal nCsDebito = 0;
                    decimal nComissaoDebito = 0;
                    decimal nMarkup = 0;
                    decimal nSimplesNacional = 0;
                    decimal nMargemProduto = 0;
                    decimal nMargemLucro = 0;
                    decimal nMargemPadrao = 0;
                    decimal nPrecoVendaSugerido = 0;
                    decimal nPrecoVendaAtual = 0;
                    decimal nValorInssVenda = 0;
                    decimal nMargemLucro1 = 0;
                    decimal nMargemLucro2 = 0;

                    decimal nValorDesconto = 0; // margem de desconto
                    decimal nValorIss = 0;
                    decimal nValorInss = 0;
                    decimal nValorBonificacao = 0;
                    decimal nValorPautaFiscal = 0;

                    decimal nPercentualDesconto = 0;
                    decimal nPercentualFrete = 0;
                    decimal nPercentualSeguro = 0;
                    decimal nPercentualIpi = 0;
                    decimal nPercentualDespesas = 0;
                    decimal nPercentualDespesaFinanceira = 0;
                    decimal nPercentualInss = 0;

                    decimal nMva = 0;
                    decimal nAliquotaIcmsStDebito = 0;
                    decimal nAliquotaIcmsStCredito = 0;
                    decimal nAliquotaIss = 0;

                    string cCst = "";
                    string cNaturezaReceita = "";
                    int nTipoPisCofins = 0;
                    decimal nReducaoBaseCalculo = 0;
                    // The stock location comes from the system configuration and is the same for
                    // every row, not from the grid.
                    int nLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    string cEan = "";
                    string cNomeProduto = "";
                    // Defaults to "S" and is switched to "N" only for a supplier document of 11
                    // characters with no state registration.
                    string cGeraCreditoPisCofins = "S";

                    if (gridItensNota.RowCount > 0)
                    {
                        // Reset per row so a previous row's PIS/COFINS CST is not carried over
                        // when column 22 is read.
                        CstPisCofins = "";
                        // Grid columns are read by fixed position. Reordering the columns in
                        // gridItensNota changes which value lands in which variable. Any null cell
                        // other than column 22 throws at ToString and is handled by the catch.
                        cEan = gridItensNota.Rows[Index].Cells[2].Value.ToString();
                        cNomeProduto = gridItensNota.Rows[Index].Cells[3].Value.ToString();
                        nValorUnitario = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[9].Value.ToString()); // VALOR UNITARIO: Coluna: 9
                        nValorTotal = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[10].Value.ToString()); // VALOR TOTAL ITEM: Coluna: 10
                        nQuantidade = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[8].Value.ToString());
                        codigoIntProduto = gridItensNota.Rows[Index].Cells[0].Value.ToString();
                        // The unit of measure is taken from the registered product, not from the
                        // invoice row.
                        nUnidadeMedida = VerificaUnidade(RetornaUnidadeProduto(Convert.ToInt32(codigoIntProduto)));
                        cRefFornecedor = gridItensNota.Rows[Index].Cells[1].Value.ToString();
                        gridItensNota.Rows[Index].Cells[1].Value.ToString();
                        gridItensNota.Rows[Index].Cells[4].Value.ToString();
                        cCfop = gridItensNota.Rows[Index].Cells[5].Value.ToString();
                        nBaseCalculoIcmsProprio = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[14].Value.ToString());
                        nAliquotaIcms = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[15].Value.ToString());
                        // The ICMS ST credit rate is read from the same column 15 as the ICMS
                        // rate.
                        nAliquotaIcmsStCredito = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[15].Value.ToString());
                        nValorIcms = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[16].Value.ToString());
                        nMva = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[18].Value.ToString());
                        nBaseCalculoIcmsST = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[19].Value.ToString());
                        nAliquotaIcmsStDebito = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[20].Value.ToString());
                        nValorIcmsST = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[21].Value.ToString());
                        // Column 22 is the only cell tested for null. An empty PIS/COFINS CST
                        // falls back to "70".
                        if (gridItensNota.Rows[Index].Cells[22].Value != null)
                        {
                            CstPisCofins = gridItensNota.Rows[Index].Cells[22].Value.ToString();
                        }
                        else
                        {
                            CstPisCofins = "70";
                        }
                        nBasePis = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[23].Value.ToString());
                        nValorPis = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[25].Value.ToString());
                        nBaseCofins = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[27].Value.ToString());
                        nValorCofins = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[29].Value.ToString());
                        Convert.ToDecimal(gridItensNota.Rows[Index].Cells[30].Value.ToString());
                        nValorIPI = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[31].Value.ToString());
                        nValorFrete = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[32].Value.ToString());
                        cCst = gridItensNota.Rows[Index].Cells[33].Value.ToString();
                        nValorDespesaAcessoria = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[34].Value.ToString());
                        nValorSeguro = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[35].Value.ToString());
                        nValorDesconto = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[36].Value.ToString());
                        nReducaoBaseCalculo = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[37].Value.ToString());
                        nBaseFcpSt = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[38].Value.ToString());
                        nAliquotaFcpSt = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[39].Value.ToString());
                        nValorFcpSt = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[40].Value.ToString());
                        nBaseFcp = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[41].Value.ToString());
                        nAliquotaFcp = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[42].Value.ToString());
                        nValorFcp = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[43].Value.ToString());
                        nValorIcmsDesonerado = Convert.ToDecimal(gridItensNota.Rows[Index].Cells[44].Value.ToString());

                        // Builds a single error row with no product id, shows it in the errors tab
                        // and stops the import without inserting this row.
                        if (codigoIntProduto == "")
                        {
                            Itens = new ManistacaoNotaErros();
                            Itens.produto_id = "";
                            Itens.ean_principal = cEan;
                            Itens.nome_produto = cNomeProduto;
                            Itens.descricao_erro = "Produto não associado ou não cadastrado";
                            lstItens.Add(Itens);
                            gridErros.DataSource = lstItens;
                            FormataErros();
                            MessageBox.Show("Ocorreu um erro durante a Importação da Nota!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Dados.SelectedTab = tabErros;
                            return false;
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: antes : LocalizaDadosProduto");
                        // A false result stops the import with no error row added. Everything
                        // below reads rmProduto, so this lookup must run first.
                        if (!LocalizaDadosProduto(Convert.ToInt32(codigoIntProduto)))
                        {
                            return false;
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: ANTES : CarregaMargensGrupo -  Produto id: " + codigoIntProduto.ToString() + " CFOP :" + cCfop);
                        // The default margin source depends on margem_grupo_subgrupo: "S" uses the
                        // subgroup, "C" the category, "P" the product's own margem_padrao, and any
                        // other value the group.
                        nMargemPadrao = 0;
                        if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                        {
                            nMargemPadrao = CarregaMargensGrupo(rmProduto.subgrupo_id);
                        }
                        else if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                        {
                            nMargemPadrao = CarregaMargensGrupo(rmProduto.categoria_id);
                        }
                        else if (ConfiguracaoSistema.margem_grupo_subgrupo == "P")
                        {
                            nMargemPadrao = rmProduto.margem_padrao;
                        }
                        else
                        {
                            nMargemPadrao = CarregaMargensGrupo(rmProduto.grupo_id);
                        }

                        nDespesaOperacional = rmProduto.ProdutoCusto.despesa_operacional;
                        nSimplesNacional = rmProduto.ProdutoCusto.simples_nacional;
                        // This reduced ICMS rate becomes the ICMS debit rate used in the incidence
                        // calculation further down.
                        decimal nAliquotaIcmsReduzida = produtoBll.CarregaAliquotaIcmsReduzida(rmProduto.ProdutoCusto.aliquota_ecf_id);

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: entrou : rmProduto !=  null - Produto ID: " + codigoIntProduto.ToString() + "  CFOP :" + cCfop);
                        // Filled from the ICMS ST value and item total once the record fields are
                        // set.
                        decimal nPercentualMva;

                        // Conversão do CFOP de saída do fornecedor para CFOP de entrada
                        if (cCfop != "")
                        {
                            string cFinalCfop = "";
                            // With nature-of-operation id 2 and the product-table option checked,
                            // aliquota_ecf_id 11 chooses "403" and any other value chooses "102".
                            // Unchecked, the supplier's own suffix is kept.
                            if ((int)txtNaturezaOperacao.SelectedValue == 2)
                            {
                                if (ctl_cfop_tab_produtos.Checked)
                                {
                                    cFinalCfop = rmProduto.ProdutoCusto.aliquota_ecf_id == 11 ? "403" : "102";
                                }
                                else
                                {
                                    cFinalCfop = cCfop.Substring(1, 3);
                                }
                            }
                            else if (txtNaturezaOperacao.Text.ToUpper().Contains("CONSUMO"))
                            {
                                if (ctl_cfop_tab_produtos.Checked)
                                {
                                    cFinalCfop = rmProduto.ProdutoCusto.aliquota_ecf_id == 11 ? "407" : "556";
                                }
                                else
                                {
                                    cFinalCfop = cCfop.Substring(1, 3);
                                }
                            }
                            else if (txtNaturezaOperacao.Text.ToUpper().Contains("IMOBILIZADO"))
                            {
                                if (ctl_cfop_tab_produtos.Checked)
                                {
                                    cFinalCfop = rmProduto.ProdutoCusto.aliquota_ecf_id == 11 ? "406" : "551";
                                }
                                else
                                {
                                    cFinalCfop = cCfop.Substring(1, 3);
                                }
                            }
                            else if (txtNaturezaOperacao.Text.ToUpper().Contains("TRANSF"))
                            {
                                if (ctl_cfop_tab_produtos.Checked)
                                {
                                    cFinalCfop = rmProduto.ProdutoCusto.aliquota_ecf_id == 11 ? "409" : "152";
                                }
                                else
                                {
                                    cFinalCfop = cCfop.Substring(1, 3);
                                }
                            }
                            else
                            {
                                cFinalCfop = cCfop.Substring(1, 3);
                            }

                            // These supplier suffixes override whatever was chosen above,
                            // including the product-table choice. For example, "6101" ends up as
                            // "102" and then "2102".
                            string cSufixoOrigem = cCfop.Substring(1, 3);
                            if (cSufixoOrigem == "910")
                            {
                                cFinalCfop = "910";
                            }
                            else if (cSufixoOrigem == "556")
                            {
                                cFinalCfop = "556";
                            }
                            else if (cSufixoOrigem == "407")
                            {
                                cFinalCfop = "407";
                            }
                            else if (cSufixoOrigem == "552")
                            {
                                cFinalCfop = "552";
                            }
                            else if (cSufixoOrigem == "101")
                            {
                                cFinalCfop = "102";
                            }

                            // Outgoing first digits 5, 6 and 7 map to entry digits 1, 2 and 3. Any
                            // other first digit leaves cCfop exactly as the supplier sent it, and
                            // cFinalCfop is discarded.
                            string cPrefixoOrigem = cCfop.Substring(0, 1);
                            if (cPrefixoOrigem == "5")
                            {
                                cCfop = "1" + cFinalCfop;
                            }
                            else if (cPrefixoOrigem == "6")
                            {
                                cCfop = "2" + cFinalCfop;
                            }
                            else if (cPrefixoOrigem == "7")
                            {
                                cCfop = "3" + cFinalCfop;
                            }
                        }

                        // Debit rates for the sale side come from the product cost record and from
                        // the form's current PIS/COFINS rates.
                        nAliquotaIcmsDebito = nAliquotaIcmsReduzida;
                        nAliquotaPisDebito = AliquotaPis;
                        nAliquotaCofinsDebito = AliquotaCofins;
                        nIrDebito = rmProduto.ProdutoCusto.ir_debito;
                        nCsDebito = rmProduto.ProdutoCusto.cs_debito;
                        nComissaoDebito = rmProduto.ProdutoCusto.comissao_debito;
                        nPrecoVendaAtual = rmProduto.ProdutoCusto.preco_venda;
                        nTipoPisCofins = rmProduto.ProdutoCusto.tipo_piscofins_id;
                        cNaturezaReceita = rmProduto.ProdutoCusto.cod_natureza_receita;
                        // A nature-of-revenue code of "0" is stored as empty.
                        if (cNaturezaReceita == "0")
                        {
                            cNaturezaReceita = "";
                        }

                        // Called before AliquotaPis and AliquotaCofins are read below, for the
                        // product's PIS/COFINS type.
                        LocalizaCst(nTipoPisCofins);

                        // When a PIS rate exists, both bases are recomputed from the item total
                        // minus the discount, and the grid's PIS/COFINS columns are discarded.
                        // Example: total 100, discount 10, PIS 1.65 gives base 90 and PIS 1.485.
                        // COFINS is gated by the PIS rate too.
                        if (AliquotaPis > 0)
                        {
                            nBasePis = nValorTotal - nValorDesconto;
                            nValorPis = nBasePis * AliquotaPis / 100;
                            nBaseCofins = nValorTotal - nValorDesconto;
                            nValorCofins = nBaseCofins * AliquotaCofins / 100;
                        }
                        else
                        {
                            nBasePis = 0;
                            nValorPis = 0;
                            nBaseCofins = 0;
                            nValorCofins = 0;
                        }

                        // TipoMargemLucro "1" selects margem_lucro1 and any other value selects
                        // margem_lucro2.
                        if (ConfiguracaoSistema.TipoMargemLucro == "1")
                        {
                            nMargemProduto = rmProduto.ProdutoCusto.margem_lucro1;
                        }
                        else
                        {
                            nMargemProduto = rmProduto.ProdutoCusto.margem_lucro2;
                        }

                        // A product margin of exactly zero falls back to the default margin chosen
                        // from the group, subgroup, category or product setting.
                        if (nMargemProduto == 0)
                        {
                            nMargemLucro = nMargemPadrao;
                        }
                        else
                        {
                            nMargemLucro = nMargemProduto;
                        }

                        // nfEntradaItens is a single form-level object reused for every row. Any
                        // property not assigned in this loop keeps the value from the previous row
                        // or from earlier code.
                        nfEntradaItens.nf_entrada_id = IdNota;
                        nfEntradaItens.produto_id = Convert.ToInt32(codigoIntProduto);
                        nfEntradaItens.ref_fornecedor = cRefFornecedor;
                        nfEntradaItens.unidademedida_id = nUnidadeMedida;
                        nfEntradaItens.quantidade = nQuantidade;
                        nfEntradaItens.consolida_estoque = "N";
                        nfEntradaItens.quantidade_anterior = 0;
                        nfEntradaItens.valor_despesas_nao_incluso = 0;
                        nfEntradaItens.valor_frete_nao_incluso = 0;
                        nfEntradaItens.valor_seguro_nao_incluso = 0;
                        nfEntradaItens.valor_icms_st_nao_incluso = 0;
                        nfEntradaItens.substituicao_tributacao_nao_incluso_nf = "N";
                        nfEntradaItens.frete_naoincluso_nf = "N";
                        nfEntradaItens.despesa_naoincluso_nf = "N";
                        nfEntradaItens.seguro_naoincluso_nf = "N";
                        nfEntradaItens.MVA = 0;
                        nfEntradaItens.base_icms_MVA = 0;

                        // Credits add ICMS, PIS and COFINS. Additions add freight, IPI, accessory
                        // expenses, insurance and ICMS ST. Advance payment and financial expense
                        // are always zero in this method.
                        nCreditos = nValorIcms + nValorPis + nValorCofins;
                        nAcrescimos = nValorFrete + nValorIPI + nValorDespesaAcessoria + nValorAntecipacaoParcial + nValorSeguro + nValorIcmsST + nValorDespesaFinanceira;

                        nfEntradaItens.quantidade_embalagem = 1;
                        // With the package quantity fixed at 1, the unit quantity equals the
                        // invoice quantity.
                        nfEntradaItens.quantidade_unitaria = nfEntradaItens.quantidade_embalagem * nfEntradaItens.quantidade;
                        nfEntradaItens.preco_custo_fornecedor = nValorUnitario;
                        nfEntradaItens.preco_custo_descontado = nValorUnitario - nValorDesconto;
                        // The stored total is recomputed as unit price times quantity rather than
                        // copied from column 10.
                        nfEntradaItens.valor_total = nValorUnitario * nQuantidade;
                        nfEntradaItens.base_FCP_ST = nBaseFcpSt;
                        nfEntradaItens.aliquota_FCP_ST = nAliquotaFcpSt;
                        nfEntradaItens.valor_FCP_ST = nValorFcpSt;
                        nfEntradaItens.base_FCP = nBaseFcp;
                        nfEntradaItens.aliquota_FCP = nAliquotaFcp;
                        nfEntradaItens.valor_FCP = nValorFcp;
                        nfEntradaItens.valor_icms_desonerado = nValorIcmsDesonerado;

                        // Net cost is per unit. With a zero or negative quantity it stays 0, which
                        // also skips the margin block below.
                        if (nQuantidade > 0)
                        {
                            nPrecoCustoLiquido = UteisForms.calculaCustoLiquido(nValorTotal, nCreditos, nAcrescimos, nOutrosCreditos) / nQuantidade;
                        }

                        // Incidence uses the form's INSS value and the chosen profit margin. The
                        // markup is derived from that incidence.
                        nIncidenciaVenda = UteisForms.calculaIncidenciaVenda(nDespesaOperacional, nAliquotaIcmsDebito, nAliquotaPisDebito, nAliquotaCofinsDebito, nIrDebito, nCsDebito, nComissaoDebito, nSimplesNacional, txtInss.Value, nMargemLucro, ConfiguracaoSistema.TipoMargemLucro);
                        nMarkup = UteisForms.calculaMarkup(nIncidenciaVenda);
                        // Final cost is computed twice. The first call runs while the suggested
                        // price is still 0. The second call repeats it with the suggested price
                        // just calculated, and only that second result is kept.
                        nPrecoCustoFinal = UteisForms.calculaCustoFinal(nMarkup, nPrecoCustoLiquido, nPrecoVendaSugerido, nIncidenciaVenda, nMargemLucro, ConfiguracaoSistema.TipoMargemLucro);
                        nPrecoVendaSugerido = UteisForms.calculaPrecoVenda(nMarkup, nPrecoCustoLiquido, nPrecoCustoFinal, ConfiguracaoSistema.TipoMargemLucro, nMargemLucro);
                        nPrecoCustoFinal = UteisForms.calculaCustoFinal(nMarkup, nPrecoCustoLiquido, nPrecoVendaSugerido, nIncidenciaVenda, nMargemLucro, ConfiguracaoSistema.TipoMargemLucro);

                        // Margins are recomputed from the resulting prices. Example: net cost 6
                        // and suggested price 10 give a cost share of 60, so margin 2 is 40 minus
                        // the incidence without profit. A final cost of 8 gives margin 1 =
                        // 10/8*100-100 = 25.
                        if (nPrecoVendaSugerido > 0 && nPrecoCustoLiquido > 0)
                        {
                            decimal nPercentualCusto = nPrecoCustoLiquido / nPrecoVendaSugerido * 100;
                            decimal nPercentualIncidencia = UteisForms.calculaIncidenciaVenda(nDespesaOperacional, nAliquotaIcmsDebito, nAliquotaPisDebito, nAliquotaCofinsDebito, nIrDebito, nCsDebito, nComissaoDebito, nSimplesNacional, nValorInssVenda, 0, ConfiguracaoSistema.TipoMargemLucro);
                            decimal nPercentualLucro = 100 - nPercentualCusto - nPercentualIncidencia;
                            nMargemLucro2 = nPercentualLucro;
                            nMargemLucro1 = nPrecoVendaSugerido / nPrecoCustoFinal * 100 - 100;
                        }

                        // The discount percentage is relative to the gross item total. Every other
                        // percentage is relative to the total after discount.
                        nPercentualDesconto = UteisForms.calculaPercentual(nValorTotal, nValorDesconto);
                        nPercentualFrete = UteisForms.calculaPercentual(nValorTotal - nValorDesconto, nValorFrete);
                        nPercentualIpi = UteisForms.calculaPercentual(nValorTotal - nValorDesconto, nValorIPI);
                        nPercentualSeguro = UteisForms.calculaPercentual(nValorTotal - nValorDesconto, nValorSeguro);
                        // Accessory expenses are converted only when positive. Otherwise the
                        // percentage stays 0.
                        if (nValorDespesaAcessoria > 0)
                        {
                            nPercentualDespesas = UteisForms.calculaPercentual(nValorTotal - nValorDesconto, nValorDespesaAcessoria);
                        }
                        nPercentualDespesaFinanceira = UteisForms.calculaPercentual(nValorTotal - nValorDesconto, nValorDespesaFinanceira);
                        nPercentualInss = UteisForms.calculaPercentual(nValorTotal - nValorDesconto, nValorInss);

                        nfEntradaItens.preco_custo_liquido = nPrecoCustoLiquido;
                        nfEntradaItens.preco_custo_final = nPrecoCustoFinal;
                        nfEntradaItens.preco_venda_atual = nPrecoVendaAtual;
                        nfEntradaItens.preco_venda_sugerido = nPrecoVendaSugerido;
                        nfEntradaItens.margem_padrao = nMargemPadrao;
                        // margem_lucro and margem_lucro1 both receive the markup-over-final-cost
                        // margin. Both stay 0 when the margin block above was skipped.
                        nfEntradaItens.margem_lucro = nMargemLucro1;
                        nfEntradaItens.margem_lucro1 = nMargemLucro1;
                        nfEntradaItens.margem_lucro2 = nMargemLucro2;
                        nfEntradaItens.markup = nMarkup;
                        nfEntradaItens.valor_frete = nValorFrete;
                        nfEntradaItens.valor_ipi = nValorIPI;
                        nfEntradaItens.valor_despesas = nValorDespesaAcessoria;
                        nfEntradaItens.valor_seguro = nValorSeguro;
                        nfEntradaItens.valor_desconto = nValorDesconto;
                        nfEntradaItens.valor_icms = nValorIcms;
                        nfEntradaItens.valor_iss = nValorIss;
                        nfEntradaItens.valor_inss = nValorInss;
                        nfEntradaItens.valor_bonificacao = nValorBonificacao;
                        nfEntradaItens.valor_despesa_financeira = nValorDespesaFinanceira;
                        nfEntradaItens.valor_icms_st = nValorIcmsST;
                        nfEntradaItens.valor_pauta_fiscal = nValorPautaFiscal;
                        nfEntradaItens.valor_antecipacao_parcial = nValorAntecipacaoParcial;
                        nfEntradaItens.valor_simples_nacional = nSimplesNacional;
                        nfEntradaItens.percentual_frete = nPercentualFrete;
                        nfEntradaItens.percentual_ipi = nPercentualIpi;
                        nfEntradaItens.percentual_despesas = nPercentualDespesas;
                        nfEntradaItens.percentual_seguro = nPercentualSeguro;
                        nfEntradaItens.percentual_desconto = nPercentualDesconto;
                        nfEntradaItens.percentual_inss = nPercentualInss;
                        nfEntradaItens.percentual_antecipacao_parcial = 0;
                        nfEntradaItens.percentual_despesa_financeira = nPercentualDespesaFinanceira;

                        // The ICMS credit rate is stored as 0 whenever the row carries no ICMS
                        // value, even if the grid showed a rate.
                        if (nValorIcms == 0)
                        {
                            nAliquotaIcms = 0;
                        }
                        nfEntradaItens.aliquota_icms_credito = nAliquotaIcms;
                        nfEntradaItens.aliquota_icms_debito = nAliquotaIcmsDebito;
                        nPercentualMva = UteisForms.calculaPorcentagemMVA(nValorIcmsST, nValorTotal);
                        nfEntradaItens.percentual_mva = nPercentualMva;
                        nfEntradaItens.MVA = nMva;
                        nfEntradaItens.aliquota_icms_st_credito = nAliquotaIcmsStCredito;
                        nfEntradaItens.aliquota_icms_st_debito = nAliquotaIcmsStDebito;
                        nfEntradaItens.aliquota_iss = nAliquotaIss;
                        nfEntradaItens.aliquota_simples_nacional = nSimplesNacional;
                        nfEntradaItens.base_calc_simples_nacional = 0;
                        nfEntradaItens.base_calc_icms = nBaseCalculoIcmsProprio;
                        nfEntradaItens.base_calc_icms_st = nBaseCalculoIcmsST;

                        // Produto com substituição tributária
                        if (ctl_cfop_tab_produtos.Checked)
                        {
                            if (rmProduto.ProdutoCusto.aliquota_ecf_id == 11 || cCst == "060")
                            {
                                if (cCfop.Substring(0, 1) == "1")
                                {
                                    cCfop = "1403";
                                }
                                else if (cCfop.Substring(0, 1) == "2")
                                {
                                    cCfop = "2403";
                                }
                                else if (cCfop.Substring(0, 1) == "3")
                                {
                                    cCfop = "3403";
                                }
                                cCst = "060";
                            }
                        }

                        nfEntradaItens.cfop = cCfop;
                        nfEntradaItens.cst = cCst;

                        // A CFOP absent from the credit table clears the row's PIS/COFINS and also
                        // zeroes the form fields AliquotaPis and AliquotaCofins. Those fields stay
                        // zero until LocalizaCst runs for the next row.
                        if (!verificaCfop(nfEntradaItens.cfop))
                        {
                            CstPisCofins = "70";
                            nBasePis = 0;
                            nValorPis = 0;
                            AliquotaPis = 0;
                            nBaseCofins = 0;
                            AliquotaCofins = 0;
                            nValorCofins = 0;
                        }

                        nfEntradaItens.base_pis = nBasePis;
                        nfEntradaItens.valor_pis = nValorPis;
                        nfEntradaItens.aliquota_pis = AliquotaPis;
                        nfEntradaItens.base_cofins = nBaseCofins;
                        nfEntradaItens.aliquota_cofins = AliquotaCofins;
                        nfEntradaItens.valor_cofins = nValorCofins;
                        nfEntradaItens.conferido = "N";
                        nfEntradaItens.tipo_pis_cofins_id = nTipoPisCofins;
                        nfEntradaItens.cst_pis_cofins = CstPisCofins;
                        nfEntradaItens.cod_natureza_receita = cNaturezaReceita;
                        nfEntradaItens.reducao_base_caulculo = nReducaoBaseCalculo;
                        nfEntradaItens.local_estoque_id = nLocalEstoque;
                        nfEntradaItens.marcacao_preco = "N";
                        nfEntradaItens.data_validade = null;
                        nfEntradaItens.lote = "";
                        nfEntradaItens.tipo_credito_pis_cofins = "";
                        nfEntradaItens.natureza_base_calculo_pis_cofins = "";

                        // Consistency checks apply only to PIS/COFINS type 1. Errors found here do
                        // not stop the insert of this row. The loop stops after the insert, when
                        // gridErros has rows.
                        if (nTipoPisCofins == 1)
                        {
                            if (CstPisCofins == "50")
                            {
                                // For TipoEmpresa "1", CST "50" requires non-zero PIS and COFINS
                                // values whenever the quantity is positive.
                                if (ConfiguracaoSistema.TipoEmpresa == "1")
                                {
                                    if (nValorPis == 0 && nQuantidade > 0)
                                    {
                                        Itens = new ManistacaoNotaErros();
                                        Itens.produto_id = codigoIntProduto;
                                        Itens.ean_principal = cEan;
                                        Itens.nome_produto = cNomeProduto;
                                        Itens.descricao_erro = "Necessário existir alíquota de PIS";
                                        lstItens.Add(Itens);
                                        gridErros.DataSource = lstItens;
                                    }
                                    if (nValorCofins == 0 && nQuantidade > 0)
                                    {
                                        Itens = new ManistacaoNotaErros();
                                        Itens.produto_id = codigoIntProduto;
                                        Itens.ean_principal = cEan;
                                        Itens.nome_produto = cNomeProduto;
                                        Itens.descricao_erro = "Necessário existir alíquota de COFINS";
                                        lstItens.Add(Itens);
                                        gridErros.DataSource = lstItens;
                                    }
                                }

                                // When the CFOP grants credit, RegistroM105 must succeed before
                                // its credit type and calculation-base nature are copied to the
                                // record. A failure aborts the import without an error row.
                                if (verificaCfop(nfEntradaItens.cfop))
                                {
                                    if (RegistroM105(nfEntradaItens.cfop))
                                    {
                                        nfEntradaItens.tipo_credito_pis_cofins = tipo_credito_pis_cofins;
                                        nfEntradaItens.natureza_base_calculo_pis_cofins = natureza_base_calculo_pis_cofins;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }

                            // CST "70" must not carry PIS or COFINS values. Each positive value
                            // adds its own error row.
                            if (CstPisCofins == "70")
                            {
                                if (nValorPis > 0)
                                {
                                    Itens = new ManistacaoNotaErros();
                                    Itens.produto_id = codigoIntProduto;
                                    Itens.ean_principal = cEan;
                                    Itens.nome_produto = cNomeProduto;
                                    Itens.descricao_erro = "Não pode existir alíquota de PIS";
                                    lstItens.Add(Itens);
                                    gridErros.DataSource = lstItens;
                                }
                                if (nValorCofins > 0)
                                {
                                    Itens = new ManistacaoNotaErros();
                                    Itens.produto_id = codigoIntProduto;
                                    Itens.ean_principal = cEan;
                                    Itens.nome_produto = cNomeProduto;
                                    Itens.descricao_erro = "Não pode existir alíquota de COFINS";
                                    lstItens.Add(Itens);
                                    gridErros.DataSource = lstItens;
                                }
                            }
                        }

                        // Only PIS/COFINS types 1 and 10 keep their values. Every other type has
                        // rates, bases, values and credit fields cleared on the record.
                        switch (nTipoPisCofins)
                        {
                            case 1:
                                break;
                            case 10:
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

                        // Fornecedor pessoa física sem inscrição estadual não gera crédito
                        if (txtCnpj.Text.Length == 11)
                        {
                            if (txtIe.Text == "" || txtIe.Text == "ISENTO")
                            {
                                cGeraCreditoPisCofins = "N";
                            }
                        }

                        // A non-credit CFOP or a supplier without credit rights clears PIS/COFINS
                        // and forces CST "70" on the record. This runs after the type-based
                        // clearing above, so it wins over it.
                        if (!verificaCfop(nfEntradaItens.cfop) || cGeraCreditoPisCofins == "N")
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

                        // For TipoEmpresa "0" or "2", PIS/COFINS is always cleared and stored with
                        // CST "70", whatever the CFOP or type.
                        if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "2")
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

                        nfEntradaItens.numero_item = IdItem;
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: ANTES : rmDAOItems.InserirRegistro : EAN:" + cEan);
                        // The insert joins the shared transaction tran, so it happens before this
                        // row's errors are checked.
                        rmDAOItems.InserirRegistro(nfEntradaItens, tran);
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: APOS: rmDAOItems.InserirRegistro : EAN: " + cEan);
                        IdItem++;
                    }

                    // Checked after every row, so the import stops at the first row that produced
                    // validation errors. Rows inserted before it, and this row itself, were
                    // already sent to tran.
                    if (gridErros.RowCount > 0)
                    {
                        FormataErros();
                        Dados.SelectedTab = tabErros;
                        MessageBox.Show("Ocorreu um erro durante a Importação da Nota!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                } //Fim do For
            }
            catch (Exception ex)
            {
                // Logs the product of the row being processed, dumps the current state of
                // nfEntradaItens and rethrows, so the caller still sees the exception.
                blnSalvar = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  produto_id: " + codigoIntProduto.ToString() + " ERRO : nfEntradaItens : " + ex.Message);
                ImprimirObjeto(codigoIntProduto);
                throw ex;
            }

            return blnSalvar;
        }

        /// <summary>
        /// Writes every property of nfEntradaItens, public or not, instance or static, to the log
        /// file as name and value. Properties holding an IList are logged item by item instead.
        /// </summary>
        private void ImprimirObjeto(string IdProduto)
        {
            Type type = nfEntradaItens.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
               
                // GetValue is called with no index arguments, so an indexed property on
                // nfEntradaItens would make this call throw.
                object propValue = property.GetValue(nfEntradaItens, null);
                var elems = propValue as IList;
                if (elems != null)
                {
                    foreach (var item in elems)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  item : " + item);
                    }
                }
                else
                {
                    if (property.PropertyType.Assembly == type.Assembly)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  property.Name : " + property.Name + " propValue: " + propValue);
                    }
                    else
                    {
                       
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: property.Name : " + property.Name + " propValue: " + propValue);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the four column settings for gridErros: product id, EAN, description and error
        /// text. It then applies them through UteisForms.formataGrade1. It must run after
        /// gridErros.DataSource is assigned so the columns exist.
        /// </summary>
        private void FormataErros()
        {
            FormataColunaDataGrid itemFormata = null;
            List<FormataColunaDataGrid> lstItens = new List<FormataColunaDataGrid>();
            lstItens.Clear();

            // Codigo Int. Produto
            itemFormata = new FormataColunaDataGrid();
            itemFormata.NomeColuna = "Id. Produto";
            itemFormata.TamanhoColuna = "60";
            itemFormata.FormatoColuna = "";
            itemFormata.InvisivelColuna = "";
            itemFormata.TravarColuna = "";
            itemFormata.AlinharColuna = "";
            lstItens.Add(itemFormata);


            // EAN Produto
            itemFormata = new FormataColunaDataGrid();
            itemFormata.NomeColuna = "EAN";
            itemFormata.TamanhoColuna = "100";
            itemFormata.FormatoColuna = "";
            itemFormata.InvisivelColuna = "";
            // TravarColuna is set to "x" for EAN, description and error, and left empty for the
            // product id column.
            itemFormata.TravarColuna = "x";
            itemFormata.AlinharColuna = "";
            lstItens.Add(itemFormata);

            // Nome Produto
            itemFormata = new FormataColunaDataGrid();
            itemFormata.NomeColuna = "Descrição";
            itemFormata.TamanhoColuna = "400";
            itemFormata.FormatoColuna = "";
            itemFormata.InvisivelColuna = "";
            itemFormata.TravarColuna = "x";
            itemFormata.AlinharColuna = "";
            lstItens.Add(itemFormata);


            // Erro 
            itemFormata = new FormataColunaDataGrid();
            itemFormata.NomeColuna = "Erro";
            itemFormata.TamanhoColuna = "400";
            itemFormata.FormatoColuna = "";
            itemFormata.InvisivelColuna = "";
            itemFormata.TravarColuna = "x";
            itemFormata.AlinharColuna = "";
            lstItens.Add(itemFormata);

            UteisForms.formataGrade1(gridErros, lstItens);
        }
        /// <summary>
        /// Returns true when the CFOP has a row in the PIS/COFINS credit CFOP table, looked up
        /// through conn_TRAN and inside tran so it runs in the same transaction as the inserts.
        /// </summary>
        private bool verificaCfop(string Cfop)
        {
            bool Retorno = false;
            try
            {
                
                CfopCreditoPisCofinsDAO rmDao = new CfopCreditoPisCofinsDAO(conn_TRAN);
                // A missing record yields false, which makes the caller clear PIS/COFINS for the
                // item.
                if (rmDao.LocalizarRegistro(Cfop, tran) !=  null)
                {
                    Retorno = true;
                }

                return Retorno;


            }
            catch (System.Exception ex)
            {

                // A lookup failure only shows a message box and returns false, so the item is
                // treated as a CFOP without credit and the import continues.
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return Retorno;
        }
    }
}
