/*
 * Lists budget (orcamento) items flagged for stock reservation and lets the user release the
 * reservation of the selected row. On load, CarregaReserva fills the grid from a joined query and
 * FormataReservaEstoque applies column settings by position. On confirmation, RemoverReserva opens
 * a connection, builds the DAO and the stock helper on it, starts one transaction, and passes it
 * to EstornaOrcamento and then EstornaReservaProduto before committing. The connection, helpers
 * and transaction sit in fields so those two methods can reach them, and they are only set up
 * inside a RemoverReserva call.
 */
using DAO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DB;

namespace ESTOQUE
{
    public partial class FrmReservaEstoqueOrcamento : Form
    {
        /// <summary>
        /// Column settings for the grid, matched by position to the query's columns and rebuilt on
        /// each format pass.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Set afresh by each RemoverReserva call; the DAO and stock helper are built on conn_TRAN,
        /// and every command they run must be given tran.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private System.Data.SqlClient.SqlConnection conn_TRAN;
        private System.Data.SqlClient.SqlTransaction tran;
        OrcamentoItemDAO rmOrcamentoItemDAO;
        UteisEstoque rmUteisEstoque;
        FormataColunaDataGrid formataColunaDataGrid;

        public FrmReservaEstoqueOrcamento()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispose releases the form and its controls, which removes it from the screen.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void btnRemoverReserva_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente remover esta reserva? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                RemoverReserva();
            }
        }

        private void RemoverReserva()
        {
            // With an empty grid nothing is read and no connection is opened.
            if (gridReservaEstoque.RowCount > 0)
            {
                try
                {
                    conexaoSQL_TRAN = new ConexaoSql();
                    // The using block disposes the connection when the removal ends, whether it
                    // commits or throws.
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmOrcamentoItemDAO = new OrcamentoItemDAO(conn_TRAN);
                        rmUteisEstoque = new UteisEstoque(conn_TRAN);

                        // Both updates below share this transaction. Commit is reached only if
                        // neither throws, and any exception goes to the catch, which shows its
                        // message.
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                        // Cell indexes follow the SELECT order: 7 is orcamento_item_id, 5 is
                        // quantidade and 3 is produto_id. For example, a row with item 42,
                        // quantity 3.00 and product 15 writes the flag for item 42 and reverses
                        // 3.00 units of product 15.
                        EstornaOrcamento(Convert.ToInt32(gridReservaEstoque.CurrentRow.Cells[7].Value.ToString()));
                        EstornaReservaProduto(Convert.ToDecimal(gridReservaEstoque.CurrentRow.Cells[5].Value.ToString()), Convert.ToInt32(gridReservaEstoque.CurrentRow.Cells[3].Value.ToString()));


                        tran.Commit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reverses the reservation by passing "-" to reservaEstoque at the stock location
        /// configured for budgets. A non-numeric location setting makes Convert.ToInt32 throw.
        /// Exceptions are rethrown, so RemoverReserva's handler reports them and Commit is skipped.
        /// </summary>
        private void EstornaReservaProduto(decimal Quantidade, int IdProduto)
        {
            try
            {
                int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                rmUteisEstoque.reservaEstoque("-", Quantidade, IdProduto, idLocalEstoque, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes "N" as the item's reservation value through the DAO inside the current
        /// transaction, the opposite of the 'S' that the listing query filters on.
        /// </summary>
        private void EstornaOrcamento(int IdOrcaqmentoItem)
        {
            rmOrcamentoItemDAO.AtualizaReserva("N",IdOrcaqmentoItem, tran);
        }

        private void FrmReservaEstoqueOrcamento_Load(object sender, EventArgs e)
        {
            CarregaReserva();
        }

        /// <summary>
        /// Because of the inner joins, an item is listed only when its client has a pessoa_contato
        /// row, and it appears once for each such row. FormataReservaEstoque and the cell indexes
        /// in RemoverReserva both depend on the order of these eight columns.
        /// </summary>
        private void CarregaReserva()
        {
            string strSQL =
            "SELECT O.orcamento_id , P.nome_pessoa , PC.telefone_residencial , prd.produto_id , PRD.nome_produto , I.quantidade ,  O.data_emissao , I.orcamento_item_id " +
            " FROM orcamento O (NOLOCK) " +
            " INNER JOIN orcamento_item I(NOLOCK) ON(I.orcamento_id = O.orcamento_id) " +
            " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = O.pessoa_id) " +
            " INNER JOIN pessoa_contato PC(NOLOCK) ON(PC.pessoa_id = P.pessoa_id) " +
            " INNER JOIN produto PRD(NOLOCK) ON(PRD.produto_id = I.produto_id) " +
            " WHERE I.reservar_estoque = 'S' ";

            gridReservaEstoque.DataSource = UteisForms.getDataTable(strSQL);

            FormataReservaEstoque();
        }

        private void FormataReservaEstoque()
        {
            // Clearing first keeps a repeated load from appending a second set of eight settings.
            // Each entry below is a new object because the list holds references.
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Orçamento Id.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cliente";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Telefone";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cód. Prod";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            // "N2" is the .NET numeric format with two decimals, so a quantity of 3 reads 3.00.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Item";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // The item id column is the only one marked in InvisivelColuna, and RemoverReserva
            // still reads it from cell 7.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridReservaEstoque, al_colunas);
        }
    }
}
