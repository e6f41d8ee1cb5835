/*
 * Runs a search against a base SQL query, shows the rows in the grid, and writes the chosen row's
 * first-cell value back into a control on the form that opened it. The constructor only stores its
 * arguments. Load reads the screen-size settings, sizes the window and runs the first search. Each
 * edit of the search box runs the query again, and a click on a column header changes which
 * database column is searched. Enter or a double-click on a row calls carregaForm, which finds the
 * opening form by name, walks its control tree to the target, writes the value and disposes this
 * form. The column used in the SQL is held in lblCampoTabela, and the value sent back is held in
 * _codigoSelecionado.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using POJOS;
using DAO;
using DB;
using System.Collections.Generic;
using UTEIS;

namespace FORMSPADRAO
{
    public partial class FrmPesquisaPadraoCompleta : Form
    {
        /// <summary>
        /// Keys are grid header texts and values are database column names; only the header-click
        /// handler reads this table.
        /// </summary>
        public Hashtable hashTable;
        /// <summary>
        /// Inteiro "S" makes the search an exact numeric equality; any other value gives a LIKE
        /// prefix match.
        /// </summary>
        public string FormOrigem, TipoForm, strProcurar, Inteiro = "N";
        /// <summary>
        /// tab, page, tab1, page1, panel, caixaControle and Campo are control names that
        /// carregaForm follows through the opening form's Controls; an empty string skips that
        /// level. tipoCampo picks the TextBox, ComboBox or DataGridView branch.
        /// </summary>
        string Tabela, tab, page, panel, caixaControle, Campo, tipoCampo, tab1, page1;
        public string Acao;
        /// <summary>
        /// Cell index written in the target grid's current row when tipoCampo is DataGridView.
        /// </summary>
        int posicao;
        /// <summary>
        /// Base SELECT; carregaDados appends either AND or WHERE to it, depending on whether the
        /// text already contains "WHERE".
        /// </summary>
        string sSqlPadrao;
        /// <summary>
        /// Static, so the value set in the DataGridView branch of carregaForm is shared by every
        /// instance.
        /// </summary>
        public static int IdProduto { get; set; }
        /// <summary>
        /// Holds the row index after a double-click, or the first cell's text after Enter; an empty
        /// value means no selection.
        /// </summary>
        private string _linhaIndice = "";
        private string _codigoSelecionado = "";
        string legenda_Pesquisa = "";
        string campo_Pesquisa = "";
        public UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// The constructor replaces this with the caller's own list instance, so the Clear in
        /// formataGridView also empties the caller's list.
        /// </summary>
        public List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// "F" or "R" selects which width;height array from the settings sizes the window; any
        /// other value keeps the designer size.
        /// </summary>
        string Resolucao = "";
        string[] ArrayFrente; string[] ArrayRetaguarda;

        public FrmPesquisaPadraoCompleta(string FormOrigem, string TipoForm, Hashtable myList, string strProcurar, string sNomeCampo, string _Tabela, string _tab,
            string _page, string _tab1, string _page1, string _panel, string _caixaControle, string _Campo, string _tipoCampo, List<UTEIS.FormataColunaDataGrid> _al_colunasPesquisa,
            string _sSqlPadrao, string _legenda_Pesquisa, string _campo_Pesquisa, int _posicao, string _Resolucao)
        {
            hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            Tabela = _Tabela;
            tab = _tab;
            page = _page;
            tab1 = _tab1;
            page1 = _page1;
            panel = _panel;
            Campo = _Campo;
            tipoCampo = _tipoCampo;
            caixaControle = _caixaControle;
            al_colunasPesquisa = _al_colunasPesquisa;
            sSqlPadrao = _sSqlPadrao;
            legenda_Pesquisa = _legenda_Pesquisa;
            campo_Pesquisa = _campo_Pesquisa;
            posicao = _posicao;
            Resolucao = _Resolucao;
            // "P" makes Load fill in the labels and run the first search.
            Acao = "P";
            InitializeComponent();
        }

        /// <summary>
        /// Builds the filtered query from txtProcura and binds the result to the grid. Single
        /// quotes are doubled first. If the wildcard setting is "S" and the text is neither a
        /// number nor a date, a "%" is put in front; for example "ABC" becomes LIKE '%ABC%', while
        /// "123" becomes LIKE '123%'.
        /// </summary>
        void carregaDados()
        {
            string _sSql = null;
            string procurar = txtProcura.Text.Replace("'", "''");
            if (ConfiguracaoSistema.usar_caracter_coringa_pesquisa == "S")
                if (!UteisForms.IsNumeric(procurar) && !UteisForms.IsDate(procurar))
                    procurar = "%" + procurar;

            // The test is an exact, case-sensitive Contains on "WHERE".
            if (sSqlPadrao.Contains("WHERE"))
            {
                if (Inteiro == "S")
                {
                    // In numeric mode, text that is not a number returns before any query runs, so
                    // the grid keeps the null source that TextChanged gave it.
                    if (!UteisForms.IsNumeric(txtProcura.Text))
                        return;
                    _sSql = sSqlPadrao + " AND " + lblCampoTabela.Text + " = " + procurar + " order by " + lblCampoTabela.Text;
                }
                else
                {
                    _sSql = sSqlPadrao + " AND " + lblCampoTabela.Text + " LIKE '" + procurar + "%' order by " + lblCampoTabela.Text;
                }
            }
            else
            if (!sSqlPadrao.Contains("WHERE"))
            {
                if (Inteiro == "S")
                {
                    if (!UteisForms.IsNumeric(txtProcura.Text))
                        return;
                    _sSql = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " = " + procurar + " order by " + lblCampoTabela.Text;
                }
                else
                {
                    _sSql = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " LIKE '" + procurar + "%' order by " + lblCampoTabela.Text;
                }
            }

            // _sSql is set on every path that reaches here; a query error is shown as a message
            // and leaves the grid's DataSource unchanged.
            try
            {
                this.dataGridView1.DataSource = UteisForms.getDataTable(_sSql);
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Only the first call gets the caller's column formats; after the Clear, later calls pass
        /// an empty list.
        /// </summary>
        void formataGridView()
        {
            UteisForms.formataGrade1(dataGridView1, al_colunasPesquisa);
            al_colunasPesquisa.Clear();
        }

        /// <summary>
        /// The settings must be loaded first because ArrayFrente and ArrayRetaguarda are filled
        /// there. Index 0 is the width and index 1 the height, so "1024;768" gives a 1024x768
        /// client area.
        /// </summary>
        private void FrmPesquisaPadraoTeste_Load(object sender, EventArgs e)
        {
            int Largura = 0;
            int Altura = 0;

            carregaConfiguracaoSistema();
            if (Resolucao == "F")
            {
                Largura = System.Convert.ToInt32(ArrayFrente[0].ToString());
                Altura = System.Convert.ToInt32(ArrayFrente[1].ToString());
                this.ClientSize = new System.Drawing.Size(Largura, Altura);
            }
            if (Resolucao == "R")
            {
                Largura = System.Convert.ToInt32(ArrayRetaguarda[0].ToString());
                Altura = System.Convert.ToInt32(ArrayRetaguarda[1].ToString());
                this.ClientSize = new System.Drawing.Size(Largura, Altura);
            }
            if (Acao == "P")
            {
                lblCampoPesquisa.Text = legenda_Pesquisa;
                // The column label is set before the text, so the TextChanged handler fired by the
                // next line already queries the right column.
                lblCampoTabela.Text = campo_Pesquisa;
                txtProcura.Text = strProcurar;

                // When strProcurar is not empty, TextChanged has already run the query once, and
                // this runs it again. The second formataGridView call then gets the emptied list.
                carregaDados();
                formataGridView();
            }
        }

        /// <summary>
        /// Reads every setting row for the current company and keeps the split values of the two
        /// resolution rows; if a parameter appears more than once, the last row wins.
        /// </summary>
        private void carregaConfiguracaoSistema()
        {
            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = _ConexaoSql.Open())
                {
                    ConfiguracaoSistemaDAO cDAO = new ConfiguracaoSistemaDAO(conn);
                    foreach (ConfiguracaoSistema c in cDAO.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {
                        if (c.Parametro == "resolucaofrentecaixa")
                        {
                            ArrayFrente = c.ValorParametro.Split(';');
                        }
                        if (c.Parametro == "resolucaoretaguarda")
                        {
                            ArrayRetaguarda = c.ValorParametro.Split(';');
                        }
                    }
                    _ConexaoSql.Close();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
            }
        }

        /// <summary>
        /// The grid is cleared first, so an empty search box shows no rows and runs no query.
        /// </summary>
        private void txtProcura_TextChanged(object sender, EventArgs e)
        {
            this.dataGridView1.DataSource = null;
            if (txtProcura.Text != "")
            {
                carregaDados();
                formataGridView();
            }
        }

        /// <summary>
        /// Enter on the grid takes the first cell of the current row as the selected code. With no
        /// current row, the exception is shown in the catch.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (this.dataGridView1.CurrentRow.Cells[0].Value != null)
                        this._linhaIndice = this.dataGridView1.CurrentRow.Cells[0].Value.ToString();
                    else
                        _linhaIndice = "";

                    if (_linhaIndice != "")
                    {
                        _codigoSelecionado = _linhaIndice.ToString();
                        carregaForm();
                    }
                    // Suppressing the key stops the grid's own Enter handling from moving to the
                    // next row.
                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// pegaId stores the row index; -1 means the header row was double-clicked, so nothing is
        /// selected.
        /// </summary>
        void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            pegaId(e);
            if (_linhaIndice == "" || _linhaIndice == "-1")
                return;
            else
            {
                carregaForm();
            }
        }

        /// <summary>
        /// Looks up the clicked header text among the Hashtable keys, then walks Values to the same
        /// position to get its column name. This works because a Hashtable enumerates Keys and
        /// Values in matching order. Only the labels change; the new column is used by the next
        /// search.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string nome = this.dataGridView1.Columns[e.ColumnIndex].HeaderText;
            ICollection key = hashTable.Keys;
            ICollection valueColl = hashTable.Values;
            int i = 0;
            int i2 = 0;
            foreach (string k1 in key)
            {
                if (k1 == nome)
                {
                    lblCampoPesquisa.Text = k1.ToString();
                    foreach (string s1 in valueColl)
                    {
                        if (i2 == i)
                        {
                            lblCampoTabela.Text = s1.ToString();
                        }
                        i2++;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Writes _codigoSelecionado into the control named by the stored path on the form named
        /// FormOrigem. Only a TipoForm of "detalhe" writes anything. The message branch runs only
        /// when no forms are open at all; an origin name that is not found gives null, and the cast
        /// fails into the catch.
        /// </summary>
        void carregaForm()
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    Form frmOrigem = Application.OpenForms[FormOrigem];
                    if (TipoForm == "detalhe")
                    {
                        if (tipoCampo == "TextBox")
                        {
                            if (tab == "")
                            {
                                if (panel == "")
                                {
                                    if (caixaControle == "")
                                        ((TextBox)frmOrigem.Controls[Campo]).Text = _codigoSelecionado ?? "";
                                    else
                                        ((TextBox)frmOrigem.Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                }
                                else
                                {
                                    // With a panel and no caixaControle, the control named by
                                    // panel is itself cast to TextBox and written.
                                    if (caixaControle == "")
                                        ((TextBox)frmOrigem.Controls[panel]).Text = _codigoSelecionado ?? "";
                                    else
                                        ((TextBox)frmOrigem.Controls[panel].Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                }
                            }
                            else
                            {
                                // With a tab and no caixaControle, the path goes through a second
                                // tab level: tab, page, tab1, page1, then Campo.
                                if (caixaControle == "")
                                    ((TextBox)frmOrigem.Controls[tab].Controls[page].Controls[tab1].Controls[page1].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                else
                                    ((TextBox)frmOrigem.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                            }
                        }
                        else if (tipoCampo == "ComboBox")
                        {
                            if (tab == "")
                            {
                                if (caixaControle == "")
                                    ((ComboBox)frmOrigem.Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                                else
                                    ((ComboBox)frmOrigem.Controls[caixaControle].Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                            }
                            else
                            {
                                if (caixaControle == "")
                                    ((ComboBox)frmOrigem.Controls[tab].Controls[page].Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                                else
                                    ((ComboBox)frmOrigem.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                            }
                        }
                        else if (tipoCampo == "DataGridView")
                        {
                            if (tab == "")
                            {
                                if (caixaControle == "")
                                    ((DataGridView)frmOrigem.Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                                else
                                    ((DataGridView)frmOrigem.Controls[caixaControle].Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                            }
                            else
                            {
                                if (caixaControle == "")
                                    ((DataGridView)frmOrigem.Controls[tab].Controls[page].Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                                else
                                    ((DataGridView)frmOrigem.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                            }
                            // A code that does not convert to int throws here after the cell is
                            // written; the exception is shown in the catch.
                            FrmPesquisaPadraoCompleta.IdProduto = Convert.ToInt32(_codigoSelecionado);
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("O " + FormOrigem + "  não está aberto!");
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // Runs on success and on error, so the search form is always disposed once a
                // selection is attempted.
                this.Dispose();
            }
        }

        /// <summary>
        /// Reads the first cell of the double-clicked row; a header click (-1) leaves
        /// _codigoSelecionado unchanged.
        /// </summary>
        private void pegaId(DataGridViewCellEventArgs e)
        {
            _linhaIndice = e.RowIndex.ToString();
            if (_linhaIndice == "-1") return;
            DataGridViewRow row = this.dataGridView1.Rows[Convert.ToInt32(_linhaIndice)];
            _codigoSelecionado = row.Cells[0].Value.ToString();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Enter in the search box moves focus to the grid, so a second Enter selects the current
        /// row.
        /// </summary>
        void txtProcura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.dataGridView1.Focus();
            }
        }

        void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is set, so Esc and F2 reach this handler whichever control has focus.
        /// </summary>
        void FrmPesquisaPadraoTeste_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.F2)
            {
                txtProcura.Focus();
            }
        }

        /// <summary>
        /// The search box is shown in yellow while it has focus and goes back to white on Leave.
        /// </summary>
        void txtProcura_Enter(object sender, EventArgs e)
        {
            this.txtProcura.BackColor = System.Drawing.Color.Yellow;
        }

        void txtProcura_Leave(object sender, EventArgs e)
        {
            this.txtProcura.BackColor = System.Drawing.Color.White;
        }
    }
}
