/*
 * Supplies the column layouts, running totals, data loading and barcode/beef-part editing for the
 * product detail form. Each formatting method builds a list of column descriptors through the
 * shared formataColunaDataGrid field, passes the list to UteisForms.formataGrade1 for one grid,
 * and then clears it. The totalling methods walk a grid's rows by fixed cell index and write
 * culture-formatted sums into labels or text boxes, so they depend on the column order of the
 * bound data. The loading methods bind whatever bll returns to a grid. The EAN methods share
 * IdProdutoEan and AcaoProdutoEan: a double-click sets both, and the next save reads them to
 * choose between an insert and an update.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using DB;
using System.Data.SqlClient;
using POJOS;
using Newtonsoft.Json.Linq;
using BLL;
using DAO;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        #region formataGrid

        /// <summary>
        /// Builds eight descriptors for gridProdutoKit in a fixed sequence. Counting from zero,
        /// TotalizaProdutoKit reads cell 4 and cell 6, which sit where the "Quantidade" and "Preço
        /// de Venda" descriptors are added below. Moving entries here without matching the bound
        /// data would make the grid and the totals disagree.
        /// </summary>
        private void formataGridProdutoKit()
        {
            #region Colunas das grades

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            // A fresh descriptor is assigned just above before each block of properties. Without
            // that new, these assignments would change the object already added to the list, and
            // the list would hold the same reference several times.
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            //prod_id da kit
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            // This entry and the next share the header "Código Produto". Only this one sets
            // InvisivelColuna, and it also sets TravarColuna and AlinharColuna, so the two columns
            // are told apart by their flags, not their titles.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            //prod_id kit
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoKit.Add(formataColunaDataGrid);
            
            //descricao kit
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            //Qtde kit
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            //Desconto
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            //preco venda kit
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço de Venda";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            //Preço Padrão
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Padrão";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoKit.Add(formataColunaDataGrid);

            #endregion

            // The descriptor list is consumed here, after every entry has been added, so all
            // columns are configured in a single call.
            UteisForms.formataGrade1(gridProdutoKit, al_colunasProdutoKit);
            // al_colunasProdutoKit is a field that outlives the call. Clearing it lets the method
            // run again without stacking entries: two runs without this line would pass 16
            // descriptors the second time.
            al_colunasProdutoKit.Clear();
        }

        /// <summary>
        /// Computes the kit total as the sum of price × quantity over every row, using cell 6 for
        /// price and cell 4 for quantity. Example: rows (qty 2, price 10.50) and (qty 1, price
        /// 4.00) give 21.00 + 4.00 = 25.00. Convert.ToDecimal returns 0 for a null cell but throws
        /// for DBNull.Value or for text it cannot parse.
        /// </summary>
        private void TotalizaProdutoKit()
        {
            decimal total = 0;
            // With no rows the loop is skipped and the total stays 0.
            if (gridProdutoKit.Rows.Count > 0)
            {
                for (int i = 0; i <= gridProdutoKit.Rows.Count - 1; i++)
                {
                    decimal precoVenda = Convert.ToDecimal(gridProdutoKit.Rows[i].Cells[6].Value);
                    decimal qtdeProdutoKit = Convert.ToDecimal(gridProdutoKit.Rows[i].Cells[4].Value);

                    total = total + (precoVenda * qtdeProdutoKit);
                }
            }
            // "##,##0.00" follows the current culture's separators, so 1234.5 shows as "1,234.50"
            // under en-US and "1.234,50" under pt-BR.
            ctl_total_kit.Text = Convert.ToString(total.ToString("##,##0.00"));

            // Only a positive total overwrites the sale price. An empty kit, or one whose rows all
            // total zero, leaves whatever value ctl_preco_venda already held.
            if(total > 0)
            {
                // The sale price receives the formatted text, group separators included, not the
                // decimal value.
                ctl_preco_venda.Text = ctl_total_kit.Text;
            }

        }

        /// <summary>
        /// Totals the purchase history. Each row's cost is cell 3 × cell 4, while the quantity
        /// added to the total comes from a separate column, cell 7. Example: cells 3 = 5, 4 = 2.00
        /// and 7 = 5 add 10.00 to the cost and 5 to the quantity.
        /// </summary>
        private void TotalizaQuantidadeCompra()
        {
            decimal quantidadeCompra = 0;
            decimal custoCompra = 0;

            if (gridHistoricoCompra.Rows.Count > 0)
            {
                for (int i = 0; i <= gridHistoricoCompra.Rows.Count - 1; i++)
                {
                    // Both factors are converted separately, so a null in either one makes that
                    // row's cost 0 rather than raising an error.
                    decimal custo =  Convert.ToDecimal(gridHistoricoCompra.Rows[i].Cells[3].Value) 
                                  * Convert.ToDecimal(gridHistoricoCompra.Rows[i].Cells[4].Value);

                    decimal quantidade = Convert.ToDecimal(gridHistoricoCompra.Rows[i].Cells[7].Value);

                    quantidadeCompra = quantidadeCompra + quantidade;
                    custoCompra += custo;
                }
            }

            // Quantities use "#####0.00" with no group separator (1234.5 becomes "1234.50"), while
            // costs use "#,###,##0.00" with grouping (1234.5 becomes "1,234.50" under en-US).
            ctl_quantidade_compra_periodo.Text = quantidadeCompra.ToString("#####0.00");
            ctl_custo_compra_periodo.Text = custoCompra.ToString("#,###,##0.00");
        }

        /// <summary>
        /// Sums cell 6 of every purchase-order row into one quantity. The label shows 0.00 when the
        /// grid is empty.
        /// </summary>
        private void TotalizaQuantidadePedidoCompra()
        {
            decimal quantidadePedidoCompra = 0;

            if (gridPedidoCompra.Rows.Count > 0)
            {
                for (int i = 0; i <= gridPedidoCompra.Rows.Count - 1; i++)
                {
                    decimal quantidade = Convert.ToDecimal(gridPedidoCompra.Rows[i].Cells[6].Value);

                    quantidadePedidoCompra = quantidadePedidoCompra + quantidade;
                }
            }

            lbl_quantidade_pedido_compra.Text = quantidadePedidoCompra.ToString("#####0.00");
        }

        /// <summary>
        /// Accumulates two totals in one pass over the beef-part simulation grid: quantity from
        /// cell 6 and profit from cell 9. The profit is taken from the cell as it stands and is not
        /// recomputed from other columns.
        /// </summary>
        private void TotalizaSimularParteBoi()
        {
            decimal quantidadeTotalSimularParteBoi = 0;
            decimal valorTotalLucroSimularParteBoi = 0;

            if (gridSimularParteBoi.Rows.Count > 0)
            {
                for (int i = 0; i <= gridSimularParteBoi.Rows.Count - 1; i++)
                {
                    decimal Quantidade = Convert.ToDecimal(gridSimularParteBoi.Rows[i].Cells[6].Value);

                    decimal ValorLucro = Convert.ToDecimal(gridSimularParteBoi.Rows[i].Cells[9].Value);

                    quantidadeTotalSimularParteBoi = quantidadeTotalSimularParteBoi + Quantidade;
                    valorTotalLucroSimularParteBoi += ValorLucro;
                }
            }

            // Both simulation totals use the ungrouped two-decimal format, so large values appear
            // without thousands separators.
            lbl_total_venda_simular_parte_boi.Text = quantidadeTotalSimularParteBoi.ToString("#####0.00");
            lbl_valor_lucro_simular_parte_boi.Text = valorTotalLucroSimularParteBoi.ToString("#####0.00");
        }

        /// <summary>
        /// Sums cell 5 of gridMovimentaGrade into the sold-quantity text box. The result is 0.00
        /// for an empty grid.
        /// </summary>
        private void TotalizaQuantidadeVendaGrade()
        {
            decimal quantidadeVendaGrade = 0;

            if (gridMovimentaGrade.Rows.Count > 0)
            {
                for (int i = 0; i <= gridMovimentaGrade.Rows.Count - 1; i++)
                {
                    decimal quantidade = Convert.ToDecimal(gridMovimentaGrade.Rows[i].Cells[5].Value);

                    quantidadeVendaGrade = quantidadeVendaGrade + quantidade;
                }
            }

            ctl_quantidade_grade_vendida.Text = quantidadeVendaGrade.ToString("#####0.00");
        }

        /// <summary>
        /// Totals the sales history from cell 4 (quantity) and cell 5 (cost). Unlike the purchase
        /// totals, the cost cell is added directly and is not multiplied by the quantity, so cell 5
        /// must already hold each row's full cost.
        /// </summary>
        private void TotalizaQuantidadeVenda()
        {
            decimal quantidadeVenda = 0;
            decimal custoVenda = 0;

            if (gridHistoricoVenda.Rows.Count > 0)
            {
                for (int i = 0; i <= gridHistoricoVenda.Rows.Count - 1; i++)
                {
                    decimal custo = Convert.ToDecimal(gridHistoricoVenda.Rows[i].Cells[5].Value);

                    decimal quantidade = Convert.ToDecimal(gridHistoricoVenda.Rows[i].Cells[4].Value);

                    quantidadeVenda = quantidadeVenda + quantidade;
                    custoVenda += custo;
                }
            }

            ctl_quantidade_venda_periodo.Text = quantidadeVenda.ToString("#####0.00");
            ctl_custo_venda_periodo.Text = custoVenda.ToString("#,###,##0.00");

        }

        /// <summary>
        /// Lays out four columns for the similar-products grid. The first two are both flagged as
        /// invisible, leaving the visible product code and the description.
        /// </summary>
        private void formataGridProdutoSemelhante()
        {
            #region Colunas das grades

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoSemelhante.Add(formataColunaDataGrid);

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoSemelhante.Add(formataColunaDataGrid);

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoSemelhante.Add(formataColunaDataGrid);
            

            //Descricao
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoSemelhante.Add(formataColunaDataGrid);
            #endregion

            // The list is cleared after formatting, just as for the kit grid, so repeated calls
            // start from an empty list.
            UteisForms.formataGrade1(this.gridProdutoSemelhante, this.al_colunasProdutoSemelhante);
            this.al_colunasProdutoSemelhante.Clear();
        }

        /// <summary>
        /// Lays out the EAN grid. The first descriptor, "Código", is invisible, yet
        /// gridProdutoEan_CellDoubleClick reads Cells[0] as the record id, so that column must stay
        /// first even though it is hidden.
        /// </summary>
        private void formataGridProdutoEan()
        {
            #region Colunas das grades

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEan.Add(formataColunaDataGrid);

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoEan.Add(formataColunaDataGrid);

            //EAN
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ean";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEan.Add(formataColunaDataGrid);

            //Descrição
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEan.Add(formataColunaDataGrid);

            #endregion

            // Once formataGrade1 has applied the four EAN descriptors, the list is emptied for the
            // next use.
            UteisForms.formataGrade1(this.gridProdutoEan, this.al_colunasProdutoEan);
            this.al_colunasProdutoEan.Clear();
        }

        /// <summary>
        /// Lays out eight stock columns: company, local code, location, quantity, reserved,
        /// ordered, balance and company id. The two id columns carry InvisivelColuna, so only the
        /// names and quantities are shown.
        /// </summary>
        private void formataGridProdutoEstoque()
        {
            #region Colunas das grades

            //Nome da Empresa
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Empresa";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            //Código Local do Estoque
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Local";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);


            //Descrição Local do Estoque
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Estoque";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            //Quantidade em Estoque
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            // This descriptor and the next have no comment tag; their titles mark them as the
            // reserved and ordered quantity columns, placed between quantity and balance.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde. Res.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde. Ped.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            //Saldo
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            //Código da Empresa
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idEmpresa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);


            #endregion

            // Applies all eight stock descriptors at once and then clears the stock list.
            UteisForms.formataGrade1(this.gridEstoque, this.al_colunasProdutoEstoque);
            this.al_colunasProdutoEstoque.Clear();

        }

        /// <summary>
        /// Uses the general al_colunas list rather than a dedicated one. FormataGridCustosLojas
        /// also uses that list, and each method clears it at the end, so running one does not leave
        /// descriptors behind for the other.
        /// </summary>
        private void FormataGridAlteracao()
        {
            #region Colunas das grades

            //prod_id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            // The product code is added first but flagged as invisible, so the visible columns are
            // the EAN and the description.
            this.al_colunas.Add(formataColunaDataGrid);

            //Código de barras
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);


            //Descrição
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            #endregion

            UteisForms.formataGrade1(this.gridAlteracaoGrupo, this.al_colunas);

            this.al_colunas.Clear();
        }

        /// <summary>
        /// Lays out the per-store cost grid. It is the only layout here that fills FormatoColuna,
        /// using the standard .NET numeric formats: "N3" gives three decimals with grouping (1234.5
        /// becomes "1,234.500" under en-US) and "N2" gives two decimals (2.5 becomes "2.50").
        /// </summary>
        private void FormataGridCustosLojas()
        {
            #region Colunas das grades

            //Código da Loja (ESTOQUE)
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdLoja";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            //Data
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            //Quantidade
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qte";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N3";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            //Nota Fiscal
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Nf";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            //Custo Liquido
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CustoLiq";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            //Custo Final
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CustoFinal";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            //Margem
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "MBruta";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            //Preço de Venda
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);
            
            #endregion

            // After this call the shared al_colunas list is emptied so that FormataGridAlteracao
            // starts clean.
            UteisForms.formataGrade1(this.gridCustosLojas, this.al_colunas);

            this.al_colunas.Clear();

        }
        #endregion

        #region
        /// <summary>
        /// Binds the EAN records returned by bll for the given product. On failure a message box
        /// shows the error and the grid keeps its previous data source.
        /// </summary>
        private void CarregaDadosProdutoEan(int IdProduto)
        {
            try
            {
                gridProdutoEan.DataSource = bll.CarregaDadosProdutoEan(IdProduto);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Same pattern as the EAN load: bll supplies the rows, and any exception is shown instead
        /// of propagating.
        /// </summary>
        private void CarregaDadosProdutoSemelhante(int IdProduto)
        {
            try
            {
                gridProdutoSemelhante.DataSource = bll.CarregaDadosProdutoSemelhante(IdProduto);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Fills the store cost grid. A failure is reported in a message box and does not stop the
        /// caller.
        /// </summary>
        private void CarregaDadosCustosLojas(int IdProduto)
        {
            try
            {
                gridCustosLojas.DataSource = bll.CarregaDadosCustosLojas(IdProduto);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Loads stock by location. Unlike the neighbouring loaders, it does not show errors; any
        /// exception is thrown on to the caller, which must handle it.
        /// </summary>
        private void CarregaDadosProdutoEstoque(int IdProduto)
        {
            try
            {
                // When the system setting is exactly "S", 0 is passed as the company id. Any other
                // value, including lowercase "s", limits the query to the current company from
                // UteisEmpresa.
                if (ConfiguracaoSistema.mostrar_local_estoque_empresas == "S")
                {
                    gridEstoque.DataSource = bll.CarregaDadosProdutoEstoque(IdProduto, 0);
                }
                else
                {
                    // Convert.ToInt32 throws if UteisEmpresa.IdEmpresa cannot be converted, and
                    // that error also reaches the caller.
                    gridEstoque.DataSource = bll.CarregaDadosProdutoEstoque(IdProduto, Convert.ToInt32(UteisEmpresa.IdEmpresa));
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        private void CarregaDadosProdutoValidade(int IdProduto)
        {
            #region conexão
            // The using block closes the connection when the method leaves, whether the load
            // succeeded or the catch ran.
            using (SqlConnection Conn = new ConexaoSql().Open())
            {
                ProdutoValidadeDAO produtoValidadeDAO = new ProdutoValidadeDAO(Conn);
                #endregion

                try
                {
                    // The validity rows come from bll. An error is shown, but execution continues
                    // to the balance refresh below.
                    gridValidade.DataSource = bll.carregaDadosProdutoValidade(IdProduto);
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Any id of 0 or more refreshes the balance label, while -1 and lower skip it.
                // RetornaQtdeValidade reads the id from ctl_produto_id.Text rather than from this
                // parameter, so that text box must already show the same product.
                if (IdProduto > -1)
                {
                    RetornaQtdeValidade();
                }

            }
        }

        /// <summary>
        /// Fills lblSaldoValidade with the string returned by bll for the product id currently
        /// typed in ctl_produto_id. Errors appear in a message box and leave the label unchanged.
        /// </summary>
        private void RetornaQtdeValidade()
        {
            try
            {
                lblSaldoValidade.Text = bll.RetornaQtdeValidade(ctl_produto_id.Text);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the kit rows for the current company. TotalizaProdutoKit reads the bound cells 4
        /// and 6, so the returned column order matters.
        /// </summary>
        private void CarregaDadosProdutoKit(int IdProduto)
        {
            try
            {
                gridProdutoKit.DataSource = bll.CarregaDadosProdutoKit(IdProduto, UteisEmpresa.IdEmpresa);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Binds the beef parts and then recomputes txtTotalBoi from the new rows. If either step
        /// throws, the message box shows it and the text box keeps its old total.
        /// </summary>
        private void CarregaDadosProdutoPartesBoi(int IdProduto)
        {
            try
            {
                gridPartesBoi.DataSource = bll.CarregaDadosProdutoPartesBoi(IdProduto);
                // decimal.ToString() has no fixed decimals here and follows the current culture,
                // so 30.5 appears as "30.5" or "30,5".
                txtTotalBoi.Text = calculaTotalBoi().ToString();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sums cell 4 of every beef-part row. Example: rows holding 10, 20.5 and 0 give 30.5. Any
        /// conversion error is thrown back to CarregaDadosProdutoPartesBoi, whose catch shows it.
        /// </summary>
        private decimal calculaTotalBoi()
        {

            decimal total = 0;
            try
            {

                for (int i = 0; i < gridPartesBoi.Rows.Count; i++)
                {
                    if (gridPartesBoi.RowCount > 0)
                    {
                        total += Convert.ToDecimal(gridPartesBoi.Rows[i].Cells[4].Value);
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return total;
        }
        #endregion

        private void btnDeletaTabelaPreco_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        #region CodigoBarras
        /// <summary>
        /// Limpar todos os campos
        /// </summary>
        private void limpaProdutoEan()
        {
            // Clears the EAN input fields without touching IdProdutoEan or AcaoProdutoEan.
            ctl_ean.Text = "";
            ctl_descricao.Text = "";
            // Focus returns to the EAN box so the next code can be typed or scanned right away.
            ctl_ean.Focus();
        }

        /// <summary>
        /// Passes the control named "tabEan" in pgDados.Controls to UteisForms.campoObrigatorio and
        /// returns false when that check fails. The string key must match the tab's Name exactly.
        /// </summary>
        private Boolean ValidaCampoObrigatorioProdutoEan()
        {
            Boolean Retorno = true;
            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabEan"]))
            {
                Retorno = false;
            }

            return Retorno;
        }

        /// <summary>
        /// Asks for confirmation first. Answering No returns false without validating. Otherwise
        /// the method builds a ProdutoEan from the form and returns the bll save result. Any
        /// exception, including int.Parse failing on an empty or non-numeric ctl_produto_id, is
        /// shown and the method returns false. It does not reload gridProdutoEan itself.
        /// </summary>
        private bool SalvaProdutoEan()
        {
            ProdutoEan produtoEan = new ProdutoEan();
            String Acao = null;

            Boolean Retorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Validation runs only after the user answers Yes. A failure returns false,
                    // and this method adds no message of its own.
                    if (!ValidaCampoObrigatorioProdutoEan())
                    {
                        return false;
                    }

                    // Only "S" means insert. "N", which the double-click sets, and any other
                    // value, including null, lead to an update of IdProdutoEan.
                    if (AcaoProdutoEan == "S")
                    {
                        Acao = "incluir";
                    }
                    else
                    {
                        Acao = "alterar";
                        //POJO do Código de Barras
                        produtoEan.produto_ean_id = IdProdutoEan;
                    }

                    //POJO do Código de Barras
                    produtoEan.produto_id = int.Parse(ctl_produto_id.Text);
                    // The EAN text is stored as typed; no format or check-digit test is applied
                    // here.
                    produtoEan.ean = ctl_ean.Text;
                    produtoEan.descricao = ctl_descricao.Text;

                    // The form's Name is passed along with the action string so bll receives both
                    // for the save.
                    Retorno = bll.SalvarRegistroProdutoEan(produtoEan, Acao, this.Name);

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            return Retorno;

        }

        /// <summary>
        /// Deletes the selected beef-part record after a confirmation that shows its id. On success
        /// it reloads the parts grid, which also recomputes txtTotalBoi, resets the selected id to
        /// 0 and clears the entry fields. When bll returns false, nothing on the form changes.
        /// </summary>
        private void excluirRegistroPartesDoBoi()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + IdProdutoProdutoPartesBoi.ToString() + " ? ", "Excluir registro !",
                                                 MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    //POJO da Parte do Boi
                    ProdutoPartesBoi parte = new ProdutoPartesBoi();

                    parte.produto_partes_boi_id = IdProdutoProdutoPartesBoi;

                    if (bll.ExcluirRegistroProdutoPartesBoi(parte, this.Name))
                    {
                        // int.Parse throws if ctl_produto_id is empty, and the catch below shows
                        // that error after the delete has already gone through.
                        CarregaDadosProdutoPartesBoi(int.Parse(ctl_produto_id.Text));
                        IdProdutoProdutoPartesBoi = 0;
                        LimpaProdutoProdutoPartesBoi();
                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes the selected EAN record after confirmation. A successful result reloads the EAN
        /// grid for the product in ctl_produto_id and clears the input fields. A false result
        /// leaves everything as it was.
        /// </summary>
        private void excluirRegistroProdutoEan()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + IdProdutoEan.ToString() + " ? ", "Excluir registro !",
                                                 MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    //POJO do Código de Barras
                    ProdutoEan produtoEan = new ProdutoEan();

                    //POJO do Código de Barras
                    produtoEan.produto_ean_id = IdProdutoEan;

                    if (bll.ExcluirRegistroProdutoEan(produtoEan, this.Name))
                    {
                        CarregaDadosProdutoEan(int.Parse(ctl_produto_id.Text));
                        limpaProdutoEan();
                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads the record id from the hidden first column of the current row and sets
        /// AcaoProdutoEan to "N", so the next SalvaProdutoEan updates this record. Both steps
        /// happen before the try, so a row with an empty id cell raises an exception this handler
        /// does not catch.
        /// </summary>
        private void gridProdutoEan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            IdProdutoEan = Convert.ToInt32(gridProdutoEan.CurrentRow.Cells[0].Value.ToString());
            AcaoProdutoEan = "N";
            try
            {
                // The lookup takes the id as a string. A null result leaves the EAN and
                // description boxes showing their previous values.
                ProdutoEan produtoEan = bll.LocalizarRegistroProdutoEan(IdProdutoEan.ToString());

                if (produtoEan != null)
                {
                    ctl_ean.Text = produtoEan.ean;

                    ctl_descricao.Text = produtoEan.descricao;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
#endregion

        /// <summary>
        /// Sends the button click to the EAN delete routine, which asks for confirmation on its
        /// own.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            excluirRegistroProdutoEan();
        }

        private void button4_Click(object sender, EventArgs e)
        {

        }

        #region ProdutoSemelhante
        /// <summary>
        /// Empties the similar-product id and code boxes; unlike limpaProdutoEan, it does not move
        /// focus.
        /// </summary>
        private void limpaProdutoSemelhante()
        {
            ctl_produto2_id.Text = "";
            txtCodigoProdutoSemelhantes.Text = "";
        }

        /// <summary>
        /// Same check as the EAN validation, but against the control named "tabSemelhates". The key
        /// must match that control's Name as spelled.
        /// </summary>
        private Boolean ValidaCampoObrigatorioProdutoSemelhante()
        {
            Boolean Retorno = true;
            if (!UteisForms.campoObrigatorio(this.pgDados.Controls["tabSemelhates"]))
            {
                Retorno = false;
            }

            return Retorno;
        }


        #endregion
    }
}
