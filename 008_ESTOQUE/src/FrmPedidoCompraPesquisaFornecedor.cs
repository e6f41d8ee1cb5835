/*
 * Lists the products bought from one supplier over a date range and lets the user enter order
 * quantities that are handed on as purchase-order items. The supplier code arrives through the
 * constructor, and its name is looked up whenever the code box changes. Pressing Enter in the
 * final-date or supplier box, or clicking the search button, runs one SQL query that returns each
 * entry-invoice line with current stock and sales for the same period; the grid is then formatted
 * and rows are counted and coloured. On save, every row whose order quantity is above zero becomes
 * an NfEntradaItens in the shared list ConfigRetaguarda.listaCompraFornecedorPedido, and the form
 * closes.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

#endregion

namespace ESTOQUE
{
    public partial class FrmPedidoCompraPesquisaFornecedor : Form
    {
        /// <summary>
        /// Scratch holders reused while building column-format lists; each new column gets a fresh
        /// instance before being added.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;


        /// <summary>
        /// Column-format lists passed to UteisForms; al_colunas is cleared and rebuilt on every
        /// search so formats do not pile up across searches.
        /// </summary>
        readonly List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        readonly List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Used only for the supplier name lookup by code.
        /// </summary>
        readonly NfSaidaBll bll = new NfSaidaBll();

        public FrmPedidoCompraPesquisaFornecedor(string idFornecedor)
        {
            InitializeComponent();

            // Setting the text here fires ctl_pessoa_id_TextChanged, because the handler is
            // already wired by InitializeComponent, so the supplier name is filled in as soon as
            // the form is built.
            ctl_pessoa_id.Text = idFornecedor;
        }

        private void pesquisa()
        {
            string consulta;
            consulta = "";

            // If the code box holds no valid number, TryParse leaves 0 and the query filters on
            // fornecedor_id = 0.
            long idFornecedor;
            long.TryParse(ctl_pessoa_id.Text, out idFornecedor);

            // Sold quantity of the row's product in the same date range, counting only sale lines
            // whose CFOP cast to an integer is above 5000 and whose invoice status_sefaz is not 3
            // or 101; ISNULL turns "no sales" into 0 instead of NULL.
            string novo_campo_vendas = " ISNULL((select SUM(NI.quantidade) from nf_saida_itens (nolock)NI " +
                " INNER JOIN nf_saida(NOLOCK) NS ON NI.nf_saida_id = NS.nf_saida_id " +
                " WHERE NI.produto_id = P.produto_id " +
                $" and NS.data_saida BETWEEN '{txtDataInicial.Text}' AND '{txtDataFinal.Text}' " +
                " AND NS.status_sefaz NOT IN(3, 101) AND CAST(NI.CFOP AS INTEGER) > 5000) ,0)   ";

            // Available stock: the sum of quantity minus reserved quantity over every stock
            // location belonging to the current company, returned as the column "estoque", which
            // gridNfEC_RowPrePaint reads by that name.
            string tela_estoque = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK) " +
                  " INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid)  " +
                  " where p.produto_id = E2.produto_id and L2.empresa_id = " + UteisEmpresa.IdEmpresa + " ) as estoque ";

            // Fourteen columns come back in a fixed order that formataNfe matches one-to-one;
            // quantidade_compra always starts at 0 and custo_fornecedor repeats the supplier cost
            // so GerarNota can read both by name.
            consulta = "SELECT " +
                " NE.nf_entrada_id , NE.data_entrada ,  NE.numero_nota , " +
                " P.produto_id, P.nome_produto, I.quantidade_unitaria, I.preco_custo_fornecedor , I.preco_custo_liquido, I.margem_lucro , P.estoque_minimo, " +
                tela_estoque + ", "+ novo_campo_vendas+ ", 0 as quantidade_compra, I.preco_custo_fornecedor as custo_fornecedor FROM nf_entrada_itens I (NOLOCK) " +
                "   INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = I.nf_entrada_id ) " +
                "   INNER JOIN produto P(NOLOCK) ON(I.produto_id = P.produto_id ) " +
                "   WHERE NE.empresaid = " + UteisEmpresa.IdEmpresa + $" AND  NE.data_entrada BETWEEN '{txtDataInicial.Text}'  AND '{txtDataFinal.Text}' " +
                $"   AND  NE.fornecedor_id = {idFornecedor} ";

            // Sorting by entry date descending puts the newest purchase lines at the top of the
            // grid.
            string campoData = "";
            campoData = "NE.data_entrada ";
            consulta
                += " " +
                   " " +
                   "   ORDER BY " + campoData + " DESC ";
            try
            {
                // Clearing the source first drops the previous binding before the new table is
                // attached.
                gridNfEC.DataSource = null;
                gridNfEC.DataSource = UteisForms.getDataTable(consulta);
                // Formatting and counting run only after a successful load; any failure in the
                // query or binding is reported in a message box and leaves the grid empty.
                formataNfe();
                TotalItens();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the number of grid rows; since the grid does not allow adding rows, no blank
        /// new-row line is counted.
        /// </summary>
        private void TotalItens()
        {
            lblQuatidade.Text = gridNfEC.RowCount.ToString();
        }

        /// <summary>
        /// Adds up the valor_nf cell of every row; Convert.ToDecimal turns a null cell into 0, so
        /// an empty grid gives 0.
        /// </summary>
        private decimal TotalNf()
        {
            decimal totalNf;
            totalNf = 0;
            foreach (DataGridViewRow r in gridNfEC.Rows)
            {
                var valor_nf = r.Cells["valor_nf"].Value;
                totalNf += Convert.ToDecimal(valor_nf);
            }

            return totalNf;
        }

        /// <summary>
        /// Builds one format entry per query column, in the same order: IdNota for nf_entrada_id
        /// through Pc.Ped. for custo_fornecedor. TravarColuna is "x" for every entry except
        /// Qte.Ped. and Pc.Ped., and MLuc alone has InvisivelColuna set. Numeric columns get N2, or
        /// N3 for the last quantity, and AlinharColuna "x".
        /// </summary>
        private void formataNfe()
        {
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            al_colunas.Clear();
            al_colunasPesquisa.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdNota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataEnt";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProd";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "140";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ult.Qte";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N3";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CForn";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CLiq";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "MLuc";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EstMin.";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Estoque";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vendas";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qte.Ped.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pc.Ped.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridNfEC, al_colunas);
        }

        /// <summary>
        /// Fills the period with the last 30 days, e.g. today minus 30 days to today; the
        /// 00/00/0000 mask keeps only the digits of the date part.
        /// </summary>
        private void FrmNfSaidaGeraNota55_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = DateTime.Now.Date.AddDays(-30).ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();
        }

        /// <summary>
        /// Enter in the final date starts the search directly.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) pesquisa();
        }

        /// <summary>
        /// Rebuilds the shared order list from scratch, so each save replaces what an earlier save
        /// placed there. A row is kept only when its quantidade_compra converts to more than zero;
        /// a null cell converts to 0 and is skipped. Each kept row copies product id, typed
        /// quantity and supplier cost.
        /// </summary>
        private void GerarNota()
        {
            ConfigRetaguarda.listaCompraFornecedorPedido = new List<NfEntradaItens>();

            TotalItens();

            string resulado = "";
            int linha = 1;
            foreach (DataGridViewRow r in gridNfEC.Rows)
            {
              

                var produto = r.Cells["produto_id"].Value;
                var quantidade_compra = r.Cells["quantidade_compra"].Value;
                var custo_fornecedor = r.Cells["custo_fornecedor"].Value;

                if (Convert.ToDecimal(quantidade_compra) > 0)
                {
                    NfEntradaItens nfEntradaItens = new NfEntradaItens();

                    nfEntradaItens.produto_id = Convert.ToInt32(produto);
                    nfEntradaItens.quantidade_unitaria = Convert.ToDecimal(quantidade_compra.ToString());
                    nfEntradaItens.preco_custo_fornecedor = Convert.ToDecimal(custo_fornecedor.ToString());

                    ConfigRetaguarda.listaCompraFornecedorPedido.Add(nfEntradaItens);

                }



                linha++;
            }

            ctl_resultado.Text = resulado;
        }

        /// <summary>
        /// Opens a connection, loads the nf_saida record by id and returns its chavenfe, or an
        /// empty string when no record is found; the using block disposes the connection either
        /// way, and any error is passed on to the caller.
        /// </summary>
        public string BuscaCahve(string IdNfSaida)
        {
            string Chave = "";
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    NfSaidaDAO nfdao = new NfSaidaDAO(cn);
                    NfSaida nfsaida = new NfSaida();
                    nfsaida = nfdao.LocalizarRegistro(IdNfSaida);

                    if (nfsaida != null) Chave = nfsaida.chavenfe;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Chave;
        }

        /// <summary>
        /// Returns false as soon as an item's text equals Nota and true otherwise, so true means
        /// the value is absent from listBox1.
        /// </summary>
        private bool ExisteNota(string Nota)
        {
            bool ret = true;
            foreach (var item in listBox1.Items)
            {
                if (Nota == item.ToString())
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Items are written to the shared list before the form closes, so they are in place by the
        /// time the form is gone.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            GerarNota();
            this.Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any non-empty text triggers a lookup with type "tipo_cliente"; clearing the code also
        /// clears the name.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                BuscaPessoa(ctl_pessoa_id.Text, "tipo_cliente");
            }
            else
            {
                txtPessoa.Text = "";
            }
        }

        /// <summary>
        /// Only a found record changes the name box; errors are reported in a message box instead
        /// of being thrown.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string TipoPessoa)
        {
            try
            {
                NfSaida rt_pessoa = null;
                rt_pessoa = bll.BuscaPessoa(IdPessoa, TipoPessoa);
                if (rt_pessoa != null)
                {
                    txtPessoa.Text = rt_pessoa.Pessoa;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A code with no name after leaving the box means the lookup found nothing, so the code is
        /// cleared and focus returns to it for a new entry.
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
        /// F2 opens the supplier search only when no code is typed; Enter runs the product search.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && ctl_pessoa_id.Text == "")
            {
                carregaPesquisaPessoa();
            }

            if (e.KeyCode == Keys.Return) pesquisa();
        }

        /// <summary>
        /// Lets through digits, comma and backspace typed from the keyboard; every other key is
        /// swallowed.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets up and opens the shared search dialog for suppliers. The hashtable maps each label
        /// shown to the user to the SQL column it orders by, and the query is limited to people
        /// with tipo_cliente = 'S'. After the dialog closes, the chosen code is copied into the
        /// code box, which triggers the name lookup through TextChanged.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            System.Collections.Hashtable listaOrdemCampos = new System.Collections.Hashtable();
            listaOrdemCampos.Add("Código", "P.pessoa_id");
            listaOrdemCampos.Add("Nome", "P.nome_pessoa");
            listaOrdemCampos.Add("Razão Social", "P.razao_social");            
            listaOrdemCampos.Add("CPF|CNPJ", "PD.cpfcnpj");


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            string campoSql = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = P.pessoa_id) WHERE tipo_cliente = 'S'  ";
            var tela = new FrmPesquisaPadrao("FrmNfSaidaGeraNota55", "detalhe", listaOrdemCampos, txtPessoa.Text, "Código", "pessoa", al_colunasPesquisa, campoSql, "Nome", "P.nome_pessoa", 0, "R", "", true);
            tela.ShowDialog();
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtPessoa.Focus();
        }

        /// <summary>
        /// With KeyPreview on, the form sees Enter before the focused control's own handler: focus
        /// moves to the next control, or the previous one with Shift held.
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

        /// <summary>
        /// Double-click removes the selected entry when the list is not empty.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.Items.Count > 0)
            {
                listBox1.Items.RemoveAt(listBox1.SelectedIndex);
            }
        }

        private void txtDataFinal_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sets the first cell of every row to true and then refreshes the row count; errors are
        /// passed on to the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridNfEC.RowCount > 0)
                {
                    foreach (DataGridViewRow dr in gridNfEC.Rows)
                    {
                        dr.Cells[0].Value = true;
                    }
                }
                TotalItens();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Filtering is done by the shared grid helper; the count is refreshed afterwards because
        /// the visible rows may change.
        /// </summary>
        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FiltarSelecionadosGrade(gridNfEC);
            TotalItens();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            pesquisa();
        }

        /// <summary>
        /// Runs for each row paint but recolours every row each time, so typing an order quantity
        /// is reflected on the next repaint. Rows with a quantity above zero turn yellow, the
        /// others white, and rows with stock at or below zero get red text.
        /// </summary>
        private void gridNfEC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow r in gridNfEC.Rows)
            {
                if (Convert.ToDecimal(r.Cells["quantidade_compra"].Value) > 0)
                {
                    r.DefaultCellStyle.BackColor = Color.Yellow;
                    // Se a quantidade for menor ou igual a zero, mude a cor do texto para vermelho
                    if (Convert.ToDecimal(r.Cells["estoque"].Value) <= 0)
                    {
                        r.DefaultCellStyle.ForeColor = Color.Red;
                    }
                }
                else
                {
                    r.DefaultCellStyle.BackColor = Color.White;
                    // Se a quantidade for menor ou igual a zero, mude a cor do texto para vermelho
                    if (Convert.ToDecimal(r.Cells["estoque"].Value) <= 0)
                    {
                        r.DefaultCellStyle.ForeColor = Color.Red;
                    }
                }


            }
        }
    }
}
