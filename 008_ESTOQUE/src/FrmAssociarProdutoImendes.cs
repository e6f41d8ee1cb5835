/*
 * Shows the candidate products found for one product and links the chosen candidate's code to that
 * product's EAN. The caller passes the candidate list, the EAN and the description to the
 * constructor, which fills the header labels and binds the list to the grid. Clicking "Vincular"
 * asks for confirmation, takes the first cell of the current grid row as the code, and saves it
 * through ProdutoDAO. It then raises a static flag on FrmAtualizaTributacaoiMendes so the calling
 * screen can see that a link was made. Escape or "Sair" disposes the form without saving anything.
 */
using BLL;
using DAO;
using DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmAssociarProdutoImendes : Form
    {
        public FrmAssociarProdutoImendes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The labels must be filled before carregaDados, because btnVincular_Click later reads the
        /// EAN back from ctl_ean.Text rather than from a field.
        /// </summary>
        public FrmAssociarProdutoImendes(ArrayList lista, string ean, string descricao)
        {
            InitializeComponent();
            ctl_descricao.Text = descricao;
            ctl_ean.Text = ean;
            carregaDados(lista);
        }

        /// <summary>
        /// KeyPreview is enabled on the form, so Escape reaches this handler even while the grid
        /// has focus.
        /// </summary>
        private void FrmAssociarProdutoImendes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Describes six grid columns in the order they are added: id, product description, EAN,
        /// NCM, CEST and group description. Each column gets a width and string flags, and
        /// UteisForms.formataGrade2 applies the list to gridResultadoItens.
        /// </summary>
        private void formataGridDadosProduto()
        {
            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> lista = new List<FormataColunaDataGrid>();

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "id";
            coluna.TamanhoColuna = "70";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "x";
            lista.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição do Produto";
            coluna.TamanhoColuna = "350";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            lista.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "EAN";
            coluna.TamanhoColuna = "120";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            lista.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "NCM";
            coluna.TamanhoColuna = "80";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            lista.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "CEST";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            lista.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição do Grupo";
            coluna.TamanhoColuna = "350";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            lista.Add(coluna);

            UteisForms.formataGrade2(gridResultadoItens, lista);
            lista.Clear();
        }

        /// <summary>
        /// The column formatting runs after DataSource is set, so the columns it formats already
        /// exist.
        /// </summary>
        private void carregaDados(ArrayList lista)
        {
            gridResultadoItens.DataSource = lista;
            formataGridDadosProduto();
        }

        /// <summary>
        /// Opens a connection only for this update and closes it at the end of the using block. Any
        /// exception is shown in a message box and is not passed on to the caller.
        /// </summary>
        private void AtualizaCodigoImendes(string ean, string CodImendes)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();

                using (SqlConnection connection = conn.Open())
                {
                    ProdutoDAO produtodao = new ProdutoDAO(connection);
                    produtodao.AtualizaCodigoImendes(ean, CodImendes);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnVincular_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a Vinculação do Produto Selecionado  ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Cells[0] is the first column, which formataGridDadosProduto labels "id".
                // CurrentRow is the row that holds the grid's current cell.
                string CodImendes  = gridResultadoItens.CurrentRow.Cells[0].Value.ToString();
                AtualizaCodigoImendes(ctl_ean.Text, CodImendes);
                MessageBox.Show("Vinculação feita com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The flag is a static field on another form, so it keeps its value after this
                // form is disposed.
                FrmAtualizaTributacaoiMendes.RepostaAssociarCodigoImendes=true;
                this.Dispose();
            }
        }

        private void gridResultadoItens_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

    }
}
