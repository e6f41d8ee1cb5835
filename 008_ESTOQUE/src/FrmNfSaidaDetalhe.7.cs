/*
 * Turns the items of an outgoing note into NfSaidaItens rows. Each item gets its fiscal fields
 * (CFOP, CST, ICMS, PIS/COFINS, the interstate ICMS split) and its costs, and is inserted under
 * the form's tran. SalvarRegistroSaidaItem reads items from NfSaidaItensDAO.GeraNota55 and changes
 * its tax rules by FrmNfSaidaGeraNota55.Tipo. It calls calculaPartilha for the ICMS split and
 * SalvarRegistroSaidaItemInsumo to store kit components. SalvarRegistroSaidaItemPreVenda does the
 * same for items from PreVendaItemDAO.GerarNotaItens, with a simpler ICMS path. The methods share
 * form fields: nfSaidaItens, rmProduto, the Aliquota* rates and the vValorICMS* results, so each
 * step reads values an earlier step stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using POJOS;
using DAO;
using DB;
using BLL;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds and inserts one row per item that GeraNota55 returns for Notas. It returns true
        /// when the loop finishes and false as soon as an item's product cannot be found.
        /// Exceptions are rethrown to the caller. Rows already inserted in this loop are not
        /// removed here when it returns false.
        /// </summary>
        private bool SalvarRegistroSaidaItem(string Notas)
        {
            int ProdutoId = 0;
            bool registrosalvo = true;
            try
            {
                // Partilha becomes "S" only when the interstate ICMS split applies to this note.
                // The decision is made once, before the loop, and holds for every item.
                string Partilha = "N";
                //tipo de partilha de ICMS
                if (ctl_indFinal.SelectedIndex == 1)
                {
                    Contribuinte = "N";
                }
                else
                {
                    Contribuinte = "S";
                }
                // The split applies only when all three hold: the buyer is marked non-contributor
                // (ctl_indFinal index 1), the buyer's state differs from the company's, and
                // TipoEmpresa is not "2".
                if (Contribuinte == "N" && UteisEmpresa.Estado != txtEstado.Text && ConfiguracaoSistema.TipoEmpresa != "2")
                {
                    Partilha = "S";
                    // The destination state's rate is fetched once per note. calculaPartilha later
                    // subtracts the interstate rate from it.
                    AliquotaEstado = bll.AliquotaEstado(txtEstado.Text);

                }                

                // This connection is only used to read the source items. All inserts go through
                // the form's tran instead.
                using (System.Data.SqlClient.SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rmProdutoKitDAO = new NfSaidaItensDAO(conn);
                    // ordem becomes numero_item and only advances after an insert. Saved items are
                    // therefore numbered 1, 2, 3… with no gaps for skipped items.
                    int ordem = 1;
                    foreach (NfSaidaItens item in rmProdutoKitDAO.GeraNota55(Notas))
                    {
                        // Items with produto_id 0 or a quantity of zero or less are skipped
                        // without any message.
                        if (item.produto_id != 0)
                        {
                            if (item.quantidade > 0)
                            {
                                // nfSaidaItens and rmProduto are form fields, and each item
                                // overwrites them. Code running later in the same iteration, such
                                // as SalvarRegistroSaidaItemInsumo, sees the current item.
                                nfSaidaItens = new NfSaidaItens();
                                nfSaidaItens.orig_N11 = "0";
                                nfSaidaItens.nf_saida_id = IdNota;
                                nfSaidaItens.produto_id = item.produto_id;
                                ProdutoId = item.produto_id;
                                rmProduto = UteisForms.LocalizaDadosProduto(ProdutoId);
                                if (rmProduto == null)
                                {
                                    // A missing product stops the whole method with false after a
                                    // warning. Items later in the list are not processed.
                                    MessageBox.Show("produto não encontrado ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return false;
                                }
                                nfSaidaItens.unidademedida_id = item.unidademedida_id;
                                nfSaidaItens.quantidade = item.quantidade;
                                nfSaidaItens.preco_venda = item.preco_venda;
                                // The gross total is quantity times price, rounded to 2 places.
                                // Discount and expenses are not included; they are applied later
                                // in the tax bases.
                                nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(item.preco_venda * item.quantidade, 2);
                                // When the quantity dropped, the discount is prorated per unit of
                                // the previous quantity. Example: anterior 10, desconto 50,
                                // quantidade 4 gives 5 per unit and a discount of 20. This changes
                                // item.valor_desconto, which is copied below.
                                if (item.quantidade < item.quantidade_anterior)
                                {
                                    decimal DesPercUnitario = item.valor_desconto / item.quantidade_anterior;
                                    item.valor_desconto = UteisForms.ArredonaDecimal(DesPercUnitario * item.quantidade, 2);
                                }
                                nfSaidaItens.valor_frete = item.valor_frete;
                                nfSaidaItens.valor_ipi = item.valor_ipi;
                                nfSaidaItens.valor_seguro = item.valor_seguro;
                                // Every ICMS, ST, ISS, PIS and COFINS field starts at zero. Only
                                // the Tipo "C" branch below fills in real tax values; any other
                                // Tipo saves the item with these zeros.
                                nfSaidaItens.aliquota_icms_debito = 0;
                                nfSaidaItens.valor_iss = 0;
                                nfSaidaItens.valor_icms_st = 0;
                                nfSaidaItens.valor_simples_nacional = 0;
                                nfSaidaItens.percentual_frete = item.percentual_frete;
                                nfSaidaItens.percentual_ipi = item.percentual_ipi;
                                nfSaidaItens.percentual_despesas = item.percentual_despesas;
                                nfSaidaItens.percentual_seguro = item.percentual_seguro;
                                nfSaidaItens.percentual_desconto = item.percentual_desconto;
                                nfSaidaItens.valor_desconto = item.valor_desconto;
                                nfSaidaItens.valor_despesas = item.valor_despesas;
                                nfSaidaItens.base_calc_icms = 0;
                                nfSaidaItens.valor_icms = 0;
                                nfSaidaItens.percentual_mva = item.percentual_mva;
                                nfSaidaItens.aliquota_icms_st_credito = 0;
                                nfSaidaItens.aliquota_icms_st_debito = 0;
                                nfSaidaItens.aliquota_iss = 0;
                                nfSaidaItens.aliquota_simples_nacional = 0;
                                nfSaidaItens.base_calc_icms_st = 0;
                                nfSaidaItens.aliquota_pis = 0;
                                nfSaidaItens.aliquota_cofins = 0;
                                nfSaidaItens.base_cofins = 0;
                                nfSaidaItens.base_pis = 0;
                                nfSaidaItens.valor_cofins = 0;
                                nfSaidaItens.valor_pis = 0;

                                // gerou_nota is "N" only for an imported model "01" and "S" for
                                // every other model.
                                if (ModeloImportado == "01")
                                {
                                    nfSaidaItens.gerou_nota = "N";
                                }
                                else
                                {
                                    nfSaidaItens.gerou_nota = "S";
                                }


                                string cfop = "";
                                // The CST and the default CFOP both come from the product's
                                // aliquota_ecf_id. Model "55" looks the CFOP up with
                                // LocalizaCfopNFe and any other model with LocalizaCfop.
                                string CST_ICMS = UteisForms.LocalizaCST_ICMS(rmProduto.ProdutoCusto.aliquota_ecf_id);
                                if (ctl_modelo.Text == "55")
                                {
                                    cfop = UteisForms.LocalizaCfopNFe(rmProduto.ProdutoCusto.aliquota_ecf_id);
                                }
                                else
                                {
                                    cfop = UteisForms.LocalizaCfop(rmProduto.ProdutoCusto.aliquota_ecf_id);
                                }

                                decimal AliqICMS = 0;
                                // For Tipo "A" the CFOP is fixed: "5929" when the buyer is in the
                                // company's state, "6929" otherwise. The CONSUMO/PERDA rules below
                                // can still replace its last three digits.
                                if (FrmNfSaidaGeraNota55.Tipo == "A")
                                {
                                    if (UteisEmpresa.Estado == txtEstado.Text)
                                    { //dentro do estado
                                        cfop = "5929";
                                    }
                                    else
                                    {   //fora do estado
                                        cfop = "6929";
                                    }
                                }
                                decimal ValorBaseDeCalculo = 0;

                                // The starting ICMS rate is the product's aliquota_icms_saida. The
                                // branches below may set it to 0 or 12.
                                AliqICMS = rmProduto.aliquota_icms_saida;
                               

                                nfSaidaItens.cst = CST_ICMS;

                                // For CST "060", "040" or "041", the rate is zeroed only when the
                                // nature of operation is "13". Other natures keep the product's
                                // rate.
                                if (nfSaidaItens.cst == "060" || nfSaidaItens.cst == "040" || nfSaidaItens.cst == "041")
                                {
                                    if (ctl_natureza_operacao_id.Text == "13")
                                    {
                                        AliqICMS = 0;
                                    }
                                }
                                // The product's base reduction is copied here. An interstate
                                // non-presencial sale with a positive rate resets it to 0 below.
                                nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;

                                // Everything up to the end of this block (CFOP change, ICMS,
                                // PIS/COFINS, split values) runs only for Tipo "C".
                                if (FrmNfSaidaGeraNota55.Tipo == "C")
                                {
                                    if (UteisEmpresa.Estado != txtEstado.Text)
                                    {
                                        //fora do estado
                                        if (ctl_operacao_presencial.Checked == false)
                                        {
                                            // Interstate non-presencial sales with a positive rate
                                            // are taxed at 12 with no base reduction. CST "020" is
                                            // changed to "000" in this case. A zero rate stays
                                            // zero.
                                            if (AliqICMS > 0)
                                            {
                                                AliqICMS = 12;
                                                if (nfSaidaItens.cst == "020")
                                                {
                                                    nfSaidaItens.cst = "000";
                                                }
                                                nfSaidaItens.reducao_base_caulculo = 0;
                                            }
                                            //selecionar o CFOP de saida interestadual
                                            cfop = "6" + cfop.Substring(1, 3);

                                            if (Partilha == "S")
                                            {

                                                // The split is computed on the total minus the
                                                // discount, without expenses. The results land in
                                                // vValorICMSDest, vValorICMSRemet and
                                                // FundoCombatePobreza.
                                                calculaPartilha(nfSaidaItens.valor_total - nfSaidaItens.valor_desconto);
                                                //grava os dados de partilha
                                                nfSaidaItens.pICMSInterPart = ConfiguracaoSistema.UfDestino;
                                                // The FCP rate stored is AliquotaFCP after
                                                // calculaPartilha, so it is 2 whenever that field
                                                // was zero before the call.
                                                nfSaidaItens.vFCPUFDest = FundoCombatePobreza;
                                                nfSaidaItens.aliquota_FCP = AliquotaFCP; // aliquota_fcp


                                            }
                                            else
                                            {
                                                nfSaidaItens.pICMSInterPart = 0;
                                                nfSaidaItens.vFCPUFDest = 0;
                                                nfSaidaItens.aliquota_FCP = 0; // aliquota_fcp

                                            }
                                            // After the "6" prefix, "6405" is mapped to "6403".
                                            // Other codes pass through unchanged.
                                            if (cfop == "6405")
                                            {
                                                cfop = "6403";
                                            }
                                            // These three values are stored whether or not
                                            // Partilha is "S". They are only recomputed by
                                            // calculaPartilha, so without a split they keep
                                            // whatever the fields last held.
                                            nfSaidaItens.aliquota_icms_dest = AliquotaEstado;  //aliquota_icms_dest
                                            nfSaidaItens.valor_icms_dest = vValorICMSDest;  //valor_icms_dest
                                            nfSaidaItens.valor_icms_rem = vValorICMSRemet;   //valor_icms_rem

                                        }
                                        else
                                        {
                                            // Presencial interstate sales ignore the looked-up
                                            // CFOP and use the product's own cfop_saida_nfe. Rate
                                            // and reduction are not changed.
                                            cfop = rmProduto.cfop_saida_nfe;
                                        }
                                    }
                                    // The base is (quantity × price − discount + expenses),
                                    // reduced by the percentage, then rounded. Example: 2 × 100 −
                                    // 10 + 5 = 195; a 20% reduction gives 195 − 39 = 156; at 12
                                    // the ICMS is 18.72. A zero rate leaves base and ICMS at 0.
                                    ValorBaseDeCalculo = 0;
                                    if (AliqICMS > 0)
                                    {
                                        ValorBaseDeCalculo = (((nfSaidaItens.quantidade * nfSaidaItens.preco_venda) - nfSaidaItens.valor_desconto) + nfSaidaItens.valor_despesas);
                                        if (nfSaidaItens.reducao_base_caulculo > 0)
                                        {
                                            ValorBaseDeCalculo = ValorBaseDeCalculo - ((ValorBaseDeCalculo * nfSaidaItens.reducao_base_caulculo) / 100);
                                        }
                                        ValorBaseDeCalculo = UteisForms.ArredonaDecimal(ValorBaseDeCalculo, 2);
                                    }

                                    nfSaidaItens.aliquota_icms_debito = AliqICMS;
                                    nfSaidaItens.base_calc_icms = ValorBaseDeCalculo;
                                    nfSaidaItens.valor_icms = UteisForms.ArredonaDecimal((ValorBaseDeCalculo * AliqICMS) / 100, 2);


                                    //Coloca os impostos Pis e COFINS
                                    CarredaDadosTipoPisCofins(rmProduto.ProdutoCusto.tipo_piscofins_id);
                                    // AliquotaCofins, AliquotaPis and cst_saida_pis_cofins are
                                    // read right after CarredaDadosTipoPisCofins. The call must
                                    // stay before these checks. Each base is quantity × price −
                                    // discount + expenses with no reduction, and a zero rate
                                    // leaves that tax at 0.
                                    if (AliquotaCofins > 0)
                                    {
                                        nfSaidaItens.base_cofins = UteisForms.ArredonaDecimal(nfSaidaItens.quantidade * nfSaidaItens.preco_venda - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas, 2);
                                        nfSaidaItens.valor_cofins = UteisForms.ArredonaDecimal(UteisForms.calculaValor(nfSaidaItens.base_cofins, AliquotaCofins), 2);
                                        nfSaidaItens.aliquota_cofins = AliquotaCofins;
                                    }

                                    if (AliquotaPis > 0)
                                    {
                                        nfSaidaItens.base_pis = UteisForms.ArredonaDecimal((((nfSaidaItens.quantidade * nfSaidaItens.preco_venda) - nfSaidaItens.valor_desconto) + nfSaidaItens.valor_despesas), 2);
                                        nfSaidaItens.valor_pis = UteisForms.ArredonaDecimal(UteisForms.calculaValor(nfSaidaItens.base_pis, AliquotaPis), 2);
                                        nfSaidaItens.aliquota_pis = AliquotaPis;
                                    }

                                    // TipoEmpresa "2" clears every ICMS, PIS and COFINS value and
                                    // rate computed above. The CFOP and CST are kept.
                                    if (ConfiguracaoSistema.TipoEmpresa == "2")
                                    {
                                        nfSaidaItens.valor_icms = 0;
                                        nfSaidaItens.base_calc_icms = 0;
                                        nfSaidaItens.base_pis = 0;
                                        nfSaidaItens.valor_pis = 0;
                                        nfSaidaItens.base_cofins = 0;
                                        nfSaidaItens.valor_cofins = 0;
                                        nfSaidaItens.aliquota_icms_debito = 0;
                                        nfSaidaItens.aliquota_pis = 0;
                                        nfSaidaItens.aliquota_cofins = 0;
                                    }


                                }
                                // A nature whose text contains "CONSUMO" keeps the first CFOP
                                // digit and ends in "949", e.g. "6102" becomes "6949". This runs
                                // for every Tipo.
                                if (lblNatureza.Text.ToUpper().Contains("CONSUMO"))
                                {
                                    cfop = cfop.Substring(0, 1) + "949";
                                }
                                // "PERDA" or "PERCA" sets the ending to "927". This check runs
                                // after CONSUMO, so it wins when both words appear.
                                if (lblNatureza.Text.ToUpper().Contains("PERDA") || lblNatureza.Text.ToUpper().Contains("PERCA"))
                                {
                                    cfop = cfop.Substring(0, 1) + "927";
                                }

                                // An empty CFOP only shows a warning. The item is still saved with
                                // an empty cfop.
                                if (cfop == "")
                                {
                                    MessageBox.Show("produto sem CFOP de saida ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                nfSaidaItens.cfop = cfop;
                                nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;
                                // cst_saida_pis_cofins is the value last left by
                                // CarredaDadosTipoPisCofins. For Tipo other than "C" that call is
                                // not made for this item.
                                nfSaidaItens.cst_pis_cofins = cst_saida_pis_cofins;

                                nfSaidaItens.cod_natureza_receita = rmProduto.ProdutoCusto.cod_natureza_receita; ;
                                // Every item goes to the configured outgoing stock location and
                                // starts with consolida_estoque "N".
                                nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                                nfSaidaItens.data_validade = null;
                                nfSaidaItens.consolida_estoque = "N";
                                nfSaidaItens.quantidade_anterior = 0;
                                nfSaidaItens.tipo_ipi_id = 0;
                                nfSaidaItens.enquadramento_ipi = 0;
                                nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                                nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;

                                decimal CustoFinal = 0;
                                // With TipoMargemLucro "1" the product's stored custo_final is
                                // used. Any other setting recomputes it from the net unit price.
                                if (ConfiguracaoSistema.TipoMargemLucro == "1")
                                {
                                    CustoFinal = rmProduto.ProdutoCusto.custo_final;
                                }
                                else
                                {
                                    // The net unit price is price − discount/qty + expenses/qty.
                                    // Example: 100 − 10/2 + 4/2 = 97. It is passed with the item's
                                    // PIS, COFINS and ICMS rates, cost and reduction.
                                    CustoFinal = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id, (nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade)),
                                                                                nfSaidaItens.aliquota_pis, nfSaidaItens.aliquota_cofins, nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                                }
                                // A zero result from either source falls back to the product's
                                // custo_liquido.
                                if (CustoFinal == 0)
                                {
                                    nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                                }
                                else
                                {
                                    nfSaidaItens.custo_final = CustoFinal;
                                }

                                nfSaidaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                                nfSaidaItens.numero_item = ordem;
                                if (nfSaidaItens.quantidade > 0)
                                {
                                    // The insert uses the form's tran. Kit components are saved
                                    // after it, and this call reads nf_saida_itens_id from
                                    // nfSaidaItens at that point, so the order must stay.
                                    rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);

                                    //SALVAR PRODUTO KIT
                                    if (rmProduto.produto_kit_insumos == "S")
                                    {
                                        // Only products flagged produto_kit_insumos "S" get
                                        // component rows, scaled by this item's quantity.
                                        SalvarRegistroSaidaItemInsumo(nfSaidaItens.nf_saida_itens_id, nfSaidaItens.produto_id, nfSaidaItens.quantidade);
                                    }

                                    ordem++;
                                }


                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                registrosalvo = false;
                // The exception is rethrown, so the caller's transaction handling decides what
                // happens to rows already inserted.
                throw ex;
            }
            return registrosalvo;
        }

        /// <summary>
        /// Writes one NfSaidaItensProducao row per component of kit produtoId, linked to the sale
        /// item idNFSaidaItens. It reads components over its own connection and inserts through the
        /// form's tran. A kit with no component rows inserts nothing.
        /// </summary>
        private void SalvarRegistroSaidaItemInsumo(int idNFSaidaItens, int produtoId, decimal quantidade)
        {
            try
            {
                NfSaidaItensProducao rmNfSaidaItensProducao;
                using (System.Data.SqlClient.SqlConnection conn = new ConexaoSql().Open())
                {
                    // Components are filtered by the current company and the kit's product id.
                    // Both are concatenated into the WHERE text.
                    ProdutoKitDAO rmProdutoKitDAO = new ProdutoKitDAO(conn);
                    //localiza os insumos para salvar na venda
                    foreach (ProdutoKit item in rmProdutoKitDAO.TodosRegistros(" WHERE pc.empresa_id= " +
                                                                               UteisEmpresa.IdEmpresa + " and pk.produto_id=" + produtoId))
                    {
                        rmNfSaidaItensProducao = new NfSaidaItensProducao();
                        rmNfSaidaItensProducao.consolida_estoque = "N";
                        rmNfSaidaItensProducao.nf_saida_itens_id = idNFSaidaItens;
                        // Component quantity is its per-kit quantity times the kits sold. Example:
                        // 3 per kit × 2 kits = 6.
                        rmNfSaidaItensProducao.quantidade = item.quantidade_kit * quantidade;
                        rmNfSaidaItensProducao.produto_id = item.produto_id_2;
                        rmNfSaidaItensProducao.local_estoque_Id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        // Components go to the same outgoing stock location as the sale item, with
                        // consolida_estoque "N".
                        rmNfSaidaItensProducaoDAO.InserirRegistro(rmNfSaidaItensProducao, tran);
                   }
                }

                }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits the ICMS rate difference for one item between origin and destination and computes
        /// the poverty-fund value. The results go into form fields that SalvarRegistroSaidaItem
        /// copies right after the call.
        /// </summary>
        private void calculaPartilha(decimal TotalItem)
        {
            decimal AliquotaOrigem = Convert.ToDecimal(ConfiguracaoSistema.AliquotaInterEstadual);
            // Example: destination rate 18 and interstate rate 12 give a difference of 6. On
            // TotalItem 1000 that is 60. With UfOrigem 40 and UfDestino 60, the sender part is 24
            // and the receiver part is 36.
            vPercDIF = AliquotaEstado - AliquotaOrigem;
            //primeiro calculo a base do valor da diferença
            vValorICMSDif = (vPercDIF * TotalItem) / 100;  //Base valor icms diferença valor_partilha_remet

            //falta dividir o valor pelo percentual do remetente
            vValorICMSRemet = (vValorICMSDif * ConfiguracaoSistema.UfOrigem) / 100;  //valor_partilha_remet

            //falta dividir o valor pelo percentual de destinatario
            vValorICMSDest = (vValorICMSDif * ConfiguracaoSistema.UfDestino) / 100;  //valor_partilha_dest


            //agora calcular o valor do icms do fundo de combate a pobreza, quando existir
            if (AliquotaFCP == 0) //aliquota_fcp
            {
                // A zero FCP rate is replaced by 2 in the field itself. Later items in the same
                // note therefore keep 2 as well.
                AliquotaFCP = 2; //aliquota_fcp
            }

            // The FCP value is taken on the whole item total, not on the difference. Example: 1000
            // × 2 / 100 = 20.
            FundoCombatePobreza = (TotalItem * AliquotaFCP) / 100;
        }

        /// <summary>
        /// Builds and inserts items for pre-sale Notas in the same way as SalvarRegistroSaidaItem,
        /// with fewer rules. It has no Tipo handling, no split, no CONSUMO/PERDA CFOP change, no
        /// quantity filter and no kit components. Its ICMS, PIS and COFINS values are not rounded.
        /// It returns false on a missing product and rethrows exceptions.
        /// </summary>
        private bool SalvarRegistroSaidaItemPreVenda(string Notas)
        {

            bool registrosalvo = true;

            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new ConexaoSql().Open())
                {
                    PreVendaItemDAO rmPreVendaItemDAO = new PreVendaItemDAO(conn);
                    int ordem = 1;
                    // Only produto_id 0 is skipped. A zero or negative quantity is still inserted.
                    foreach (NfSaidaItens item in rmPreVendaItemDAO.GerarNotaItens(Notas))
                    {
                        if (item.produto_id != 0)
                        {
                            // The product is looked up before the null check. The check sits after
                            // the first field assignments, which are discarded when it fails.
                            rmProduto = UteisForms.LocalizaDadosProduto(item.produto_id);
                            nfSaidaItens = new NfSaidaItens();
                            nfSaidaItens.orig_N11 = "0";
                            nfSaidaItens.nf_saida_id = IdNota;
                            nfSaidaItens.produto_id = item.produto_id;
                            if (rmProduto == null)
                            {
                                MessageBox.Show("produto não encontrado ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            nfSaidaItens.unidademedida_id = item.unidademedida_id;
                            nfSaidaItens.quantidade = item.quantidade;
                            nfSaidaItens.preco_venda = item.preco_venda;
                            nfSaidaItens.valor_frete = item.valor_frete;
                            nfSaidaItens.valor_ipi = item.valor_ipi;
                            nfSaidaItens.valor_seguro = item.valor_seguro;
                            nfSaidaItens.aliquota_icms_debito = 0;
                            nfSaidaItens.valor_iss = 0;
                            nfSaidaItens.valor_icms_st = 0;
                            nfSaidaItens.valor_simples_nacional = 0;
                            nfSaidaItens.percentual_frete = item.percentual_frete;
                            nfSaidaItens.percentual_ipi = item.percentual_ipi;
                            nfSaidaItens.percentual_despesas = item.percentual_despesas;
                            nfSaidaItens.percentual_seguro = item.percentual_seguro;
                            nfSaidaItens.percentual_desconto = item.percentual_desconto;
                            nfSaidaItens.valor_desconto = item.valor_desconto;
                            nfSaidaItens.valor_despesas = item.valor_despesas;
                            nfSaidaItens.base_calc_icms = 0;
                            nfSaidaItens.valor_icms = 0;
                            nfSaidaItens.percentual_mva = item.percentual_mva;
                            nfSaidaItens.aliquota_icms_st_credito = 0;
                            nfSaidaItens.aliquota_icms_st_debito = 0;
                            nfSaidaItens.aliquota_iss = 0;
                            nfSaidaItens.aliquota_simples_nacional = 0;
                            nfSaidaItens.base_calc_icms_st = 0;
                            nfSaidaItens.aliquota_pis = 0;
                            nfSaidaItens.aliquota_cofins = 0;
                            nfSaidaItens.base_cofins = 0;
                            nfSaidaItens.base_pis = 0;
                            nfSaidaItens.valor_cofins = 0;
                            nfSaidaItens.valor_pis = 0;
                            // Pre-sale items are always saved with gerou_nota "N".
                            nfSaidaItens.gerou_nota = "N";
                            string cfop = "";

                            string CST_ICMS = UteisForms.LocalizaCST_ICMS(rmProduto.ProdutoCusto.aliquota_ecf_id);
                            if (ctl_modelo.Text == "55")
                            {
                                cfop = UteisForms.LocalizaCfopNFe(rmProduto.ProdutoCusto.aliquota_ecf_id);
                            }
                            else
                            {
                                cfop = UteisForms.LocalizaCfop(rmProduto.ProdutoCusto.aliquota_ecf_id);
                            }

                            nfSaidaItens.cst = CST_ICMS;


                            nfSaidaItens.reducao_base_caulculo = rmProduto.reducao_base_saida;
                            decimal ValorBaseDeCalculo = 0;
                            decimal AliqSaida;

                            // The ICMS rate comes from produtoBll.CarregaAliquotaIcms for the
                            // product's aliquota_ecf_id, not from aliquota_icms_saida.
                            AliqSaida = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);
                            ValorBaseDeCalculo = 0;
                            // The base is computed here with the product's reduction, before the
                            // interstate branch below. Example: 2 × 100 − 10 + 5 = 195, and a 20%
                            // reduction gives 156.
                            if (AliqSaida > 0)
                            {
                                ValorBaseDeCalculo = (((nfSaidaItens.quantidade * nfSaidaItens.preco_venda) - nfSaidaItens.valor_desconto) + nfSaidaItens.valor_despesas);
                                if (nfSaidaItens.reducao_base_caulculo > 0)
                                {
                                    ValorBaseDeCalculo = ValorBaseDeCalculo - (ValorBaseDeCalculo * nfSaidaItens.reducao_base_caulculo) / 100;
                                }
                            }

                            // Any buyer outside the company's state is treated as interstate,
                            // presencial or not. A positive rate becomes 12, CST "020" becomes
                            // "000", and the CFOP gets the "6" prefix. The CFOP needs at least
                            // four characters here.
                            if (UteisEmpresa.Estado != txtEstado.Text)
                            {
                                //fora do estado
                                if (AliqSaida > 0)
                                {
                                    AliqSaida = 12;
                                    if (nfSaidaItens.cst == "020")
                                    {
                                        nfSaidaItens.cst = "000";
                                    }
                                }
                                //selecionar o CFOP de saida interestadual
                                cfop = "6" + cfop.Substring(1, 3);
                                // reducao_base_caulculo is zeroed after the base was already
                                // reduced above. The stored base keeps the reduction while the
                                // stored reduction is 0.
                                nfSaidaItens.reducao_base_caulculo = 0;
                                if (cfop == "6405")
                                {
                                    cfop = "6403";
                                }
                            }

                            nfSaidaItens.aliquota_icms_debito = AliqSaida;
                            nfSaidaItens.base_calc_icms = ValorBaseDeCalculo;
                            // Example: a base of 156 at rate 12 gives 18.72. No rounding is
                            // applied here.
                            nfSaidaItens.valor_icms = (ValorBaseDeCalculo * AliqSaida) / 100;


                            //Coloca os impostos Pis e COFINS
                            CarredaDadosTipoPisCofins(rmProduto.ProdutoCusto.tipo_piscofins_id);

                            // As in the other method, the PIS/COFINS rates read here come right
                            // after CarredaDadosTipoPisCofins. Each base is quantity × price −
                            // discount + expenses.
                            if (AliquotaCofins > 0)
                            {
                                nfSaidaItens.base_cofins = nfSaidaItens.quantidade * nfSaidaItens.preco_venda - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                                nfSaidaItens.valor_cofins = UteisForms.calculaValor(nfSaidaItens.base_cofins, AliquotaCofins);
                                nfSaidaItens.aliquota_cofins = AliquotaCofins;
                            }

                            if (AliquotaPis > 0)
                            {
                                nfSaidaItens.base_pis = nfSaidaItens.quantidade * nfSaidaItens.preco_venda - nfSaidaItens.valor_desconto + nfSaidaItens.valor_despesas;
                                nfSaidaItens.valor_pis = UteisForms.calculaValor(nfSaidaItens.base_pis, AliquotaPis);
                                nfSaidaItens.aliquota_pis = AliquotaPis;
                            }
                            // TipoEmpresa "2" clears every ICMS, PIS and COFINS value and rate, as
                            // in SalvarRegistroSaidaItem.
                            if (ConfiguracaoSistema.TipoEmpresa == "2")
                            {
                                nfSaidaItens.valor_icms = 0;
                                nfSaidaItens.base_calc_icms = 0;
                                nfSaidaItens.base_pis = 0;
                                nfSaidaItens.valor_pis = 0;
                                nfSaidaItens.base_cofins = 0;
                                nfSaidaItens.valor_cofins = 0;
                                nfSaidaItens.aliquota_icms_debito = 0;
                                nfSaidaItens.aliquota_pis = 0;
                                nfSaidaItens.aliquota_cofins = 0;
                            }

                            // An empty CFOP only shows a warning, and the item is still inserted.
                            if (cfop == "")
                            {
                                MessageBox.Show("produto sem CFOP de saida ! \nProdutoId: " + nfSaidaItens.produto_id.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            nfSaidaItens.cfop = cfop;
                            nfSaidaItens.tipo_pis_cofins_id = rmProduto.ProdutoCusto.tipo_piscofins_id;
                            nfSaidaItens.cst_pis_cofins = cst_saida_pis_cofins;

                            nfSaidaItens.cod_natureza_receita = rmProduto.ProdutoCusto.cod_natureza_receita; ;
                            nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                            nfSaidaItens.data_validade = null;
                            nfSaidaItens.consolida_estoque = "N";
                            nfSaidaItens.quantidade_anterior = 0;
                            // The gross total is set here from the source item's quantity and
                            // price, rounded to 2 places. The tax bases above do not read it.
                            nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(item.quantidade * item.preco_venda, 2);
                            nfSaidaItens.tipo_ipi_id = 0;
                            nfSaidaItens.enquadramento_ipi = 0;
                            nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                            nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;

                            decimal CustoFinal = 0;
                            if (ConfiguracaoSistema.TipoMargemLucro == "1")
                            {
                                CustoFinal = rmProduto.ProdutoCusto.custo_final;
                            }
                            else
                            {
                                // The net unit price divides discount and expenses by the
                                // quantity. Because this method has no quantity filter, the
                                // quantity can be zero here.
                                CustoFinal = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id, (nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) +
                                                                                    (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade)),
                                                                                    nfSaidaItens.aliquota_pis, nfSaidaItens.aliquota_cofins, nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                            }
                            if (CustoFinal == 0)
                            {
                                nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                            }
                            else
                            {
                                nfSaidaItens.custo_final = CustoFinal;
                            }
                            nfSaidaItens.preco_custo_fornecedor = rmProduto.ProdutoCusto.custo_fornecedor2;
                            nfSaidaItens.numero_item = ordem;
                            // Each item is inserted under the form's tran, and ordem gives
                            // consecutive numero_item values over the inserted items.
                            rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);
                            ordem++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                registrosalvo = false;
                throw ex;
            }
            return registrosalvo;
        }
    }
}
