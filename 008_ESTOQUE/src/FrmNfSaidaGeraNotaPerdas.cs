/*
 * Lists loss records that have no outbound invoice yet, lets the user tick some of them and hands
 * the ticked ones back to whoever opened the form. pesquisa builds the query from the date range,
 * the company and an optional supplier id, binds the result to gridNfEC, then formataPreVenda lays
 * out the columns and TotalItens shows the row count. The supplier id box looks up the supplier's
 * name on every change, and F2 in the name box opens a search dialog that writes the chosen id
 * back into it. On save, GerarNota keeps the ticked rows and leaves them in
 * ConfigRetaguarda.ListaGenerica as ControlePerda items and in ctl_resultado as a list of ids, and
 * Tipo is set before the form closes.
 */
using DB;
using FORMSPADRAO;
using POJOS;
using DAO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using BLL;
using ESTOQUE.Properties;


namespace ESTOQUE
{
    public partial class FrmNfSaidaGeraNotaPerdas : Form
    {
        /// <summary>
        /// Column layout for the main grid; formataPreVenda clears and refills it on each search.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column layout for the supplier search dialog; carregaPesquisaPessoa adds four entries to
        /// it on each call.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private readonly NfSaidaBll bll = new NfSaidaBll();

        public FrmNfSaidaGeraNotaPerdas()
        {
            InitializeComponent();           
        }


        /// <summary>
        /// Loads into gridNfEC every loss record of the current company with nf_saida_id null and
        /// data between the two date boxes, taken as text, ordered by date and then product name.
        /// On any error a message box is shown and the grid is left empty, because its data source
        /// is cleared before the query runs.
        /// </summary>
        void pesquisa()
        {
            string sql = "";

            sql = @" SELECT  CP.controle_perda_id , CP.data , CP.produto_id , P.ean_principal , p.nome_produto , CP.quantidade , PS.nome_pessoa , CP.observacao " +
                $" FROM controle_perda(nolock) CP INNER JOIN produto P(nolock) on cp.produto_id = P.produto_id   " +
                $"  INNER JOIN pessoa PS(nolock) on cp.fornecedor_id = PS.pessoa_id     " +
                $"  WHERE CP.empresa_id = " + UteisEmpresa.IdEmpresa + " AND CP.nf_saida_id is null  " +
                $" AND CP.data BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "'  ";

            // The supplier filter is added only when an id was typed. A value that does not parse,
            // such as "1,2", which the key filter allows, leaves fornecedorId at 0.
            if (ctl_pessoa_id.Text != "")
            {
                int fornecedorId;
                int.TryParse(ctl_pessoa_id.Text, out fornecedorId);
                sql = sql + " AND cp.fornecedor_id  = " + fornecedorId;
            }

            String order = "";

            order = "CP.data, p.nome_produto ";


            sql = sql + "   ORDER BY " + order;


            try
            {
                // Clearing the data source first makes the grid rebuild its columns from the new
                // table.
                gridNfEC.DataSource = null;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PreVendaDAO dao = new PreVendaDAO(conn);
                    gridNfEC.DataSource = dao.getDataTable(sql);                    
                }

                // Layout and count run only after the grid is bound, because both read the grid's
                // columns and rows.
                formataPreVenda();

                TotalItens();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts every row in the grid, ticked or not. After a filter call it counts only the rows
        /// the grid still holds.
        /// </summary>
        void TotalItens()
        {
            lblQuatidade.Text = gridNfEC.RowCount.ToString();
        }


        /// <summary>
        /// Sums a valor_nf column over all rows, with a null cell adding 0 through
        /// Convert.ToDecimal.
        /// </summary>
        decimal TotalNf()
        {
            decimal total = 0;

            foreach (DataGridViewRow row in gridNfEC.Rows)
            {
                object valor = row.Cells["valor_nf"].Value;

                total += Convert.ToDecimal(valor);
            }

            return total;
        }

        /// <summary>
        /// Static, so it is shared by every instance and survives after the form closes. The shown
        /// code only sets it to "PV", on save.
        /// </summary>
        public static String Tipo = "";


        /// <summary>
        /// Describes the nine grid columns: the designer's check box column first, then the eight
        /// columns of the query in select order (controle_perda_id, data, produto_id,
        /// ean_principal, nome_produto, quantidade, nome_pessoa, observacao). The entries follow
        /// the grid's column order, so a change to the SELECT list has to be matched here.
        /// </summary>
        void formataPreVenda()
        {

            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;


            al_colunas.Clear();
            al_colunasPesquisa.Clear();



            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            // The check box column is the only entry with an empty TravarColuna; the other eight
            // carry "x".
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

           


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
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

            formataColunaDataGrid.NomeColuna = "ProdutoId";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);



            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);



            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Nome Produto";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Quant";
            formataColunaDataGrid.TamanhoColuna = "80";
            // Quantities are shown with two decimals, so 3.5 appears as 3.50.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Obs";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridNfEC, al_colunas);
            
        }

        /// <summary>
        /// Opens with the range from one month before today to today and runs the first search at
        /// once.
        /// </summary>
        private void FrmNfSaidaGeraNota55_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = DateTime.Now.Date.AddMonths(-1).ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();



            pesquisa();
        }

       

        /// <summary>
        /// Enter in the final date box runs the search.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                pesquisa();
            }
        }

        /// <summary>
        /// Reduces the grid to the ticked rows, then builds the hand-off data from it. controle is
        /// the 1-based position of the current row and decides the separator. Example with three
        /// rows that stay ticked, ids 7, 9 and 12: positions 1 and 2 are below RowCount 3 and get "
        /// , " after them, and position 3 gets none, giving "7 , 9 , 12".
        /// </summary>
        private void GerarNota()
        {

            UteisForms.FiltarSelecionadosGrade(gridNfEC);

            TotalItens();

            string resultado = "";
            int controle = 1;

            // A new list is created on each call, so only the ticked rows of this save are kept.
            ConfigRetaguarda.ListaGenerica = new ArrayList();

            foreach (DataGridViewRow row in gridNfEC.Rows)
            {
                // These columns are read by their data names, so they must match the aliases of
                // the SELECT in pesquisa.
                object produtoId = row.Cells["produto_id"].Value;
                object quantidade = row.Cells["quantidade"].Value;
                object controlePerdaId = row.Cells["controle_perda_id"].Value;

                // Cell 0 is the check box; a row whose box was never touched holds null and is
                // skipped.
                if (row.Cells[0].Value != null && Convert.ToBoolean(row.Cells[0].Value) == true)
                {

                    ControlePerda cp = new ControlePerda();
                    cp.produto_id = Convert.ToInt32(produtoId.ToString());
                    cp.quantidade  = Convert.ToDecimal(quantidade.ToString());

                    ConfigRetaguarda.ListaGenerica.Add(cp);

                    int id = Convert.ToInt32(controlePerdaId);

                    // Counts all grid rows, ticked or not, as reset by the filter call above.
                    if (controle < gridNfEC.RowCount)
                    {
                        resultado = resultado + id.ToString() + " , ";
                    }
                    else
                    {
                        resultado = resultado + id.ToString();
                    }
                }

                controle ++;
            }

            ctl_resultado.Text = resultado;

        }

        /// <summary>
        /// Order matters: the results are written first, Tipo is marked "PV" and only then does the
        /// form close.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {


            GerarNota();

            Tipo = "PV";

            this.Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Each keystroke in the id box looks the supplier up again; clearing the box clears the
        /// name.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                BuscaPessoa(ctl_pessoa_id.Text, "tipo_fornecedor");
            }
            else
            {

                txtPessoa.Text = "";

            }
        }

        /// <summary>
        /// Fills the supplier name through NfSaidaBll. When no match comes back the name box keeps
        /// whatever text it already had, and errors are shown as a message.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string TipoPessoa)
        {

            try
            {
                NfSaida objNfSaida = null;

                objNfSaida = bll.BuscaPessoa(IdPessoa, TipoPessoa);

                if (objNfSaida != null)
                {
                    txtPessoa.Text = objNfSaida.Pessoa;
                }
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Leaving the id box with an id but no name shows "not found", clears the id (which
        /// through TextChanged also clears the name) and puts focus back in the box.
        /// </summary>
        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {

            if (ctl_pessoa_id.Text != "" && txtPessoa.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_pessoa_id.Clear();
                ctl_pessoa_id.Focus();
            }

        }

        /// <summary>
        /// F2 opens the search dialog only while no id has been typed; Enter runs the main search.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && ctl_pessoa_id.Text == "")
            {
                carregaPesquisaPessoa();
            }

            if (e.KeyCode == Keys.Return)
            {
                pesquisa();
            }
        }

        /// <summary>
        /// Lets through only digits, comma and backspace (char 8); every other key is dropped.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the shared search dialog for suppliers. The Hashtable maps each caption to the
        /// column it searches, and the search grid is laid out with four entries whose captions
        /// match those keys.
        /// </summary>
        private void carregaPesquisaPessoa()
        {


            Hashtable campos = new Hashtable();


            campos.Add("Código", "P.pessoa_id");
            campos.Add("Nome", "P.nome_pessoa");
            campos.Add("Razão Social", "P.razao_social");
            campos.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();

            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();

            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();

            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();

            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Only people with tipo_fornecedor = 'S' and a row in pessoa_documento are listed.
            var SQLPadrao = @"SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = P.pessoa_id)" +
            $" WHERE tipo_fornecedor = 'S'  ";

            FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmNfSaidaGeraNota55", "detalhe", campos, txtPessoa.Text, "Código", "pessoa", "", "", "", "", "ctl_pessoa_id", "TextBox", al_colunasPesquisa, SQLPadrao, "Razão Social", "P.nome_pessoa", 0, "R", true);
            // The dialog is modal, so the selected code is read only after it closes.
            pesquisa.ShowDialog();


            // An empty code means nothing was chosen and the id box keeps its value. Otherwise the
            // new text raises TextChanged, which looks up and fills the supplier name.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            }

            ctl_pessoa_id.Focus();
        }


        private void ctl_numero_nota_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void ctl_numero_nota_final_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control's own KeyDown. Enter moves
        /// focus to the next control and Shift+Enter to the previous one, wrapping at the ends.
        /// </summary>
        private void FrmNfSaidaGeraNota55_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void gridItensNota_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
           

        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
           
        }

        private void txtDataFinal_Click(object sender, EventArgs e)
        {
           
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks the check box of every row and refreshes the count. Any error is thrown on to the
        /// caller unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridNfEC.RowCount > 0)
                {
                    foreach (DataGridViewRow row in gridNfEC.Rows)
                    {
                        row.Cells[0].Value = true;
                    }
                }

                TotalItens();

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Reduces the grid to the ticked rows through the shared helper, then updates the count.
        /// </summary>
        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
            UteisForms.FiltarSelecionadosGrade(gridNfEC);
            TotalItens();
        }

        /// <summary>
        /// Recolours every row each time any single row is about to be painted: ticked rows turn
        /// yellow and unticked rows white. Rows whose box holds null keep their current colour.
        /// </summary>
        private void gridNfEC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

            foreach (DataGridViewRow row in gridNfEC.Rows)
            {
                if (row.Cells[0].Value != null)
                {
                    if (Convert.ToBoolean(row.Cells[0].Value) == true)
                    {
                        row.DefaultCellStyle.BackColor = Color.Yellow;                      
                    }
                    else if (Convert.ToBoolean(row.Cells[0].Value) == false)
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
        }
    }
}
