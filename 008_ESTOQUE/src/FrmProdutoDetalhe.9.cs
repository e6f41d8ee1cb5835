/*
 * Fills the product detail form's NCM lookup and its history tabs: purchase history, purchase
 * orders, sales history, grid movement, yearly statistics and stock movement by store. Each loader
 * copies its tab's date boxes and the product id box into a new HistoricoCompraVenda filter and
 * passes it to the matching bll method. Dates that are blank or invalid stay null, and a blank id
 * stays -1. The result is bound to that tab's grid, then a format method builds a column list for
 * UteisForms.formataGrade1, and a totals method sums quantities into labels. The format methods
 * share the al_colunas list and the formataColunaDataGrid field, so each one clears its list
 * before adding columns. Key handlers link the date boxes: Enter on a start date moves to the end
 * date, and Enter on an end date runs that tab's query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;
using RELATORIOS;
using FORMSPADRAO;
using System.Data;


namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Opens the standard search dialog over the ibpt table so an NCM code can be picked, then
        /// writes the chosen code back into ctl_ncm. ht_colunaBanco maps the labels the dialog
        /// shows to database column names, and alf_colunas gives each result column a width and
        /// flags, set with "x" or "X" and left empty otherwise.
        /// </summary>
        void carregaPesquisaNcm()
        {
            Hashtable ht_colunaBanco = new Hashtable();
            ht_colunaBanco.Add("Código", "codigo");
            ht_colunaBanco.Add("Descrição", "descricao");
            var alf_colunas = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid itemFormatacao = null;

            itemFormatacao = new FormataColunaDataGrid();
            itemFormatacao.NomeColuna = "Id";
            itemFormatacao.TamanhoColuna = "90";
            itemFormatacao.FormatoColuna = "";
            itemFormatacao.InvisivelColuna = "";
            itemFormatacao.TravarColuna = "";
            itemFormatacao.AlinharColuna = "X";
            alf_colunas.Add(itemFormatacao);

            itemFormatacao = new FormataColunaDataGrid();
            itemFormatacao.NomeColuna = "Descrição";
            itemFormatacao.TamanhoColuna = "400";
            itemFormatacao.FormatoColuna = "";
            itemFormatacao.InvisivelColuna = "";
            itemFormatacao.TravarColuna = "";
            itemFormatacao.AlinharColuna = "";
            alf_colunas.Add(itemFormatacao);

            // The NOLOCK hint reads ibpt without waiting on shared locks, so rows that other
            // sessions have not yet committed can appear in the search.
            string sql = " SELECT  codigo , descricao FROM  ibpt  (NOLOCK) ";
            

            var ncmPesquisa = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", ht_colunaBanco, ctl_ncm.Text, "Código ncm", "ibpt", alf_colunas, sql, "Código", "codigo", 0, "R", "", true);
            // ShowDialog blocks until the dialog closes, so ConfiguracaoSistema.CodigoSelecionado
            // is read only after a choice or a cancel. Its value overwrites ctl_ncm even when it
            // comes back empty.
            ncmPesquisa.ShowDialog();
            ctl_ncm.Text = ConfiguracaoSistema.CodigoSelecionado;

            // A non-empty code is padded to eight digits. For example, "1012100" becomes the int
            // 1012100 and then "01012100". Convert.ToInt32 needs a numeric string here; any
            // exception it throws goes to the caller, because this method has no catch.
            if (ctl_ncm.Text != "")
            {
                ctl_ncm.Text = Convert.ToInt32(ctl_ncm.Text).ToString("00000000");
            }
            // Focus then moves on to txtCodigoProdutoSemelhantes.
            txtCodigoProdutoSemelhantes.Focus();

        }

        /// <summary>
        /// Entering the purchase history tab puts the cursor in its start date, where the Enter key
        /// chain begins.
        /// </summary>
        private void tabHistoricoCompra_Enter(object sender, EventArgs e)
        {

            ctl_data_inicial.Focus();
        }

        /// <summary>
        /// Loads the purchase history for the current product, stock location and date range into
        /// gridHistoricoCompra, then formats the grid and totals its quantities. An exception from
        /// parsing or from bll is shown in an error box, and the grid keeps whatever state it had
        /// reached.
        /// </summary>
        private void CarregaHistoricoCompra()
        {
            try
            {
                // The filter starts with no dates and produto_id -1. Any field that is blank or
                // invalid keeps these defaults in what is sent to bll.
                HistoricoCompraVenda pojo_Historico = new HistoricoCompraVenda();
                pojo_Historico.data_inicial = null;
                pojo_Historico.data_final = null;
                pojo_Historico.produto_id = -1;

                // SelectedIndex -1 means no location is chosen, and that is sent as -1. Otherwise
                // SelectedValue is cast straight to int, so the combo's value member must hold
                // ints. This is the only loader here that sets local_estoque_id.
                if (txtLocalEstoque.SelectedIndex == -1)
                {
                    pojo_Historico.local_estoque_id = -1;
                }
                else
                {
                    pojo_Historico.local_estoque_id = (int)txtLocalEstoque.SelectedValue;
                }

                // IsDate guards each conversion, so a blank or malformed date leaves that bound
                // null instead of throwing. A valid start date with an empty end date gives a
                // range that is open at the end.
                if (UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    pojo_Historico.data_inicial = Convert.ToDateTime(ctl_data_inicial.Text);
                }

                if (UteisForms.IsDate(ctl_data_final.Text))
                {
                    pojo_Historico.data_final = Convert.ToDateTime(ctl_data_final.Text);
                }

                // When ctl_produto_id is empty, the -1 default is kept. A non-numeric value would
                // throw and land in the catch.
                if (ctl_produto_id.Text != "")
                {
                    pojo_Historico.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                }

                // The previous result is unbound first, so the grid is rebuilt from the new list
                // only.
                gridHistoricoCompra.DataSource = null;
                gridHistoricoCompra.DataSource = bll.CarregaHistoricoCompra(pojo_Historico);

                // Formatting has to come after the bind, because the grid's columns come from the
                // new data source. The totals then read the rows that were just bound.
                formataHistoricoCompra();
                TotalizaQuantidadeCompra();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Describes the nine purchase history columns in display order: label, width, number
        /// format (N2 on the two cost columns) and flags. al_colunas and formataColunaDataGrid are
        /// fields shared with the other format methods, so the list is cleared first; otherwise
        /// formataGrade1 would also receive the columns of the last grid formatted.
        /// </summary>
        private void formataHistoricoCompra()
        {
            al_colunas.Clear();

            // A new instance is made for each column because the list holds references. If one
            // object were reused, every entry would end up with the last column's values.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Compra";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idNota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo Forn.";
            formataColunaDataGrid.TamanhoColuna = "100";
            // N2 shows two decimal places with group separators in the current culture. For
            // example, 1234.5 appears as 1,234.50 in an English culture.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "QteEmb.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo Líquido";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant.Un";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Referencia";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);



            // Applies the list to gridHistoricoCompra; CarregaHistoricoCompra calls this method
            // right after binding the grid.
            UteisForms.formataGrade1(gridHistoricoCompra, al_colunas);
        }

        /// <summary>
        /// Follows the same steps as CarregaHistoricoCompra, but for purchase orders, using the
        /// order tab's own date boxes. It does not set local_estoque_id, and its result goes to
        /// gridPedidoCompra and then to TotalizaQuantidadePedidoCompra.
        /// </summary>
        private void CarregaPedidoCompra()
        {
            try
            {
                HistoricoCompraVenda pojo_Historico = new HistoricoCompraVenda();
                pojo_Historico.data_inicial = null;
                pojo_Historico.data_final = null;
                pojo_Historico.produto_id = -1;

                if (UteisForms.IsDate(ctl_data_inicial_pedido_compra.Text))
                {
                    pojo_Historico.data_inicial = Convert.ToDateTime(ctl_data_inicial_pedido_compra.Text);
                }

                if (UteisForms.IsDate(ctl_data_final_pedido_compra.Text))
                {
                    pojo_Historico.data_final = Convert.ToDateTime(ctl_data_final_pedido_compra.Text);
                }

                if (ctl_produto_id.Text != "")
                {
                    pojo_Historico.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                }

                gridPedidoCompra.DataSource = null;
                gridPedidoCompra.DataSource = bll.CarregaPedidoCompra(pojo_Historico);

                formataPedidoCompra();
                TotalizaQuantidadePedidoCompra();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the eight purchase order columns, ending with the expected arrival date. As in
        /// the purchase history layout, al_colunas is cleared first because it is shared.
        /// </summary>
        private void formataPedidoCompra()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Ped.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idPed";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Custo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "22";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "QteEmb.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant.Un";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Prev. Chegada";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            // Applied to gridPedidoCompra right after CarregaPedidoCompra binds it.
            UteisForms.formataGrade1(gridPedidoCompra, al_colunas);
        }

        /// <summary>
        /// Enter in the purchase start date only moves focus to the end date; the query runs from
        /// the end date's handler.
        /// </summary>
        private void ctl_data_inicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                

                ctl_data_final.Focus();
            }
        }

        /// <summary>
        /// Enter in the end date runs the purchase history query with both dates, then returns
        /// focus to the start date so a new range can be typed.
        /// </summary>
        private void ctl_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CarregaHistoricoCompra();
                ctl_data_inicial.Focus();
            }
        }

        /// <summary>
        /// Puts the cursor in the sales start date when the sales history tab is entered.
        /// </summary>
        private void tabHistoricoVenda_Enter(object sender, EventArgs e)
        {
            ctl_data_inicial_venda.Focus();
        }

        /// <summary>
        /// Builds the filter from the sales tab's dates and the product id, with the same null and
        /// -1 defaults. It binds the result of bll.CarregaHistoricoVenda to gridHistoricoVenda,
        /// then formats and totals it; errors go to a message box.
        /// </summary>
        private void CarregaHistoricoVenda()
        {
            try
            {
                HistoricoCompraVenda pojo_Historico = new HistoricoCompraVenda();
                pojo_Historico.data_inicial = null;
                pojo_Historico.data_final = null;
                pojo_Historico.produto_id = -1;

                if (UteisForms.IsDate(ctl_data_inicial_venda.Text))
                {
                    pojo_Historico.data_inicial = Convert.ToDateTime(ctl_data_inicial_venda.Text);
                }

                if (UteisForms.IsDate(ctl_data_final_venda.Text))
                {
                    pojo_Historico.data_final = Convert.ToDateTime(ctl_data_final_venda.Text);
                }

                if (ctl_produto_id.Text != "")
                {
                    pojo_Historico.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                }

                gridHistoricoVenda.DataSource = null;
                gridHistoricoVenda.DataSource = bll.CarregaHistoricoVenda(pojo_Historico);

                formataHistoricoVenda();
                TotalizaQuantidadeVenda();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the grid movement rows for the product into gridMovimentaGrade, starting from the
        /// movement tab's start date. It then formats and totals them through formataMovimentaGrade
        /// and TotalizaQuantidadeVendaGrade.
        /// </summary>
        private void CarregaMovimentaGrade()
        {
            try
            {
                HistoricoCompraVenda pojo_Historico = new HistoricoCompraVenda();
                pojo_Historico.data_inicial = null;
                pojo_Historico.data_final = null;
                pojo_Historico.produto_id = -1;

                if (UteisForms.IsDate(ctl_data_inicial_movimenta_grade.Text))
                {
                    pojo_Historico.data_inicial = Convert.ToDateTime(ctl_data_inicial_movimenta_grade.Text);
                }

                if (UteisForms.IsDate(ctl_data_final.Text))
                {
                    pojo_Historico.data_final = Convert.ToDateTime(ctl_data_final_movimenta_grade.Text);
                }

                if (ctl_produto_id.Text != "")
                {
                    pojo_Historico.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                }

                gridMovimentaGrade.DataSource = null;
                gridMovimentaGrade.DataSource = bll.CarregaMovimentaGrade(pojo_Historico);

                formataMovimentaGrade();
                TotalizaQuantidadeVendaGrade();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds up the quantidadeCompra and quantidadeVenda cells of every row in gridEstatistica
        /// into lbl_total_compra and lbl_total_Venda. A null cell adds 0 through Convert.ToDecimal.
        /// A value that cannot be converted stops the loop and shows the error, and the labels
        /// still receive the totals gathered so far.
        /// </summary>
        void TotalEstatistica()
        {

            Decimal totalCompra = 0;
            Decimal totalVenda = 0;

            try
            {
                foreach (DataGridViewRow dr in gridEstatistica.Rows)
                {
                    Object compra = dr.Cells["quantidadeCompra"].Value;
                    Object venda = dr.Cells["quantidadeVenda"].Value;

                    totalCompra = totalCompra + Convert.ToDecimal(compra);
                    totalVenda = totalVenda + Convert.ToDecimal(venda);

                }
            }
            catch (Exception exc)
            {

                MessageBox.Show("Erro :  " + exc.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // For example, rows holding 10 and 2.5 give 12.5, shown as "12.50". Larger values get
            // the group separator, and both separators follow the current culture.
            lbl_total_compra.Text = totalCompra.ToString("###,##0.00");
            lbl_total_Venda.Text = totalVenda.ToString("###,##0.00");




        }

        /// <summary>
        /// Enter in the sales end date runs the sales query and sends focus back to the sales start
        /// date.
        /// </summary>
        private void ctl_data_final_venda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CarregaHistoricoVenda();

                ctl_data_inicial_venda.Focus();
            }
        }


        /// <summary>
        /// Builds the eight sales columns: date, note id, customer, price and total in N2,
        /// quantity, CFOP and B.Estoque. The shared al_colunas list is cleared first so that no
        /// purchase columns remain in it.
        /// </summary>
        private void formataHistoricoVenda()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Venda";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idNota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CFOP";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "B.Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridHistoricoVenda, al_colunas);
        }

        /// <summary>
        /// Enter in the sales start date moves focus to the sales end date, whose handler runs the
        /// query.
        /// </summary>
        private void ctl_data_inicial_venda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ctl_data_final_venda.Focus();
            }
        }

        /// <summary>
        /// Reloads the IPI data for the chosen type. The check against "System.Data.DataRowView"
        /// skips the moments, for example while the combo is being bound, when SelectedValue holds
        /// the row object instead of the value member; casting that object to int would throw.
        /// </summary>
        private void ctl_tipo_ipi_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_tipo_ipi_id.SelectedIndex != -1 && ctl_tipo_ipi_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                CarregaDadosIpi((int)ctl_tipo_ipi_id.SelectedValue);
            }
        }

        /// <summary>
        /// Uses the same guard as the IPI combo, then loads the data for the chosen PIS/COFINS
        /// type. Type 1 disables ctl_cod_natureza_receita, and any other type enables it.
        /// </summary>
        private void ctl_tipo_piscofins_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_tipo_piscofins_id.SelectedIndex != -1 && ctl_tipo_piscofins_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                CarredaDadosTipoPisCofins((int)ctl_tipo_piscofins_id.SelectedValue);
                if ((int)ctl_tipo_piscofins_id.SelectedValue == 1)
                {
                    ctl_cod_natureza_receita.Enabled = false;
                }
                else
                {
                    ctl_cod_natureza_receita.Enabled = true;
                }
            }

            // ctl_cod_natureza_receita is cleared on every selection change, including the changes
            // the guard skips. A value entered under one type therefore does not remain after
            // another type is picked.
            ctl_cod_natureza_receita.Text = "";
        }

        /// <summary>
        /// Enter in the statistics end date runs Estatistica and returns focus to the statistics
        /// start date.
        /// </summary>
        private void ctl_data_final_estatistica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Estatistica();
                ctl_data_inicial_estatistica.Focus();
            }
        }

        /// <summary>
        /// Loads the rows from bll.CarregaDadosGrafico for the product and date range into
        /// gridEstatistica, then formats and totals them. The range must lie inside a single
        /// calendar year.
        /// </summary>
        private void Estatistica()
        {
            try
            {
                HistoricoCompraVenda pojo_Historico = new HistoricoCompraVenda();
                pojo_Historico.data_inicial = null;
                pojo_Historico.data_final = null;
                pojo_Historico.produto_id = -1;

                if (UteisForms.IsDate(ctl_data_inicial_estatistica.Text))
                {
                    pojo_Historico.data_inicial = Convert.ToDateTime(ctl_data_inicial_estatistica.Text);
                }

                if (UteisForms.IsDate(ctl_data_final_estatistica.Text))
                {
                    pojo_Historico.data_final = Convert.ToDateTime(ctl_data_final_estatistica.Text);
                }

                if (ctl_produto_id.Text != "")
                {
                    pojo_Historico.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                }

                // Convert.ToDateTime turns a null bound into DateTime.MinValue, whose year is 1.
                // Two blank dates therefore pass the check (1 equals 1). One blank and one valid
                // date differ in year, so they are rejected in the same way as a range that
                // crosses into a new year.
                int anoInicial = Convert.ToDateTime(pojo_Historico.data_inicial).Year;
                int anoFinal = Convert.ToDateTime(pojo_Historico.data_final).Year;

                if (anoInicial != anoFinal)
                {
                    MessageBox.Show("A pesquisa só pode ser executada dentro do ano !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ArrayList arrayEstatistica = new ArrayList();

                arrayEstatistica = bll.CarregaDadosGrafico(pojo_Historico);
                // The ArrayList created above is replaced by bll's result. When that result is
                // empty the grid is not rebound, so the previous statistics stay on screen.
                if ((arrayEstatistica).Count > 0)
                {
                    gridEstatistica.DataSource = arrayEstatistica;
                    // Formatting and totals run only when the bound grid actually has rows.
                    if (gridEstatistica.RowCount > 0)
                    {
                        formataEstatistica();
                        TotalEstatistica();
                    }
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds six statistics columns. Ano, Quantidade and Tipo have InvisivelColuna set to "x",
        /// while Mês/Ano, Qtde Venda and Qtde Compra leave it empty. This method fills
        /// al_colunasEstatistica, a list separate from al_colunas.
        /// </summary>
        private void formataEstatistica()
        {
            //O DataGrid Estatistica é comum para a pesquisa de Historico Vendas e Compras.

            al_colunasEstatistica.Clear();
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
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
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
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Compra";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatistica.Add(formataColunaDataGrid);



            // Estatistica calls this after binding and before TotalEstatistica.
            UteisForms.formataGrade1(gridEstatistica, al_colunasEstatistica);
        }

        /// <summary>
        /// Loads the MovimentaEstoqueLojas list for the product and date range from
        /// bll.CarregaDadosMovimentoEstoqueLojas into gridMovEstoqueLojas. The grid is not cleared
        /// first, so an empty result leaves the previous rows in place.
        /// </summary>
        private void MovimentoEstoqueLojas()
        {
            try
            {
                HistoricoCompraVenda pojo_Historico = new HistoricoCompraVenda();
                pojo_Historico.data_inicial = null;
                pojo_Historico.data_final = null;
                pojo_Historico.produto_id = -1;

                if (UteisForms.IsDate(ctl_data_inicial_movestoque_lojas.Text))
                {
                    pojo_Historico.data_inicial = Convert.ToDateTime(ctl_data_inicial_movestoque_lojas.Text);
                }

                if (UteisForms.IsDate(ctl_data_final_movestoque_lojas.Text))
                {
                    pojo_Historico.data_final = Convert.ToDateTime(ctl_data_final_movestoque_lojas.Text);
                }

                if (ctl_produto_id.Text != "")
                {
                    pojo_Historico.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                }

                // This empty list is replaced by bll's result on the next line.
                var listMovQuantidade = new List<MovimentaEstoqueLojas>();

                listMovQuantidade = bll.CarregaDadosMovimentoEstoqueLojas(pojo_Historico);
                if (listMovQuantidade.Count > 0)
                {
                    gridMovEstoqueLojas.DataSource = listMovQuantidade;
                    if (gridMovEstoqueLojas.RowCount > 0)
                    {
                        this.formataMovimentoEstoqueLojas();
                        this.TotalMovimentoEstoqueLojas();
                    }

                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds up the quantities in the same way as TotalEstatistica, but over
        /// gridMovEstoqueLojas. It writes to the same two labels, so they show the totals of
        /// whichever of the two methods ran last.
        /// </summary>
        private void TotalMovimentoEstoqueLojas()
        {

            Decimal totalCompra = 0;
            Decimal totalVenda = 0;

            try
            {
                foreach (DataGridViewRow dr in gridMovEstoqueLojas.Rows)
                {
                    // Column names must match quantidadeCompra and quantidadeVenda exactly. A
                    // missing column makes the cell indexer throw, and the catch reports it.
                    Object compra = dr.Cells["quantidadeCompra"].Value;
                    Object venda = dr.Cells["quantidadeVenda"].Value;

                    totalCompra = totalCompra + Convert.ToDecimal(compra);
                    totalVenda = totalVenda + Convert.ToDecimal(venda);

                }
            }
            catch (Exception exc)
            {

                MessageBox.Show("Erro :  " + exc.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These lines are reached even after an error, and then they show the partial totals.
            lbl_total_compra.Text = totalCompra.ToString("###,##0.00");
            lbl_total_Venda.Text = totalVenda.ToString("###,##0.00");

        }
    }
}
