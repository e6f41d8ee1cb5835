/*
 * Shows a product's size/colour variants in a grid and turns the quantities typed into movement
 * entries. The constructor loads the variants from the database and adds one row per variant in
 * the same order, so row r always matches itens[r]. Size and colour are read-only and only the
 * quantity cell is edited. Confirmar, reached by the button or by Enter outside cell editing,
 * collects the positive quantities and their total, then closes the form for the caller to read
 * lista and ctl_quantidade.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;

namespace FORMSPADRAO
{
    /// <summary>
    /// Size/colour grid of a product (Tipo: E entry note, S/V sale, R stock recount): the user types the quantity of
    /// each size/colour; Enter (or Confirmar) returns them in lista (one GradeMovimento per row with a quantity) and
    /// their sum in ctl_quantidade. Esc leaves lista empty.
    /// </summary>
    public class FrmProdutoGrade : Form
    {
        public List<GradeMovimento> lista = new List<GradeMovimento>();
        /// <summary>
        /// Hidden; callers read its Text after the form closes, and it stays empty if the form was
        /// closed without confirming.
        /// </summary>
        public TextBox ctl_quantidade = new TextBox { Visible = false };
        private DataGridView grade = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Row order of the grid follows this list, and Confirmar uses the row index to find the
        /// variant.
        /// </summary>
        private List<ProdutoGrade> itens;

        public FrmProdutoGrade(string codProduto, string tipo)
        {
            Text = "Grade do Produto"; StartPosition = FormStartPosition.CenterScreen; Size = new Size(520, 380);
            Button confirmar = new Button { Text = "Confirmar", Dock = DockStyle.Bottom };
            confirmar.Click += (s, e) => Confirmar();
            Controls.Add(grade); Controls.Add(confirmar); Controls.Add(ctl_quantidade);
            // Convert.ToInt32 throws FormatException for a non-numeric codProduto, so the form
            // then fails to build; the connection is disposed once the list is filled.
            using (SqlConnection conn = new ConexaoSql().Open())
                itens = new List<ProdutoGrade>(new ProdutoGradeDAO(conn).ListaTodosRegistros(" WHERE pg.produto_id = " + Convert.ToInt32(codProduto).ToString()));
            grade.Columns.Add("tamanho", "Tamanho"); grade.Columns.Add("cor", "Cor"); grade.Columns.Add("qtde", "Quantidade");
            grade.Columns[0].ReadOnly = true; grade.Columns[1].ReadOnly = true;
            foreach (ProdutoGrade g in itens) grade.Rows.Add(g.Tamanho, g.NomeCor, "");
            // Skipped for a product without variants, where Rows[0] would throw.
            if (itens.Count > 0) grade.CurrentCell = grade.Rows[0].Cells[2];
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape) { Close(); return true; }
            // Enter while a cell is being edited is passed on so the grid commits the edit; only a
            // second Enter confirms.
            if (keyData == Keys.Enter && !grade.IsCurrentCellInEditMode) { Confirmar(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Confirmar()
        {
            // Commits the value still being typed, otherwise the last cell's quantity would be
            // lost.
            grade.EndEdit();
            // Cleared first, so confirming twice replaces the entries instead of appending.
            lista.Clear();
            int total = 0;
            for (int r = 0; r < itens.Count; r++)
            {
                int q;
                // An empty cell gives an empty string, which fails TryParse; "abc", "0" and "-2"
                // are skipped too, while "3" is kept.
                if (!int.TryParse(Convert.ToString(grade.Rows[r].Cells[2].Value), out q) || q <= 0) continue;
                lista.Add(new GradeMovimento { produto_grade_id = itens[r].IdProdutoGrade, quantidade = q });
                total += q;
            }
            // For quantities 2 and 3 in two rows, Text becomes "5"; with no valid quantity it
            // becomes "0".
            ctl_quantidade.Text = total.ToString();
            Close();
        }
    }
}
