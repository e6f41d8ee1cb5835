/*
 * Runs a purchase quotation from start to finish. It creates a quotation header, attaches products
 * with quantities and suppliers, and posts both lists as JSON to a remote server. It then asks
 * that server for an access code per supplier, imports the prices returned there and turns the
 * result rows into purchase orders, one per supplier. The text of txtCodigo drives the screen:
 * assigning it raises txtCodigo_TextChanged, which reloads every grid for that quotation, so
 * handlers clear and restore it, or call the handler directly, to refresh after a change. IdNota
 * carries the quotation id from SalvarRegistro to the item and supplier saves, but GerarPedido
 * reuses it for each new purchase order id, while the conn, tran and order DAO fields are set up
 * only inside GerarPedido for the helpers it calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

using UTEIS;
using DB;
using DAO;
using POJOS;
using RELATORIOS;

using FORMSPADRAO;
using Newtonsoft.Json.Linq;
using System.Net;
using Newtonsoft.Json;
using Microsoft.VisualBasic;

namespace ESTOQUE
{
    public partial class FrmCotacaoDetalhe : FrmCadPadraoDetalhes
    {
        #region Variaveis iniciais

        /// <summary>
        /// Connection holder that ChamaExcluirPedido, btnExcluirItem_Click_1, GerarPedido and the
        /// supplier-delete handler overwrite with a fresh ConexaoSql; most other methods declare a
        /// local of the same name that hides this field.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// The stock helper and the two purchase order DAOs are created inside GerarPedido on its
        /// open connection. GeraReservaEstoque, MarcarEstoqueConsolidado, AtualizaStatusPedido,
        /// SalvarRegistroPedido and SalvarRegistroPedidoItem read them, so those methods need
        /// GerarPedido to have set them first.
        /// </summary>
        UteisEstoque rmUteisEstoque;
        PedidoCompraItemDAO rmPedidoCompraItemDAO;
        PedidoCompraDAO rmPedidoCompraDAO;
        /// <summary>
        /// Transaction begun in GerarPedido and passed to every DAO call made by the order-saving
        /// helpers, so the orders and items written in one run commit together.
        /// </summary>
        SqlTransaction tran;
        SqlConnection conn;
        /// <summary>
        /// Column spec list shared by every grid formatting method. Each one clears it, refills it
        /// in column order and hands it to UteisForms.formataGrade1, so two formatting calls must
        /// not overlap.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasPedidoCompraItens = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasRepresentante = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column specs handed to the product and supplier search dialogs; PesquisarProduto and
        /// carregaPesquisaFornecedor append their entries to it before opening their dialog.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private FormataColunaDataGrid formataColunaDataGrid;
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Id of the quotation being edited, set by SalvarRegistro and read by SalvarRegistroItem
        /// and SalvarRegistroFornecedor. During GerarPedido, SalvarRegistroPedido overwrites it
        /// with each new purchase order id, so that SalvarRegistroPedidoItem files items under that
        /// order.
        /// </summary>
        private int IdNota;
        /// <summary>
        /// Filled from the supplier lookup in buscaFornecedor, and set to an empty string when the
        /// supplier code matches nobody.
        /// </summary>
        public string CodigoUf { get; private set; }
        /// <summary>
        /// Set to "N" by buscaFornecedor when the supplier document has 11 characters and no state
        /// registration.
        /// </summary>
        public string Contribuinte { get; private set; }
        /// <summary>
        /// Text log beside the executable. Each JSON payload sent by EnviarJsonFornecedores,
        /// EnviarJsonProdutos and EnviarDadosValviRia is appended here through
        /// UteisForms.ArquivoLog before the POST.
        /// </summary>
        private string LogCargaCotacao = Application.StartupPath + @"\LogCargaCotacao.txt";
        /// <summary>
        /// Document number and state registration of the supplier last found by buscaFornecedor;
        /// Contribuinte is derived from both.
        /// </summary>
        string CpfCnpj = "";
        string IE = "";
        /// <summary>
        /// Unit of the product last found by buscaProduto.
        /// </summary>
        string UnVenda = "";
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the two calls after it walk the Controls
        /// collection that it builds.
        /// </summary>
        public FrmCotacaoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        /// <summary>
        /// Reloads the whole screen for the quotation id typed into, or assigned to, txtCodigo.
        /// Empty or non-numeric text returns at once, and an id with no quotation record leaves the
        /// grids as they are. Each load is followed by its formatter because formataGrade1 works on
        /// the columns the new DataSource has just created. Assigning the same text again raises no
        /// TextChanged, which is why several handlers call this method directly or blank the text
        /// and restore it.
        /// </summary>
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtCodigo.Text))
            {
                if (!UteisForms.IsNumeric(txtCodigo.Text)) { return; }
                try
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection conn = conexaoSql.Open())
                    {
                        // LocalizarRegistro returns null when no quotation has this id, and the
                        // loads below are skipped only in that case.
                        if (new CotacaoDAO(conn).LocalizarRegistro(new object[] {
                                                                                 Int32.Parse(txtCodigo.Text) }) !=
                            null)
                        {
                            carregaPedidoItens(Int32.Parse(txtCodigo.Text));
                            formataPedidoItens();
                            // Both supplier grids are filled by this one load, so both supplier
                            // formatters run after it.
                            carregaPedidoFornecedores(Int32.Parse(txtCodigo.Text));
                            formataPedidoFornecedor();
                            formataCotacaoFornecedor();
                            carregaResultadoCotacao(Int32.Parse(txtCodigo.Text));
                            // The result grid is bound to an ArrayList, which gives the grid no
                            // columns when the list is empty, so formatting runs only when rows
                            // came back.
                            if (gridResultadoCotacao.RowCount > 0)
                            {
                                formataResultadoCotacao();
                            }
                            carregaValores();

                        }
                        // An error from any load or DAO call lands in the catch below and is
                        // shown; the screen keeps whatever was loaded before the failure.
                        conexaoSql.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// AllowUserToAddRows is off in the designer, so RowCount equals the number of data rows
        /// and these counters show exactly the loaded records.
        /// </summary>
        private void carregaValores()
        {
            lblTotalRegistrosResultado.Text = gridResultadoCotacao.RowCount.ToString();
            lblTotalRegistros.Text = gridItensPedido.RowCount.ToString();
        }
        /// <summary>
        /// Loads the products of a quotation; the id given is matched against cotacao_id.
        /// cotacao_produto_id is selected first because the item double-click and item delete read
        /// it from cell 0. The inner joins drop any item whose product or unit row is missing.
        /// </summary>
        private void carregaPedidoItens(int IdPedidoCompra)
        {
            string Sql = "SELECT EI.cotacao_produto_id , EI.produto_id , P.ean_principal , P.ncm , P.nome_produto , EI.quantidade , U.sigla_saida " +
                        " FROM cotacao_produto EI (NOLOCK) "  +
                        "  INNER JOIN produto P (NOLOCK) ON (P.produto_id = EI.produto_id) " +
                        "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                        "WHERE EI.cotacao_id = " + IdPedidoCompra.ToString();

            gridItensPedido.DataSource = UteisForms.getDataTable(Sql);
        }
        /// <summary>
        /// Fills the second tab's product grid with the prices held by one supplier's quotation
        /// entry, keyed by the cotacao_fornecedor_id taken from gridCotacaoFornecedor.
        /// </summary>
        private void carregaFornecedorProduto(int IdCotacaoFornecedor)
        {
            string Sql = "SELECT EI.produto_id , P.ean_principal , P.ncm , P.nome_produto , EI.preco_custo " + 
                        " FROM cotacao_fornecedor_produto EI (NOLOCK) " +
                        "  INNER JOIN cotacao_fornecedor CF (NOLOCK) ON (CF.cotacao_fornecedor_id = EI.cotacao_fornecedor_id) " + 
                        "  INNER JOIN produto P (NOLOCK) ON (P.produto_id = EI.produto_id) " +
                        "WHERE EI.cotacao_fornecedor_id = " + IdCotacaoFornecedor.ToString();
            
            gridCotacaoProdutoFornecedor.DataSource = UteisForms.getDataTable(Sql);
        }


        /// <summary>
        /// Looks up the supplier name and id for one cotacao_fornecedor_id on a connection of its
        /// own, and returns null when the DAO finds nothing. carregaResultadoCotacao calls it once
        /// per result row, so a result of 50 rows opens 50 extra connections.
        /// </summary>
        private CotacaoResultado RetornaFornecedor(int IdCotacaoFornecedor)
        {
            CotacaoResultado obj = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    obj = new CotacaoFornecedorProdutoDAO(conn).RetornaFornecedorCotacao(IdCotacaoFornecedor);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return obj;
        }
        /// <summary>
        /// Maps a CPF or CNPJ to pessoa_id through PessoaDAO.LocalizarPessoa, and returns 0 when no
        /// person matches.
        /// </summary>
        int RetornaFornecedorId(string cnpj)
        {
            int r = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO fornecedorDAO = new PessoaDAO(conn);
                    POJOS.Pessoa _rm = fornecedorDAO.LocalizarPessoa(cnpj);
                    if (_rm != null)
                    {
                        r = _rm.pessoa_id;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return r;
        }
        /// <summary>
        /// Finds the cotacao_fornecedor_id that links the quotation in txtCodigo to a supplier;
        /// Convert.ToInt32 throws if txtCodigo is empty. SalvarCotacaoResultado skips the
        /// downloaded row when this returns 0.
        /// </summary>
        int RetornaCotacaoFornecedorId(int idFornecedor)
        {
            int r = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    r = new CotacaoFornecedorProdutoDAO(conn).RetornaCotacaoFornecedorId(Convert.ToInt32(txtCodigo.Text), idFornecedor);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return r;
        }
        /// <summary>
        /// SalvarCotacaoResultado passes a cotacao_fornecedor_id as the first argument. A 0 result
        /// makes it insert the price row; any other value makes it update that row.
        /// </summary>
        int RetornaCotacaoFornecedorProdutoId(int idFornecedor, int IdProduto)
        {
            int r = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    r = new CotacaoFornecedorProdutoDAO(conn).RetornaCotacaoFornecedorProdutoId(idFornecedor, IdProduto);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return r;
        }

        /// <summary>
        /// Builds the result list from CotacaoFornecedorProdutoDAO.Resultado. Each row's supplier
        /// name and id are filled through RetornaFornecedor, and only rows whose supplier was found
        /// and whose price is above zero are kept. Sorting by fornecedor_id afterwards is what
        /// GerarPedido relies on to group rows: suppliers 7, 3, 7 become 3, 7, 7 and yield two
        /// orders, where the unsorted order would start three.
        /// </summary>
        private void carregaResultadoCotacao(int IdCotacao)
        {

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var cotacao_fornecedor_produtoDAO = new CotacaoFornecedorProdutoDAO(conn);
                    ArrayList listaRetorno = new ArrayList();
                    foreach (var v in cotacao_fornecedor_produtoDAO.Resultado(IdCotacao))
                    {
                        CotacaoResultado retornaFornecedor = RetornaFornecedor(v.cotacao_fornecedor_id);
                        if (retornaFornecedor != null)
                        {
                            v.nome_pessoa = retornaFornecedor.nome_pessoa;
                            v.fornecedor_id = retornaFornecedor.fornecedor_id;
                            // Rows priced at zero or less are dropped here, so they never reach
                            // GerarPedido or the result report.
                            if (v.preco_custo > 0)
                            {
                                listaRetorno.Add(v);
                            }
                        }
                    }
                    conexaoSQL.Close();
                    // ArrayList.Sort is not stable, so rows of the same supplier may come out in
                    // any relative order. Only the grouping by supplier is guaranteed.
                    listaRetorno.Sort(new OrdenacaoPorFornecedor());
                    gridResultadoCotacao.DataSource = listaRetorno;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Describes seven result columns, CodProd through Fornecedor, in display order for
        /// formataGrade1. The two id columns carry x in InvisivelColuna, and the price uses the N2
        /// format, which shows two decimals: 12.5 appears as 12.50 with the current culture's
        /// separator.
        /// </summary>
        private void formataResultadoCotacao()
        {
            al_colunasPedidoCompraItens.Clear();
            //CodProd	ean	Descrição	Pr.Custo	FornecedorCodatacaoId	IdForn	Fornecedor
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProd";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Custo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "FornecedorCodatacaoId";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdForn";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridResultadoCotacao, al_colunasPedidoCompraItens);
        }

        /// <summary>
        /// Specs for gridItensPedido: seven entries, matching the count and order of the columns
        /// that carregaPedidoItens selects. Código, the cotacao_produto_id, and NCM carry the
        /// hidden flag; Quantidade uses N2 and is right-aligned.
        /// </summary>
        private void formataPedidoItens()
        {

            al_colunasPedidoCompraItens.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idProduto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NCM";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "uV";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridItensPedido, al_colunasPedidoCompraItens);
        }

        /// <summary>
        /// Specs for gridCotacaoProdutoFornecedor: five entries, matching the five columns that
        /// carregaFornecedorProduto selects. NCM carries the hidden flag and the price uses N2.
        /// </summary>
        private void formataFornecedorProduto()
        {

            al_colunasPedidoCompraItens.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idProduto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NCM";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Custo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCotacaoProdutoFornecedor, al_colunasPedidoCompraItens);
        }

        /// <summary>
        /// Loads the suppliers of a quotation into both supplier grids; the id is matched against
        /// cotacao_id. The document number is aliased Login and pessoa_id is aliased Senha, and
        /// GerarCodigoAcesso reads these back by column name together with cotacao_fornecedor_id.
        /// Because pessoa_documento is an inner join, a supplier with several document rows appears
        /// once per row.
        /// </summary>
        private void carregaPedidoFornecedores(int IdPedidoCompra)
        {

            string Sql = "SELECT a.cotacao_fornecedor_id , p.nome_pessoa , PD.cpfcnpj as Login, P.pessoa_id  as Senha, a.codigo_acesso" +
                " FROM cotacao_fornecedor a (NOLOCK) "+
                " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = a.fornecedor_id) " +
                " INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = a.fornecedor_id) " +
                " WHERE a.cotacao_id = " + IdPedidoCompra.ToString();

            gridFornecedores.DataSource = UteisForms.getDataTable(Sql);
            
            // The query runs a second time so that each grid is bound to a DataTable of its own
            // rather than sharing one.
            gridCotacaoFornecedor.DataSource = UteisForms.getDataTable(Sql);
        }

        /// <summary>
        /// Specs for gridFornecedores: the id, Login and Senha columns carry the hidden flag. That
        /// leaves the name and the wide codigo_acesso column, which holds the access link the note
        /// on the first tab tells the user to copy.
        /// </summary>
        private void formataPedidoFornecedor()
        {

            al_colunasPedidoCompraItens.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Login";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Senha";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "codigo_acesso";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFornecedores, al_colunasPedidoCompraItens);
        }
        /// <summary>
        /// Specs for gridCotacaoFornecedor: four entries for a query of five columns, so
        /// codigo_acesso gets no spec here. The id and Senha carry the hidden flag, and the
        /// document is shown under the CNPJ heading.
        /// </summary>
        private void formataCotacaoFornecedor()
        {

            al_colunasPedidoCompraItens.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CNPJ";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Senha";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "X";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPedidoCompraItens.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCotacaoFornecedor, al_colunasPedidoCompraItens);
        }

        /// <summary>
        /// The caller passes a quotation id in Tag; assigning it to txtCodigo raises
        /// txtCodigo_TextChanged and loads everything. An empty Tag leaves the form blank for a new
        /// quotation, which is created on the first save.
        /// </summary>
        private void FrmPedidoCompraDetalhe_Load(object sender, EventArgs e)
        {

            String tag = Convert.ToString(Tag) ?? "";

            if (tag != "")
            {
                txtCodigo.Text = tag;
            }

            txtCodFornecedor.Focus();
        }

        /// <summary>
        /// Looks the supplier up on every change, so typing 12 searches for 1 and then for 12.
        /// Non-numeric text is ignored inside buscaFornecedor.
        /// </summary>
        private void txtCodFornecedor_TextChanged(object sender, EventArgs e)
        {
            if (txtCodFornecedor.Text != "")
            {
                buscaFornecedor(txtCodFornecedor.Text);
            }
        }


        /// <summary>
        /// Makes sure a quotation header exists and that IdNota points at it. With txtCodigo empty,
        /// it inserts a new header, and the DAO writes the generated id back into obj.cotacao_id,
        /// e.g. 42. That id then goes into txtCodigo, which raises TextChanged and reloads. With a
        /// code present, it reuses that id and inserts nothing. Any failure is shown and reported
        /// as false, so callers skip their follow-up saves.
        /// </summary>
        private bool SalvarRegistro()
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var cotacaoDAO = new CotacaoDAO(conn);
                    try
                    {
                        Cotacao obj = new Cotacao();
                        obj.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                        obj.empresa_id = UteisEmpresa.IdEmpresa;

                        if (txtCodigo.Text == "")
                        {
                            // A null transaction means the header insert commits on its own,
                            // before any item or supplier is saved.
                            cotacaoDAO.InserirRegistro(obj, null);
                            IdNota = obj.cotacao_id;
                        }
                        else
                        {
                            IdNota = (Convert.ToInt32(txtCodigo.Text));
                        }
                        txtCodigo.Text = IdNota.ToString();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inserts or updates one quotation product. A non-null obj supplies the product and
        /// quantity, as in the collector import; null takes them from the entry fields. The hidden
        /// ctl_pedido_compra_item_id decides the mode: empty or 0 inserts, and any other value
        /// updates that cotacao_produto_id, which a grid double-click sets. Returns false on a
        /// duplicate or on any error, after telling the user.
        /// </summary>
        private bool SalvarRegistroItem(CotacaoProduto obj)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var cotacaoItemDAO = new CotacaoProdutoDAO(conn);
                    try
                    {
                        CotacaoProduto rm = new CotacaoProduto();
                        if (obj != null)
                        {
                            rm.cotacao_id = IdNota;
                            rm.produto_id = obj.produto_id;
                            rm.quantidade = obj.quantidade;
                        }
                        else
                        {
                            rm.cotacao_id = IdNota;
                            rm.produto_id = Int32.Parse(ctl_produto_id.Text);
                            rm.quantidade = Convert.ToDecimal(ctl_quantidade.Value);

                        }
                        // The duplicate check runs only on insert, and only against the rows
                        // currently in gridItensPedido, that is, as loaded at the last reload.
                        if (ctl_pedido_compra_item_id.Text == "0" || ctl_pedido_compra_item_id.Text == "")
                        {
                            //VALIDA SE PRODUTO JÁ FOI LANÇADO
                            if (!ValidadeProdutoLancado(Convert.ToInt32(rm.produto_id)))
                            {
                                MessageBox.Show("Produto já lançado ! \nproduto_id=" + rm.produto_id.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            cotacaoItemDAO.InserirRegistro(rm, null);
                        }
                        else
                        {
                            rm.cotacao_produto_id = Int32.Parse(ctl_pedido_compra_item_id.Text);
                            cotacaoItemDAO.AtualizarRegistro(rm);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Links the supplier in txtCodFornecedor to quotation IdNota. Int32.Parse throws on a
        /// non-numeric code; the catch shows the message and returns false.
        /// </summary>
        private bool SalvarRegistroFornecedor()
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var cotacaoFornecedorDAO = new CotacaoFornecedorDAO(conn);
                    try
                    {
                        CotacaoFornecedor rm = new CotacaoFornecedor();
                        rm.cotacao_id = IdNota;
                        rm.fornecedor_id = Int32.Parse(txtCodFornecedor.Text);
                        cotacaoFornecedorDAO.InserirRegistro(rm, null);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the supplier fields from PedidoCompraDAO.LocalizarPessoa, limited by the
        /// tipo_fornecedor = 'S' filter. A miss clears the name, state, UF code and documents. A
        /// hit stores the document and state registration, from which Contribuinte is derived.
        /// Non-numeric input returns before any database call.
        /// </summary>
        private void buscaFornecedor(string IdFornecedor)
        {
            if (!String.IsNullOrEmpty(IdFornecedor))
            {
                if (!UteisForms.IsNumeric(IdFornecedor))
                {
                    return;
                }

                try
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection conn = conexaoSql.Open())
                    {
                        var pedidoCompraDAO = new PedidoCompraDAO(conn);
                        PedidoCompra rm = null;
                        rm = pedidoCompraDAO.LocalizarPessoa(Int32.Parse(IdFornecedor), " tipo_fornecedor = 'S' ");

                        if (rm != null)
                        {
                            txtFornecedor.Text = rm.Pessoa;
                            txtEstado.Text = rm.Estado;
                            CodigoUf = rm.CodigoUf;
                            CpfCnpj = rm.cpfCnpj;
                            IE = rm.IE;
                            // An 11-character document with no state registration, e.g.
                            // 12345678901 with an empty IE, marks the supplier as a
                            // non-contributor. A 14-digit CNPJ fails the length test.
                            if (CpfCnpj.Length == 11 && IE == "")
                            {
                                Contribuinte = "N";
                            }
                        }
                        else
                        {
                            txtFornecedor.Text = "";
                            txtEstado.Text = "";
                            CodigoUf = "";
                            CpfCnpj = "";
                            IE = "";
                        }
                        conexaoSql.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Resets the form for a new quotation. Clearing the text boxes empties txtCodigo, whose
        /// TextChanged returns at once on empty text, so nothing reloads. The grids on the first
        /// tab and the result tab are unbound by hand.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            txtCodigo.Enabled = false;

            txtCodFornecedor.Focus();
            gridItensPedido.DataSource = null;
            gridFornecedores.DataSource = null;
            gridResultadoCotacao.DataSource = null;
        }

        private void btnInserirItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks only that a code is present; whether it names a supplier is left to the insert.
        /// </summary>
        private bool ValidacoesFornecedores()
        {
            if (txtCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rejects an empty product id or a zero quantity; a negative quantity passes.
        /// </summary>
        private bool ValidacoesProdutos()
        {
            if (ctl_produto_id.Text == "")
            {
                MessageBox.Show("Informe o Produto !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (ctl_quantidade.Value == 0M)
            {
                MessageBox.Show("Informe a quantidade !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void btnGerarExcel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler of the hidden save button. With a quotation open, it asks whether to close it
        /// and runs FecharPedido on Yes; the form is reset either way.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Deseja Fechar o Pedido ? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FecharPedido();
            }
            btnNovo_Click(null, null);
        }

        /// <summary>
        /// Clears the product entry area. Blanking ctl_pedido_compra_item_id puts the next Enter on
        /// the quantity field back into insert mode. Blanking ctl_produto_id raises its
        /// TextChanged, which returns on empty text.
        /// </summary>
        private void LimpaDados()
        {

            ctl_produto_id.Text = "";
            ctl_ean.Text = "";
            txtProduto.Text = "";
            ctl_quantidade.Text = "0";

            ctl_pedido_compra_item_id.Text = "";
        }



        /// <summary>
        /// Every assignment to the hidden product id, whether from PesquisaEan, the search dialog
        /// or carregaItens, triggers a product lookup that fills the name, EAN and unit.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {

            buscaProduto(ctl_produto_id.Text);
        }

        private void ctl_preco_custo_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Loads one product by produto_id for the current company and fills the unit, EAN and
        /// name. When none is found, only the name is cleared, and PesquisaEan relies on that empty
        /// name to detect an unknown product.
        /// </summary>
        private void buscaProduto(string IdProduto)
        {
            if (!String.IsNullOrEmpty(IdProduto))
            {
                if (!UteisForms.IsNumeric(IdProduto))
                {
                    return;
                }
                try
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                        POJOS.Produto rm = produtoDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);

                        if (rm != null)
                        {
                            txtUnidade.Text = rm.unidade_medida_ult_compra_id.ToString();
                            UnVenda = rm.UnidadeMedida;
                            ctl_ean.Text = rm.ean_principal;
                            txtProduto.Text = rm.nome_produto;
                        }
                        else
                        {
                            txtProduto.Text = "";
                        }
                        conexaoSQL.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
        }

        private void ctl_ean_Leave_1(object sender, EventArgs e)
        {
            PesquisaEan();
        }

        /// <summary>
        /// Resolves the code typed in ctl_ean to a product id. A leading # searches internal codes
        /// and a leading @ searches references, with every # or @ in the text removed. Anything
        /// else is treated as a barcode and left-padded with zeros to 14 digits: 7891234 becomes
        /// 00000007891234. A result of -1 means nothing matched. On a match the id goes into
        /// ctl_produto_id, whose TextChanged fills the name; if the name is still empty afterwards,
        /// the fields are cleared with a not-registered warning.
        /// </summary>
        private void PesquisaEan()
        {
            if (ctl_ean.Text != "")
            {
                try
                {
                    String retorno = "";
                    if (ctl_ean.Text.Substring(0, 1) == "#")
                    {
                        retorno = UteisForms.RetornaProdutoId_porReferencia_porEan(ctl_ean.Text.Replace("#", ""), "CODINTERNO").ToString();
                    }
                    else if (ctl_ean.Text.Substring(0, 1) == "@")
                    {
                        retorno = UteisForms.RetornaProdutoId_porReferencia_porEan(ctl_ean.Text.Replace("@", ""), "REF").ToString();

                    }
                    else
                    {
                        ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                        retorno = UteisForms.RetornaProdutoId((ctl_ean.Text).PadLeft(14, '0')).ToString();
                    }
                    // Blanking the id first means that writing the same id again still counts as a
                    // change and triggers buscaProduto.
                    ctl_produto_id.Text = "";

                    if (retorno != "-1")
                    {
                        // ctl_ean is cleared before the id is set because buscaProduto, running on
                        // the id change, writes the product's own EAN back into it.
                        ctl_ean.Text = "";
                        ctl_produto_id.Text = retorno;
                        if (txtProduto.Text == "")
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                            return;
                        }
                        return;
                    }
                    else
                    {
                        // With -1 and a name still shown from an earlier product, no warning
                        // appears and the id stays empty.
                        if (txtProduto.Text == "")
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else ctl_produto_id.Text = "";
        }

        /// <summary>
        /// F2 always opens the product search. Enter opens it only when no product has been chosen
        /// yet.
        /// </summary>
        private void txtProduto_KeyDown_1(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.F2))
            {
                PesquisarProduto();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_produto_id.Text == "")
                {
                    PesquisarProduto();
                    return;
                }
            }
        }

        private void calculaTotalItem()
        {

            decimal total = 0;
            decimal valor_icms_st;
            valor_icms_st = 0;

            decimal valor_ipi;
            valor_ipi = 0;

            decimal valor_seguro;
            valor_seguro = 0;

            decimal valor_frete;
            valor_frete = 0;

            decimal valor_despesas;
            valor_despesas = 0;


            total = total + valor_icms_st + valor_ipi + valor_seguro + valor_frete + valor_despesas;

        }

        /// <summary>
        /// Opens the product search dialog filtered by the text in txtProduto. param maps each
        /// label the user can search by to the SQL column it filters. The dialog leaves its choice
        /// in ConfiguracaoSistema.CodigoSelecionado, which is copied into ctl_produto_id so that
        /// buscaProduto fills in the rest.
        /// </summary>
        private void PesquisarProduto()
        {
            Hashtable param = new Hashtable();
            param.Add("Código", "p.produto_id");
            param.Add("Ean", "p.ean_principal");
            param.Add("Referência", "p.referencia");
            param.Add("Descrição", "p.nome_produto");
            param.Add("Unidade", "U.nome_unidade_medida");
            param.Add("Localização", "PL.nome_localizacao");
            param.Add("Local Estoque", "le.nome");
            param.Add("obs", "P.observacao");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Custo";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Lists at most ConfiguracaoSistema.TotalMaximoRegistroPesquisa rows of active
            // products in active companies, with stock computed as quantity minus reserved: 10 on
            // hand and 3 reserved shows 7. The inner joins list a product once per stock-location
            // row, and not at all if it has no cost row for this company.
            string sqlToolTip = "SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + 
                " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PE.quantidade - PE.quantidade_reservada AS estoque , " +
                "PC.custo_fornecedor1, le.nome " +
                "   FROM produto P " +
               "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
               "  INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
               "  INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id) " +
               "  INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid) " +
                        "INNER JOIN empresa E (NOLOCK) ON (LE.empresa_id = E.empresa_id) " +
               " WHERE E.inativa = \'N\' AND PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
               " AND P.produto_uso = 'N' AND P.inativo = 'N' ";


            FrmPesquisaPadraoDetalhe p = new FrmPesquisaPadraoDetalhe("FrmPreVendaDetalhe", "detalhe", param, txtProduto.Text, "Código", "produto", al_colunasPesquisa, sqlToolTip, "Descrição", "P.nome_produto", 0, "R", "estoque", true);
            p.ShowDialog();
            // If the chosen code equals the id already there, the text does not change and
            // buscaProduto does not run again.
            ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            txtProduto.Focus();
        }


        private void ctl_preco_custo_Leave(object sender, EventArgs e)
        {
            calculaTotalItem();
        }

        private void btnExcluirItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F2 always opens the supplier search. Enter opens it only while no supplier code is
        /// filled in.
        /// </summary>
        private void txtFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.F2))
            {
                carregaPesquisaFornecedor();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (txtCodFornecedor.Text == "")
                {
                    carregaPesquisaFornecedor();
                    return;
                }
            }
        }
        /// <summary>
        /// Opens the supplier search dialog over people marked tipo_fornecedor = 'S', starting from
        /// the name typed in txtFornecedor. A supplier appears only if it has a document, an
        /// address and a city matching the address codibge, because all three are inner joins.
        /// </summary>
        private void carregaPesquisaFornecedor()
        {

            Hashtable param = new Hashtable();
            param.Add("Código", "P.pessoa_id");
            param.Add("Nome", "P.nome_pessoa");
            param.Add("Razão Social", "P.razao_social");
            param.Add("CPF|CNPJ", "PD.cpfcnpj");
            param.Add("IE", "PD.IE");
            param.Add("Cidade", "c.nome_cidade");
            param.Add("UF", "c.estado");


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
            formataColunaDataGridPesquisa.TamanhoColuna = "350";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "350";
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

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "I.E.";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "UF";
            formataColunaDataGridPesquisa.TamanhoColuna = "20";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string Sql = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj , PD.IE, C.nome_cidade, c.estado " +
                        " FROM pessoa P (NOLOCK) " +
                        "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " + 
                        " INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                        " INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) "+                        
                        "WHERE tipo_fornecedor = 'S' ";

            FrmPesquisaPadrao p = new FrmPesquisaPadrao("FrmNfEntradaDetalhe", "detalhe", param,
                txtFornecedor.Text, "Código Fornecedor", "pessoa",
                al_colunasPesquisa, Sql, "Razão Social", "P.nome_pessoa", 0, "R", "", true);
            p.ShowDialog();
            // The chosen code goes into txtCodFornecedor, whose TextChanged runs buscaFornecedor;
            // choosing the code already shown changes nothing.
            txtCodFornecedor.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtFornecedor.Focus();
        }

        /// <summary>
        /// Closing a quotation amounts to SalvarRegistro here. Because btnSalvar_Click calls this
        /// only with txtCodigo filled, it just re-reads IdNota from that code. SalvarRegistro
        /// catches and shows its own errors.
        /// </summary>
        private void FecharPedido()
        {
            // This conversion runs outside the try, so a non-numeric configured stock location
            // throws to the caller.
            int idLocalEstoqueEntrada = System.Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);

            try
            {
                SalvarRegistro();
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For each item row whose consolida_estoque cell is N, reserves quantity times package
        /// size at the row's stock location through GeraReservaEstoque: 5 units of a 12-pack
        /// reserves 60. Cells are read by name, so the grid's data source must carry these columns.
        /// It runs inside the tran set by GerarPedido, and any exception is rethrown to the caller.
        /// </summary>
        public bool ReservaEstoque(string Tipo)
        {
            bool Retorno = true;
            try
            {
                foreach (DataGridViewRow row in gridItensPedido.Rows)
                {
                    object pItem = row.Cells["pedido_compra_itens_id"].Value;
                    object pQuantidade = row.Cells["quantidade"].Value;
                    object pQntEmbalagem = row.Cells["quantidade_embalagem"].Value;
                    object pProdutoId = row.Cells["produto_id"].Value;
                    object pConsEstoque = row.Cells["consolida_estoque"].Value;
                    object pLocalEstoqueId = row.Cells["local_estoque_id"].Value;

                    if (pConsEstoque.ToString() == "N")
                    {
                        int IdLocalEstoque = Convert.ToInt32(pLocalEstoqueId);
                        decimal _Quantidade_Embalagem = Convert.ToDecimal(pQntEmbalagem.ToString());
                        decimal _Quantidade = Convert.ToDecimal(pQuantidade.ToString());

                        decimal nQuantidade = _Quantidade_Embalagem * _Quantidade;
                        int nProdutoId = Convert.ToInt32(pProdutoId.ToString());
                        int nItem = Convert.ToInt32(pItem.ToString());
                        GeraReservaEstoque(Tipo, nQuantidade, nProdutoId, IdLocalEstoque);
                    }
                }
            }
            catch (Exception ex)
            {
                Retorno = false;
                throw ex;
            }
            return Retorno;
        }


        /// <summary>
        /// Passes one reservation to UteisEstoque.pedidoEstoque on the shared transaction;
        /// rmUteisEstoque and tran come from GerarPedido.
        /// </summary>
        public void GeraReservaEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque)
        {
            try
            {
                rmUteisEstoque.pedidoEstoque(Tipo, Quantidade, IdProduto, IdLocalEstoque, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks one purchase order item as stock-consolidated through the shared item DAO and
        /// transaction.
        /// </summary>
        public void MarcarEstoqueConsolidado(int idItem)
        {
            try
            {
                rmPedidoCompraItemDAO.ConsolidaEstoque(idItem, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the quotation whose id is in txtCodigo, then reports success or the error. It
        /// opens its connection into the conexaoSQL and conn fields.
        /// </summary>
        private void ChamaExcluirPedido()
        {
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    var cotacaoDAO = new CotacaoDAO(conn);
                    Cotacao rm = new Cotacao();
                    rm.cotacao_id = Convert.ToInt32(txtCodigo.Text);
                    cotacaoDAO.ExcluirRegistro(rm);
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Writes status st to the purchase order whose id is in txtCodigo, through the shared DAO
        /// and transaction.
        /// </summary>
        public void AtualizaStatusPedido(string st)
        {
            int idPedido = Convert.ToInt32(txtCodigo.Text);
            try
            {
                rmPedidoCompraDAO.AtualizaSituacaoPedido(idPedido, st, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deletes the selected quotation product after confirmation. Cell 0 holds
        /// cotacao_produto_id, the first column selected by carregaPedidoItens. Blanking txtCodigo
        /// and restoring it raises TextChanged twice, the second time with the id, and that reloads
        /// the grids. With no row selected, CurrentRow is null and the resulting exception ends in
        /// the catch.
        /// </summary>
        private void btnExcluirItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    var cotacaoProdutoDAO = new CotacaoProdutoDAO(conn);
                    if (MessageBox.Show("Deseja excluir este item? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        int idItem = Int32.Parse(gridItensPedido.CurrentRow.Cells[0].Value.ToString());
                        CotacaoProduto rm = new CotacaoProduto();
                        rm.cotacao_produto_id = idItem;
                        cotacaoProdutoDAO.ExcluirRegistro(rm);
                        String iid = txtCodigo.Text;
                        txtCodigo.Text = "";
                        txtCodigo.Text = iid.ToString();
                    }
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After a confirmed delete, the form is reset whether or not the delete succeeded, because
        /// ChamaExcluirPedido handles its own errors.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja excluir a Cotação ? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                ChamaExcluirPedido();
                btnNovo_Click(null, null);
            }
        }

        /// <summary>
        /// Loads one quotation product into the entry fields. Setting ctl_produto_id runs
        /// buscaProduto, which fills the name, EAN and unit. Errors are shown and the fields are
        /// left as they were.
        /// </summary>
        private void carregaItens(int Id)
        {
            {
                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        CotacaoProduto rm = new CotacaoProdutoDAO(conn).LocalizarRegistro(new object[] { Id });
                        if (rm != null)
                        {

                            ctl_produto_id.Text = rm.produto_id.ToString();
                            ctl_quantidade.Text = rm.quantidade.ToString();

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

        }

        /// <summary>
        /// Double-clicking a row puts its cotacao_produto_id into the hidden item id. That switches
        /// SalvarRegistroItem to update mode for the next Enter on the quantity field.
        /// </summary>
        private void gridItensPedido_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridItensPedido.RowCount > 0)
            {
                ctl_pedido_compra_item_id.Text = gridItensPedido.CurrentRow.Cells[0].Value.ToString();
                carregaItens(Convert.ToInt32(gridItensPedido.CurrentRow.Cells[0].Value.ToString()));
                ctl_ean.Focus();
            }
        }

        /// <summary>
        /// Returns true when the product is not yet in gridItensPedido. Ids are compared as text,
        /// so a row with produto_id 15 makes a call for 15 return false.
        /// </summary>
        private bool ValidadeProdutoLancado(int ProdutoId)
        {
            foreach (DataGridViewRow row in gridItensPedido.Rows)
            {
                object pProdutoId = row.Cells["produto_id"].Value;
                if (pProdutoId.ToString() == ProdutoId.ToString())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tipo R prints the result report, with supplier and price per row; any other value prints
        /// the plain product list. Both reports need a header and a detail list. The loaders return
        /// null after showing an error, which stops the report.
        /// </summary>
        private void Imprimir(String Tipo)
        {
            ArrayList Cabecalho = null;
            Cabecalho = CarregaCabecalho();

            ArrayList alDetalhes = null;
            if (Tipo == "R")
                alDetalhes = CarregaItensResultado();
            else
                alDetalhes = CarregaItensRel();

            if (Cabecalho != null && alDetalhes != null)
            {
                if (Tipo == "R")
                {
                    string descricaoTela = "RESULTADO COTAÇÃO";
                    RelPadraoMestreDetalhe telaRelatorio = new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, Cabecalho, alDetalhes, "rptCotacaoProdutoResultado.rdlc", "DtsEntrada", "DtsEntradaItens", descricaoTela, "");
                    telaRelatorio.ShowDialog();
                }
                else
                {
                    string descricaoTela = "COTAÇÃO DE PRODUTOS";
                    RelPadraoMestreDetalhe telaRelatorio = new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, Cabecalho, alDetalhes, "rptCotacaoProduto.rdlc", "DtsEntrada", "DtsEntradaItens", descricaoTela, "");
                    telaRelatorio.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The report header reuses the NfEntrada shape: numero_nota carries the quotation id and
        /// data_entrada the server date. Callers check that txtCodigo is not empty before printing.
        /// </summary>
        private ArrayList CarregaCabecalho()
        {
            try
            {
                ArrayList arrayCabecalho = new ArrayList();

                POJOS.NfEntrada rmImpresso = new POJOS.NfEntrada();
                rmImpresso.numero_nota = System.Convert.ToInt32(txtCodigo.Text);
                rmImpresso.data_entrada = System.Convert.ToDateTime(UteisForms.DataServidor());

                arrayCabecalho.Add(rmImpresso);
                return arrayCabecalho;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Copies the EAN and name of each product row into NfEntradaItens for the product list
        /// report. A null cell throws; the error is shown and null is returned.
        /// </summary>
        private ArrayList CarregaItensRel()
        {
            try
            {
                ArrayList arrayDetalhe = new ArrayList();
                foreach (DataGridViewRow linha in gridItensPedido.Rows)
                {
                    object nEan = linha.Cells["ean_principal"].Value;
                    object nDescricao = linha.Cells["nome_produto"].Value;
                    POJOS.NfEntradaItens rm = new POJOS.NfEntradaItens();
                    rm.ean_principal = nEan.ToString();
                    rm.nome_produto = nDescricao.ToString();
                    arrayDetalhe.Add(rm);
                }
                return arrayDetalhe;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Copies each result row into NfEntradaItens, putting the supplier name in nome_secao and
        /// the price in preco_custo_fornecedor for the result report. A null cell throws, which
        /// ends in the catch and yields null.
        /// </summary>
        private ArrayList CarregaItensResultado()
        {
            try
            {
                ArrayList arrayDetalhe = new ArrayList();
                foreach (DataGridViewRow linha in gridResultadoCotacao.Rows)
                {
                    object nEan = linha.Cells["ean"].Value;
                    object nDescricao = linha.Cells["nome_produto"].Value;
                    object nFornecedor = linha.Cells["nome_pessoa"].Value;
                    object nPrecoCusto = linha.Cells["preco_custo"].Value;
                    POJOS.NfEntradaItens rm = new POJOS.NfEntradaItens();
                    rm.ean_principal = nEan.ToString();
                    rm.nome_produto = nDescricao.ToString();
                    rm.nome_secao = nFornecedor.ToString();
                    rm.preco_custo_fornecedor = Convert.ToDecimal(nPrecoCusto.ToString());
                    arrayDetalhe.Add(rm);
                }
                return arrayDetalhe;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Starts a new product entry by clearing the fields, which also returns the entry to
        /// insert mode.
        /// </summary>
        private void btnNovoItem_Click(object sender, EventArgs e)
        {
            LimpaDados();
            ctl_ean.Focus();
        }
        /// <summary>
        /// Prints the quotation's product list; an empty code means no quotation is open.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Imprimir("");
        }

        /// <summary>
        /// Handler of the send button. After confirmation, it posts the suppliers, then the
        /// products, then requests an access code per supplier, so the server holds both lists
        /// before the codes are asked for. Each step reports its own errors, so the success message
        /// appears regardless. The final reload shows the stored access links in the supplier
        /// grids.
        /// </summary>
        private void btnBaixar_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhuma Cotação Aberta !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Deseja Enviar Cotação p/ o Servidor (Nuvem) ? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CargaFornecedor();
                CargaProuto();
                GerarCodigoAcesso();
                MessageBox.Show("Dados enviados com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                carregaPedidoFornecedores(Int32.Parse(txtCodigo.Text));

            }
        }
        /// <summary>
        /// Checks that a quotation is open and that result rows exist, then runs GerarPedido;
        /// anything it rethrows is shown here.
        /// </summary>
        private void btnGerarPedido_Click(object sender, EventArgs e)
        {

            try
            {

                if (txtCodigo.Text == "")
                {
                    MessageBox.Show("existe nenhuma cotação Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (gridResultadoCotacao.RowCount == 0)
                {
                    MessageBox.Show("não há dados no resultado da cotação !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                GerarPedido();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Turns the result rows into purchase orders inside one transaction. Because rows arrive
        /// sorted by fornecedor_id, a new order starts whenever the supplier id differs from the
        /// previous row's. Each item is filed under the order id that SalvarRegistroPedido leaves
        /// in IdNota. Each order gets the server date as emission date and a delivery forecast 15
        /// days later. nProduto counts rows read, so suppliers 3, 7, 7 produce two orders and a
        /// message of 3 items.
        /// </summary>
        private void GerarPedido()
        {
            int nProduto = 0;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new PedidoCompraDAO(conn);
                    // Starts at 0, so the first row with any non-zero supplier id opens an order.
                    int FornecedorAtual = 0;

                    // The transaction begins after the helpers are created and covers every order
                    // and item insert in the loop. If an exception escapes before Commit,
                    // disposing the connection rolls the transaction back.
                    tran = conn.BeginTransaction();
                    foreach (DataGridViewRow linha in gridResultadoCotacao.Rows)
                    {
                        object nProdutoId = linha.Cells["produto_id"].Value;
                        object pQuantidade = linha.Cells["quantidade"].Value;
                        object pPrecoCusto = linha.Cells["preco_custo"].Value;
                        object pFornecedorId = linha.Cells["fornecedor_id"].Value;
                        object pUnidadeMedidaId = linha.Cells["unidade_medida_id"].Value;

                        POJOS.PedidoCompra rm = new POJOS.PedidoCompra();
                        rm.IdFornecedor = Convert.ToInt32(pFornecedorId.ToString());
                        rm.DataEmissao = Convert.ToDateTime(UteisForms.DataServidor());
                        rm.DataPrevisaoEntrega = Convert.ToDateTime(UteisForms.DataServidor().AddDays(15));

                        POJOS.PedidoCompraItem rmPedidoItem = new POJOS.PedidoCompraItem();
                        rmPedidoItem.IdProduto = Convert.ToInt32(nProdutoId.ToString());
                        rmPedidoItem.PrecoCustoFornecedor = Convert.ToDecimal(pPrecoCusto.ToString());
                        rmPedidoItem.IdUnidadeMedida = Convert.ToInt32(pUnidadeMedidaId.ToString());
                        rmPedidoItem.Quantidade = Convert.ToDecimal(pQuantidade.ToString());
                        nProduto = nProduto + 1;
                        // If the order insert fails, FornecedorAtual is not advanced and this
                        // row's item is not saved. The next row of the same supplier then tries to
                        // open the order again.
                        if (FornecedorAtual != Convert.ToInt32(pFornecedorId.ToString()))
                        {
                            if (SalvarRegistroPedido(rm))
                            {
                                SalvarRegistroPedidoItem(rmPedidoItem);
                                FornecedorAtual = Convert.ToInt32(pFornecedorId.ToString());
                            }
                        }
                        else
                        {
                            SalvarRegistroPedidoItem(rmPedidoItem);
                        }
                    }
                    tran.Commit();
                    if (nProduto == 0)
                    {
                        MessageBox.Show("Nenhum produto foi gerado no Pedido !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Pedido gerado com " + nProduto.ToString() + " itens. ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #region Trigger Enter e botões


        /// <summary>
        /// Enter on the quantity field commits the entry. SalvarRegistro ensures the header exists
        /// and SalvarRegistroItem writes the product. txtCodigo_TextChanged is then called directly
        /// to reload the grids, because txtCodigo already holds the same id once a header exists
        /// and no event would fire. The entry is then cleared for the next product.
        /// </summary>
        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (SalvarRegistro())
                {
                    SalvarRegistroItem(null);
                    txtCodigo.Text = IdNota.ToString();
                    txtCodigo_TextChanged(null, null);
                    LimpaDados();
                    ctl_ean.Focus();
                }
            }
        }
        #endregion



        /// <summary>
        /// Adds the supplier in txtCodFornecedor to the quotation, creating the header first when
        /// none exists. It then reloads and clears the supplier fields for the next one.
        /// </summary>
        private void btnIncluir_Click(object sender, EventArgs e)
        {
            if (!ValidacoesFornecedores()) return;

            if (SalvarRegistro())
            {
                SalvarRegistroFornecedor();
                txtCodigo.Text = IdNota.ToString();
                txtCodigo_TextChanged(null, null);
                txtCodFornecedor.Text = "";
                txtFornecedor.Text = "";
                txtCodFornecedor.Focus();
            }
        }

        /// <summary>
        /// Removes the supplier link selected in gridFornecedores after confirmation; cell 0 holds
        /// cotacao_fornecedor_id. Reassigning the same text to txtCodigo raises no event, so the
        /// reload is called directly.
        /// </summary>
        private void excluirFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    var pedidoFornecedorDAO = new CotacaoFornecedorDAO(conn);
                    if (MessageBox.Show("Deseja excluir este Fornecedor ? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        int idRegistro = Int32.Parse(gridFornecedores.CurrentRow.Cells[0].Value.ToString());
                        CotacaoFornecedor rm = new CotacaoFornecedor();
                        rm.cotacao_fornecedor_id = idRegistro;
                        pedidoFornecedorDAO.ExcluirRegistro(rm);
                        String iid = txtCodigo.Text;
                        txtCodigo.Text = iid.ToString();
                        txtCodigo_TextChanged(null, null);
                    }
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gridCotacaoFornecedor_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clicking any cell loads the prices held by that supplier's quotation entry into the
        /// product grid on the same tab; cell 0 is cotacao_fornecedor_id.
        /// </summary>
        private void gridCotacaoFornecedor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int idCotacaoFornecedor = int.Parse(gridCotacaoFornecedor.CurrentRow.Cells[0].Value.ToString());
            carregaFornecedorProduto(idCotacaoFornecedor);
            formataFornecedorProduto();
        }

        /// <summary>
        /// Posts the quotation's suppliers to the server. DISTINCT returns each supplier with a
        /// non-empty document once. Every entry gets a cleaned razao_social and the company CNPJ
        /// before EnviarJsonFornecedores serializes the list. int.TryParse leaves the id at 0 if
        /// txtCodigo is not numeric.
        /// </summary>
        private void CargaFornecedor()
        {
            string sql = "";
            int idCotacao;
            int.TryParse(txtCodigo.Text, out idCotacao);

            sql = " SELECT distinct pd.cpfcnpj,  b.fornecedor_id, p.nome_pessoa, b.cotacao_id"+
                    " from cotacao_fornecedor b(NOLOCK) " +
                    " INNER JOIN pessoa p(NOLOCK) " +
                    " on p.pessoa_id = b.fornecedor_id " +
                    " INNER JOIN pessoa_documento pd(NOLOCK) " +
                    " on pd.pessoa_id = b.fornecedor_id " +
                    " WHERE pd.cpfcnpj <> ''" +
                    " AND b.cotacao_id = " + idCotacao.ToString();

            // iCount starts at 1 and only grows, so the check below holds on every call, including
            // an empty result.
            int iCount = 1;


            try
            {
                List<POJOS.CotacaoFornecedorJson> listafornecedor = new List<POJOS.CotacaoFornecedorJson>();
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (CotacaoFornecedorJson v in new CotacaoFornecedorDAO(conn).EnviarJSonFornecedor(sql))
                    {
                        v.razao_social = UteisForms.removeCaracteresEspeciais(v.razao_social);
                        v.cnpj_empresa = UteisEmpresa.Cnpj;
                        listafornecedor.Add(v);
                        iCount += 1;
                    }
                    if (iCount > 0)
                    {
                        EnviarJsonFornecedores(listafornecedor, "json_enviar_cotacao_fornecedor.php");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void MontaDadosValviRiaBoard()
        {



            try
            {
                List<ValviRiaVendaDiaria> listafornecedor = new List<ValviRiaVendaDiaria>();

                ValviRiaVendaDiaria rg = new ValviRiaVendaDiaria();
                rg.cnpj = "02545454545454";
                rg.data = "01/05/2023";
                rg.terminal_id = 1;
                rg.ticket_medio = 10;
                rg.valor = 20;
                rg.nome_terminal = "TERM 1";
                listafornecedor.Add(rg);

                EnviarDadosValviRia(listafornecedor, "https://app.portalfornecedor.example/api/venda_dia_insert");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Serializes the list to JSON, logs it and posts it to the address given, with the company
        /// CNPJ as form data; only the literal reply ERRO is reported.
        /// </summary>
        private void EnviarDadosValviRia(List<POJOS.ValviRiaVendaDiaria> lista, string ArquivoPHP)
        {
            try
            {

                JsonConversao tratamentoJson = new JsonConversao();
                string json = tratamentoJson.ConverteObjectParaJSon(lista);
                UteisForms.ArquivoLog(LogCargaCotacao, "EnviarJsonFornecedores: " + json);
                string post = "cnpj=" + UteisEmpresa.Cnpj;

                string Retorno = JsonConversao.EnviaRequisicaoPOST(json, ArquivoPHP, post);

                if (Retorno == "ERRO")
                {
                    MessageBox.Show("Erro: " + Retorno, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Posts the quotation's products to the server, one row per product per supplier. Joining
        /// cotacao_fornecedor on the quotation id pairs every product with every supplier, so 3
        /// products and 2 suppliers send 6 rows. Only suppliers with a non-empty document take
        /// part.
        /// </summary>
        private void CargaProuto()
        {
            string sql = "";
            int idCotacao;
            int.TryParse(txtCodigo.Text, out idCotacao);

            sql = " SELECT  distinct  pd.cpfcnpj,  b.produto_id, p.ean_principal, p.nome_produto, b.quantidade, cf.fornecedor_id, b.cotacao_id " +
                    " from cotacao_produto b(NOLOCK) " +
                        " INNER JOIN cotacao_fornecedor cf(NOLOCK)" +
                        " on cf.cotacao_id = b.cotacao_id" +
                    " INNER JOIN produto p(NOLOCK) " +
                    " on p.produto_id = b.produto_id " +
                    " INNER JOIN pessoa_documento pd(NOLOCK) " +
                    " on pd.pessoa_id = cf.fornecedor_id " +
                    " WHERE pd.cpfcnpj <> ''" + 
                    " AND b.cotacao_id = " + idCotacao.ToString();

            int iCount = 1;


            try
            {
                List<POJOS.CotacaoProdutoJson> listafornecedor = new List<POJOS.CotacaoProdutoJson>();
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (CotacaoProdutoJson v in new CotacaoProdutoDAO(conn).EnviarJSonProduto(sql))
                    {
                        // After removeCaracteresEspeciais, backslash, slash, plus, minus and
                        // percent are replaced with spaces, so a name like A/B-C is sent as A B C.
                        string nome_produto = UteisForms.removeCaracteresEspeciais(v.nome_produto);
                        nome_produto = nome_produto.Replace("\\"," ");
                        nome_produto = nome_produto.Replace("/", " ");
                        nome_produto = nome_produto.Replace("+", " ");
                        nome_produto = nome_produto.Replace("-", " ");
                        nome_produto = nome_produto.Replace("%", " ");
                        

                        v.nome_produto = nome_produto;
                        v.cnpj_empresa = UteisEmpresa.Cnpj;
                        listafornecedor.Add(v);
                        iCount += 1;
                    }
                    if (iCount > 0)
                    {
                        EnviarJsonProdutos(listafornecedor, "json_enviar_cotacao_produto.php");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Serializes the supplier list, logs the JSON and posts it with the company CNPJ and
        /// quotation id as form fields. A reply of exactly ERRO is shown; any other reply is taken
        /// as success.
        /// </summary>
        private void EnviarJsonFornecedores(List<POJOS.CotacaoFornecedorJson> lista, string ArquivoPHP)
        {
            try
            {

                JsonConversao tratamentoJson = new JsonConversao();
                string json = tratamentoJson.ConverteObjectParaJSon(lista);
                UteisForms.ArquivoLog(LogCargaCotacao, "EnviarJsonFornecedores: " + json);
                string post = "cnpjEmpresa=" + UteisEmpresa.Cnpj + "&cotacao_id=" + txtCodigo.Text;

                string Retorno = JsonConversao.EnviaRequisicaoPOST(json, ArquivoPHP, post);

                if (Retorno == "ERRO")
                {
                    MessageBox.Show("Erro: " + Retorno, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Asks the server for one supplier's access code on this quotation. It posts, as a form,
        /// the company CNPJ, the supplier document, the Senha value (the supplier's pessoa_id from
        /// the grid) and the quotation id. Otherwise the logins array is read and the codigo_acesso
        /// of its last entry is returned. An empty array returns an empty string, as does any error
        /// once it has been shown.
        /// </summary>
        private String SolicitarLinkAcesso(String cnpj_fornecedor, String senha)
        {
            String sRetorno = "";
            try
            {

                string post = "cnpjEmpresa=" + UteisEmpresa.Cnpj + "&cnpjFornecedor=" + cnpj_fornecedor +"&senha="+senha +"&cotacao_id=" + txtCodigo.Text;
                string url = "https://portalfornecedor.example/json/json_receber_cotacao_codigo_acesso.php";

                string sResult = null;
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    sResult = client.UploadString(url, post);
                }

                // This is a substring test, so any reply containing VASIO is treated as having no
                // data and yields an empty string.
                if(sResult.Contains("VASIO"))
                {
                    MessageBox.Show("não ha dados disponíveis no Servidor! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "";
                }
                else
                {
                    JObject outJsonStarting = JObject.Parse(sResult);
                    List<JToken> res_p = outJsonStarting["logins"].Children().ToList();
                    List<CodigoAcessoCotacao> p_mercados = new List<CodigoAcessoCotacao>();
                    foreach (JToken ff_2 in res_p)
                    {
                        var p_mercado = JsonConvert.DeserializeObject<CodigoAcessoCotacao>(ff_2.ToString());
                        sRetorno = p_mercado.codigo_acesso;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            return sRetorno;
        }


        /// <summary>
        /// Same flow as EnviarJsonFornecedores, applied to the product list.
        /// </summary>
        private void EnviarJsonProdutos (List<POJOS.CotacaoProdutoJson> lista, string ArquivoPHP)
        {
            try
            {

                JsonConversao tratamentoJson = new JsonConversao();
                string json = tratamentoJson.ConverteObjectParaJSon(lista);
                UteisForms.ArquivoLog(LogCargaCotacao, "EnviarJsonProdutos: " + json);
                string post = "cnpjEmpresa=" + UteisEmpresa.Cnpj +"&cotacao_id=" + txtCodigo.Text;

                string Retorno = JsonConversao.EnviaRequisicaoPOST(json, ArquivoPHP, post);

                if (Retorno == "ERRO")
                {
                    MessageBox.Show("Erro: " + Retorno, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Downloads supplier prices for this quotation. A reply containing VASIO means the server
        /// has nothing. Otherwise each element of the cotacao array is deserialized and saved at
        /// once through SalvarCotacaoResultado. Each save opens its own connections and commits
        /// separately, so an error midway leaves the earlier prices stored. On success, the result
        /// tab is brought forward.
        /// </summary>
        private void BaixarCotacaoJson()
        {
            try
            {
                String sResult = null;

                string url = "https://www.portalfornecedor.example/json/json_recebe_cotacao.php";
                string post = "cnpjEmpresa=" + UteisEmpresa.Cnpj+ "&cotacao_id=" + txtCodigo.Text ;

                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    sResult = client.UploadString(url, post);
                }

                if (sResult.Contains("VASIO"))
                {
                    MessageBox.Show("não ha dados disponíveis no Servidor! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                JObject outJsonStarting = JObject.Parse(sResult);
                List<JToken> res_p = outJsonStarting["cotacao"].Children().ToList();
                IList<POJOS.CotacaoProdutoJson> listaretorno = new List<POJOS.CotacaoProdutoJson>();

                foreach (JToken ff_2 in res_p)
                {
                    var p_mercado = JsonConvert.DeserializeObject<POJOS.CotacaoProdutoJson>(ff_2.ToString());
                    listaretorno.Add(p_mercado);

                    // SalvarCotacaoResultado shows and swallows its own errors, so one bad row
                    // does not stop the rest.
                    SalvarCotacaoResultado(p_mercado);

                }

                MessageBox.Show("Dados recebidos com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                PedidoCompra.SelectedTab = tabResultado;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Imports prices after confirmation, showing a wait cursor meanwhile. BaixarCotacaoJson
        /// catches its own errors, so the cursor is always restored. Blanking and restoring
        /// txtCodigo reloads the result grid with the new prices.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhuma cotação Aberta !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Deseja importar Dados da Cotação ? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                BaixarCotacaoJson();
                this.Cursor = Cursors.Default;
                String iid = txtCodigo.Text;
                txtCodigo.Text = "";
                txtCodigo.Text = iid.ToString();
            }
        }

        /// <summary>
        /// Stores one downloaded price as an insert or an update. The supplier's
        /// cotacao_fornecedor_id for this quotation is looked up first, and 0 skips the row.
        /// Otherwise an existing row for that entry and product is updated: product 15 already
        /// priced under entry 100 gets its new price. A missing row is inserted. Returns false
        /// after showing any error.
        /// </summary>
        private bool SalvarCotacaoResultado(POJOS.CotacaoProdutoJson obj)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var cotacaoFornecedorDAO = new CotacaoFornecedorProdutoDAO(conn);
                    try
                    {

                        CotacaoFornecedorProduto rm = new CotacaoFornecedorProduto();
                        rm.preco_custo = Convert.ToDecimal(obj.preco_custo);
                        rm.produto_id = obj.produto_id;
                        rm.fornecedor_id = obj.fornecedor_id;
                        rm.cotacao_fornecedor_id = RetornaCotacaoFornecedorId(rm.fornecedor_id);
                        int idCotacaoFornecedorProduto = RetornaCotacaoFornecedorProdutoId(rm.cotacao_fornecedor_id,rm.produto_id);
                        if (rm.cotacao_fornecedor_id != 0)
                        {
                            if(idCotacaoFornecedorProduto == 0)
                            {
                                cotacaoFornecedorDAO.InserirRegistro(rm, null);
                            }
                            else
                            {
                                rm.cotacao_fornecedor_produto_id = idCotacaoFornecedorProduto;
                                cotacaoFornecedorDAO.AtualizarRegistro(rm);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores a supplier's access link. GerarCodigoAcesso passes the cotacao_fornecedor_id from
        /// the grid as the first argument.
        /// </summary>
        private bool SalvarCodigoAcesso(int fornecedor_id, string codigo_acesso_cotacao)
        {
            try
            {                
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var cotacaoFornecedorDAO = new CotacaoFornecedorDAO(conn);
                    try
                    {                        
                        cotacaoFornecedorDAO.AtualizarCodigoAcesso(fornecedor_id, codigo_acesso_cotacao);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inserts a purchase order header for rm's supplier and dates inside the shared
        /// transaction. Every tax and value field is zero, status is A, payment form is 1 and
        /// condition is -1. It then sets IdNota to the new order id so that the items that follow
        /// attach to it. Returns false after showing any error.
        /// </summary>
        private bool SalvarRegistroPedido(POJOS.PedidoCompra rm)
        {
            try
            {

                try
                {
                    POJOS.PedidoCompra rmPedido= new POJOS.PedidoCompra();

                    rmPedido.IdRepresentante = 0;
                    rmPedido.IdFornecedor = rm.IdFornecedor;
                    rmPedido.IdNaturezaOperacao = 2; // NATUREZA: 2 - COMPRA DE MERCADORIAS PARA REVENDA ;
                    rmPedido.DataPrevisaoEntrega = rm.DataPrevisaoEntrega;
                    rmPedido.DataEmissao = rm.DataEmissao;
                    rmPedido.Observacao = "";
                    rmPedido.BaseIcms = 0;
                    rmPedido.BaseIcmsSt = 0;
                    rmPedido.BaseCofins = 0;
                    rmPedido.BasePis = 0;
                    rmPedido.ValorDespesaFinanceira = 0;
                    rmPedido.ValorInss = 0;
                    rmPedido.ValorIcms = 0;
                    rmPedido.ValorIcmsSt = 0;
                    rmPedido.ValorCofins = 0;
                    rmPedido.ValorPis = 0;
                    rmPedido.ValorBonificacao = 0;
                    rmPedido.ValorIss = 0;
                    rmPedido.ValorFrete = 0;
                    rmPedido.ValorDespesas = 0;
                    rmPedido.ValorIpi = 0;
                    rmPedido.ValorSeguro = 0;
                    rmPedido.ValorDesconto = 0;
                    rmPedido.ValorDescontoDigitado = 0;
                    rmPedido.ValorSeguroDigitado = 0;
                    rmPedido.ValorFreteDigitado = 0;
                    rmPedido.ValorDespesasDigitado = 0;
                    rmPedido.ValorProdutos = 0;
                    rmPedido.ValorPedidoCompra = 0;
                    rmPedido.ValorDiferenca = 0;
                    rmPedido.IdCondicaoPagamento = -1;
                    rmPedido.IdFormaPagamento = 1;
                    rmPedido.QuantidadeParcelas = 0;
                    rmPedido.SubstituicaoTributacaoNaoIncluso = "N";
                    rmPedido.FreteNaoIncluso = "N";
                    rmPedido.DespesaNaoIncluso = "N";
                    rmPedido.SeguroNaoIncluso = "N";
                    rmPedido.IpiNaoInclusoBaseIcms = "N";
                    rmPedido.FreteNaoInclusoBaseIcms = "N";
                    rmPedido.DespesaNaoInclusoBaseIcms = "N";
                    rmPedido.BloquearMva = "N";
                    rmPedido.DespesasTotalBruto = "N";
                    rmPedido.PautaFiscal = "N";
                    rmPedido.DescontoNaoIncluso = "N";
                    rmPedido.StatusPedidoCompra = "A";
                    rmPedido.IdUsuarioCadastro = POJOS.ConfigRetaguarda.IdUsuario;
                    rmPedido.IdEmpresa = UteisEmpresa.IdEmpresa;

                    rmPedidoCompraDAO.InserirRegistro(rmPedido, tran);

                    IdNota = rmPedido.IdPedidoCompra;

                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inserts one order item under IdNota in the shared transaction. The supplier price fills
        /// all four cost fields, e.g. 12.50 in each. Package quantity is 1, taxes and margins are
        /// zero, and CFOP and CST are fixed. The item is flagged to reserve stock but not as
        /// consolidated.
        /// </summary>
        private bool SalvarRegistroPedidoItem(POJOS.PedidoCompraItem rm)
        {
            try
            {

                try
                {
                    POJOS.PedidoCompraItem rmPedidoItem = new POJOS.PedidoCompraItem();

                    rmPedidoItem.IdPedidoCompra = IdNota;
                    rmPedidoItem.IdProduto = rm.IdProduto;
                    rmPedidoItem.RefFornecedor = "";
                    rmPedidoItem.IdUnidadeMedida = rm.IdUnidadeMedida;
                    rmPedidoItem.Quantidade = rm.Quantidade;
                    rmPedidoItem.QuantidadeEmb = 1;
                    rmPedidoItem.PrecoCustoFornecedor = rm.PrecoCustoFornecedor;
                    rmPedidoItem.PrecoCustoDescontado = rm.PrecoCustoFornecedor;
                    rmPedidoItem.PrecoCustoLiquido = rm.PrecoCustoFornecedor;
                    rmPedidoItem.PrecoCustoFinal = rm.PrecoCustoFornecedor;
                    rmPedidoItem.PrecoVendaAtual = 0;
                    rmPedidoItem.PrecoVendaSugerido = 0;
                    rmPedidoItem.MargemPadrao = 0;
                    rmPedidoItem.MargemLucro = 0;
                    rmPedidoItem.Markup = 0;
                    decimal totalProdutoIpi = rm.PrecoCustoFornecedor;


                    decimal valor_ipi;
                    valor_ipi = 0;
                    decimal valor_icms_st;
                    valor_icms_st = 0;
                    decimal valor_frete;
                    valor_frete = 0;
                    decimal valor_icms;
                    valor_icms = 0;
                    rmPedidoItem.ValorFrete = valor_frete;
                    rmPedidoItem.ValorIpi = valor_ipi;
                    rmPedidoItem.ValorDespesas = 0;
                    rmPedidoItem.ValorSeguro = 0;
                    rmPedidoItem.ValorDesconto = 0;
                    rmPedidoItem.ValorIcms = valor_icms;
                    rmPedidoItem.ValorIss = 0;
                    rmPedidoItem.ValorInss = 0;
                    rmPedidoItem.ValorBonificacao = 0;
                    rmPedidoItem.ValorDespesaFinanceira = 0;
                    rmPedidoItem.ValorIcmsSt = valor_icms_st;
                    rmPedidoItem.ValorPautaFiscal = 0;
                    rmPedidoItem.ValorAntecipacaoParcial = 0;
                    rmPedidoItem.ValorSimplesNacional = 0;
                    rmPedidoItem.PercentualFrete = 0;
                    rmPedidoItem.PercentualIpi = 0;
                    rmPedidoItem.PercentualDespesas = 0;
                    rmPedidoItem.PercentualSeguro = 0;
                    rmPedidoItem.PercentualDesconto = 0;
                    rmPedidoItem.PercentualMva = 0;
                    rmPedidoItem.PercentualInss = 0;
                    rmPedidoItem.PercentualAntecipacaoParcial = 0;
                    rmPedidoItem.PercentualDespesaFinanceira = 0;
                    rmPedidoItem.AliquotaIcmCredito = 0;
                    rmPedidoItem.AliquotaIcmDebito = 0;
                    rmPedidoItem.AliquotaIcmStCredito = 0;
                    rmPedidoItem.AliquotaIcmStDebito = 0;
                    rmPedidoItem.AliquotaIss = 0;
                    rmPedidoItem.AliquotaSimplesNacional = 0;
                    rmPedidoItem.BaseCalcIcmsSimplesNacional = 0;
                    rmPedidoItem.BaseCalcIcms = 0;
                    rmPedidoItem.BaseCalcIcmsSt = 0;
                    rmPedidoItem.BasePis = 0;
                    rmPedidoItem.BaseCofins = 0;
                    rmPedidoItem.Cfop = "1102";
                    rmPedidoItem.Cst = "000";
                    rmPedidoItem.ValorPis = 0;
                    rmPedidoItem.AliquotaPis = 0;
                    rmPedidoItem.ValorCofins = 0;
                    rmPedidoItem.AliquotaCofins = 0;
                    rmPedidoItem.IdTipoPisCofins = 0;
                    rmPedidoItem.CstPisCofins = "";
                    rmPedidoItem.CodNaturezaReceita = "";
                    rmPedidoItem.ReducaoBaseCalculo = 0;
                    // The stock location comes from configuration; a non-numeric value throws, and
                    // the catch shows it and returns false.
                    rmPedidoItem.IdLocalEstoque = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    rmPedidoItem.MarcacaoPreco = "N";
                    rmPedidoItem.DataValidade = null;
                    rmPedidoItem.Lote = "";
                    rmPedidoItem.AliquotaPis = 0;
                    rmPedidoItem.AliquotaCofins = 0;
                    rmPedidoItem.BasePis = 0;
                    rmPedidoItem.BaseCofins = 0;
                    rmPedidoItem.ValorPis = 0;
                    rmPedidoItem.ValorCofins = 0;
                    rmPedidoItem.ReservarEstoque = "S";
                    rmPedidoItem.ConsolidaEstoque = "N";

                    rmPedidoCompraItemDAO.InserirRegistro(rmPedidoItem, tran);


                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints the result report, with supplier and price per product.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Imprimir("R");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// For each supplier row of gridCotacaoFornecedor, requests its access code using the Login
        /// and Senha cells. When a code comes back, it is appended to a fixed login address and
        /// stored through SalvarCodigoAcesso. A row whose request fails gets an empty code and is
        /// skipped.
        /// </summary>
        private void GerarCodigoAcesso()
        {
            try
            {
                foreach (DataGridViewRow linha in gridCotacaoFornecedor.Rows)
                {
                    object _cotacao_fornecedor_id = linha.Cells["cotacao_fornecedor_id"].Value;
                    object _Login = linha.Cells["Login"].Value;
                    object _Senha = linha.Cells["Senha"].Value;
                    String cnpj = _Login.ToString();                    
                    String senha = _Senha.ToString();
                    String sRetorno = SolicitarLinkAcesso(cnpj, senha);
                    if (sRetorno != "")
                    {
                        string codigo_acesso_cotacao = "https://cotacao.portalfornecedor.example/login/" + sRetorno;
                        SalvarCodigoAcesso(Convert.ToInt32(_cotacao_fornecedor_id.ToString()), codigo_acesso_cotacao);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Imports product counts from the collector dialog in COTACAO mode. When a list comes
        /// back, the header is ensured and every entry, read as BalancoProduto, is saved as a
        /// quotation product with its id and quantity. A product already in the grid is refused
        /// with a warning, one at a time. The form then reloads whatever the outcome.
        /// </summary>
        private void btnImportarColetor_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Desja importar dados do COLETOR  ? ", "Gestão Comercial", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FrmBaixarDadosColetor frmImportarColetor = new FrmBaixarDadosColetor(0, "COTACAO");
                frmImportarColetor.ShowDialog();
                ArrayList lista = frmImportarColetor.listaRetorno;
                if (lista != null)
                {
                    if (SalvarRegistro())
                    {
                        foreach (POJOS.BalancoProduto retorno in lista)
                        {
                            POJOS.CotacaoProduto rm = new POJOS.CotacaoProduto();
                            rm.quantidade = retorno.quantidade;
                            rm.produto_id = retorno.produto_id;
                            SalvarRegistroItem(rm);
                        }
                    }
                }

                String iid = txtCodigo.Text;
                txtCodigo.Text = "";
                txtCodigo.Text = iid.ToString();

            }
        }

        private void gridItensPedido_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Handler of the hidden button: asks ValviRiaboard for a registration access link using
        /// the company CNPJ and the logged-in user's name and password, then lists the
        /// registrations.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            ValviRiaboard valviRiaboard = new ValviRiaboard();
            valviRiaboard.SolicitarLinkAcessoCadastroCliente(UteisEmpresa.Cnpj, ConfigRetaguarda.NomeUsuario, ConfigRetaguarda.SenhaUsuario);
            valviRiaboard.ListaCadastroCliente();
        }

        /// <summary>
        /// Orders result rows by ascending fornecedor_id for carregaResultadoCotacao. The casts
        /// require every element to be a CotacaoResultado, which holds for that list.
        /// </summary>
        private class OrdenacaoPorFornecedor : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                CotacaoResultado primeiro = (CotacaoResultado)x;
                CotacaoResultado segundo = (CotacaoResultado)y;
                return primeiro.fornecedor_id.CompareTo(segundo.fornecedor_id);
            }
        }
    }
}
