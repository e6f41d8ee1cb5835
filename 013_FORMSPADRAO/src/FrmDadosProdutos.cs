/*
 * Shows every field of one product as name and value rows in a read-only two-column grid. The
 * constructor builds the grid and wires Load and the Escape key; Load opens a connection, finds
 * the product by produto_id for the current company (UteisEmpresa.IdEmpresa) and adds one row per
 * property through reflection. Failures go to the error log and to a message box.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using UTEIS;

namespace FORMSPADRAO
{
    /// <summary>
    /// Dados do produto escolhido na pesquisa (barra de espaço na grade): cada campo do cadastro
    /// do produto na empresa atual, somente leitura. Esc fecha.
    /// </summary>
    public class FrmDadosProdutos : Form
    {
        private readonly DataGridView dgvDados = new DataGridView();
        private readonly int IdProduto;

        public FrmDadosProdutos(int IdProduto)
        {
            this.IdProduto = IdProduto;
            Text = "Dados do Produto";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 500);
            // Lets the form's KeyDown see Escape even while the grid has the focus.
            KeyPreview = true;
            dgvDados.Dock = DockStyle.Fill;
            dgvDados.ReadOnly = true;
            dgvDados.AllowUserToAddRows = false;
            dgvDados.RowHeadersVisible = false;
            dgvDados.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDados.Columns.Add("Campo", "Campo");
            dgvDados.Columns.Add("Valor", "Valor");
            Controls.Add(dgvDados);
            Load += FrmDadosProdutos_Load;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void FrmDadosProdutos_Load(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    POJOS.Produto produto = new ProdutoDAO(conn).LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa);
                    // When no product matches, the caption keeps its default and the grid stays
                    // empty but open.
                    if (produto == null)
                    {
                        MessageBox.Show("Produto não encontrado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    Text = "Dados do Produto " + IdProduto;
                    // Indexed properties are skipped because GetValue with no index arguments
                    // cannot read them; Convert.ToString turns a null value into an empty cell.
                    foreach (var p in produto.GetType().GetProperties())
                        if (p.GetIndexParameters().Length == 0)
                            dgvDados.Rows.Add(p.Name, Convert.ToString(p.GetValue(produto, null)));
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmDadosProdutos", "Load", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
