using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;

namespace FORMSNFCE
{
    /// <summary>
    /// Size/colour grid of a product sold at the till: the operator types the quantity of each size/colour; Enter returns
    /// them in lista (one GradeMovimento per row with quantity) and their sum in ctl_quantidade. Esc leaves lista null.
    /// </summary>
    public class FrmProdutoGrade : Form
    {
        public List<GradeMovimento> lista;
        public TextBox ctl_quantidade = new TextBox { Visible = false };
        private DataGridView grade = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private List<ProdutoGrade> itens;

        public FrmProdutoGrade(string IdProduto, string Venda)
        {
            Text = "Grade do Produto"; StartPosition = FormStartPosition.CenterScreen; Size = new Size(520, 380); KeyPreview = true;
            Controls.Add(grade); Controls.Add(ctl_quantidade);
            using (SqlConnection conn = new ConexaoSql().Open())
                itens = new List<ProdutoGrade>(new ProdutoGradeDAO(conn).ListaTodosRegistros(" WHERE pg.produto_id = " + Convert.ToInt32(IdProduto).ToString()));
            grade.Columns.Add("tamanho", "Tamanho"); grade.Columns.Add("cor", "Cor"); grade.Columns.Add("qtde", "Quantidade");
            grade.Columns[0].ReadOnly = true; grade.Columns[1].ReadOnly = true;
            foreach (ProdutoGrade g in itens) grade.Rows.Add(g.Tamanho, g.NomeCor, "");
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter && !grade.IsCurrentCellInEditMode)
                {
                    e.SuppressKeyPress = true;
                    lista = new List<GradeMovimento>();
                    int total = 0;
                    for (int r = 0; r < itens.Count; r++)
                    {
                        int q;
                        if (!int.TryParse(Convert.ToString(grade.Rows[r].Cells[2].Value), out q) || q <= 0) continue;
                        lista.Add(new GradeMovimento { produto_grade_id = itens[r].IdProdutoGrade, quantidade = q });
                        total += q;
                    }
                    ctl_quantidade.Text = total.ToString();
                    Close();
                }
            };
        }
    }
}
