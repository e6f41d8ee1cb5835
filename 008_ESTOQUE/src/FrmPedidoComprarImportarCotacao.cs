/*
 * Dialog that lists one supplier's quotations in a date range, shows the priced items of the
 * chosen quotation, and lets the user confirm an import. The constructor keeps the supplier id and
 * fills both date boxes. pesquisa then loads the upper grid, and formataNfe sets up its columns.
 * Double-clicking a quotation row passes its id to CarregaItens, which fills the lower grid and
 * formats it through formataItens. Importar only sets the public importou flag and closes the
 * form. Nothing is written to the database here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmPedidoComprarImportarCotacao : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both format methods share this builder and al_colunas. Each method clears them before
        /// adding its own entries.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        FormataColunaDataGrid formataColunaDataGridPesquisa;
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();

        public static string Tipo = "";

        /// <summary>
        /// Set once in the constructor. It is parsed again on every search.
        /// </summary>
        readonly string _IdFornecedor = "";

        /// <summary>
        /// Stays false unless the Importar button is clicked.
        /// </summary>
        public bool importou = false;

        BLL.NfSaidaBll bll = new BLL.NfSaidaBll();

        public FrmPedidoComprarImportarCotacao(string IdFornecedor, string NomeFornecedor)
        {
            InitializeComponent();
            // Starts each dialog as not imported, so closing it any other way leaves the flag
            // false.
            importou = false;
            _IdFornecedor = IdFornecedor;

            ctl_pessoa_id.Text = IdFornecedor;
            txtPessoa.Text = NomeFornecedor;

            // Both dates start as the server date, so the first search covers a single day.
            txtDataInicial.Text = UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UteisForms.DataServidor().ToString();

        }

        

        void pesquisa()
        {
            long idFornecedor;
            // If the id is empty or not numeric, TryParse leaves 0, and the query then filters on
            // fornecedor_id = 0.
            long.TryParse(_IdFornecedor, out idFornecedor);

            string myQuery = "";
            // Both typed dates are compared against the date-only value of data_cadastro with
            // BETWEEN, so both end days are included. Single quotes are doubled before the text is
            // embedded. SQL Server turns the masked text into a date under its own date-format
            // settings. formataNfe defines five entries, one for each of the five selected
            // columns, in the same order.
            myQuery = "select a.cotacao_id, cast(a.data_cadastro as date) as data, b.fornecedor_id, p.nome_pessoa, p.razao_social from cotacao a (nolock) " +
                " INNER JOIN cotacao_fornecedor b(nolock) on a.cotacao_id = b.cotacao_id " +
                " INNER JOIN pessoa p(nolock)  on p.pessoa_id = b.fornecedor_id  " +
                "  WHERE a.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND " +
                " b.fornecedor_id = " + idFornecedor.ToString() + "  " +
                "  AND   cast(a.data_cadastro as date)   BETWEEN '" + txtDataInicial.Text.Replace("'", "''") + "' " +
                "  AND '" + txtDataFinal.Text.Replace("'", "''") + "' " +
                "  ";

            string tipoAberturaPesquisa = "";           
            tipoAberturaPesquisa = "a.data_cadastro ";

            // The results come back oldest first, because no direction is given and SQL defaults
            // to ascending.
            myQuery = myQuery + "   ORDER BY " + tipoAberturaPesquisa;

            try
            {
                // The old binding is cleared first so the grid is rebuilt from the new table
                // before formatting.
                this.gridItensPedido.DataSource = null;
                this.gridItensPedido.DataSource = UteisForms.getDataTable(myQuery);
                formataNfe();
            }

            catch (Exception ex)
            {
                // A failed query or formatting step is only reported. The grid may stay empty
                // because it was already cleared.
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        //Método para formatar a grade -------------------------------
        private void formataNfe()
        {

            // The lists must be reset here. Otherwise the item columns from formataItens would
            // pile up in front of these.
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            al_colunas.Clear();
            al_colunasPesquisa.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdCotação";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            // In every entry built here, the flag fields hold either "x" or an empty string.
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodF";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razao Social";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
          
            // Applies the five entries to the quotation grid only.
            UteisForms.formataGrade1(gridItensPedido, al_colunas);
        }

        private void CarregaItens(string cotacao_id)
        {
            long idCotacao;
            // An id that cannot be parsed becomes 0, which the query then searches for.
            long.TryParse(cotacao_id, out idCotacao);

            string myQuery = "";
            // Only products with a cost above zero are listed. Items with a zero or negative price
            // never reach the lower grid.
            myQuery = "select a.produto_id, p.nome_produto, a.preco_custo from cotacao_fornecedor_produto a (nolock) " +
                " INNER JOIN produto p(nolock) on(a.produto_id = p.produto_id) " +
                " inner join cotacao_fornecedor b(nolock) on(a.cotacao_fornecedor_id = b.cotacao_id) " +                
                "  WHERE a.preco_custo > 0 and b.cotacao_id = " + idCotacao.ToString();

            try
            {
                this.gridItens.DataSource = null;
                // The same clear-then-bind order is used as in pesquisa, so the columns follow the
                // new result.
                this.gridItens.DataSource = UteisForms.getDataTable(myQuery);
                formataItens();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        //Método para formatar a grade -------------------------------
        private void formataItens()
        {

            // Removes the quotation-grid entries left by formataNfe before the three item columns
            // are added.
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            al_colunas.Clear();
            al_colunasPesquisa.Clear();


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdProduto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descricao";
            formataColunaDataGrid.TamanhoColuna = "350";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "200";
            // N2 shows two decimal places, for example 12.5 as "12.50", using the current
            // culture's separator.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            // The price column is the only one here with its alignment flag set.
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);
            
            UteisForms.formataGrade1(gridItens, al_colunas);
        }

        //------------------------------------------------------------

        private void FrmPedidoComprarImportarCotacao_Load(object sender, EventArgs e)
        {
            // Replaces the server date from the constructor with the local machine's date. The
            // search then runs at once for today.
            txtDataInicial.Text = DateTime.Now.Date.ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();

            pesquisa();
        }

        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the final date runs the search again with the current range.
            if (e.KeyCode == Keys.Return)
            {
                pesquisa();
            }

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmPedidoComprarImportarCotacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves to the next control, and Shift+Enter reverses the direction.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void gridItensNota_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gridItensPedido_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Cell 0 is cotacao_id, the first column of pesquisa's query. A missing current
                // row or a null value throws, and the catch below reports it.
                string idCotacao = this.gridItensPedido.CurrentRow.Cells[0].Value.ToString();
                this.CarregaItens(idCotacao);
               
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtDataInicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the initial date only moves focus to the final date. The search itself
                // runs from there.
                txtDataFinal.Focus();
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            // The flag is set before closing, so it can be read once the form is closed.
            importou = true;
            Close();
        }
    }
}
