/*
 * Implements a product search dialog. The constructor stores the base SQL, the column layout and
 * the starting search field; Load reads screen settings and runs the first search. Each change in
 * txtProcura re-queries the upper grid through a parameterised LIKE or equality filter on the
 * column named in lblCampoTabela. Moving to a row fills the observation box, the lower grid of
 * similar products and the photo. Enter or double-click publishes the row's code through the
 * static POJOS.ConfiguracaoSistema.CodigoSelecionado and disposes the form, so callers read the
 * result from there after the dialog ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using BLL;
using POJOS;
using DB;
using DAO;
using UTEIS;
using System.Collections;
using FORMSPADRAO;
using System.Drawing;
using System.Data.SqlClient;

namespace FORMSPADRAO
{
    public partial class FrmPesquisaPadraoDetalhe : Form
    {
        #region Atributos
        /// <summary>
        /// Maps grid header captions (keys) to database column names (values); the header-click
        /// handler uses it to switch the column being searched.
        /// </summary>
        public Hashtable hashTable;
        /// <summary>
        /// Form name looked up in Application.OpenForms when a row is chosen.
        /// </summary>
        public String FormOrigem;
        /// <summary>
        /// Compared with "detalhe" in carregaForm to decide whether the selected code is published.
        /// </summary>
        public String TipoForm;
        /// <summary>
        /// Initial search text, copied into txtProcura on Load.
        /// </summary>
        public String strProcurar;

        String Tabela;
        /// <summary>
        /// Load only fills the labels and runs the first search while this is "P", which the
        /// constructor sets.
        /// </summary>
        public String Acao;
        /// <summary>
        /// Holds either the clicked row index as text (pegaId) or the first cell's text (grid
        /// KeyDown); an empty value means nothing was selected.
        /// </summary>
        private String _linhaIndice = "";
        /// <summary>
        /// "S" switches the filter from a LIKE match to equality and skips the query for
        /// non-numeric text; any other value uses LIKE.
        /// </summary>
        public String Inteiro = "N";
        /// <summary>
        /// Product code of the selected row as text; carregaForm copies it to the static
        /// CodigoSelecionado.
        /// </summary>
        private String _codigoSelecionado = "";
        public static int IdProduto { get; set; }

        /// <summary>
        /// Caption shown in lblCampoPesquisa on Load.
        /// </summary>
        string legenda_Pesquisa = "";
        /// <summary>
        /// Column name copied into lblCampoTabela on Load; that label's text is the column the SQL
        /// filters and orders by.
        /// </summary>
        string campo_Pesquisa = "";
        int posicao;
        /// <summary>
        /// Column layout for dataGridView1; formataGridView clears it after applying it, so only
        /// the first formatting call receives entries.
        /// </summary>
        public List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Base SELECT; carregaDados appends either " AND" or " WHERE" depending on whether it
        /// already contains "WHERE".
        /// </summary>
        string sSqlPadrao;
        /// <summary>
        /// Scratch object reused by FormatarGrid2 to build each column entry.
        /// </summary>
        public UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
        private readonly string Resolucao = "";
        #endregion

        #region Contrutores
        /// <summary>
        /// Every field is assigned before InitializeComponent, and the controls are only read from
        /// Load onwards, so the handlers see these values when they first run.
        /// </summary>
        public FrmPesquisaPadraoDetalhe(String FormOrigem, String TipoForm, Hashtable myList, String strProcurar, String sNomeCampo, String _Tabela,
            List<FormataColunaDataGrid> _al_colunasPesquisa,string _sSqlPadrao, string _legenda_Pesquisa, string _campo_Pesquisa, int _posicao, string _Resolucao, string _CampoColor, bool _RetonarCodigoPublico)
        {
            hashTable = myList;
            this.FormOrigem = FormOrigem;
            this.TipoForm = TipoForm;
            this.strProcurar = strProcurar;
            RetonarCodigoPublico = _RetonarCodigoPublico;
            Tabela = _Tabela;
            // Cleared so a caller that reads the code after the dialog closes sees "" unless a row
            // was actually chosen in this instance.
            POJOS.ConfiguracaoSistema.CodigoSelecionado = "";
            al_colunasPesquisa = _al_colunasPesquisa;
            sSqlPadrao = _sSqlPadrao ;
            legenda_Pesquisa = _legenda_Pesquisa;
            campo_Pesquisa = _campo_Pesquisa;
            posicao = _posicao; 
            Resolucao = _Resolucao;
            CampoColor = _CampoColor;
            // "P" makes Load run the initial search.
            Acao = "P";
            InitializeComponent();
        }
        #endregion


        #region Métodos
        /// <summary>
        /// Builds one layout entry for each of the 16 columns that carregaDadosGrid2 selects, in
        /// the same order, and applies them to dataGridView2 through formataGrade1.
        /// </summary>
        private void FormatarGrid2()
        {

            // Fresh list on every call, so repeated row changes do not accumulate entries.
            List<UTEIS.FormataColunaDataGrid> cs = new List<UTEIS.FormataColunaDataGrid>();

            {

            {
                // A new instance per entry is required because the list stores references; reusing
                // a single object would leave every entry holding the last column's settings.
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Código";
                formataColunaDataGridPesquisa.TamanhoColuna = "70";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "X";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Ean";
                formataColunaDataGridPesquisa.TamanhoColuna = "110";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Referência";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Descrição";
                formataColunaDataGridPesquisa.TamanhoColuna = "250";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }

            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Unidade";
                formataColunaDataGridPesquisa.TamanhoColuna = "100";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }

            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Estoque";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "x";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                // "N2" is the .NET numeric format with two decimals, so a stored price of 12.5 is
                // displayed as 12.50, with the separator depending on the culture.
                formataColunaDataGridPesquisa.FormatoColuna = "N2";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "x";
                cs.Add(formataColunaDataGridPesquisa);
            }

            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda2";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "N2";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "x";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda3";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "N2";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "x";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda4";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "N2";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "x";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda5";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }

            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Atacado";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Pr. Especial";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "N2";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "x";
                formataColunaDataGridPesquisa.AlinharColuna = "x";
                cs.Add(formataColunaDataGridPesquisa);
            }

            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
                formataColunaDataGridPesquisa.TamanhoColuna = "200";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Localização";
                formataColunaDataGridPesquisa.TamanhoColuna = "120";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }

            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "obs";
                formataColunaDataGridPesquisa.TamanhoColuna = "2000";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                cs.Add(formataColunaDataGridPesquisa);
            }
            }

            UTEIS.UteisForms.formataGrade1(this.dataGridView2, cs);
        }

        /// <summary>
        /// Fills the lower grid with products linked to ProdutoId in produto_semelhantes through
        /// produto2_id, limited to active items with produto_uso 'N' at the configured pre-sale
        /// stock location.
        /// </summary>
        private void carregaDadosGrid2(int ProdutoId)
        {
            String sSql = "";

            // The TOP count comes from configuration, and estoque is free stock: a quantity of 10
            // with 3 reserved shows 7.
            sSql = sSql + "SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PE.quantidade - PE.quantidade_reservada AS estoque , PC.preco_venda , ";
            sSql = sSql + "   Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial , le.nome , ";
            sSql = sSql + " PL.nome_localizacao, P.OBSERVACAO ";
            sSql = sSql + "   FROM produto_semelhantes PS  ";
            // NOLOCK is a SQL Server table hint that reads without taking shared locks.
            sSql = sSql + "  INNER JOIN produto P (NOLOCK) ON (P.produto_id = PS.produto2_id)  ";
            sSql = sSql + " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)  ";
            sSql = sSql + " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id)  ";
            sSql = sSql + " INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id)  ";
            sSql = sSql + " INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id)  ";
            sSql = sSql + " INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid)  ";
            // Because every join is INNER, a similar product lacking a cost, stock, location or
            // stock-location row is left out of the result.
            sSql = sSql + " WHERE PS.produto_id = " + ProdutoId.ToString() + " and P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + POJOS.ConfiguracaoSistema.IdLocalEstoquePreVenda;

            // Products without free stock are hidden only when both settings are "N"; if either is
            // anything else, zero and negative stock rows stay in the list.
            if (POJOS.ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N" && POJOS.ConfiguracaoSistema.pdv_mostrar_produtos_sem_estoque == "N")
            //Encontrar apenas produtos que estão com o estoque positivo
            {
                sSql = sSql + "  AND PE.quantidade - PE.quantidade_reservada > 0 ";
            }
            
            try
            {

                // The grid's columns are created when the table is bound, which is why formatting
                // runs after this line.
                dataGridView2.DataSource = UteisForms.getDataTable(sSql);

                FormatarGrid2();
                // The photo is tied to the upper grid's selected product, not to a row of the
                // similar-products grid.
                CarregaFotoProduto(ProdutoId);

            }
            catch (Exception ex)
            {
                // On any failure the message is shown and the grid keeps whatever it last
                // displayed.
                MessageBox.Show(ex.Message,"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        private void carregaDados()
        {

            String sSqlW = null;
            String sResultadoTela = txtProcura.Text;
            String valorPesquisa = null;

            // Numeric and date text skips the leading "%", so codes such as "123" stay anchored at
            // the start.
            if (POJOS.ConfiguracaoSistema.usar_caracter_coringa_pesquisa == "S")
            {
                if (!UTEIS.UteisForms.IsNumeric(sResultadoTela) && !UTEIS.UteisForms.IsDate(sResultadoTela))
                {
                    //se não for inteiro coloca o caracter coringa
                    sResultadoTela = "%" + sResultadoTela;
                }
            }



            // Contains is case-sensitive, so only an uppercase WHERE in the base SQL selects the
            // AND branch.
            if (sSqlPadrao.Contains("WHERE") == true)
            {
                if (Inteiro == "S")
                {

                    // Returning here leaves the grid empty, because TextChanged already cleared
                    // its DataSource.
                    if (UTEIS.UteisForms.IsNumeric(txtProcura.Text) == false)
                    {
                        //Se não for inteiro criar filtro, não eh preciso pesquisar pois o filtro truncaria em codigo = 0
                        return;
                    }

                    // Equality compares against the typed text; with Inteiro "S" the text has
                    // passed IsNumeric, so no "%" was added above.
                    sSqlW = sSqlPadrao + " AND " + lblCampoTabela.Text + " = @pesquisa order by " + lblCampoTabela.Text;
                    valorPesquisa = sResultadoTela;

                }
                else
                {

                    sSqlW = sSqlPadrao + " AND " + lblCampoTabela.Text + " LIKE @pesquisa order by " + lblCampoTabela.Text;
                    valorPesquisa = sResultadoTela + "%";

                }
            }
            else

                if (sSqlPadrao.Contains("WHERE") == false)
            {
                if (Inteiro == "S")
                {

                    if (UTEIS.UteisForms.IsNumeric(txtProcura.Text) == false)
                    {
                        //Se não for inteiro criar filtro, não eh preciso pesquisar pois o filtro truncaria em codigo = 0
                        return;
                    }

                    sSqlW = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " = @pesquisa order by " + lblCampoTabela.Text;
                    valorPesquisa = sResultadoTela;
                }
                else
                {
                    sSqlW = sSqlPadrao + " WHERE " + lblCampoTabela.Text + " LIKE @pesquisa order by " + lblCampoTabela.Text;
                    valorPesquisa = sResultadoTela + "%";
                }
            }


            try
            {

                // A connection is opened for each search and the using blocks release the
                // connection, command and adapter afterwards.
                ConexaoSql bd = new ConexaoSql();

                using (SqlConnection conn = bd.Open())
                using (SqlCommand cmd = new SqlCommand(sSqlW, conn))
                {
                    cmd.Parameters.AddWithValue("@pesquisa", valorPesquisa);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                    // Binding a new DataTable replaces the previous result and regenerates the
                    // grid columns.
                    dataGridView1.DataSource = dt;
                }
              

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies al_colunasPesquisa to dataGridView1 and then clears it, so later calls pass an
        /// empty list.
        /// </summary>
        private void formataGridView()
        {
            UTEIS.UteisForms.formataGrade1(this.dataGridView1, al_colunasPesquisa);
            al_colunasPesquisa.Clear();
        }

        private void FrmPesquisaPadraoTeste_Load(object sender, EventArgs e)
        {
            // Runs before the search so the resolution settings have been read first.
            carregaConfiguracaoSistema();

            if (Acao == "P")
            {
                // Both labels are set before txtProcura.Text because assigning the text can raise
                // TextChanged, whose search reads lblCampoTabela.
                lblCampoPesquisa.Text = legenda_Pesquisa;
                lblCampoTabela.Text = campo_Pesquisa;
                // When strProcurar differs from the current text, this assignment raises
                // TextChanged, which searches and formats; the two calls below then run again, and
                // the second formataGridView receives the already-cleared list.
                txtProcura.Text = strProcurar;
                carregaDados();
                formataGridView();
            }



        }

        String[] ArrayFrente;
        String[] ArrayRetaguarda;
        private bool RetonarCodigoPublico;

        /// <summary>
        /// Reads every configuration row for the current company and splits the two resolution
        /// parameters on ';', so a value like "1024;768" becomes ["1024", "768"]. Errors are shown
        /// with their full exception text.
        /// </summary>
        private void carregaConfiguracaoSistema()
        {
            try
            {
                ConexaoSql bd = new ConexaoSql();

                using (SqlConnection conn = bd.Open())
                {
                    ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(conn);
                    ConfiguracaoSistema[] list = dao.TodosRegistros(UteisEmpresa.IdEmpresa).ToArray();
                    foreach (ConfiguracaoSistema registro in list)
                    {
                        if (registro.Parametro == "resolucaofrentecaixa")
                        {
                            ArrayFrente = registro.ValorParametro.Split(';');
                        }
                        else if (registro.Parametro == "resolucaoretaguarda")
                        {
                            ArrayRetaguarda = registro.ValorParametro.Split(';');
                        }
                    }
                    // Closed explicitly inside the using block, which disposes the connection
                    // again on exit.
                    bd.Close();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Each keystroke clears the grid and queries the database; an empty box leaves the grid
        /// empty without running a query.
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
        /// Enter takes the first cell of the current row as the code and ends the dialog through
        /// carregaForm. Space opens FrmDadosProdutos for that code and stays in the search. An
        /// empty grid (CurrentRow null) or a non-numeric code throws, and the catch shows it as a
        /// warning.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (dataGridView1.CurrentRow.Cells[0].Value != null)
                    {
                        _linhaIndice = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                    }
                    else _linhaIndice = "";

                    if (_linhaIndice != "")
                    {
                        _codigoSelecionado = _linhaIndice.ToString();
                        carregaForm();

                    }
                    // Suppressing the key stops the grid's default Enter handling from moving to
                    // the next row.
                    e.SuppressKeyPress = true;

                }

                if (e.KeyCode == Keys.Space)
                {
                    if (dataGridView1.CurrentRow.Cells[0].Value != null)
                    {
                        _linhaIndice = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                    }
                    else _linhaIndice = "";

                    if (_linhaIndice != "")
                    {
                        _codigoSelecionado = _linhaIndice.ToString();
                        // Convert.ToInt32 requires the first column to hold an integer code,
                        // otherwise it throws and the catch below reports it.
                        FrmDadosProdutos form = new FrmDadosProdutos(Convert.ToInt32(_codigoSelecionado) );
                        form.ShowDialog();
                    }


                    e.SuppressKeyPress = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// pegaId sets the selected code from the clicked row and refreshes the similar-products
        /// grid before the dialog is closed.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            pegaId(e);

            if (_linhaIndice == "")
                return;

                carregaForm();

            
        }

        #region Trocar Campo de Pesquisa Ao Clicar no Cabeçalho da Grid
        /// <summary>
        /// Makes the clicked column the search column. It first takes the column's Name and
        /// HeaderText, then, if the caption is a key in hashTable, replaces the column name with
        /// the value at the same position. Hashtable Keys and Values enumerate in matching order:
        /// with keys ["Nome","Código"] and a click on "Código", count is 1 and the second value is
        /// used. The new column applies from the next text change.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            String strNomeColuna = this.dataGridView1.Columns[e.ColumnIndex].Name;
            String strNomeDescricao = this.dataGridView1.Columns[e.ColumnIndex].HeaderText;


            lblCampoTabela.Text = strNomeColuna;
            lblCampoPesquisa.Text = strNomeDescricao;



            ICollection key = hashTable.Keys;
            ICollection values = hashTable.Values;

            int count = 0;
            int count2 = 0;

            foreach (String k in key)
            {

                if (k == strNomeDescricao)
                {
                    lblCampoPesquisa.Text = (k.ToString());

                    // count2 is not reset between keys, which works because a Hashtable holds each
                    // key once, so this inner loop runs for at most one key.
                    foreach (String p in values)
                    {

                        if (count2 == count)
                        {
                            lblCampoTabela.Text = (p.ToString());
                        }
                        count2++;

                    }
                }
                count++;

            }



        }
        #endregion

        #region Métodos Auxiliares
        /// <summary>
        /// Ends the dialog. Only when TipoForm is "detalhe" and the public-return flag is set is
        /// the selected code copied to the static CodigoSelecionado; in every other case the form
        /// is disposed and that value stays "" from the constructor.
        /// </summary>
        private void carregaForm()
        {

            Form form = null;


            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    form = Application.OpenForms[FormOrigem];
                    if (TipoForm == "detalhe")
                    {
                        if (RetonarCodigoPublico)
                        {
                            POJOS.ConfiguracaoSistema.CodigoSelecionado = _codigoSelecionado;
                            // Returning after Dispose keeps the method from reaching the second
                            // Dispose at the end.
                            this.Dispose();
                            return;
                        }


                    }
                }


            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            this.Dispose();
        }

        /// <summary>
        /// Stores the clicked row index as text, where "-1" means the header row. For a data row it
        /// reads the code from the first cell and reloads the similar products and photo for it.
        /// </summary>
        private void pegaId(DataGridViewCellEventArgs e)
        {
            _linhaIndice = e.RowIndex.ToString();

            if (_linhaIndice != "-1")
            {


                // The index is converted back from the string stored just above.
                DataGridViewRow dr = this.dataGridView1.Rows[Convert.ToInt32(_linhaIndice)];

                _codigoSelecionado = dr.Cells[0].Value.ToString();

                if (_codigoSelecionado != "")
                {
                    carregaDadosGrid2(Convert.ToInt32(_codigoSelecionado));
                }

            }


        }
        #endregion


        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtProcura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moves focus to the grid so that a second Enter selects the current row there.
                dataGridView1.Focus();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The form has KeyPreview set, so these keys work whichever control has focus: Escape
        /// closes the dialog and F2 returns to the search box, as its caption says.
        /// </summary>
        private void FrmPesquisaPadraoTeste_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            if (e.KeyCode == Keys.F2)
                txtProcura.Focus();
        }

        /// <summary>
        /// "estoque" turns on the stock-based row colouring in RowPrePaint.
        /// </summary>
        String CampoColor = "";
      

        #region TrocaCorTextoBox
        private void txtProcura_Enter(object sender, EventArgs e)
        {
            
            // Highlights the search box while it has focus; Leave restores white.
            txtProcura.BackColor = System.Drawing.Color.LightYellow;
        }

        private void txtProcura_Leave(object sender, EventArgs e)
        {
            txtProcura.BackColor = System.Drawing.Color.White;
        }
        #endregion
        #endregion

        /// <summary>
        /// While CampoColor is "estoque", every paint of any row recolours all rows from their
        /// "estoque" cell. A null or unparsable value counts as 0. Values 0 or -2 give a light
        /// yellow background with red text; 5 gives black text.
        /// </summary>
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

            if (CampoColor == "estoque")
            {
                foreach (DataGridViewRow c1 in this.dataGridView1.Rows)
                {

                    object c = c1.Cells["estoque"].Value;
                    decimal Val;

                    Val = 0;
                    try
                    {
                        // A null cell makes ToString throw; the empty catch leaves Val at 0, so
                        // that row is painted as out of stock.
                        Val = Convert.ToDecimal(c.ToString());
                    }
                    catch (Exception)
                    {

                    }

                    //Se o estoque for menor ou igual a zero, mostrar em vermelho.
                    if (Val <= 0)
                    {
                        // The background is only set in this branch, so a row whose stock becomes
                        // positive switches to black text but keeps the yellow background.
                        c1.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                        c1.DefaultCellStyle.ForeColor = Color.Red;

                    }
                    else
                        c1.DefaultCellStyle.ForeColor = Color.Black;




                }
            }


        }
        /// <summary>
        /// Looks up one product through ProductDAO, searching by the column named in Tipo for the
        /// current company. An empty Id returns null without querying, and exceptions go back to
        /// the caller.
        /// </summary>
        public Produto LocalizarRegistro_Produto(String Id, String Tipo)
        {
            Produto form = null;
            if (Id == "")
                return form;
            try
            {
                ConexaoSql bd = new ConexaoSql();

                using (SqlConnection conn = bd.Open())
                {
                    var teste = new ProdutoDAO(conn);
                    form = teste.LocalizarRegistro(Id, Tipo, null, UteisEmpresa.IdEmpresa, false);
                }
            }

            catch (Exception ex)
            {

                throw ex;
            }


            return form;

        }

        /// <summary>
        /// Clears the picture, then loads the product. A stored blob is written to a temporary file
        /// and displayed, and a non-empty caminhoFoto then loads from that path, replacing the blob
        /// image. Every error is swallowed, leaving the picture in whatever state it reached.
        /// </summary>
        private void CarregaFotoProduto( int produtoId)
        {
            try
            {

                String Id = produtoId.ToString();

                // GetTempFileName creates an empty file; the timestamp appended below produces a
                // distinct name, so FileMode.CreateNew does not collide with it.
                String tempfoto = Path.GetTempFileName();
                String fh = "";
                Produto produto = null;

                ctl_foto.Image = null;

                produto = LocalizarRegistro_Produto(Id, "produto_id");


                if (produto != null)
                {
                    if (produto.foto != null)
                    {
                        byte[] blob = produto.foto;
                        // ToFileTime counts 100-nanosecond intervals since 1601 UTC, so the suffix
                        // is a long digit string that changes on every call.
                        fh = System.Convert.ToString(DateTime.Now.ToFileTime());
                        FileStream fs = new FileStream(tempfoto + fh, FileMode.CreateNew, FileAccess.Write);
                        fs.Write(blob, 0, blob.Length);
                        fs.Flush();
                        fs.Close();
                        // Image.FromFile keeps the file open for as long as the image is in use.
                        ctl_foto.Image = Image.FromFile(tempfoto + fh);
                    }
                    else
                        ctl_foto.Image = null;



                    if (produto.caminhoFoto != "")
                    {
                        ctl_foto.Load(produto.caminhoFoto);
                    }
                }
            
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Runs on each move to a new row, including arrow keys and rebinding. It shows the row's
        /// observation and reloads the similar products and photo. The base SQL must return columns
        /// named "observacao" and "produto_id"; if a cell is missing or null, the exception is
        /// swallowed and nothing is updated.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow != null)
                {
                    ctl_observacao.Text = dataGridView1.CurrentRow.Cells["observacao"].Value.ToString();
                    _codigoSelecionado = dataGridView1.CurrentRow.Cells["produto_id"].Value.ToString();
                    if (_codigoSelecionado != "")
                    {
                        carregaDadosGrid2(Convert.ToInt32(_codigoSelecionado));
                    }

                }
            }
            catch (Exception)
            {
            }
        }
    }
}
