/*
 * Shows the note items whose ids arrive as comma-separated text, lets the user tick rows with the
 * space bar, narrow the grid and confirm, and then leaves the ids of the remaining rows in the
 * static Lista. Load runs CarregaDados, which picks the entry ("E") or exit ("S") item query,
 * binds the result and lays out the columns. The count and total are recomputed from the grid's
 * current rows each time, so they stay right after filtering. Confirmar starts disabled and is
 * enabled only by the filter button.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmDevolucaoNotaParcial : Form
    {
        /// <summary>
        /// Raw id text from the caller; ListaIds cleans it before it goes into the SQL.
        /// </summary>
        private readonly string _Resultado;
        /// <summary>
        /// "E" selects the entry-item query and id column and "S" the exit-item ones; any other
        /// value leaves the query text empty.
        /// </summary>
        private readonly string _TipoNota;
        /// <summary>
        /// Static, so it outlives the closed form. It is replaced only when the user answers Yes,
        /// so closing with Sair leaves whatever an earlier confirm stored.
        /// </summary>
        public static  ArrayList Lista;
        private FormataColunaDataGrid formataColunaDataGrid;

        private readonly System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> al_colunasNfEntradaItens = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

        public FrmDevolucaoNotaParcial(string Resultado, string TipoNota)
        {
            InitializeComponent();
            _Resultado = Resultado;
            _TipoNota = TipoNota;
        }

        /// <summary>
        /// Seven entries in grid column order: the designer's checkbox column first, then the six
        /// query columns. Clearing first keeps a reload from doubling the list. Only Id carries "x"
        /// in InvisivelColuna, and every column after the checkbox carries "x" in TravarColuna.
        /// </summary>
        private void formataNfEntradaItens()
        {

            al_colunasNfEntradaItens.Clear();
           
           

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N3";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfEntradaItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridItensNota, al_colunasNfEntradaItens);
        }

        private void FrmDevolucaoNotaParcial_Load(object sender, EventArgs e)
        {
            CarregaDados();
            // Focus goes to the grid so the space bar can toggle rows straight away.
            gridItensNota.Focus();
        }

        /// <summary>
        /// Keeps only the pieces that parse as a long after trimming spaces and single quotes, and
        /// joins them again with commas. For example, "'12', 7 ,abc" gives 12 and 7, drops abc, and
        /// returns "12,7". Null input yields an empty string.
        /// </summary>
        private static string ListaIds(string valores)
        {
            var ids = new System.Collections.Generic.List<string>();
            foreach (var parte in (valores ?? "").Split(','))
            {
                long id;
                if (long.TryParse(parte.Trim().Trim('\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }

            return string.Join(",", ids);
        }

        private void CarregaDados()
        {
            var Sql = "";
            var ids = ListaIds(_Resultado);

            // Both queries return the same shape in the same order, so one column layout and the
            // valor_total sum serve both note types. Only the id column name differs, and it is
            // read back by name on confirm.
            if (_TipoNota == "E")
            {
                Sql =
                    "SELECT i.nf_entrada_itens_id , P.produto_id , P.nome_produto , " +
                    " I.quantidade_unitaria , " +
                    " I.preco_custo_fornecedor , I.valor_total " +
                    " FROM nf_entrada_itens I (NOLOCK) INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                    " WHERE nf_entrada_itens_id IN(" + ids + ")";
            }

            if (_TipoNota == "S")
            {
                Sql =
                    "SELECT i.nf_saida_itens_id , P.produto_id , P.nome_produto , " +
                    " I.quantidade , " +
                    " I.preco_venda , I.valor_total " +
                    " FROM nf_saida_itens I (NOLOCK) INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                    " WHERE nf_saida_itens_id IN(" + ids + ")";
            }
            

            gridItensNota.DataSource = UteisForms.getDataTable(Sql);
            // The layout is applied after binding because the grid only creates its data columns
            // once DataSource is set.
            formataNfEntradaItens();
            TotalItens();
            // The pattern gives grouping, at least one integer digit and two decimals, with
            // separators from the current culture. Under Brazilian Portuguese, 1234.5 shows as
            // 1.234,50.
            lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");
        }

        private void TotalItens()
        {
            // AllowUserToAddRows is off, so RowCount counts data rows only.
            lblQuatidade.Text = gridItensNota.RowCount.ToString();
        }

        /// <summary>
        /// Sums valor_total over whatever rows are in the grid at the moment. Rows of 10.50 and
        /// 4.25 give 14.75.
        /// </summary>
        private decimal TotalNf()
        {
            decimal valorTotal;
            valorTotal = 0;

            foreach (DataGridViewRow row in gridItensNota.Rows)
            {
                object valor = row.Cells["valor_total"].Value;
                valorTotal = valorTotal + Convert.ToDecimal(valor);
            }

            return valorTotal;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
            // The count and total are recomputed after the grid is filtered, and Confirmar becomes
            // usable only from here.
            UteisForms.FiltarSelecionadosGrade(gridItensNota);
            TotalItens();
            lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");
            btnBaixarTitulos.Enabled = true;
        }

        private void btnBaixarTitulos_Click(object sender, EventArgs e)
        {
            // The count in the question is the text that TotalItens last wrote.
            if (MessageBox.Show("Deseja gerar nota de devolução com " + lblQuatidade.Text + " itens? ",
                "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // A fresh list on each confirm, filled from every row still in the grid regardless
                // of its checkbox. The id column is chosen by note type.
                Lista = new ArrayList();
                foreach (DataGridViewRow row in gridItensNota.Rows)
                {
                    if (_TipoNota == "E")
                    {
                        var valor_baixar = row.Cells["nf_entrada_itens_id"].Value;
                        Lista.Add(valor_baixar.ToString());
                    }
                    
                    if (_TipoNota == "S")
                    {
                        var valor_baixar = row.Cells["nf_saida_itens_id"].Value;
                        Lista.Add(valor_baixar.ToString());
                    }

                    
                    
                }
                // Closes only after Lista is filled; answering No keeps the form open and leaves
                // Lista untouched.
                Close();
            }
        }

        private void gridItensNota_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys return without setting Handled, so the grid keeps its default handling
            // for them.
            if (e.KeyCode != Keys.Space)
                return;

            // Column 0 is the designer's checkbox column. A null or false value becomes true, and
            // a true value becomes false.
            if (gridItensNota.CurrentRow.Cells[0].Value == null ||
                (bool)gridItensNota.CurrentRow.Cells[0].Value == false)
            {
                gridItensNota.CurrentRow.Cells[0].Value = true;
            }
            else
            {
                if ((bool)gridItensNota.CurrentRow.Cells[0].Value)
                {
                    gridItensNota.CurrentRow.Cells[0].Value = false;
                }
            }
        }
    }
}
