/*
 * Runs the product detail screen's handlers for statistics, pricing, tax and child lists. It lays
 * out the store stock movement grid and builds a purchase and sales chart report for a date range.
 * It fills tax fields from the chosen ICMS rate and keeps two profit margins, markup, final cost
 * and sale price in step. It resolves a typed EAN to a product, first locally and then through a
 * web service, and saves kit, validity and extra-EAN rows. Handlers share form fields such as
 * PrecoVendaAtual, EanAtual, AtualizaEan and buscaAliquotaNoClick, so the order in which they run
 * and set them matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using POJOS;
using BLL;
using UTEIS;
using FORMSPADRAO;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Rebuilds the column descriptors for gridMovEstoqueLojas in the shared
        /// al_colunasEstatistica list and hands them to UteisForms.formataGrade1. The list order is
        /// the order of the eleven descriptors passed. "Qtde Venda" and "Empresa" each appear
        /// twice, with different InvisivelColuna flags, so merging them would change the descriptor
        /// count and every position after them.
        /// </summary>
        private void formataMovimentoEstoqueLojas()
        {
            // The list is a field reused between calls. Without clearing it, each call would
            // append another eleven descriptors to the ones already there.
            al_colunasEstatistica.Clear();

            // The formataColunaDataGrid field is reassigned to a fresh object for each column.
            // Reusing one instance would add the same reference eleven times, and every entry
            // would end up with the last column's settings.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ano";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Mês/Ano";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Venda";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Venda";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Compra";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Estoque";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Empresa";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "LEst";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Empresa";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Estoque";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            // Only this call applies the descriptors to the grid. Everything above just prepares
            // the list.
            UteisForms.formataGrade1(gridMovEstoqueLojas, al_colunasEstatistica);
        }

        /// <summary>
        /// Runs the chart report for the current product and the statistics date range.
        /// </summary>
        private void btnGerarGrafico_Click(object sender, EventArgs e)
        {
            GerarGrafico();
        }

        /// <summary>
        /// Builds a HistoricoCompraVenda filter, loads the chart rows through
        /// bll.CarregaDadosGrafico and opens ProdutoGraficoEstatisticaRpt as a modal dialog. A
        /// second list carries the header values in this order: product name, main EAN, start date,
        /// end date. Any exception from parsing, loading or showing the report is caught and shown
        /// in a message box, so the screen stays open.
        /// </summary>
        private void GerarGrafico()
        {
            try
            {
                HistoricoCompraVenda historicoCompraVenda = new HistoricoCompraVenda();
                // Null dates and product id -1 are the defaults that stay in place when the boxes
                // below hold no valid value.
                historicoCompraVenda.data_inicial = null;
                historicoCompraVenda.data_final = null;
                historicoCompraVenda.produto_id = -1;

                // A date is copied only when UteisForms.IsDate accepts the text. Otherwise the
                // filter keeps null for that end of the range.
                if (UteisForms.IsDate(ctl_data_inicial_estatistica.Text))
                { historicoCompraVenda.data_inicial = Convert.ToDateTime(ctl_data_inicial_estatistica.Text); }

                if (UteisForms.IsDate(ctl_data_final_estatistica.Text))
                { historicoCompraVenda.data_final = Convert.ToDateTime(ctl_data_final_estatistica.Text); }

                // An empty id box leaves -1. Non-numeric text makes Convert.ToInt32 throw, and the
                // catch below reports it.
                if (ctl_produto_id.Text != "")
                { historicoCompraVenda.produto_id = Convert.ToInt32(ctl_produto_id.Text); }

                ArrayList arrayList = new ArrayList();
                arrayList = bll.CarregaDadosGrafico(historicoCompraVenda);

                ArrayList arrayList2 = new ArrayList();
                arrayList2.Add(ctl_nome_produto.Text);
                arrayList2.Add(ctl_ean_principal.Text);
                // Keeps the first ten characters of the culture-formatted date-time text, which is
                // the date part in a dd/MM/yyyy style culture.
                arrayList2.Add(historicoCompraVenda.data_inicial.ToString().Substring(0, 10));
                arrayList2.Add(historicoCompraVenda.data_final.ToString().Substring(0, 10));

                // The report is given the company data, the header list, the chart rows, the rdlc
                // file name and the dataset name, in that order.
                ProdutoGraficoEstatisticaRpt produtoRelatorio = new
                ProdutoGraficoEstatisticaRpt(UteisEmpresa.DadosEmpresa, arrayList2, arrayList,
                "ProdutoGraficoEstatistica.rdlc", "DtsProdutoGraficoEstatistica");
                produtoRelatorio.ShowDialog();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pressing Enter in the start date moves focus to the end date.
        /// </summary>
        private void ctl_data_inicial_estatistica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ctl_data_final_estatistica.Focus();
            }
        }

        /// <summary>
        /// Acts only when the outgoing CST is "060" and the first supplier cost is positive. In
        /// that case it copies the cost into the ICMS base box and flips the MVA panel between
        /// shown and hidden. In any other case the click does nothing.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (ctl_cst_saida.Text == "060" && ctl_custo_fornecedor1.Value > 0)
            {
                txtBaseIcms.Text = ctl_custo_fornecedor1.Value.ToString();
                if (pnlMVA.Visible == true)
                { pnlMVA.Visible = false; }
                else
                if (pnlMVA.Visible == false)
                { pnlMVA.Visible = true; }
            }
        }

        /// <summary>
        /// Copies the selected ICMS rate's CFOPs, CST, base reduction and full and reduced ICMS
        /// into the tax boxes. While a bound combo is still being filled, SelectedValue can return
        /// the DataRowView itself instead of the key, so that case is skipped. The (int) cast needs
        /// a boxed int; any other value throws and is reported in the message box.
        /// </summary>
        private void ctl_aliquota_ecf_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_aliquota_ecf_id.SelectedIndex != -1 && !(ctl_aliquota_ecf_id.SelectedValue.ToString() == "System.Data.DataRowView"))
            {
                try
                {
                    AliquotaEcf aliquotaEcf = new AliquotaEcf();
                    aliquotaEcf = bll.LocalizarAliquota((int)ctl_aliquota_ecf_id.SelectedValue);
                    if (aliquotaEcf != null)
                    {

                        ctl_cfop_saida_nfe.Text = aliquotaEcf.cfop_venda_nfe;
                        ctl_cfop_saida_nfce.Text = aliquotaEcf.cfop_venda;
                        ctl_cst_saida.Text = aliquotaEcf.cod_cst;
                        ctl_reducao_base_calculo.Text = aliquotaEcf.reducao_base_calculo.ToString();
                        ctl_aliquota_icms_debito_cheia.Text = aliquotaEcf.icms.ToString();
                        ctl_icms_debito.Text = aliquotaEcf.icms_reduzido.ToString();
                        // Incoming CFOP and CST are derived only while buscaAliquotaNoClick is
                        // set. The EAN handler sets it before calling this method directly, and
                        // nothing here resets it. Example: an outgoing CST of "041" gives incoming
                        // CFOP "1102" and CST "041". Any CST outside 060/040/041 gives "1102" and
                        // "000".
                        if (buscaAliquotaNoClick)
                        {
                            if (ctl_cst_saida.Text == "060")
                            {
                                ctl_cfop_entrada.Text = "1403";
                                ctl_cst_entrada.Text = "060";
                            }
                            else if (ctl_cst_saida.Text == "040")
                            {
                                ctl_cfop_entrada.Text = "1102";
                                ctl_cst_entrada.Text = "040";
                            }
                            else if (ctl_cst_saida.Text == "041")
                            {
                                ctl_cfop_entrada.Text = "1102";
                                ctl_cst_entrada.Text = "041";
                            }
                            else
                            {
                                ctl_cfop_entrada.Text = "1102";
                                ctl_cst_entrada.Text = "000";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Leaving the INSS box always sends focus to the markup box.
        /// </summary>
        private void txtInss_Leave(object sender, EventArgs e)
        {
            ctl_markup.Focus();
        }


        /// <summary>
        /// On Enter, a margin-1 value accepted by verificaMargem drives the whole chain: markup,
        /// then final cost, then sale price, then margin 2 from those results, then gross margin. A
        /// rejected value resets the box to "0" and leaves every other field untouched.
        /// </summary>
        private void ctl_margem_lucro1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (verificaMargem(ctl_margem_lucro1.Value))
                {
                    calculaMarkup();
                    calculaCustoFinal();
                    calculaPrecoVenda();
                    CalcularMargem2PelaMargem1();
                    CalcularMargemBruta();
                    // Records the price these calculations produced. The price box's Leave handler
                    // compares against it to decide whether the user typed a different price.
                    PrecoVendaAtual = ctl_preco_venda.Value;
                }
                else
                {
                    ctl_margem_lucro1.Text = "0";
                }
            }
        }

        /// <summary>
        /// Derives margin 2 as the share of the sale price left after net cost and sale charges.
        /// Example: net cost 60 and price 100 give a cost share of 60. If calculaIncidenciaVenda
        /// returns 20, margin 2 becomes 100 - 20 - 60 = 20. A zero cost or price skips the step,
        /// which also avoids dividing by zero.
        /// </summary>
        private void CalcularMargem2PelaMargem1()
        {
            if (ctl_custo_liquido.Value != 0 && ctl_preco_venda.Value != 0)
            {
                decimal vlrCustoLiquidoVenda = (ctl_custo_liquido.Value * 100) / ctl_preco_venda.Value;

                // Unlike RecalcularMargens, this call passes txtIcms and the current margin 2
                // value as arguments, so the two methods can return different charge totals for
                // the same product.
                decimal vlrDespesas = UteisForms.calculaIncidenciaVenda(ctl_despesa_operacional.Value, txtIcms.Value,
                      ctl_pis_debito.Value, ctl_cofins_debito.Value, ctl_ir_debito.Value, ctl_cs_debito.Value,
                      ctl_comissao_debito.Value, ctl_simples_nacional.Value, 0, ctl_margem_lucro2.Value, ConfiguracaoSistema.TipoMargemLucro);

                ctl_margem_lucro2.Text = (100 - vlrDespesas - vlrCustoLiquidoVenda).ToString();
                // Markup is recomputed because margin 2 just changed.
                calculaMarkup();
            }
        }

        /// <summary>
        /// On Enter, an accepted margin 2 drives markup, then sale price, then final cost, then
        /// margin 1 from those results, then gross margin. Here the price is worked out before the
        /// final cost, the reverse of the margin-1 handler. A rejected value resets the box to "0".
        /// </summary>
        private void ctl_margem_lucro2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (verificaMargem(ctl_margem_lucro2.Value))
                {
                    calculaMarkup();
                    calculaPrecoVenda();
                    calculaCustoFinal();
                    CalcularMargem1PelaMargem2();
                    CalcularMargemBruta();
                    PrecoVendaAtual = ctl_preco_venda.Value;
                }
                else
                {
                    ctl_margem_lucro2.Text = "0";
                }
            }
        }

        /// <summary>
        /// Writes margin 1 as the percentage that the price-minus-final-cost gap represents,
        /// computed by calculaPercentual_round with the final cost and the gap. Example: final cost
        /// 80 and price 100 pass 80 and 20. A zero final cost or price leaves margin 1 unchanged.
        /// </summary>
        private void CalcularMargem1PelaMargem2()
        {
            if (ctl_custo_final.Value != 0 && ctl_preco_venda.Value != 0)
            {
                decimal result = ctl_preco_venda.Value - ctl_custo_final.Value;
                ctl_margem_lucro1.Text = UteisForms.calculaPercentual_round(ctl_custo_final.Value, result).ToString();
            }
        }

        /// <summary>
        /// Every key pressed in the price box, not only Enter, stores the current markup in
        /// markup_inicial.
        /// </summary>
        private void ctl_preco_venda_KeyDown(object sender, KeyEventArgs e)
        {
            markup_inicial = ctl_markup.Value;
        }


        /// <summary>
        /// After the gross margin is refreshed, the user is asked whether to recalculate margins,
        /// but only if the price differs from PrecoVendaAtual at two decimals. Values such as
        /// 10.004 and 10.00 both format as "10.00" and raise no prompt. PrecoVendaAtual is not
        /// updated here, so leaving the box again with the same edited price asks again.
        /// </summary>
        private void ctl_preco_venda_Leave(object sender, EventArgs e)
        {
            CalcularMargemBruta();

            if (PrecoVendaAtual.ToString("#,###,##0.00") != ctl_preco_venda.Value.ToString("#,###,##0.00"))
            {
                DialogResult result = MessageBox.Show("Deseja recalcular o preço de venda?\n Preço de Venda Atual : " + PrecoVendaAtual.ToString("#,###,##0.00") + "\n Preço de venda Novo : " + ctl_preco_venda.Value.ToString("#,###,##0.00"),
                 "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    RecalcularMargens();
                }
            }
            // An empty product id marks a product not yet saved. Only in that case are the term
            // prices (2 to 5) refilled from the new price.
            if (ctl_produto_id.Text == "")
            {
                AplicaPercentuais();
            }
        }

        /// <summary>
        /// Works backwards from a typed sale price to the margins. It needs both price and net cost
        /// above zero; otherwise it does nothing. The charges are computed with margin argument 0.
        /// Example: net cost 50, price 100 and charges 15 give margin 2 = 100 - 50 - 15 = 35.
        /// ConfiguracaoSistema.TipoMargemLucro decides which margin is validated with
        /// verificaMargem.
        /// </summary>
        private void RecalcularMargens()
        {
            try
            {
                if (ctl_preco_venda.Value > 0 && ctl_custo_liquido.Value > 0)
                {
                    decimal vlrCustoLiquidoVenda = 0;
                    decimal vlrDespesa = 0;
                    decimal vlrMargem2 = 0;
                    decimal vlrMargem1 = 0;

                    vlrCustoLiquidoVenda = (ctl_custo_liquido.Value / ctl_preco_venda.Value) * 100;

                    vlrDespesa = UteisForms.calculaIncidenciaVenda(ctl_despesa_operacional.Value,
                        ctl_icms_debito.Value, ctl_pis_debito.Value, ctl_cofins_debito.Value, ctl_ir_debito.Value, ctl_cs_debito.Value,
                        ctl_comissao_debito.Value, ctl_simples_nacional.Value, 0, 0, ConfiguracaoSistema.TipoMargemLucro);

                    vlrMargem2 = 100 - vlrCustoLiquidoVenda - vlrDespesa;

                    // When the type is "2", margin 2 is validated. A failed check restores the
                    // previous price. Otherwise margin 2 is written first, markup and final cost
                    // are recomputed, and margin 1 is taken from the new final cost. Example:
                    // price 100 and final cost 80 give 100 / 80 * 100 - 100 = 25.
                    if (ConfiguracaoSistema.TipoMargemLucro == "2")
                    {
                        if (!verificaMargem(vlrMargem2))
                        {
                            ctl_preco_venda.Text = PrecoVendaAtual.ToString();
                        }
                        else
                        {
                            ctl_margem_lucro2.Text = (vlrMargem2).ToString("#,##0.00");
                            calculaMarkup();
                            calculaCustoFinal();
                            vlrMargem1 = (ctl_preco_venda.Value / ctl_custo_final.Value) * 100 - 100;
                            ctl_margem_lucro1.Text = vlrMargem1.ToString("#,##0.00");
                        }

                    }
                    else
                    {
                        // For the other types, margin 1 is computed from the final cost already on
                        // screen, before any recalculation. A zero final cost makes the decimal
                        // division throw, and the catch reports it.
                        vlrMargem1 = (ctl_preco_venda.Value / ctl_custo_final.Value) * 100 - 100;
                        if (!verificaMargem(vlrMargem1))
                        {
                            ctl_preco_venda.Text = PrecoVendaAtual.ToString();

                        }
                        else
                        {
                            // Margin 2 is still written from the value computed above, although
                            // this branch validated only margin 1.
                            ctl_margem_lucro2.Text = (vlrMargem2).ToString("#,##0.00");
                            calculaMarkup();
                            ctl_margem_lucro1.Text = vlrMargem1.ToString("#,##0.00");
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Entering the price box runs custoLiquido, ahead of the Leave handler that compares and
        /// recalculates margins.
        /// </summary>
        private void ctl_preco_venda_Enter(object sender, EventArgs e)
        {
            custoLiquido();
        }

        /// <summary>
        /// On Enter, the typed EAN is resolved to a product. The code is left-padded with zeros to
        /// 14 digits, so "12345" becomes "00000000012345". UteisForms.RetornaProdutoId is tried
        /// first, and a hit sets the id and returns early. Otherwise the product is looked up
        /// through bll by ean_principal. If the id is still empty and web service credentials are
        /// configured, a valid 13-digit code is looked up online.
        /// </summary>
        private void ctl_ean_principal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_principal.Text != "")
                {
                    ctl_ean_principal.Text = ctl_ean_principal.Text.PadLeft(14, '0');

                    int codigoRetornado = UteisForms.RetornaProdutoId(ctl_ean_principal.Text);
                    if (codigoRetornado != -1)
                    {
                        ctl_produto_id.Text = codigoRetornado.ToString();
                        return;
                    }
                    else
                    {
                        try
                        {
                            string vEan = ctl_ean_principal.Text.PadLeft(14, '0');
                            Produto produto = null;
                            produto = bll.LocalizarRegistro(vEan, "ean_principal", UteisEmpresa.IdEmpresa, false);
                            // A found product makes its EAN the current one, clears AtualizaEan
                            // and warns when the inactive box is checked.
                            if (produto != null)
                            {
                                ctl_produto_id.Text = produto.produto_id.ToString();
                                AtualizaEan = false;
                                EanAtual = produto.ean_principal;
                                if (ctl_inativo.Checked)
                                {
                                    MessageBox.Show("PRODUTO INATIVO !", " A T E N Ç Ã O  ", MessageBoxButtons.OK, MessageBoxIcon.Question);
                                }
                            }
                            else if (EanAtual != "")
                            {
                                if (EanAtual != ctl_ean_principal.Text)
                                {
                                    MessageBox.Show("Atenção!EAN diferente do cadastrado. \n EAN Atual: " + EanAtual + "\n EAN Novo: " + ctl_ean_principal.Text, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Question);
                                    DialogResult result = MessageBox.Show("Deseja realmente trocar o EAN atual: " + EanAtual + " para o EAN novo: " + ctl_ean_principal.Text + " ? ",
                              "Diamante Retaguarda!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (result == DialogResult.Yes)
                                    {
                                        AtualizaEan = true;
                                    }
                                    else
                                    {
                                        AtualizaEan = false;
                                        ctl_ean_principal.Text = EanAtual;
                                    }

                                }
                            }
                            else
                            {
                                AtualizaEan = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Runs only when no local lookup set a product id, whether the EAN box was empty
                // or no match was found.
                if (ctl_produto_id.Text == "")
                {
                    if (ConfiguracaoSistema.IdClienteFENRETEC != "" && ConfiguracaoSistema.TokenClienteFENRETEC != "")
                    {
                        string vEan2 = "";

                        // The web lookup takes a 13-digit code. A 14-character padded value drops
                        // its first character: "00000000012345" gives "0000000012345". Other
                        // lengths leave vEan2 empty for the check-digit test.
                        if (ctl_ean_principal.Text.Length == 13)
                        { vEan2 = ctl_ean_principal.Text; }
                        if (ctl_ean_principal.Text.Length >= 14)
                        { vEan2 = ctl_ean_principal.Text.Substring(1, 13); }

                        if (UteisNfe.verificaDigito(vEan2))
                        {
                            bool encontrado = ConsultaWebserviceEan(vEan2);
                            // When the web service finds the EAN, buscaAliquotaNoClick is set and
                            // the rate handler is called directly. That call also fills the
                            // incoming CFOP and CST for the rate now selected.
                            if (encontrado)
                            {
                                buscaAliquotaNoClick = true;
                                ctl_aliquota_ecf_id_SelectedIndexChanged(null, null);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// F2 in the name box opens the product search.
        /// </summary>
        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Opens the shared search dialog over produto_id and nome_produto, filterable by code or
        /// description, with the typed name as the starting text. The dialog is modal. Its choice
        /// is read afterwards from the static ConfiguracaoSistema.CodigoSelecionado, which may
        /// still hold an earlier selection if nothing was picked.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable filtros = new Hashtable();
            filtros.Add("Código", "produto_id");
            filtros.Add("Descrição", "nome_produto");

            FormataColunaDataGrid vObj = null;
            List<FormataColunaDataGrid> vCol = new List<FormataColunaDataGrid>();

            vObj = new FormataColunaDataGrid();
            vObj.NomeColuna = "Id";
            vObj.TamanhoColuna = "90";
            vObj.FormatoColuna = "";
            vObj.InvisivelColuna = "";
            vObj.TravarColuna = "";
            vObj.AlinharColuna = "X";
            vCol.Add(vObj);

            vObj = new FormataColunaDataGrid();
            vObj.NomeColuna = "Descrição";
            vObj.TamanhoColuna = "400";
            vObj.FormatoColuna = "";
            vObj.InvisivelColuna = "";
            vObj.TravarColuna = "";
            vObj.AlinharColuna = "";
            vCol.Add(vObj);

            string sql = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";

            FrmPesquisaPadrao produto = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe",
             filtros, ctl_nome_produto.Text, "Código Produto", "produto", vCol, sql, "Descrição", "nome_produto", 0, "R", "", true);

            produto.ShowDialog();
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();
        }

        /// <summary>
        /// The price label is black when the gift box is checked and red when it is not.
        /// </summary>
        private void ctl_brinde_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_brinde.Checked)
            {
                lbl_preco_venda.ForeColor = System.Drawing.Color.Black;
            }
            else
            if (!ctl_brinde.Checked)
            {
                lbl_preco_venda.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void pgDados_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void ctl_preco_venda_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the name of the product whose id is typed in the similar-product box. If no
        /// product is found, the previous name stays. Errors are reported in a message box.
        /// </summary>
        private void LocalizarProdutoSemelhante()
        {
            try
            {
                string vCodigo = ctl_produto2_id.Text;

                Produto produto = new Produto();

                produto = bll.LocalizarRegistro(vCodigo, "produto_id", UteisEmpresa.IdEmpresa, false);

                if (produto != null)
                {
                    txtCodigoProdutoSemelhantes.Text = produto.nome_produto;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the kit component's name, sale price and main EAN from the id typed in the
        /// component box. If no product is found, the previous values stay.
        /// </summary>
        private void LocalizarProdutoKIT()
        {
            try
            {
                string vCodigo = ctl_produto_id_2.Text;

                Produto produto = new Produto();

                produto = bll.LocalizarRegistro(vCodigo, "produto_id", UteisEmpresa.IdEmpresa, false);

                if (produto != null)
                {
                    txtCodigoProdutoKit.Text = produto.nome_produto;
                    ctl_preco_venda_kit.Text = produto.ProdutoCusto.preco_venda.ToString();
                    ctl_ean_kit.Text = produto.ean_principal;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refills sale prices 2 to 5 from the main price using UteisForms.CalcularPrecoPrazo. It
        /// then calls the quantity-discount handler directly so values that depend on those prices
        /// are refreshed.
        /// </summary>
        private void AplicaPercentuais()
        {
            ProdutoCusto produtoCusto = new ProdutoCusto();
            produtoCusto = UteisForms.CalcularPrecoPrazo(ctl_preco_venda.Value);

            ctl_preco_venda2.Text = produtoCusto.preco_venda2.ToString();
            ctl_preco_venda3.Text = produtoCusto.preco_venda3.ToString();
            ctl_preco_venda4.Text = produtoCusto.preco_venda4.ToString();
            ctl_preco_venda5.Text = produtoCusto.preco_venda5.ToString();

            ctl_desconto_por_quantidade_TextChanged(null, null);
        }



        /// <summary>
        /// This and the following buttons clear one lookup combo each by setting its selected value
        /// to -1.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            ctl_secao_id.SelectedValue = -1;
        }

        private void button17_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedValue = -1;
        }

        private void button18_Click(object sender, EventArgs e)
        {
            ctl_subgrupo_id.SelectedValue = -1;
        }

        private void button19_Click(object sender, EventArgs e)
        {
            ctl_categoria_id.SelectedValue = -1;
        }

        private void button20_Click(object sender, EventArgs e)
        {
            ctl_unidade_medida_id.SelectedValue = -1;
        }

        private void button21_Click(object sender, EventArgs e)
        {
            ctl_fabricante_id.SelectedValue = -1;
        }

        private void button22_Click(object sender, EventArgs e)
        {
            ctl_produto_localizacao_id.SelectedValue = -1;
        }

        private void button23_Click(object sender, EventArgs e)
        {
            ctl_grupo_tributacao_id.SelectedValue = -1;
        }

        private void button24_Click(object sender, EventArgs e)
        {
            ctl_aliquota_ecf_id.SelectedValue = -1;
        }

        private void button25_Click(object sender, EventArgs e)
        {
            ctl_tipo_ipi_id.SelectedValue = -1;
        }

        private void button26_Click(object sender, EventArgs e)
        {
            ctl_enquadramento_ipi.SelectedValue = -1;
        }

        /// <summary>
        /// Besides the PIS/COFINS type, this button also empties the revenue nature code and both
        /// PIS/COFINS CST labels.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            ctl_tipo_piscofins_id.SelectedValue = -1;
            ctl_cod_natureza_receita.Text = "";
            lbl_cst_entrada_pis_cofins.Text = "";
            lbl_cst_saida_pis_cofins.Text = "";
        }

        /// <summary>
        /// Every text change with a non-empty id, one per keystroke while typing, runs a lookup.
        /// </summary>
        private void ctl_produto2_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto2_id.Text != "")
            {
                LocalizarProdutoSemelhante();
            }
        }

        private void ctl_produto_id_2_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id_2.Text != "")
            {
                LocalizarProdutoKIT();
            }
        }

        /// <summary>
        /// On Enter, a kit component is added after four checks, in this order: component differs
        /// from the product, product exists, product is marked as kit, component id is filled. With
        /// both ids empty, the first check matches, so the "same product" message appears. After a
        /// successful save the list is reloaded and totalled, the inputs are cleared, and
        /// AcaoProdutoKit and IdProdutoKit are reset to "S" and 0 for the next entry.
        /// </summary>
        private void ctl_preco_venda_kit_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                if (ctl_produto_id.Text == ctl_produto_id_2.Text)
                {
                    MessageBox.Show("O produto Kit não pode ser inserido como Produto dependente !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!ctl_produto_kit.Checked)
                {
                    MessageBox.Show("Este Produto não é um KIT.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (ctl_produto_id_2.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO PARA MONTAR O KIT.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (SalvaProdutoProdutoKit())
                {
                    CarregaDadosProdutoKit(Int32.Parse(ctl_produto_id.Text));
                    TotalizaProdutoKit();
                    limpaProdutoKit();
                    AcaoProdutoKit = "S";
                    IdProdutoKit = 0;

                }
            }
        }

        /// <summary>
        /// On Enter, a validity row is saved for an existing product. The list is then reloaded,
        /// the inputs cleared and the quantity total refreshed through RetornaQtdeValidade.
        /// </summary>
        private void txtQuantidadeValidade_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (SalvaProdutoProdutoValidade())
                {
                    CarregaDadosProdutoValidade(Int32.Parse(ctl_produto_id.Text));
                    limpaProdutoValidade();
                    RetornaQtdeValidade();
                }
            }
        }

        private void button4_Click_1(object sender, EventArgs e)
        {
            limpaProdutoKit();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            limpaProdutoSemelhante();
        }

        private void button13_Click(object sender, EventArgs e)
        {
            limpaProdutoEan();
        }

        /// <summary>
        /// On Enter, an extra EAN is saved. The duplicate check runs only while IdProdutoEan is 0,
        /// so editing a row that already exists skips it. After a save the list is reloaded, the
        /// inputs cleared, and the mode reset to "S" with id 0.
        /// </summary>
        private void ctl_descricao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (IdProdutoEan == 0 && bll.LocalizarProdutoEan(ctl_ean.Text) > 0)
                {
                    MessageBox.Show("Código EAN já cadastradao !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (SalvaProdutoEan())
                {
                    CarregaDadosProdutoEan(Int32.Parse(ctl_produto_id.Text));
                    limpaProdutoEan();
                    AcaoProdutoEan = "S";
                    IdProdutoEan = 0;

                }
            }
        }

        /// <summary>
        /// Clicking the picture re-enables the product id box and focuses it.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ctl_produto_id.Enabled = true;
            ctl_produto_id.Focus();
        }

        /// <summary>
        /// Sets FormPadrao to "ESTOQUE" before the menu opens the product load screen.
        /// </summary>
        private void btnCarga_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoCarga", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// On Enter in the end date, stock movements are loaded for the selected grid row. This
        /// needs rows, a product and both dates filled; "  /  /" is how an empty date mask reads.
        /// Cells 7 and 1 of the current row are parsed as integers and passed as the first two
        /// arguments, so moving grid columns changes what is queried.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (gridEstoque.RowCount > 0 && ctl_produto_id.Text != "" && txtDataInicial.Text != "  /  /" && txtDataFinal.Text != "  /  /")
                {
                    localizaMovimentacaoEstoque(Int32.Parse(gridEstoque.CurrentRow.Cells[7].Value.ToString()), Int32.Parse(gridEstoque.CurrentRow.Cells[1].Value.ToString()), Int32.Parse(ctl_produto_id.Text), Convert.ToDateTime(txtDataInicial.Text), Convert.ToDateTime(txtDataFinal.Text));
                }
            }
        }
    }
}
