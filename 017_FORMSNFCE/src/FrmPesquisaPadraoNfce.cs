/*
 * Shows a search dialog that runs a SQL query filtered by the typed term on one column, lists the
 * rows in a grid, and hands the first-column value of the picked row back to another open form or
 * to ConfiguracaoSistema.CodigoSelecionado. Each constructor stores the caller's settings and then
 * restyles the designer layout in AplicarTemaDark. On Load, the system configuration is read, the
 * search column and initial term are set, and the first query runs; every later edit of the search
 * box reruns it. Enter or a double-click records the chosen code, and carregaForm writes it by
 * walking the origin form's controls by name, then disposes this form. A click on a column header
 * changes the column that later searches filter on.
 */
using INTEGRACOES;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using DB;
using BLL;
using DAO;
using UTEIS;
using ComponentFactory.Krypton.Toolkit;
using FORMSPADRAO;

namespace FORMSNFCE
{
    public partial class FrmPesquisaPadraoNfce : Form
    {
        /// <summary>
        /// Maps a header caption (key) to the database column to filter on (value); the column
        /// header click pairs them by their position in Keys and Values.
        /// </summary>
        public Hashtable hashTable;
        /// <summary>
        /// Name looked up in Application.OpenForms to find the form that receives the selected
        /// code.
        /// </summary>
        public string FormOrigem;
        /// <summary>
        /// When "detalhe", only the TextBox write-back or the shared-code path runs in carregaForm;
        /// any other value selects the ComboBox or DataGridView path by tipoCampo.
        /// </summary>
        public string TipoForm;
        /// <summary>
        /// Initial search term, copied into txtProcura on Load.
        /// </summary>
        public string strProcurar;
        string Tabela;
        string tab;
        /// <summary>
        /// When true and TipoForm is "detalhe", the selection is stored in
        /// ConfiguracaoSistema.CodigoSelecionado instead of being written into a control.
        /// </summary>
        bool RetonarCodigoPublico;
        /// <summary>
        /// tab, page, tab_filha, page_filha, panel and caixaControle name container controls on the
        /// origin form; an empty string means that level is skipped when the target control is
        /// looked up.
        /// </summary>
        string page;
        string tab_filha;
        string page_filha;
        string panel;
        string caixaControle;
        /// <summary>
        /// Campo names the target control; tipoCampo must be "TextBox", "ComboBox" or
        /// "DataGridView" for a write-back to happen.
        /// </summary>
        string Campo;
        string tipoCampo;

        /// <summary>
        /// Every constructor sets this to "P", and Load runs the first search only in that case.
        /// </summary>
        public string Acao;
        /// <summary>
        /// Set from the selected code after a DataGridView write-back; a code that is not an
        /// integer makes Convert.ToInt32 throw, and the error is shown by carregaForm's catch.
        /// </summary>
        public static int IdProduto { get; set; }
        /// <summary>
        /// Cell index written in the target grid's current row.
        /// </summary>
        int posicao;
        /// <summary>
        /// Base SELECT; carregaDados appends the filter with AND or WHERE depending on whether it
        /// already contains WHERE.
        /// </summary>
        string sSqlPadrao;

        public FormataColunaDataGrid formataColunaDataGridPesquisa;

        /// <summary>
        /// Both arrays are filled by carregaConfiguracaoSistema from ';'-separated configuration
        /// values and stay null when a parameter is missing.
        /// </summary>
        string[] ArrayFrente;
        string[] ArrayRetaguarda;
        /// <summary>
        /// "S" switches the search to an exact numeric match; any other value uses a text prefix
        /// match.
        /// </summary>
        public string Inteiro = "N";

        /// <summary>
        /// On Enter it holds the first cell's value, after a double-click the row index as text; an
        /// empty string stops the selection.
        /// </summary>
        private string _linhaIndice = "";
        /// <summary>
        /// Value written back to the origin form or the shared code.
        /// </summary>
        private string _codigoSelecionado = "";

        string legenda_Pesquisa = "";
        string campo_Pesquisa = "";
        /// <summary>
        /// Column formatting rules handed to FormatadorGradeModerno; each constructor replaces it
        /// with its own copy.
        /// </summary>
        public List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        string Resolucao = "";
        /// <summary>
        /// "estoque" turns on the stock colouring in dataGridView1_RowPrePaint.
        /// </summary>
        string CampoColor = "";


        /// <summary>
        /// Overload with a target control and a shared-code flag; it clears
        /// ConfiguracaoSistema.CodigoSelecionado so that an earlier search's value is not read as
        /// this one's result.
        /// </summary>
        public FrmPesquisaPadraoNfce(string FormOrigem, string TipoForm, Hashtable myList, string strProcurar,
                                      string sNomeCampo, string _Tabela, string _tab, string _page, string _panel, string _caixaControle,
                                      string _Campo, string _tipoCampo,
                                      List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, string _legenda_Pesquisa, string _campo_Pesquisa, int _posicao, string _Resolucao,
                                      bool _RetonarCodigoPublico
                                      )
        {
            this.hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            this.Tabela = _Tabela;
            this.tab = _tab;
            this.page = _page;
            this.tab_filha = "";
            this.page_filha = "";
            this.panel = _panel;
            this.Campo = _Campo;
            this.tipoCampo = _tipoCampo;
            this.caixaControle = _caixaControle;
            // The list is copied before the caller's list is cleared, so the form keeps the
            // entries while the caller's list ends up empty.
            this.al_colunasPesquisa = new List<FormataColunaDataGrid>(_al_colunasPesquisa);
            _al_colunasPesquisa.Clear();
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            ConfiguracaoSistema.CodigoSelecionado = "";
            RetonarCodigoPublico = _RetonarCodigoPublico;
            Acao = "P";

            // InitializeComponent must come first, because AplicarTemaDark moves and restyles the
            // controls it creates.
            InitializeComponent();
            VerificarTemaDark();
        }

        /// <summary>
        /// Same as the first overload plus CampoColor; this one does not reset
        /// ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        public FrmPesquisaPadraoNfce(string FormOrigem, string TipoForm, Hashtable myList, string strProcurar,
                                      string sNomeCampo, string _Tabela, string _tab, string _page, string _panel, string _caixaControle,
                                      string _Campo, string _tipoCampo,
                                      List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, string _legenda_Pesquisa, string _campo_Pesquisa, int _posicao, string _Resolucao, string _CampoColor,
                                      bool _RetonarCodigoPublico
                                      )
        {
            this.hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            RetonarCodigoPublico = _RetonarCodigoPublico;
            this.Tabela = _Tabela;
            this.tab = _tab;
            this.page = _page;
            this.tab_filha = "";
            this.page_filha = "";
            this.panel = _panel;
            this.Campo = _Campo;
            this.tipoCampo = _tipoCampo;
            this.caixaControle = _caixaControle;
            this.al_colunasPesquisa = new List<FormataColunaDataGrid>(_al_colunasPesquisa);
            _al_colunasPesquisa.Clear();
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            this.CampoColor = _CampoColor;
            Acao = "P";

            InitializeComponent();
            VerificarTemaDark();
        }

        /// <summary>
        /// Overload for a target inside a nested tab; it takes no shared-code flag, so
        /// RetonarCodigoPublico stays false and the selection is always written into a control.
        /// </summary>
        public FrmPesquisaPadraoNfce(string FormOrigem, string TipoForm, Hashtable myList, string strProcurar,
                                      string sNomeCampo, string _Tabela, string _tab, string _page, string _tab_filha, string _page_filha, string _panel, string _caixaControle,
                                      string _Campo, string _tipoCampo,
                                      List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, string _legenda_Pesquisa, string _campo_Pesquisa, int _posicao, string _Resolucao, string _CampoColor
                                      )
        {
            this.hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            this.Tabela = _Tabela;
            this.tab = _tab;
            this.page = _page;
            this.panel = _panel;
            this.Campo = _Campo;
            this.tipoCampo = _tipoCampo;
            this.tab_filha = _tab_filha;
            this.page_filha = _page_filha;
            this.caixaControle = _caixaControle;
            this.al_colunasPesquisa = new List<FormataColunaDataGrid>(_al_colunasPesquisa);
            _al_colunasPesquisa.Clear();
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            this.CampoColor = _CampoColor;
            Acao = "P";

            InitializeComponent();
            VerificarTemaDark();
        }

        /// <summary>
        /// Overload with no target container or control names: tab, page, panel, caixaControle,
        /// Campo and tipoCampo stay null, so none of the control write-back paths match and a
        /// selection only reaches ConfiguracaoSistema.CodigoSelecionado when TipoForm is "detalhe".
        /// </summary>
        public FrmPesquisaPadraoNfce(string FormOrigem, string TipoForm, Hashtable myList, string strProcurar,
                                      string sNomeCampo, string _Tabela,
                                      List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, string _legenda_Pesquisa, string _campo_Pesquisa, int _posicao, string _Resolucao, string _CampoColor,
                                      bool _RetonarCodigoPublico
                                      )
        {
            this.hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            this.RetonarCodigoPublico = _RetonarCodigoPublico;
            this.Tabela = _Tabela;
            ConfiguracaoSistema.CodigoSelecionado = "";
            this.al_colunasPesquisa = new List<FormataColunaDataGrid>(_al_colunasPesquisa);
            _al_colunasPesquisa.Clear();
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            this.CampoColor = _CampoColor;
            Acao = "P";

            InitializeComponent();
            VerificarTemaDark();
        }       

        #region DATA_GRID_VIEW

        /// <summary>
        /// Builds the filtered query from sSqlPadrao, the column name kept in lblCampoTabela and
        /// the typed term, runs it, and binds the result to the grid. Example in text mode with the
        /// wildcard setting on: "ARROZ" becomes the parameter "%ARROZ%"; with Inteiro "S", "12"
        /// becomes the decimal 12 matched with "=".
        /// </summary>
        private void carregaDados()
        {

            string SQL = null;
            string sTermo = txtProcura.Text;
            object valorTermo;

            // A leading % is added only when the setting is "S" and the term is neither numeric
            // nor a date, so numbers and dates still match from their start.
            if (ConfiguracaoSistema.usar_caracter_coringa_pesquisa == "S" && !UteisForms.IsNumeric(sTermo) && !UteisForms.IsDate(sTermo))
            {
                sTermo = "%" + sTermo;
            }

            if (Inteiro == "S")
            {
                // Non-numeric input returns without querying; since txtProcura_TextChanged has
                // already cleared the grid, it stays empty.
                if (!UteisForms.IsNumeric(txtProcura.Text))
                    return;

                decimal numero;
                // Parsed with the invariant culture, so "." is the decimal separator; a failed
                // parse returns the same way.
                if (!decimal.TryParse(txtProcura.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out numero))
                    return;

                valorTermo = numero;
            }
            else
            {
                // The trailing % makes text searches prefix matches; an empty term becomes "%" and
                // matches every non-null value.
                valorTermo = sTermo + "%";
            }

            // The check is case-insensitive through ToUpper and matches WHERE anywhere in the base
            // SQL, which then gets an AND condition.
            if (sSqlPadrao.ToUpper().Contains("WHERE"))
            {
                if (Inteiro == "S")
                    SQL = sSqlPadrao + " AND " + lblCampoTabela.Text + " = @termo order by " + lblCampoTabela.Text;
                else
                    SQL = sSqlPadrao + " AND " + lblCampoTabela.Text + " LIKE @termo order by " + lblCampoTabela.Text;
            }

            else if (!sSqlPadrao.ToUpper().Contains("WHERE"))
            {

                if (Inteiro == "S")
                    SQL = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " = @termo order by " + lblCampoTabela.Text;
                else
                    SQL = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " LIKE @termo order by " + lblCampoTabela.Text;
            }

            // The column name is inserted as text, while the term is always bound as the @termo
            // parameter.
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    DataTable dt = new DataTable();
                    using (SqlCommand cmd = new SqlCommand(SQL, cn))
                    {
                        cmd.Parameters.AddWithValue("@termo", valorTermo);
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                    }
                    conexao.Close();
                    // The table is bound only after the fill succeeds; on an exception the message
                    // is shown and the grid keeps whatever source it had.
                    dataGridView1.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }        

        /// <summary>
        /// Scales fonts, row heights and column widths to the primary screen relative to 1920x1080,
        /// then shrinks the columns to fit the grid. Example at 1366x768: the factors are 0.7115
        /// and 0.7111, the larger is used, giving header font 8, cell font 7, row height 21 and
        /// header height 26.
        /// </summary>
        private void formataGridView()
        {
            Rectangle screenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            float fatorLargura = screenSize.Width / 1920f;
            float fatorAltura = screenSize.Height / 1080f;
            float fator = Math.Max(fatorLargura, fatorAltura);
            // The factor is clamped to 0.6 to 2.5, so very small or very large screens do not give
            // unreadable or huge sizes.
            if (fator < 0.6f) fator = 0.6f;
            if (fator > 2.5f) fator = 2.5f;

            int fs_header = (int)Math.Round(11f * fator);
            int fs_cell = (int)Math.Round(10f * fator);
            int rowH = (int)Math.Round(30f * fator);
            int headerH = (int)Math.Round(36f * fator);

            FormatadorGradeModerno.FormatarGrade(dataGridView1, al_colunasPesquisa, fs_header, rowH, headerH, fs_cell, "Segoe UI");

            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (col.Visible)
                {
                    // Only visible columns are scaled, each kept at 25 px or more.
                    int w = (int)Math.Round(col.Width * fator);
                    if (w < 25) w = 25;
                    col.Width = w;
                }
            }

            // The usable width leaves room for a vertical scroll bar plus 4 px.
            int availW = dataGridView1.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 4;
            int totalW = 0;
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (col.Visible) totalW += col.Width;
            }
            // When the columns are too wide, each shrinks by the same ratio; example: 1200 px of
            // columns in 900 px gives 0.75, so a 200 px column becomes 150. The 25 px floor can
            // still leave the total above the usable width.
            if (totalW > availW && totalW > 0)
            {
                float ratio = (float)availW / (float)totalW;
                foreach (DataGridViewColumn col in dataGridView1.Columns)
                {
                    if (col.Visible)
                    {
                        int w = (int)Math.Round(col.Width * ratio);
                        if (w < 25) w = 25;
                        col.Width = w;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Reads the configuration, then sets the search column before the first query, since
        /// carregaDados takes the column name from lblCampoTabela.
        /// </summary>
        private void FrmPesquisaPadraoTeste_Load(object sender, EventArgs e)
        {
            carregaConfiguracaoSistema();
            
            if (Acao == "P")
            {
                lblCampoPesquisa.Text = legenda_Pesquisa;
                lblCampoTabela.Text = campo_Pesquisa;
                // Assigning a different text raises TextChanged, which already runs a search; the
                // explicit calls below run it again, and they also cover an empty strProcurar,
                // which raises no event.
                txtProcura.Text = strProcurar;



                carregaDados();
                formataGridView();

            }

        }
        #region FUNCOES
        /// <summary>
        /// Reads every configuration row for UteisEmpresa.IdEmpresa and keeps the two resolution
        /// parameters split on ';'; any error is shown in full and the arrays keep their earlier
        /// values.
        /// </summary>
        private void carregaConfiguracaoSistema()
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {

                    ConfiguracaoSistemaDAO configuracaoSistemaDAO = new ConfiguracaoSistemaDAO(cn);
                    foreach (ConfiguracaoSistema configuracao in configuracaoSistemaDAO.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {
                        if (configuracao.Parametro == "resolucaofrentecaixa")
                        {
                            ArrayFrente = configuracao.ValorParametro.Split(';');
                        }

                        if (configuracao.Parametro == "resolucaoretaguarda")
                        {
                            ArrayRetaguarda = configuracao.ValorParametro.Split(';');
                        }
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Each edit clears the grid first, so an emptied box or a search that returns early leaves
        /// no stale rows; only non-empty text triggers a new query.
        /// </summary>
        private void txtProcura_TextChanged(object sender, EventArgs e)
        {

            dataGridView1.DataSource = null;
            if (txtProcura.Text != "")
            {
                carregaDados();
                formataGridView();
            }

        }

        /// <summary>
        /// Enter selects the current row's first-cell value and hands it to carregaForm; with no
        /// current row nothing is selected. A null first cell throws, and the error is shown.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.KeyCode == Keys.Return)
                {

                    if (dataGridView1.CurrentRow != null)
                    {
                        _linhaIndice = dataGridView1.CurrentRow.Cells[0].Value.ToString();

                    }
                    else
                    {

                        _linhaIndice = "";
                    }

                    if (_linhaIndice != "")
                    {
                        _codigoSelecionado = _linhaIndice.ToString();
                        carregaForm();
                    }
                    e.SuppressKeyPress = true;//Para o Windows não dar um ponto final no campo
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// pegaId records the clicked row and its first-cell value; the write-back runs only when
        /// the recorded index is not empty.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            pegaId(e);
            if (_linhaIndice == "")
            {
                return;
            }
            carregaForm();

        }

        /// <summary>
        /// Sets the search column to the clicked column's Name and caption; when the caption is a
        /// key of hashTable, the label gets that key's value instead. The search is not rerun here;
        /// the new column applies from the next edit of the search box.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            String nomeCampo = dataGridView1.Columns[e.ColumnIndex].Name;

            string legenda = dataGridView1.Columns[e.ColumnIndex].HeaderText;

            lblCampoTabela.Text = nomeCampo;
            lblCampoPesquisa.Text = legenda;

            // Hashtable Keys and Values enumerate in matching order, so the value at the same
            // position as the matching key is that key's value.
            ICollection c = hashTable.Keys;

            ICollection cValor = hashTable.Values;

            int i = 0;
            int y = 0;
            foreach (string item in c)
            {
                if (item == legenda)
                {
                    lblCampoPesquisa.Text = item.ToString();

                    foreach (string o in cValor)
                    {
                        if (y == i)
                        {
                            lblCampoTabela.Text = o.ToString();
                        }
                        y++;
                    }
                }
                i++;
            }

        }

        #region FUNCTIONS
        /// <summary>
        /// Sends the selected code to its target and then disposes this form. The origin form is
        /// found by name; if no form has that name the lookup gives null, the control access
        /// throws, and the error is shown.
        /// </summary>
        private void carregaForm()
        {
            try
            {
                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    Form f = System.Windows.Forms.Application.OpenForms[this.FormOrigem];

                    // The TextBox branch is nested inside the "detalhe" check, while the ComboBox
                    // and DataGridView branches are its else-if alternatives.
                    if (TipoForm == "detalhe")
                    {
                        // Shared-code mode stores the value for the caller to read and disposes
                        // here, returning before the Dispose at the end.
                        if (RetonarCodigoPublico)
                        {
                            ConfiguracaoSistema.CodigoSelecionado = _codigoSelecionado;
                            Dispose();
                            return;
                        }
                        if (tipoCampo == "TextBox")
                        {
                            // Without a tab, the control is looked up directly on the form,
                            // through panel and/or caixaControle when those names are not empty;
                            // each lookup step throws if a name is missing or the control is not a
                            // TextBox.
                            if (tab == "")
                            {
                                if (panel == "")
                                {
                                    if (this.caixaControle == "")
                                    {
                                        // textbox que esta na mesma tela (fora de abas)
                                        ((TextBox)f.Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                    else
                                    {
                                        // textbox que esta dentro de um panel que esta na mesma tela (fora de abas)
                                        ((TextBox)f.Controls[this.caixaControle].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                }
                                else
                                {
                                    if (this.caixaControle == "")
                                    {
                                        // textbox dentro do panel 
                                        ((TextBox)f.Controls[panel].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                    else
                                    {
                                        // textbox dentro do panel que esta dentro de um panel 
                                        ((TextBox)f.Controls[panel].Controls[this.caixaControle].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                }
                            }
                            else
                            {
                                // A non-empty tab_filha means the target sits in a tab page inside
                                // another tab page, so the path goes tab, page, tab_filha,
                                // page_filha, optionally caixaControle, then Campo.
                                if (this.tab_filha != "")
                                {
                                    if (this.caixaControle == "")
                                    {
                                        // textbox que esta dentro de uma aba que esta dentro de uma tab
                                        ((TextBox)f.Controls[this.tab].Controls[this.page].Controls[this.tab_filha].Controls[this.page_filha].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                    else
                                    {
                                        // textbox com parametros dentro de uma aba que esta dentro de outra aba de um panel que esta dentro de um panel
                                        ((TextBox)f.Controls[this.tab].Controls[this.page].Controls[this.tab_filha].Controls[this.page_filha].Controls[this.caixaControle].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                }
                                else
                                {
                                    if (this.caixaControle == "")
                                    {
                                        // textbox que esta dentro de uma aba que esta dentro de uma tab
                                        ((TextBox)f.Controls[this.tab].Controls[this.page].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                    else
                                    {
                                        // textbox com parametros que esta dentro de uma aba que esta dentro de uma tab
                                        ((TextBox)f.Controls[this.tab].Controls[this.page].Controls[this.caixaControle].Controls[this.Campo]).Text = _codigoSelecionado == null ? "" : _codigoSelecionado;

                                    }
                                }
                            
                            }
                        }

                    }
                    else if (tipoCampo == "ComboBox")
                    {
                        // Sets SelectedValue with the code as a string, so the combo selects the
                        // item whose value matches it.
                        if (tab == "")
                        {
                            if (this.caixaControle == "")
                            {
                                // combo box fora de abas
                                ((ComboBox)f.Controls[this.Campo]).SelectedValue = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                            else
                            {
                                // combo box fora de abas
                                ((ComboBox)f.Controls[this.caixaControle].Controls[this.Campo]).SelectedValue = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                        }
                        else
                        {
                            if (this.caixaControle == "")
                            {
                                // combo box dentro de uma aba
                                ((ComboBox)f.Controls[this.tab].Controls[this.page].Controls[this.Campo]).SelectedValue = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                            else
                            {
                                // combo box dentro de uma aba que esta dentro de um panel
                                ((ComboBox)f.Controls[this.tab].Controls[this.page].Controls[this.caixaControle].Controls[this.Campo]).SelectedValue = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                        }

                    }
                    else if (tipoCampo == "DataGridView")
                    {
                        // Writes into the cell at posicao of the target grid's current row; with
                        // no current row the access throws and the error is shown.
                        if (tab == "")
                        {
                            if (this.caixaControle == "")
                            {
                                // grid fora de abas
                                ((DataGridView)f.Controls[this.Campo]).CurrentRow.Cells[this.posicao].Value = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                            else
                            {
                                // grid fora de abas
                                ((DataGridView)f.Controls[this.caixaControle].Controls[this.Campo]).CurrentRow.Cells[this.posicao].Value = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                        }
                        else
                        {
                            if (this.caixaControle == "")
                            {
                                // grid dentro de uma aba
                                ((DataGridView)f.Controls[this.tab].Controls[this.page].Controls[this.Campo]).CurrentRow.Cells[this.posicao].Value = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                            else
                            {
                                // grid dentro de uma aba que esta dentro de um panel
                                ((DataGridView)f.Controls[this.tab].Controls[this.page].Controls[this.caixaControle].Controls[this.Campo]).CurrentRow.Cells[this.posicao].Value = _codigoSelecionado == null ? "" : _codigoSelecionado;

                            }
                        }
                        IdProduto = Convert.ToInt32(_codigoSelecionado);


                    }

                }
                else
                {
                    // Shown when Application.OpenForms is empty.
                    MessageBox.Show("O " + FormOrigem + "  não está aberto!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after every outcome, including a caught error, so the dialog always closes
            // after a selection attempt.
            this.Dispose();
        }

        /// <summary>
        /// Stores the clicked row index as text and that row's first-cell value; a click on the
        /// header row gives index -1 and returns before reading any row.
        /// </summary>
        private void pegaId(DataGridViewCellEventArgs e)
        {

            _linhaIndice = e.RowIndex.ToString();
            if (_linhaIndice == "-1")
            {
                return;
            }

            DataGridViewRow row = dataGridView1.Rows[Convert.ToInt32(_linhaIndice)];
            this._codigoSelecionado = row.Cells[0].Value.ToString();

        }
        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Enter in the search box moves focus to the grid, where a second Enter selects the
        /// current row.
        /// </summary>
        private void txtProcura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                dataGridView1.Focus();
            }
        }



        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form from any child control: Escape closes the
        /// dialog and F2 returns to the search box.
        /// </summary>
        private void FrmPesquisaPadraoTeste_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.F2)
            {
                txtProcura.Focus();
            }
        }

        /// <summary>
        /// Lightens the input background while focused; example: (30, 30, 40) becomes (42, 42, 58),
        /// with each channel capped at 255.
        /// </summary>
        private void txtProcura_Enter(object sender, EventArgs e)
        {
            Color bg = TemaVisual.FundoInput;
            txtProcura.BackColor = Color.FromArgb(Math.Min(255, bg.R + 12), Math.Min(255, bg.G + 12), Math.Min(255, bg.B + 18));
        }

        /// <summary>
        /// Restores the theme input colour set when the layout was built.
        /// </summary>
        private void txtProcura_Leave(object sender, EventArgs e)
        {
            txtProcura.BackColor = TemaVisual.FundoInput;
        }

        /// <summary>
        /// When CampoColor is "estoque", each paint of a row recolours every row: stock of 0 or
        /// less uses the error colour, other rows the normal text colour. Rows whose "estoque"
        /// value is null are skipped, and a missing column or non-numeric value is ignored by the
        /// empty catch.
        /// </summary>
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (CampoColor == "estoque")
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    try
                    {
                        object estoqueVal = row.Cells["estoque"].Value;
                        if (estoqueVal == null) continue;

                        if (Convert.ToDecimal(estoqueVal.ToString()) <= 0)
                            row.DefaultCellStyle.ForeColor = TemaVisual.AcentoErro;
                        else
                            row.DefaultCellStyle.ForeColor = TemaVisual.TextoPrimario;
                    }
                    catch { }
                }
            }
        }

        private bool _temaDark = false;

        /// <summary>
        /// Always applies the theme; every constructor calls this right after InitializeComponent.
        /// </summary>
        private void VerificarTemaDark()
        {
            AplicarTemaDark();
        }

        /// <summary>
        /// Rebuilds the window in code: a borderless form sized to 78% by 80% of the primary
        /// screen, a header, the search box and column label, the grid in a card panel and a footer
        /// of key hints. Sizes scale by k = window height / 720; example at 1920x1080: window
        /// 1497x864, k = 1.2, padding 24, header 72, footer 48.
        /// </summary>
        private void AplicarTemaDark()
        {
            _temaDark = true;
            this.DoubleBuffered = true;

            Color bgMain = TemaVisual.FundoPrincipal;
            Color bgCard = TemaVisual.FundoCard;
            Color bgInput = TemaVisual.FundoInput;
            Color bgHeader = TemaVisual.FundoHeader;
            Color bgFooter = TemaVisual.FundoFooter;
            Color bgRow = TemaVisual.FundoCard;
            // A row colour whose RGB sum is at least 380 counts as light and alternate rows are
            // darkened by 10; otherwise they are lightened. Example: (240,240,240) gives
            // (230,230,230); (30,32,40) gives (42,44,54).
            Color bgRowAlt = (bgRow.R + bgRow.G + bgRow.B) >= 380
                ? Color.FromArgb(Math.Max(0, bgRow.R - 10), Math.Max(0, bgRow.G - 10), Math.Max(0, bgRow.B - 10))
                : Color.FromArgb(Math.Min(255, bgRow.R + 12), Math.Min(255, bgRow.G + 12), Math.Min(255, bgRow.B + 14));
            Color txt = TemaVisual.TextoPrimario;
            Color txtSub = TemaVisual.TextoSecundario;
            _ = TemaVisual.TextoPlaceholder;
            Color accent = TemaVisual.AcentoPrimario;
            Color borderC = TemaVisual.BordaSutil;

            this.BackColor = bgMain;
            this.ForeColor = txt;
            // With no border the form has no title bar or close button; Escape in
            // FrmPesquisaPadraoTeste_KeyDown is the way to close it.
            this.FormBorderStyle = FormBorderStyle.None;

            Rectangle sc = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            int winW = (int)(sc.Width * 0.78);
            int winH = (int)(sc.Height * 0.80);
            this.ClientSize = new Size(winW, winH);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Location = new Point((sc.Width - winW) / 2, (sc.Height - winH) / 2);

            float k = winH / 720f;
            Font hdrTitleFont = new Font("Segoe UI", 18f * k, FontStyle.Bold);
            Font hdrSubFont = new Font("Segoe UI", 10f * k, FontStyle.Bold);
            Font campoFont = new Font("Segoe UI", 14f * k, FontStyle.Regular);
            Font gridRowFont = new Font("Segoe UI", 11f * k, FontStyle.Regular);
            Font colHeaderFont = new Font("Segoe UI", 10f * k, FontStyle.Bold);
            Font footerFont = new Font("Segoe UI", 9f * k, FontStyle.Regular);

            int pad = (int)(20f * k);
            int hdrH = (int)(60f * k);
            int campoRowH = (int)(85f * k);
            int footerH = (int)(40f * k);

            Panel hdrPanel = new Panel();
            hdrPanel.BackColor = bgHeader;
            hdrPanel.Location = new Point(0, 0);
            hdrPanel.Size = new Size(winW, hdrH);
            this.Controls.Add(hdrPanel);

            Label lblTitle = new Label();
            lblTitle.Text = "  🔍  PESQUISA";
            lblTitle.Font = hdrTitleFont;
            lblTitle.ForeColor = txt;
            lblTitle.BackColor = Color.Transparent;
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.Dock = DockStyle.Fill;
            hdrPanel.Controls.Add(lblTitle);

            Panel accentLine = new Panel();
            accentLine.BackColor = accent;
            accentLine.Location = new Point(0, hdrH);
            accentLine.Size = new Size(winW, 2);
            this.Controls.Add(accentLine);

            // Content starts below the header, the 2 px accent line and a small gap; with k = 1.2
            // that is 72 + 2 + 14 = 88.
            int contentY = hdrH + 2 + (int)(12f * k);

            // The designer group boxes and extras are hidden, and the controls still in use are
            // moved onto the form or new panels below.
            groupBox1.Visible = false;
            groupBox2.Visible = false;
            pictureBox1.Visible = false;
            btnSair.Visible = false;
            lblOrigem.Visible = false;

            Label lblInfo1 = new Label();
            lblInfo1.Text = "PESQUISAR  (F2)";
            lblInfo1.Font = hdrSubFont;
            lblInfo1.ForeColor = accent;
            lblInfo1.BackColor = Color.Transparent;
            lblInfo1.AutoSize = true;
            lblInfo1.Location = new Point(pad, contentY);
            this.Controls.Add(lblInfo1);

            // Adding txtProcura to the form's controls moves it out of groupBox2, which is now
            // hidden, so it stays visible with its event handlers attached.
            this.Controls.Remove(txtProcura);
            txtProcura.BackColor = bgInput;
            txtProcura.ForeColor = txt;
            txtProcura.Font = campoFont;
            txtProcura.BorderStyle = BorderStyle.FixedSingle;
            txtProcura.Location = new Point(pad, contentY + (int)(22f * k));
            txtProcura.Size = new Size((int)(winW * 0.65), (int)(36f * k));
            this.Controls.Add(txtProcura);

            int rightX = (int)(winW * 0.68);
            Label lblInfo2 = new Label();
            lblInfo2.Text = "PESQUISAR POR:";
            lblInfo2.Font = hdrSubFont;
            lblInfo2.ForeColor = txtSub;
            lblInfo2.BackColor = Color.Transparent;
            lblInfo2.AutoSize = true;
            lblInfo2.Location = new Point(rightX, contentY);
            this.Controls.Add(lblInfo2);

            // The column caption label moves the same way and is restyled as a read-only field
            // beside the search box.
            this.Controls.Remove(lblCampoPesquisa);
            lblCampoPesquisa.Font = new Font("Segoe UI", 13f * k, FontStyle.Bold);
            lblCampoPesquisa.ForeColor = txt;
            lblCampoPesquisa.BackColor = bgInput;
            lblCampoPesquisa.TextAlign = ContentAlignment.MiddleLeft;
            lblCampoPesquisa.AutoSize = false;
            lblCampoPesquisa.Padding = new Padding((int)(10f * k), 0, (int)(10f * k), 0);
            lblCampoPesquisa.Location = new Point(rightX, contentY + (int)(22f * k));
            lblCampoPesquisa.Size = new Size(winW - rightX - pad, (int)(36f * k));
            this.Controls.Add(lblCampoPesquisa);

            // The grid fills the space between the search row and the footer; with k = 1.2: gridY
            // = 88 + 102 + 9 = 199 and gridH = 864 - 199 - 48 - 12 = 605.
            int gridY = contentY + campoRowH + (int)(8f * k);
            int gridH = winH - gridY - footerH - (int)(10f * k);

            groupBox3.Visible = false;
            this.Controls.Remove(dataGridView1);

            Panel gridContainer = new Panel();
            gridContainer.BackColor = bgCard;
            gridContainer.Location = new Point(pad, gridY);
            gridContainer.Size = new Size(winW - pad * 2, gridH);
            this.Controls.Add(gridContainer);

            // The grid is docked into gridContainer, so it takes that panel's size instead of its
            // designer size.
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.BackgroundColor = bgCard;
            dataGridView1.GridColor = borderC;
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            // Header visual styles must be off, or the header colours set below are not used.
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.MultiSelect = false;

            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = bgHeader;
            dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = txt;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = colHeaderFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.SelectionBackColor = bgHeader;
            dataGridView1.ColumnHeadersDefaultCellStyle.SelectionForeColor = txt;
            dataGridView1.ColumnHeadersDefaultCellStyle.Padding = new Padding((int)(8f * k), 0, (int)(8f * k), 0);
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridView1.ColumnHeadersHeight = (int)(42f * k);

            dataGridView1.DefaultCellStyle.BackColor = bgCard;
            dataGridView1.DefaultCellStyle.ForeColor = txt;
            dataGridView1.DefaultCellStyle.Font = gridRowFont;
            dataGridView1.DefaultCellStyle.SelectionBackColor = accent;
            dataGridView1.DefaultCellStyle.SelectionForeColor = Color.White;
            dataGridView1.DefaultCellStyle.Padding = new Padding((int)(8f * k), 0, (int)(8f * k), 0);
            dataGridView1.RowTemplate.Height = (int)(38f * k);

            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = bgRowAlt;
            dataGridView1.AlternatingRowsDefaultCellStyle.ForeColor = txt;
            dataGridView1.AlternatingRowsDefaultCellStyle.SelectionBackColor = accent;
            dataGridView1.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.White;

            gridContainer.Controls.Add(dataGridView1);

            Panel footPanel = new Panel();
            footPanel.BackColor = bgFooter;
            footPanel.Location = new Point(0, winH - footerH);
            footPanel.Size = new Size(winW, footerH);
            this.Controls.Add(footPanel);

            Panel footTopLine = new Panel();
            footTopLine.BackColor = accent;
            footTopLine.Location = new Point(0, 0);
            footTopLine.Size = new Size(winW, 1);
            footPanel.Controls.Add(footTopLine);

            // The two arrays are read in pairs by index, so they must keep the same length and
            // order.
            string[] teclas = new string[] { "ESC", "F2", "ENTER", "↑↓" };
            string[] desc = new string[] { "Sair", "Focar pesquisa", "Selecionar", "Navegar" };
            int fx = pad;
            // Centres the 20-unit-high badges vertically in the footer.
            int fy = (footerH - (int)(20f * k)) / 2;

            for (int fi = 0; fi < teclas.Length; fi++)
            {
                Label badge = new Label();
                badge.Text = teclas[fi];
                badge.Font = new Font("Segoe UI", 8.5f * k, FontStyle.Bold);
                badge.ForeColor = accent;
                badge.BackColor = Color.FromArgb(35, 40, 55);
                badge.AutoSize = false;
                badge.Size = new Size((int)(50f * k), (int)(20f * k));
                badge.TextAlign = ContentAlignment.MiddleCenter;
                badge.Location = new Point(fx, fy);
                footPanel.Controls.Add(badge);

                Label dLbl = new Label();
                dLbl.Text = desc[fi];
                dLbl.Font = footerFont;
                dLbl.ForeColor = txtSub;
                dLbl.BackColor = Color.Transparent;
                dLbl.AutoSize = true;
                dLbl.Location = new Point(fx + badge.Width + 6, fy + 2);
                footPanel.Controls.Add(dLbl);

                // Moves the next badge past this badge, the gap and the measured width of its
                // description, plus spacing.
                fx += badge.Width + 6 + dLbl.PreferredWidth + (int)(20f * k);
            }
        }
    }
}
