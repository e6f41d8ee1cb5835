/*
 * Runs a search over a caller-supplied base SQL query, filtered on one column by the text in
 * txtProcura, and hands the first-column value of the chosen row back to the calling form.
 * Constructors only store settings. Load reads resolution settings, sets the search labels and
 * runs the first query. Each text change clears the grid and re-queries, and a header click
 * switches the filtered column through hashTable. Enter on the grid or a double-click fills
 * _codigoSelecionado and calls carregaForm, which writes it into a control found by name on the
 * open form FormOrigem, or into ConfiguracaoSistema.CodigoSelecionado, and then closes the dialog.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMSPADRAO
{
    public partial class FrmPesquisaPadrao : Form
    {
        /// <summary>
        /// Initial search text; Load copies it into txtProcura, and that assignment is what starts
        /// the first query.
        /// </summary>
        public string strProcurar; //FILTRO DA PESQUISA DE DADOS
        /// <summary>
        /// Static, so it keeps its value after this dialog closes; carregaForm sets it to the
        /// chosen code as an int, and only on the DataGridView path.
        /// </summary>
        public static int IdProduto { get; set; } // Variavel Publica para ser usada pelos formularios que abrir o Frm Teste        
        private string Tabela;
        public String FormOrigem;
        /// <summary>
        /// When "S", carregaDados matches the column with "=" and runs no query for non-numeric
        /// text; any other value gives a LIKE prefix match. No constructor sets it, so it stays "N"
        /// unless a caller changes it before Load.
        /// </summary>
        public string Inteiro = "N";//NÃO REMOVER   
        /// <summary>
        /// "detalhe" selects the RetonarCodigoPublico and TextBox paths in carregaForm; any other
        /// value selects the ComboBox and DataGridView paths.
        /// </summary>
        public string TipoForm;
        /// <summary>
        /// Name of the top container on the origin form that holds the target control, with page
        /// inside it; "" means the target is not under it.
        /// </summary>
        private String tab;
        /// <summary>
        /// When true and TipoForm is "detalhe", the code goes to
        /// ConfiguracaoSistema.CodigoSelecionado instead of into a control.
        /// </summary>
        private bool RetonarCodigoPublico;
        private String page;
        /// <summary>
        /// Second level of nested containers inside page; only the TextBox path reads it, and only
        /// when it is non-empty.
        /// </summary>
        private string tab_filha;
        private string page_filha;
        /// <summary>
        /// Container searched only on the TextBox path, and only when tab is "".
        /// </summary>
        private String panel;
        /// <summary>
        /// Innermost container that holds Campo; "" means Campo is a direct child of the outer
        /// container.
        /// </summary>
        private String caixaControle;
        /// <summary>
        /// Name of the target control; tipoCampo ("TextBox", "ComboBox" or "DataGridView") chooses
        /// how it is cast and written.
        /// </summary>
        private string Campo;
        private string tipoCampo;
        /// <summary>
        /// Load runs the search setup only when this is "P", which every constructor sets.
        /// </summary>
        public string Acao;
        /// <summary>
        /// After pegaId this holds the row index as text, but after Enter on the grid it holds the
        /// first cell's value; in both cases "" means nothing was picked.
        /// </summary>
        private String _linhaIndice = "";
        /// <summary>
        /// The value carregaForm writes back, always taken from cell 0 of the chosen row.
        /// </summary>
        private String _codigoSelecionado = "";
        /// <summary>
        /// Cell index written in the current row of a target DataGridView.
        /// </summary>
        private int posicao;
        /// <summary>
        /// Base query; carregaDados appends a condition and ORDER BY to it, so it must end where a
        /// WHERE or AND condition can follow.
        /// </summary>
        private string sSqlPadrao;
        /// <summary>
        /// Maps grid header captions (keys) to column expressions (values) for
        /// dataGridView1_ColumnHeaderMouseClick.
        /// </summary>
        public Hashtable hashTable;
        private string legenda_Pesquisa = "";
        private string campo_Pesquisa = "";
        /// <summary>
        /// Column formats applied by formataGridView. The constructor stores the caller's list
        /// object, so emptying it here empties the caller's list as well.
        /// </summary>
        public List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private String Resolucao = "";
        public FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Filled by carregaConfiguracaoSistema from ';'-separated setting values.
        /// </summary>
        private string[] ArrayFrente;
        private string[] ArrayRetaguarda;
        /// <summary>
        /// "estoque" turns on row colouring in dataGridView1_RowPrePaint; "" leaves rows unstyled.
        /// </summary>
        private string CampoColor = "";

        /// <summary>
        /// Resets the shared ConfiguracaoSistema.CodigoSelecionado to "", so a code from an earlier
        /// search is not there after this dialog closes without a pick. CampoColor stays "", so
        /// rows are not coloured. InitializeComponent runs last, after the fields it relies on are
        /// set and before the handlers it wires can fire.
        /// </summary>
        public FrmPesquisaPadrao(String FormOrigem, string TipoForm, Hashtable myList, string strProcurar, string sNomeCampo,
                             String _Tabela, String _tab, String _page, String _panel, String _caixaControle, string _Campo,
                             string _tipoCampo, List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, String _legenda_Pesquisa,
                             String _campo_Pesquisa, Int32 _posicao, String _Resolucao, bool _RetonarCodigoPublico)
        {
            hashTable = myList;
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
            this.al_colunasPesquisa = _al_colunasPesquisa;
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            ConfiguracaoSistema.CodigoSelecionado = "";
            this.RetonarCodigoPublico = _RetonarCodigoPublico;
            Acao = "P";
            InitializeComponent();
        }

        /// <summary>
        /// Shorthand overload: posicao 0, Resolucao "" and RetonarCodigoPublico false.
        /// </summary>
        public FrmPesquisaPadrao(String FormOrigem, string TipoForm, Hashtable myList, string strProcurar, string sNomeCampo,
                             String _Tabela, String _tab, String _page, String _panel, String _caixaControle, string _Campo,
                             string _tipoCampo, List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, String _legenda_Pesquisa,
                             String _campo_Pesquisa)
            : this(FormOrigem, TipoForm, myList, strProcurar, sNomeCampo, _Tabela, _tab, _page, _panel, _caixaControle, _Campo,
                   _tipoCampo, _al_colunasPesquisa, _sSqlPadrao, _legenda_Pesquisa, _campo_Pesquisa, 0, "", false)
        {
        }

        /// <summary>
        /// Same settings as the first overload plus CampoColor, but this one does not reset
        /// ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        public FrmPesquisaPadrao(String FormOrigem, string TipoForm, Hashtable myList, string strProcurar, string sNomeCampo,
                             String _Tabela, String _tab, String _page, String _panel, String _caixaControle, string _Campo,
                             string _tipoCampo, List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao,
                             String _legenda_Pesquisa, String _campo_Pesquisa, Int32 _posicao, String _Resolucao, string _CampoColor, bool _RetonarCodigoPublico)
        {
            hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            this.RetonarCodigoPublico = _RetonarCodigoPublico;
            this.Tabela = _Tabela;
            this.tab = _tab;
            this.page = _page;
            this.tab_filha = "";
            this.page_filha = "";
            this.panel = _panel;
            this.Campo = _Campo;
            this.tipoCampo = _tipoCampo;
            this.caixaControle = _caixaControle;
            this.al_colunasPesquisa = _al_colunasPesquisa;
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            this.CampoColor = _CampoColor;
            Acao = "P";
            InitializeComponent();
        }

        /// <summary>
        /// Adds tab_filha and page_filha for a TextBox nested two tab levels deep;
        /// RetonarCodigoPublico keeps its default false, and CodigoSelecionado is not reset.
        /// </summary>
        public FrmPesquisaPadrao(String FormOrigem, string TipoForm, Hashtable myList, string strProcurar, string sNomeCampo,
                             String _Tabela, String _tab, String _page, String _tab_filha, String _page_filha, String _panel,
                             String _caixaControle, string _Campo, string _tipoCampo, List<FormataColunaDataGrid> _al_colunasPesquisa,
                             string _sSqlPadrao, String _legenda_Pesquisa, String _campo_Pesquisa, Int32 _posicao, String _Resolucao, string _CampoColor)
        {
            hashTable = myList;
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
            this.al_colunasPesquisa = _al_colunasPesquisa;
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            this.CampoColor = _CampoColor;
            Acao = "P";
            InitializeComponent();
        }

        /// <summary>
        /// Takes no container or target names, so tab, page, panel, caixaControle, Campo and
        /// tipoCampo stay null. Only the RetonarCodigoPublico path of carregaForm (TipoForm
        /// "detalhe" and the flag true) writes a result.
        /// </summary>
        public FrmPesquisaPadrao(String FormOrigem, string TipoForm, Hashtable myList, string strProcurar, string sNomeCampo, 
                                 String _Tabela, List<FormataColunaDataGrid> _al_colunasPesquisa, string _sSqlPadrao, 
                                 String _legenda_Pesquisa, String _campo_Pesquisa, Int32 _posicao, String _Resolucao, string _CampoColor, bool _RetonarCodigoPublico)
        {
            hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            this.RetonarCodigoPublico = _RetonarCodigoPublico;
            this.Tabela = _Tabela;
            ConfiguracaoSistema.CodigoSelecionado = "";
            this.al_colunasPesquisa = _al_colunasPesquisa;
            this.sSqlPadrao = _sSqlPadrao;
            this.legenda_Pesquisa = _legenda_Pesquisa;
            this.campo_Pesquisa = _campo_Pesquisa;
            this.posicao = _posicao;
            this.Resolucao = _Resolucao;
            this.CampoColor = _CampoColor;
            Acao = "P";
            InitializeComponent();
        }

        private void carregaDados()
        {
            string sql = null;
            string procura = txtProcura.Text;
            string valorProcura = null;

            // With the wildcard setting "S", text that is neither numeric nor a date gets a
            // leading %, which turns the prefix match below into a contains match. For example,
            // "ARROZ" becomes "%ARROZ%", while "123" stays "123%".
            if (ConfiguracaoSistema.usar_caracter_coringa_pesquisa == "S")
            {
               if(!UteisForms.IsNumeric(procura) && !UteisForms.IsDate(procura))
                {
                    procura = "%" + procura;
                }                
            }
                

            // Appends AND when the upper-cased base query contains WHERE anywhere, and otherwise
            // starts a WHERE clause; both branches end with ORDER BY on the search column.
            if ((sSqlPadrao.ToUpper().Contains("WHERE")))
            {
                // Exact match: the numeric test reads the raw text, and numeric text never
                // received the leading %, so the number is sent as typed. Non-numeric text returns
                // without querying and leaves the grid as it was.
                if (Inteiro == "S")
                {
                    if (!UteisForms.IsNumeric(txtProcura.Text))
                    {
                        return;
                    }
                    else
                    {
                        sql = sSqlPadrao + " AND " + lblCampoTabela.Text + " = @procura order by " + lblCampoTabela.Text;
                        valorProcura = procura;
                    }
                }
                else
                {
                    // Prefix match: "ARROZ" is sent as "ARROZ%". An empty box gives a pattern of
                    // only % signs, which matches every non-null value.
                    sql = sSqlPadrao + " AND " + lblCampoTabela.Text + " LIKE @procura order by " + lblCampoTabela.Text;
                    valorProcura = procura + "%";
                }

            }
            else if ((!sSqlPadrao.ToUpper().Contains("WHERE")))
            {
                if (Inteiro == "S")
                {
                    if (!UteisForms.IsNumeric(txtProcura.Text))
                    {
                        return;
                    }
                    else
                    {
                        sql = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " = @procura order by " + lblCampoTabela.Text;
                        valorProcura = procura;
                    }
                }
                else
                {
                    // For example, base "SELECT id, nome FROM produto" with column nome gives
                    // "SELECT id, nome FROM produto WHERE nome LIKE @procura order by nome".
                    sql = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " LIKE @procura order by " + lblCampoTabela.Text;
                    valorProcura = procura + "%";
                }
            }

            try
            {
                // Opens a new connection for each search, and the using blocks close it even when
                // Fill throws. An error shows only its message, and the grid keeps its previous
                // DataSource.
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@procura", valorProcura);
                    DataTable dt = new DataTable();
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                    // Replacing DataSource regenerates the grid's columns, which is why each load
                    // is followed by formataGridView.
                    dataGridView1.DataSource = dt;
                    conexao.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Call this only after carregaDados has bound data, since it formats the columns that the
        /// binding created.
        /// </summary>
        private void formataGridView()
        {
            UteisForms.formataGrade1(dataGridView1, al_colunasPesquisa);
            al_colunasPesquisa.Clear(); // necessario para nao ficar dobrando a quantidade de colunas caso seja pesquisado mais de uma vez na mesma instancia de pesquisa
        }

        /// <summary>
        /// Reads the settings before the first query runs.
        /// </summary>
        private void FrmPesquisaPadraoTeste_Load(object sender, EventArgs e)
        {
            carregaConfiguracaoSistema();
            if (Acao == "P")
            {
                lblCampoPesquisa.Text = legenda_Pesquisa;
                lblCampoTabela.Text = campo_Pesquisa;
                // Assigning the text fires txtProcura_TextChanged, which queries and formats
                // straight away when strProcurar is non-empty. The two calls below also cover an
                // empty strProcurar, which TextChanged skips, and then every row is listed.
                txtProcura.Text = strProcurar;
                carregaDados();
                formataGridView();
            }
        }

        /// <summary>
        /// Reads every settings row for UteisEmpresa.IdEmpresa and keeps the two resolution values
        /// split on ';'; if a parameter appears twice, the later row wins. On failure it shows the
        /// full exception text, and Load continues with the arrays unset.
        /// </summary>
        private void carregaConfiguracaoSistema()
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ConfiguracaoSistemaDAO ConfiguracaoSistemaDAO = new ConfiguracaoSistemaDAO(conn);
                    foreach (ConfiguracaoSistema obj in ConfiguracaoSistemaDAO.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {
                        if (obj.Parametro == "resolucaofrentecaixa")
                        {
                            ArrayFrente = obj.ValorParametro.Split(';');
                        }
                        if (obj.Parametro == "resolucaoretaguarda")
                        {
                            ArrayRetaguarda = obj.ValorParametro.Split(';');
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

        private void txtProcura_TextChanged(object sender, EventArgs e)
        {
            // Clearing first means that emptying the box leaves an empty grid rather than the last
            // result; any non-empty text re-queries on every keystroke.
            dataGridView1.DataSource = null;
            if (txtProcura.Text != "")
            {
                carregaDados();
                formataGridView();
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {                
                if (e.KeyCode == Keys.Return)
                {
                    if (dataGridView1.CurrentRow != null)
                    {
                        // A null first cell makes ToString throw, and the catch below reports it.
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
                    // Suppressing the key stops the grid from handling Enter as a move to the next
                    // row; this is skipped when an exception occurs above.
                    e.SuppressKeyPress = true;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // pegaId sets _linhaIndice and _codigoSelecionado from the double-clicked row.
            pegaId(e);
            if (_linhaIndice == "")
            {
                return;
            }
            else
            {
                carregaForm();
            }
        }

        /// <summary>
        /// The grid column's Name goes to lblCampoTabela and its caption to lblCampoPesquisa, and
        /// hashTable overrides both when one of its keys equals the caption. The new column takes
        /// effect at the next change of txtProcura, not on the click itself.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            String nomeColuna = dataGridView1.Columns[e.ColumnIndex].Name;
            String nomeColunaAmigavel = dataGridView1.Columns[e.ColumnIndex].HeaderText;

            lblCampoTabela.Text = nomeColuna;
            lblCampoPesquisa.Text = nomeColunaAmigavel;

            ICollection colunaPesquisa = hashTable.Keys;
            ICollection colunaTabela = hashTable.Values;
            int posicaoColunaPesquisa = 0;
            int posicaoColunaTabela = 0;

            // A Hashtable enumerates Keys and Values in matching order, so the value at the
            // matching key's position is that key's value. For example, key "Descrição" with value
            // "p.nome" sets lblCampoTabela to "p.nome".
            foreach (String coluna in colunaPesquisa)
            {
                if (coluna == nomeColunaAmigavel)
                {
                    lblCampoPesquisa.Text = coluna.ToString();
                    foreach (String colunaTab in colunaTabela)
                    {
                        if (posicaoColunaTabela == posicaoColunaPesquisa)
                        {
                            lblCampoTabela.Text = colunaTab.ToString();
                        }
                        posicaoColunaTabela++;
                    }
                }
                posicaoColunaPesquisa++;
            }
        }

        /// <summary>
        /// Walks Controls by name one level at a time, from the origin form down to the target.
        /// Every name on the path must be a direct child of the previous level; otherwise the
        /// lookup yields null, and the cast or assignment throws into the catch.
        /// </summary>
        private void carregaForm()
        {
            try
            {
                if (Application.OpenForms.Count > 0)

                {
                    // Application.OpenForms is indexed by Form.Name, so FormOrigem must be the
                    // calling form's Name.
                    Form fmr = Application.OpenForms[FormOrigem];
                    // Only "detalhe" reaches the RetonarCodigoPublico and TextBox branches. The
                    // ComboBox and DataGridView branches hang off this if's else and run for any
                    // other TipoForm.
                    if (TipoForm == "detalhe")
                    {

                        // Caso o usuario esteja usando o CRUD sera passado um GET da API, dessa forma eu apenas retorno e fecho
                        if (RetonarCodigoPublico == true)
                        {
                            // Close followed by return skips the control writes and the Close at
                            // the end of the method.
                            ConfiguracaoSistema.CodigoSelecionado = _codigoSelecionado;
                            Close();
                            return;
                        }

                        // Container order: panel, or nothing, when tab is ""; tab, page,
                        // tab_filha, page_filha when tab_filha is set; otherwise tab, page.
                        // caixaControle, when non-empty, is always the last container before
                        // Campo.
                        if (tipoCampo == "TextBox")
                        {
                            if (tab == "")
                            {
                                if (panel == "")
                                {
                                    if (caixaControle == "")
                                    {
                                        ((TextBox)fmr.Controls[Campo]).Text = _codigoSelecionado ?? "";
                                    }
                                    else
                                    {
                                        ((TextBox)fmr.Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                    }
                                }
                                else
                                {
                                    if (caixaControle == "")
                                    {
                                        ((TextBox)fmr.Controls[panel].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                    }
                                    else
                                    {
                                        ((TextBox)fmr.Controls[panel].Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                    }
                                }
                            }
                            else if (tab_filha != "")
                            {
                                if (caixaControle == "")
                                {
                                    ((TextBox)fmr.Controls[tab].Controls[page].Controls[tab_filha].Controls[page_filha].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                }
                                else
                                {
                                    ((TextBox)fmr.Controls[tab].Controls[page].Controls[tab_filha].Controls[page_filha].Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                }
                            }
                            else
                            {
                                if (caixaControle == "")
                                {
                                    ((TextBox)fmr.Controls[tab].Controls[page].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                }
                                else
                                {
                                    ((TextBox)fmr.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).Text = _codigoSelecionado ?? "";
                                }
                            }
                        }
                    }
                    else if (tipoCampo == "ComboBox")
                    {
                        // The ComboBox and DataGridView branches know only tab/page and
                        // caixaControle; panel and tab_filha are not consulted here.
                        if (tab == "")
                        {
                            if (caixaControle == "")
                            {
                                ((ComboBox)fmr.Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                            }
                            else
                            {
                                ((ComboBox)fmr.Controls[caixaControle].Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                            }
                        }
                        else
                        {
                            if (caixaControle == "")
                            {
                                ((ComboBox)fmr.Controls[tab].Controls[page].Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                            }
                            else
                            {
                                ((ComboBox)fmr.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).SelectedValue = _codigoSelecionado ?? "";
                            }
                        }
                    }
                    else if (tipoCampo == "DataGridView")
                    {
                        if (tab == "")
                        {
                            // Writes into cell posicao of the target grid's current row, so that
                            // grid must have a current row.
                            if (caixaControle == "")
                            {
                                ((DataGridView)fmr.Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                            }
                            else
                            {
                                ((DataGridView)fmr.Controls[caixaControle].Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                            }
                        }
                        else
                        {
                            if (caixaControle == "")
                            {
                                ((DataGridView)fmr.Controls[tab].Controls[page].Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                            }
                            else
                            {
                                ((DataGridView)fmr.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).CurrentRow.Cells[posicao].Value = _codigoSelecionado ?? "";
                            }
                        }
                        // Needs a numeric code: "42" gives 42, while other text throws into the
                        // catch after the cell has already been written.
                        IdProduto = Convert.ToInt32(_codigoSelecionado);
                    }
                }
                else
                {
                    // Reached only when no form at all is open.
                    MessageBox.Show("O " + FormOrigem + "  não está aberto!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The dialog is closed after every attempt, including one that failed into the
            // catch (Close, not Dispose: under Mono a disposed modal dialog leaves its owner disabled).
            this.Close();
        }

        /// <summary>
        /// Records the clicked row index as text. A header double-click gives -1, which returns
        /// early and leaves _codigoSelecionado unchanged.
        /// </summary>
        private void pegaId(DataGridViewCellEventArgs e)
        {


            _linhaIndice = e.RowIndex.ToString();
            if (_linhaIndice == "-1")
            {
                return;

            }
            DataGridViewRow row = dataGridView1.Rows[Convert.ToInt32(_linhaIndice)];

            // Cell 0 supplies the code, so the base query's first column must be the value to
            // return.
            _codigoSelecionado = row.Cells[0].Value.ToString();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Moves focus to the grid, where a second Enter picks the current row.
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
        /// KeyPreview is on, so these keys work from any control: Escape closes without a pick, and
        /// F2 goes back to the search box, as its caption says.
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

        private void txtProcura_Enter(object sender, EventArgs e)
        {
            // The yellow background marks the box while it has focus, and Leave sets it back to
            // white.
            txtProcura.BackColor = System.Drawing.Color.LightYellow;
        }

        private void txtProcura_Leave(object sender, EventArgs e)
        {
            txtProcura.BackColor = System.Drawing.Color.White;

        }


        //Pinta linha da datagrid de vermelho se o campo estoque for menor = que 0
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Sets styles on every row and needs a column named "estoque" whose text converts to
            // decimal. For example, estoque 0 or -2 gives red text on pale yellow, and 5 gives
            // black text; the background of positive rows is not reset.
            if (this.CampoColor == "estoque")
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // pegar o estoque e comparar se é menor ou igual a 0
                    if (Convert.ToDecimal(row.Cells["estoque"].Value.ToString()) <= 0)
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }


    }
}
