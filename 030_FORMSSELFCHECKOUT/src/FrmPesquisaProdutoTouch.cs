using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// Product search for items without a barcode: the customer types part of the name, touches a row and the
    /// product id is left in CodigoProdutoSelecionado (empty when nothing was chosen) for buscaProduto(..., "C").
    /// </summary>
    public class FrmPesquisaProdutoTouch : Form
    {
        public static string CodigoProdutoSelecionado { get; set; } = "";

        private TextBox txtPesquisa = new TextBox { Dock = DockStyle.Top, Font = new Font("Segoe UI", 20F) };
        private DataGridView dgv = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public FrmPesquisaProdutoTouch()
        {
            CodigoProdutoSelecionado = "";
            Text = "Pesquisar Produto"; StartPosition = FormStartPosition.CenterScreen; KeyPreview = true; Size = new Size(900, 600);
            dgv.DefaultCellStyle.Font = new Font("Segoe UI", 16F); dgv.RowTemplate.Height = 48;
            Button voltar = new Button { Text = "Voltar", Dock = DockStyle.Bottom, Height = 60, Font = new Font("Segoe UI", 14F, FontStyle.Bold) };
            voltar.Click += (s, e) => Close();
            Controls.Add(dgv); Controls.Add(txtPesquisa); Controls.Add(voltar);
            txtPesquisa.TextChanged += (s, e) => Pesquisar();
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0) Selecionar(e.RowIndex); };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter && dgv.CurrentRow != null) { e.SuppressKeyPress = true; Selecionar(dgv.CurrentRow.Index); }
                else if (e.KeyCode == Keys.Down && dgv.Rows.Count > 0) { e.Handled = true; dgv.Focus(); }
            };
            Shown += (s, e) => txtPesquisa.Focus();
        }

        private void Pesquisar()
        {
            if (txtPesquisa.Text.Trim().Length < 2) { dgv.DataSource = null; return; }
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlCommand cmd = new SqlCommand("SELECT TOP 50 produto_id AS Codigo, nome_produto AS Produto, ean_principal AS EAN FROM produto (NOLOCK) " +
                    "WHERE (inativo IS NULL OR inativo = 'N') AND nome_produto LIKE @nome ORDER BY nome_produto", conn))
                {
                    cmd.Parameters.AddWithValue("@nome", "%" + txtPesquisa.Text.Trim() + "%");
                    DataTable dt = new DataTable();
                    new SqlDataAdapter(cmd).Fill(dt);
                    dgv.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(Application.StartupPath + "\\log_dia\\LogSelfCheckout.txt", "[FrmPesquisaProdutoTouch] - Pesquisar - " + ex.Message);
            }
        }

        private void Selecionar(int linha)
        {
            CodigoProdutoSelecionado = Convert.ToString(dgv.Rows[linha].Cells[0].Value);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
