/*
 * Lists the current company's pre-sales that have no output invoice yet (NF_SAIDA_ID = 0) in
 * gridNfEC, so the user can pick the ones to invoice. pesquisa builds the query from the date
 * range and, when filled, the customer id and the pre-sale id range, then binds the result and
 * refreshes the count and total labels. The user ticks rows in the checkbox column 0. Salvar then
 * narrows the grid through UteisForms.FiltarSelecionadosGrade, joins the ticked pre_venda_id
 * values into the hidden public ctl_resultado, sets the static Tipo to "PV" and closes the form.
 * The customer name follows ctl_pessoa_id through BuscaPessoa, whether the id is typed, passed to
 * the constructor or picked in the F2 lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DB;
using DAO;
using POJOS;
using UTEIS;
using ESTOQUE;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmNfSaidaGeraNotaPreVenda : Form
    {
        #region 
        /// <summary>
        /// Scratch holders that are reused while the column lists are built: al_colunas describes
        /// gridNfEC and al_colunasPesquisa describes the customer lookup dialog.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid = null;
        FormataColunaDataGrid formataColunaDataGridPesquisa = null;
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private readonly NfSaidaBll bll = new NfSaidaBll();
        /// <summary>
        /// Static, so it is shared by every instance and keeps its value after the form closes; in
        /// this form only btnSalvar_Click assigns it ("PV").
        /// </summary>
        public static string Tipo = "";
        #endregion
        
        #region Pesquisar Pre-Venda
        public FrmNfSaidaGeraNotaPreVenda(string idPessoa)
        {
            InitializeComponent();
            // When idPessoa is non-empty, this raises ctl_pessoa_id_TextChanged, so the customer
            // name is filled before Load runs its first search.
            ctl_pessoa_id.Text = idPessoa;


        }

        /// <summary>
        /// Returns the canonical text of a long, or "-1" when parsing fails, so the SQL always gets
        /// a numeric literal. Worked values: " 0012" gives "12", while "12a" and "1,2" give "-1".
        /// </summary>
        private static string SomenteNumero(string texto)
        {
            long numero;
            if (long.TryParse(texto, out numero))
            {
                return numero.ToString();
            }
            return "-1";
        }

        private void pesquisa()
        {
            string sql = "";
            sql = "SELECT  NS.pre_venda_id , NS.data_emissao ,  P.nome_pessoa ,         NS.total_pre_venda as valor_nf"
                 + "  FROM pre_venda NS (NOLOCK)    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = NS.pessoa_id)" +
                 "    WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  NS.NF_SAIDA_ID = 0  AND  NS.data_emissao BETWEEN "
                 + " '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "'  ";


            // The customer filter is applied only when an id is present; otherwise pre-sales of
            // every customer in the period are listed.
            if (ctl_pessoa_id.Text != "")
            {
                sql = sql + " AND NS.pessoa_id  = " + SomenteNumero(ctl_pessoa_id.Text);
            }

            // The id range is used only when both ends are filled, and BETWEEN includes both ends;
            // a single filled end adds no id filter.
            if (ctl_numero_nota_inicial.Text != "" && ctl_numero_nota_final.Text != "")
            {
                string x = "";
                x = "NS.pre_venda_id";
                sql = sql + " AND  " + x + "   between  " + SomenteNumero(ctl_numero_nota_inicial.Text)
                + " AND " + SomenteNumero(ctl_numero_nota_final.Text);
            }

            string ordem = "";
            ordem = "NS.pre_venda_id ";
            // Newest pre-sale ids come first.
            sql = sql + "   ORDER BY " + ordem + " DESC " ;
            try
            {
                // Clearing the binding first means that a failed query leaves the grid empty
                // rather than showing the previous result.
                gridNfEC.DataSource = null;
                // The connection is disposed once the table has been read; the returned DataTable
                // stays bound to the grid.
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PreVendaDAO dao = new PreVendaDAO(cn);
                    gridNfEC.DataSource = dao.getDataTable(sql);
                }
                // Formatting and both totals run only after the new data is bound, because they
                // read the grid's current columns and rows.
                formataPreVenda();
                TotalItens();
                // Group and decimal separators come from the current culture, so a total of 1234.5
                // shows as 1.234,50 under pt-BR.
                lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");
               


            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Counts every row in the grid, ticked or not.
        /// </summary>
        private void TotalItens()
        {
            lblQuatidade.Text = gridNfEC.RowCount.ToString();
        }
        /// <summary>
        /// Sums the valor_nf column, the alias given in the query, over every row regardless of its
        /// tick. Example: rows of 10.00 and 5.50 return 15.50. A null cell adds 0, and conversion
        /// errors reach the caller.
        /// </summary>
        private decimal TotalNf()
        {
            decimal valor = new decimal();
            foreach (DataGridViewRow item in gridNfEC.Rows)
            {
                object celula = item.Cells["valor_nf"].Value;
                valor = valor + (Convert.ToDecimal(celula));
            }
            return valor;
        }
        #endregion

        #region formataPre-Venda
        /// <summary>
        /// Rebuilds both column lists from scratch on every search. Without the Clear calls,
        /// entries would pile up across searches.
        /// </summary>
        private void formataPreVenda()
        {

            // This is also where the lookup list is reset, because carregaPesquisaPessoa appends
            // to al_colunasPesquisa without clearing it.
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            al_colunas.Clear();
            al_colunasPesquisa.Clear();


            // The five entries follow the grid's column order: the designer's checkbox column
            // first, then the four columns the query selects. The checkbox entry is the only one
            // left with TravarColuna blank.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "PreVendaId";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataEmisao";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridNfEC, al_colunas);
        }
        #endregion

        #region Load
        private void FrmNfSaidaGeraNota55_Load(object sender, EventArgs e)
        {

            // Both ends of the range are set to today, so the first search lists only today's
            // unbilled pre-sales.
            txtDataInicial.Text = DateTime.Now.Date.ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();
            // The search runs as soon as the form opens.
            pesquisa();
        }
        #endregion

        #region MyClick
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            // Because the form has KeyPreview, FrmNfSaidaGeraNota55_KeyDown also sees this Enter
            // and moves focus on. The search still runs, since neither handler sets Handled.
            if (e.KeyCode == Keys.Enter)
            {
                pesquisa();

            }
        }
        /// <summary>
        /// Narrows the grid first, then walks the remaining rows and collects the ids whose
        /// checkbox cell is true. Rows with a null cell are skipped. The separator depends on the
        /// row's position i against RowCount. Example: three ticked rows with ids 7, 5 and 2 give
        /// "7 , 5 , 2".
        /// </summary>
        private void GerarNota()
        {
            UteisForms.FiltarSelecionadosGrade(gridNfEC);
            TotalItens();
            string nfSaidaId = "";
            int i = 1;
            foreach (DataGridViewRow linhas in gridNfEC.Rows)
            {
                // Reads the column aliased pre_venda_id in the query; renaming that column breaks
                // this lookup.
                object cell = linhas.Cells["pre_venda_id"].Value;
                if (linhas.Cells[0].Value != null)
                {
                    if ((bool)linhas.Cells[0].Value == true)
                    {
                        int nfSaida_id = Convert.ToInt32(cell);
                        if (i < gridNfEC.RowCount)
                        {
                            nfSaidaId = nfSaidaId + nfSaida_id.ToString() + " , ";
                        }
                        else
                        {
                            nfSaidaId = nfSaidaId + nfSaida_id.ToString();
                        }
                    }
                }
                i++;
            }

            // ctl_resultado is public and hidden, so its text stays available on the form object
            // after Close.
            ctl_resultado.Text = nfSaidaId;


        }


        private void btnSalvar_Click(object sender, EventArgs e)
        {


            // The list is built before Tipo is set and the form closes. If no row is ticked, Tipo
            // still becomes "PV" and ctl_resultado is left empty.
            GerarNota();
            Tipo = "PV";
            Close();

        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region BuscaPesquisa

        /// <summary>
        /// Fires on every keystroke and on every programmatic Text change, so each digit triggers a
        /// lookup. An empty id clears the name.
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
        /// Updates the name only when a record comes back. A miss leaves the previous name in
        /// place, and exceptions are shown in a message box instead of being raised.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string TipoPessoa)
        {
            try
            {
                NfSaida nf = null;
                nf = bll.BuscaPessoa(IdPessoa, TipoPessoa);
                if (nf != null)
                {
                    txtPessoa.Text = nf.Pessoa;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }


        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            // Rejects an id that produced no name. Clear raises TextChanged with an empty text,
            // which also blanks txtPessoa.
            if (ctl_pessoa_id.Text != "" && txtPessoa.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_pessoa_id.Clear();
                ctl_pessoa_id.Focus();
            }
        }



        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the lookup only while the id box is empty; Enter runs the search.
            if (e.KeyCode == Keys.F2)
            {
                if (ctl_pessoa_id.Text == "")
                {
                    carregaPesquisaPessoa();

                }
            }

            if (e.KeyCode == Keys.Enter)
            {
                pesquisa();

            }
        }

        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace get through. A comma makes SomenteNumero return
            // "-1".
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)8)//8 BackSpace
            {
                e.Handled = true;
            }
        }

        private void carregaPesquisaPessoa()
        {

            // Maps the lookup's display captions to the SQL columns it may filter on.
            Hashtable al_campos_pesquisa = new Hashtable();
            al_campos_pesquisa.Add("Código", "P.pessoa_id");
            al_campos_pesquisa.Add("Nome", "P.nome_pessoa");
            al_campos_pesquisa.Add("Razão Social", "P.razao_social");
            al_campos_pesquisa.Add("CPF|CNPJ", "PD.cpfcnpj");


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


            // The lookup lists only people with tipo_cliente = 'S', joined to their document row
            // for CPF/CNPJ.
            string sql = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)" +
                         "   INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = P.pessoa_id) WHERE tipo_cliente = 'S'  ";
            FrmPesquisaPadrao frmPesquisas = new FrmPesquisaPadrao("FrmNfSaidaGeraNota55", "detalhe", al_campos_pesquisa, txtPessoa.Text, "Código", "pessoa", "", "", "", "", "ctl_pessoa_id", "TextBox", al_colunasPesquisa, sql, "Razão Social", "P.nome_pessoa", 0, "R", true);

            frmPesquisas.ShowDialog();
            // The selection comes back through the shared static
            // ConfiguracaoSistema.CodigoSelecionado. Writing it to ctl_pessoa_id raises
            // TextChanged, which fills the name.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {

                ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
            ctl_pessoa_id.Focus();

        }
        #endregion

        #region NumeroNota
        private void ctl_numero_nota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Searches only when the initial number is filled. If the final number is empty,
                // the range filter is still skipped.
                if (ctl_numero_nota_inicial.Text != "")
                {
                    pesquisa();
                }
            }
        }

        private void ctl_numero_nota_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The same rule as for the initial box: the search depends on the initial number
                // being filled, even when Enter is pressed here.
                if (ctl_numero_nota_inicial.Text != "")
                {
                    pesquisa();
                }
            }

        }
        #endregion

        #region Outros
        private void FrmNfSaidaGeraNota55_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                // With KeyPreview on, Enter anywhere moves focus to the next tab stop and
                // Shift+Enter to the previous one, wrapping at the ends.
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
        #endregion

        #region SelecionarGrid

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                    // Sets the checkbox in column 0 of every row. The labels are refreshed
                    // afterwards, but both count all rows, so ticking does not change their
                    // values.
                    if (gridNfEC.RowCount > 0)
                    {
                        foreach (DataGridViewRow linha in gridNfEC.Rows)
                        {
                            linha.Cells[0].Value = true;
                        }
                    }
                    TotalItens();
                    lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");
                

            }
            catch (Exception)
            {

                throw;
            }
        }

        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
            // Only the quantity label is recalculated here; lblTotalNf keeps its previous value.
            UteisForms.FiltarSelecionadosGrade(gridNfEC);
            TotalItens();
        }
        #endregion

        /// <summary>
        /// Each row paint rescans every row. Ticked rows turn yellow, unticked rows white, and rows
        /// whose checkbox was never set keep their current color.
        /// </summary>
        private void gridNfEC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow linhas in gridNfEC.Rows)
            {
                if (linhas.Cells[0].Value != null)
                {
                    if ((bool)linhas.Cells[0].Value == true)
                    {
                        linhas.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                    }
                    else if ((bool)linhas.Cells[0].Value == false)
                    {

                        linhas.DefaultCellStyle.BackColor = System.Drawing.Color.White;

                    }
                }

            }
        }
    }
}
