/*
 * Lists pre-sales (pedidos and devoluções) in a date range and shows the items and payments of the
 * selected one in two lower grids. Each filter control reruns CarregaPreVenda, which rebuilds the
 * SQL text from the current state of the status radios, the date boxes, the search box, and two
 * labels: lblCampoPesquisa (visible) and lblCampoTabela (hidden). Together these labels record
 * which column the search applies to, and clicking a column header changes them. Moving the
 * selection in the main grid loads that pre-sale's items and payments. Double-click or Return
 * stores the id in PreVendaDAO.IdPreVenda and closes the form. Buttons export the items to a text
 * file or open the print and duplicate forms for the current row.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
//criado principalmente para ser usado em orçamento ( processamento de pré vendas )
//utilizado também para consultar as pré vendas mesmo

// pré venda pode ser pedido ou devolução

using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using UTEIS;

namespace PDV
{
    public partial class FrmPreVendaPesquisa : Form
    {
        /// <summary>
        /// Scratch instance reused by formataPreVenda and formataFormaPagamento; each column
        /// description is a new object assigned here and then added to a list, so the field only
        /// holds the last one built.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Column descriptions for gridPreVenda; formataPreVenda clears it first, so calling it
        /// again rebuilds the list instead of appending a second set of columns.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasOrcamento = new List<FormataColunaDataGrid>();

        /// <summary>
        /// Only builds the controls; the first query runs in the Load handler, once the date and
        /// search fields have their defaults.
        /// </summary>
        public FrmPreVendaPesquisa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the whole query from the form's current filter state and rebinds gridPreVenda.
        /// The selected column order (id first, then code, date, client, seller, amounts, status,
        /// type, note id, remark) is the order formataPreVenda describes, and other handlers read
        /// the id from cell 0 of the current row.
        /// </summary>
        private void CarregaPreVenda()
        {
            // The date boxes' text goes straight into a BETWEEN range, so the list covers whatever
            // those masked boxes hold at the moment of the call. The CASE turns the one-letter
            // type into a readable label: P gives PEDIDO and D gives DEVOLUÇÃO.
            string SELECT = "  SELECT " +
                              " O.pre_venda_id " +
                            " , O.codigo_pre_venda " +
                            " ,O.data_emissao " +
                            " , O.nome_cliente " +
                            " , V.nome_pessoa " +
                            " , O.subtotal " +
                             " , O.acrescimos " +
                             " , O.descontos " +
                            " , O.total_pre_venda " +
                            " , o.status_pre_venda" +
                            " , CASE o.TIPO_PRE_VENDA WHEN 'P' THEN 'PEDIDO' WHEN 'D' THEN 'DEVOLUÇÃO' END as tipo_pre_venda " +
                            " , O.nf_saida_id " +
                            " , o.observacao " +
                             " FROM pre_venda O (NOLOCK) " +
                         "  INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id) " +
                     "    INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id) " +
                            " WHERE O.data_emissao BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "' ";

            //se for true, pode exibir as pré vendas que não foram feitas na empresa atual
            //caso seja false, pois é bloqueado, so mostra as pré vendas realizadas na mesma empresa
            if (ConfiguracaoSistema.pre_venda_mostrar_todas_empresas == "N")
                SELECT += " AND o.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            if (txtAbertos.Checked)
                SELECT += " AND o.status_pre_venda = 'A' ";

            // Only one radio of the Status group can be checked, so at most one of these two
            // conditions is appended.
            if (txtFechados.Checked)
                SELECT += " AND o.status_pre_venda= 'F' ";

            // A search needs both some typed text and a chosen search column; otherwise the list
            // falls back to newest-first by pre-sale id.
            if (txtConsulta.Text != "" && lblCampoPesquisa.Text != "")
            {
                // Single quotes are doubled so that text such as D'AVILA stays inside the SQL
                // string literal as D''AVILA. The box forces upper case, so the typed value is
                // always compared in capitals.
                string consulta = txtConsulta.Text.Replace("'", "''");
                // The seller name comes from the second join on pessoa, aliased V, so the Vendedor
                // header is mapped explicitly to V.nome_pessoa. Any other header uses the column
                // name saved in lblCampoTabela. Both searches are prefix matches (text followed by
                // %) and sort by the searched column.
                if (lblCampoPesquisa.Text == "Vendedor")
                    SELECT += " AND V.nome_pessoa LIKE '" + consulta + "%' order by  V.nome_pessoa";
                else
                    SELECT += " AND " + lblCampoTabela.Text + "  LIKE '" + consulta + "%' order by  " + lblCampoTabela.Text;
            }
            else
                SELECT += " order by O.pre_venda_id desc ";

            // A failing query only shows its message; the grid keeps whatever it was bound to
            // before.
            try
            {
                gridPreVenda.DataSource = UteisForms.getDataTable(SELECT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Describes the 13 columns of gridPreVenda, in the same order as the columns selected in
        /// CarregaPreVenda, and hands the list to UteisForms.formataGrade1. Amount columns use N2
        /// and the X marks set the other flags; it is called after the first bind in Load.
        /// </summary>
        private void formataPreVenda()
        {
            al_colunasOrcamento.Clear();
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id. Pré Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cod.Rápido";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Status";
            formataColunaDataGridPesquisa.TamanhoColuna = "40";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Tipo";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "IdNota";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Observação";
            formataColunaDataGridPesquisa.TamanhoColuna = "400";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);

            // Applies the list built above to the main grid.
            UteisForms.formataGrade1(gridPreVenda, al_colunasOrcamento);
        }

        /// <summary>
        /// Same pattern as formataPreVenda for the payments grid, but with a local list built fresh
        /// on each call. The three entries follow the three columns of CarregaFormaPagamento, with
        /// the id column marked invisible.
        /// </summary>
        private void formataFormaPagamento()
        {
            List<FormataColunaDataGrid> al_colunasPgtoBoleto = new List<FormataColunaDataGrid>();
            al_colunasPgtoBoleto.Clear();
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPgtoBoleto.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Forma Pagto";
            formataColunaDataGridPesquisa.TamanhoColuna = "150";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPgtoBoleto.Add(formataColunaDataGridPesquisa);
            
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Valor";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPgtoBoleto.Add(formataColunaDataGridPesquisa);

            UteisForms.formataGrade1(gridFormaPagamento, al_colunasPgtoBoleto);
        }

        /// <summary>
        /// Both date boxes start at the server's date, so the first list shows that day's
        /// pre-sales. The search defaults to the client name column.
        /// </summary>
        private void FrmPreVendaPesquisa_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UteisForms.DataServidor().ToString();
            lblCampoPesquisa.Text = "Nome";
            // The trailing space is harmless because the value is concatenated into the WHERE and
            // ORDER BY text.
            lblCampoTabela.Text = "O.nome_cliente ";
            // Data must be bound before formataPreVenda runs, since the column descriptions apply
            // to the grid's existing columns.
            CarregaPreVenda();
            formataPreVenda();
        }

        /// <summary>
        /// Each status radio reloads immediately with its own filter.
        /// </summary>
        private void txtTodos_Click(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        private void txtFechados_Click(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        private void txtAbertos_Click(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        /// <summary>
        /// Reloads on every keystroke, so the list narrows as the user types.
        /// </summary>
        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        /// <summary>
        /// Date edits take effect only on Return in the final date box, or on the next reload from
        /// another control.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CarregaPreVenda();
            }
        }

        /// <summary>
        /// Picking a pre-sale: the id in cell 0 is left in the static PreVendaDAO.IdPreVenda and
        /// the form closes, so whoever opened the form can read the choice there. The RowCount
        /// guard avoids reading a row from an empty grid.
        /// </summary>
        private void gridPreVenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
            {
                PreVendaDAO.IdPreVenda = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                this.Close();
            }
        }

        /// <summary>
        /// Colours rows to match the three legend labels under the grids. Closed with a note id
        /// other than 0 is black (note issued), closed with note id 0 is blue (pending note), and
        /// any other status gets a light yellow background with red text (open). Every row is
        /// recoloured each time any row is about to paint.
        /// </summary>
        private void gridPreVenda_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow row in gridPreVenda.Rows)
            {
                object txtStatus = row.Cells["status_pre_venda"].Value;
                object txtIdNota = row.Cells["nf_saida_id"].Value;

                // Values are compared through ToString, so a status of F and a note id of 0 are
                // matched as text.
                if (txtStatus.ToString() == "F")
                {
                    if (txtIdNota.ToString() != "0")
                    {
                        row.DefaultCellStyle.ForeColor = Color.Black;
                    }
                    else
                    {
                        row.DefaultCellStyle.ForeColor = Color.Blue;
                    }
                }
                else
                {
                    // The background is set only in this branch; the two closed cases change just
                    // the text colour.
                    row.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                    row.DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control. Return moves focus to
        /// the next control in tab order, or the previous one with Shift, and Escape closes without
        /// selecting anything.
        /// </summary>
        private void FrmPreVendaPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Leaving the search box jumps to the initial date, and leaving that jumps to the final
        /// date, where Return reloads the list.
        /// </summary>
        private void txtConsulta_Leave(object sender, EventArgs e)
        {
            txtDataInicial.Focus();
        }

        private void txtDataInicial_Leave(object sender, EventArgs e)
        {
            txtDataFinal.Focus();
        }

        /// <summary>
        /// Keyboard version of the double-click pick: Return on the grid stores the current row's
        /// id and closes the form.
        /// </summary>
        private void gridPreVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (gridPreVenda.RowCount > 0)
                {
                    PreVendaDAO.IdPreVenda = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Loads the clicked pre-sale's items and payments using the id in cell 0. The items grid
        /// is unbound first so the old rows disappear before the new query runs.
        /// </summary>
        private void gridPreVenda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
            {
                int idOrcamento = 0;

                gridItensNF.DataSource = null;
                idOrcamento = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());
             
                CarregaItens2(idOrcamento);
                CarregaFormaPagamento(idOrcamento);

            }
        }

        /// <summary>
        /// The parameter receives the pre-sale id from cell 0 of the main grid, and the query
        /// filters payments by pre_venda_id. The form grid is rebound, and then its columns are
        /// described again because rebinding recreates them.
        /// </summary>
        private void CarregaFormaPagamento(int IdNfSaida)
        {
            string SELECT = "";
            SELECT = @"SELECT I.pre_venda_pagamentos_id , F.nome_forma_pagamento , i.valor " +
                " FROM pre_venda_pagamentos I (NOLOCK) " +
                " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = I.forma_pagamento_id) " +
                " WHERE I.pre_venda_id = " + IdNfSaida.ToString();

            gridFormaPagamento.DataSource = UteisForms.getDataTable(SELECT);
            formataFormaPagamento();
        }

        /// <summary>
        /// Loads the products of one pre-sale, with the product EAN and name joined from produto.
        /// The nine selected columns are the nine described in formataItens2, in that order.
        /// </summary>
        private void CarregaItens2(int IdNfSaida)
        {
            string SELECT = "";
            SELECT = @"SELECT i.pre_venda_id , P.ean_principal , P.nome_produto ,  I.quantidade , " +
                " I.preco_vendido , I.total_item , " +
                " I.descontos ,  I.acrescimos , " +
                " ((I.total_item - I.descontos) - I.acrescimos) as total " +
                " FROM pre_venda_item I (NOLOCK) " +
                " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                " WHERE I.pre_venda_id = " + IdNfSaida.ToString();
            
            // Unlike CarregaPreVenda, there is no try here, so a query error propagates to the
            // calling event handler.
            gridItensNF.DataSource = UteisForms.getDataTable(SELECT);

            formataItens2();
        }

        /// <summary>
        /// Column descriptions for the items grid: the pre-sale id is hidden, and the money columns
        /// use N2 and share the same alignment flag.
        /// </summary>
        private void formataItens2()
        {
            FormataColunaDataGrid alinharColuna = null;

            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
            al_colunas.Clear();
            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Id";
            alinharColuna.TamanhoColuna = "80";
            alinharColuna.FormatoColuna = "";
            alinharColuna.InvisivelColuna = "x";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "EAN";
            alinharColuna.TamanhoColuna = "110";
            alinharColuna.FormatoColuna = "";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Descrição";
            alinharColuna.TamanhoColuna = "300";
            alinharColuna.FormatoColuna = "";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Quantidade";
            alinharColuna.TamanhoColuna = "70";
            alinharColuna.FormatoColuna = "";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "x";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Preço";
            alinharColuna.TamanhoColuna = "80";
            alinharColuna.FormatoColuna = "N2";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "x";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "SubTotal";
            alinharColuna.TamanhoColuna = "100";
            alinharColuna.FormatoColuna = "N2";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "x";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Desc.";
            alinharColuna.TamanhoColuna = "80";
            alinharColuna.FormatoColuna = "N2";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "x";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Acresc.";
            alinharColuna.TamanhoColuna = "80";
            alinharColuna.FormatoColuna = "N2";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "x";
            al_colunas.Add(alinharColuna);

            alinharColuna = new FormataColunaDataGrid();
            alinharColuna.NomeColuna = "Total";
            alinharColuna.TamanhoColuna = "100";
            alinharColuna.FormatoColuna = "N2";
            alinharColuna.InvisivelColuna = "";
            alinharColuna.TravarColuna = "x";
            alinharColuna.AlinharColuna = "x";
            al_colunas.Add(alinharColuna);

            UteisForms.formataGrade1(gridItensNF, al_colunas);
        }

        /// <summary>
        /// Exports the current row's pre-sale; with an empty grid the button does nothing.
        /// </summary>
        private void btnExportarTxt_Click(object sender, EventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
                ExportarTxt(Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString()));

        }

        /// <summary>
        /// Writes one line per item of the pre-sale to a text file in the folder set by
        /// ConfiguracaoSistema.caminho_txt_pre_venda. The file is named pv- followed by the id, so
        /// id 57 gives pv-57.txt in that folder. The items are read through PreVendaItemDAO on a
        /// fresh connection.
        /// </summary>
        public void ExportarTxt(int _IdPreVenda)
        {
            //pega caminho default do txt
            string caminho = ConfiguracaoSistema.caminho_txt_pre_venda;
            // pega nome do arquivo
            string _NomeArquivoOrcamento = "pv-" + _IdPreVenda.ToString();

            // exporta txt
            string CaminhoxArquivo = caminho + "\\" + _NomeArquivoOrcamento + ".txt";
            // Any failure while creating the file, opening the connection or reading the items
            // ends up in the single catch below, which shows the error.
            try
            {

                // Create the file.
                using (FileStream fs = File.Create(CaminhoxArquivo))
                {
                    // File.Create replaces an existing file of the same name, so exporting the
                    // same pre-sale again overwrites the earlier export.
                    using (StreamWriter fileWriter = new StreamWriter(fs))
                    {

                        ConexaoSql c = new ConexaoSql();

                        using (SqlConnection conn = c.Open())
                        {
                            PreVendaItemDAO preVendaItemDAO = new PreVendaItemDAO(conn);
                            // A pre-sale with no items still produces an empty file and the
                            // success message.
                            foreach (PreVendaItem preVendaItem in preVendaItemDAO.TodosRegistros(_IdPreVenda))
                            {
                                // Each line holds EAN;quantity;discounts;additions;price followed
                                // by two empty fields. For example, an item with EAN 789, quantity
                                // 2, discount 0, addition 0 and price 10 is written as
                                // 789;2;0;0;10;; with the values in their default string form.
                                fileWriter.WriteLine(preVendaItem.Ean + ";" + preVendaItem.quantidade + ";" +
                                    preVendaItem.descontos + ";" + preVendaItem.acrescimos + ";" + preVendaItem.preco_vendido + ";;");
                            }
                            c.Close();
                        }

                        fileWriter.Close();
                        fileWriter.Dispose();
                    }

                    // Reached only when the whole loop finished without an exception.
                    MessageBox.Show("Arquivo exportado com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro: " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Same loading as CellClick, so moving the selection with the keyboard also refreshes the
        /// item and payment grids.
        /// </summary>
        private void gridPreVenda_SelectionChanged(object sender, EventArgs e)
        {
            if (gridPreVenda.RowCount > 0)
            {
                int idOrcamento = 0;

                gridItensNF.DataSource = null;
                idOrcamento = Convert.ToInt32(gridPreVenda.CurrentRow.Cells[0].Value.ToString());

                CarregaItens2(idOrcamento);
                CarregaFormaPagamento(idOrcamento);

            }
        }

        /// <summary>
        /// Opens the print form for the current pre-sale. With no rows the id stays empty and a
        /// message asks the user to select one.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            string IdNfSaida = "";
            if (gridPreVenda.RowCount > 0)
            {
                gridItensNF.DataSource = null;
                IdNfSaida = gridPreVenda.CurrentRow.Cells[0].Value.ToString();
            }

            if (IdNfSaida != "")
            {
                int id = Convert.ToInt32(IdNfSaida);
                string tipo = "";
                // The print form always receives type P here, whatever the row's own type column
                // shows.
                tipo = "P";
                FrmImpressaoOrcamentoPreVenda imp = new FrmImpressaoOrcamentoPreVenda(id,tipo);
                imp.ShowDialog();

            }
            else
            {
                MessageBox.Show("Selecione uma Pré-Venda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the duplicate print form for the current row's pre-sale. It is blocked when cell
        /// 10 of the row holds 0; with an empty grid both values stay empty and nothing happens.
        /// </summary>
        private void btnImprimirDuplicata_Click(object sender, EventArgs e)
        {
            string IdNfSaida = "";
            string idNotaFiscal = "";

            if (gridPreVenda.RowCount > 0)
            {
                gridItensNF.DataSource = null;
                IdNfSaida = gridPreVenda.CurrentRow.Cells[0].Value.ToString();
                idNotaFiscal = gridPreVenda.CurrentRow.Cells[10].Value.ToString();
            }
            //se a nota fiscal da pré venda for 0 , nao deixo imprimir.
            if (idNotaFiscal == "0")
            {
                MessageBox.Show("Não é possivel Imprimir Duplicatas de Pré-Venda pendente de Emissão de Nota !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (IdNfSaida != "")
            {
                FrmImpressaoDuplicata imp = new FrmImpressaoDuplicata(Convert.ToInt32(IdNfSaida));
                imp.ShowDialog();

            }
        }

        /// <summary>
        /// Clicking a header makes that column the search target. The column's Name (the data
        /// column name) is stored in the hidden label and used in the WHERE clause, and its header
        /// text is shown as the field label. The list is not reloaded until the search text changes
        /// or another filter runs.
        /// </summary>
        private void gridPreVenda_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string _nome = gridPreVenda.Columns[e.ColumnIndex].Name;
            string _header = gridPreVenda.Columns[e.ColumnIndex].HeaderText;
            lblCampoTabela.Text = _nome;
            lblCampoPesquisa.Text = _header;
        }
    }
}
