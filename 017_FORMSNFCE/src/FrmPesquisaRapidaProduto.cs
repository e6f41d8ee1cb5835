/*
 * Runs a new query on every change of the search text once it has at least two trimmed characters,
 * and rebinds the grid to the result. Enter copies the first cell of the current row, the product
 * code, into the static FrmCaixa.CodigoProduto and closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;

namespace FORMSNFCE
{
    /// <summary>
    /// F7: product search by name or barcode as the operator types; Enter hands the chosen product's code to the till
    /// (FrmCaixa.CodigoProduto), Esc leaves it null.
    /// </summary>
    public class FrmPesquisaRapidaProduto : Form
    {
        private TextBox txtPesquisa = new TextBox { Dock = DockStyle.Top, Font = new Font("Arial", 14F) };
        private DataGridView grade = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false };

        public FrmPesquisaRapidaProduto()
        {
            Text = "Pesquisa de Produto"; StartPosition = FormStartPosition.CenterScreen; Size = new Size(720, 480); KeyPreview = true;
            // Cleared on opening so that closing with Esc, or with no row chosen, leaves the till
            // with null.
            FrmCaixa.CodigoProduto = null;
            Controls.Add(grade); Controls.Add(txtPesquisa);
            // Fewer than two characters leaves the previous results on screen. Each qualifying
            // keystroke opens its own connection and query.
            txtPesquisa.TextChanged += (s, e) => { if (txtPesquisa.Text.Trim().Length >= 2) Pesquisar(txtPesquisa.Text.Trim()); };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Down && txtPesquisa.Focused && grade.Rows.Count > 0) { grade.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Enter && grade.CurrentRow != null)
                {
                    e.SuppressKeyPress = true;
                    // Cell 0 is the Codigo column, holding produto_id.
                    FrmCaixa.CodigoProduto = Convert.ToString(grade.CurrentRow.Cells[0].Value);
                    Close();
                }
            };
        }

        private void Pesquisar(string texto)
        {
            DataTable tabela = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = new SqlCommand("SELECT TOP 200 p.produto_id AS Codigo, p.nome_produto AS Produto, p.ean_principal AS EAN, c.preco_venda AS Preco " +
                "FROM produto p LEFT JOIN produto_custo c ON c.produto_id = p.produto_id " +
                "WHERE (p.inativo IS NULL OR p.inativo <> 'S') AND (p.nome_produto LIKE @nome OR p.ean_principal = @ean) ORDER BY p.nome_produto", conn))
            {
                // The name matches anywhere: "arroz" becomes "%arroz%". The barcode must equal the
                // whole text.
                cmd.Parameters.AddWithValue("@nome", "%" + texto + "%");
                cmd.Parameters.AddWithValue("@ean", texto);
                new SqlDataAdapter(cmd).Fill(tabela);
            }
            // Each search replaces the grid's data source with a fresh table.
            grade.DataSource = tabela;
        }
    }
}
