/*
 * Lists closed pre-sales (status 'F') whose emission date falls in a date range, with an optional
 * filter on client, id, seller, status or quick code. The items and payments of the selected
 * pre-sale are shown in two lower grids. On confirmation, the pre-sale's items are written to
 * Venda.txt and its id to prevenda.txt. Control runs Load → CarregaPreVenda, row change →
 * CarregaItens2 and CarregaFormaPagamento, then Enter or double-click → SelecionarPreVenda →
 * geraArquivoVenda (calling BuscaProduto per item) → GravaArquivoPreVendaTxt → Close. The choice
 * reaches the caller through static properties that outlive the form. PreVendaOrcamento must be
 * "P" before geraArquivoVenda runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using System.Data.SqlClient;
using DAO;
using DB;

namespace FORMSNFCE
{
    public partial class FrmImportarOrcamentoPreVenda : Form
    {
        /// <summary>
        /// Set by BuscaProduto for each item and read in the next steps of geraArquivoVenda for the
        /// product id and aliquot name. It holds only the last product looked up.
        /// </summary>
        private Produto rmProduto;
        /// <summary>
        /// Scratch builder shared by formataFormaPagamento and formataResultado; each column spec
        /// gets a fresh instance before being added to a list.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Column list used only by formataResultado, which clears it on every call so repeated
        /// searches do not pile up duplicate specs; formataItens2 uses its own local list of the
        /// same name.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasResulatdo = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Target of GravaArquivoPreVendaTxt; it is replaced on each import and holds only the
        /// chosen pre-sale id.
        /// </summary>
        private string ArquivoPreVendaTXT = Application.StartupPath + @"\prevenda.txt";
        /// <summary>
        /// Path handed to UteisNFCe.ArquivoVenda, once per pre-sale item, when the items are
        /// exported.
        /// </summary>
        string strPathFileVenda = Application.StartupPath + @"\Venda.txt";

        /// <summary>
        /// Set to "P" by SelecionarPreVenda; geraArquivoVenda writes items only when it holds that
        /// value. Static, so it keeps its value after the form closes.
        /// </summary>
        public static string PreVendaOrcamento { get; set; }

        /// <summary>
        /// Holds the pre-sale id from column 0 when the row's nf_saida_id is "0"; otherwise it
        /// holds "0".
        /// </summary>
        public static string IdPreVendaOrcamento { get; set; }

        /// <summary>
        /// Client name from column 4 of the chosen row. It is set in both branches of
        /// SelecionarPreVenda.
        /// </summary>
        public static string NomeClientePreVenda { get; set; }

        /// <summary>
        /// Grava o id do vendedor   possa adicionar no pedido de venda
        /// </summary>
        public static string IdVendedor { get; set; }

        /// <summary>
        /// Filled from column 3 (O.pessoa_id) of the chosen row at the end of a confirmed import.
        /// </summary>
        public static string CodigoCliente { get; set; }

        /// <summary>
        /// Grava se foi importado e caso tenha sido importado nao pode abrir os outros programas
        /// </summary>
        public static string GeraPrevendaOrcamento { get; set; }
        public FrmImportarOrcamentoPreVenda()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer sets KeyPreview, so this handler sees keys before the focused control does.
        /// </summary>
        private void FrmImportarOrcamentoPreVenda_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape disposes the form directly, so none of the static selection properties are
            // set in that path.
            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
            if (e.KeyCode == Keys.F1)
            {
                txtOrcamento_Click(null, null);
                txtConsulta.Focus();
            }
            if (e.KeyCode == Keys.F2) 
            {
                txtPreVenda_Click(null, null);
                txtConsulta.Focus();
            }
        }

        /// <summary>
        /// Builds three positional column specs, one per column of the payment query in
        /// CarregaFormaPagamento and in the same order: id, payment name, value. The Id spec is
        /// flagged InvisivelColuna and the value uses format N2.
        /// </summary>
        private void formataFormaPagamento()
        {
            List<FormataColunaDataGrid> _colunas = new List<FormataColunaDataGrid>();
            _colunas.Clear();

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            _colunas.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Forma Pagto";
            formataColunaDataGridPesquisa.TamanhoColuna = "150";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            _colunas.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Valor";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            _colunas.Add(formataColunaDataGridPesquisa);

            // Must run after the grid has been bound, since it formats the columns the binding
            // created.
            UteisForms.formataGrade1(gridFormaPagamento, _colunas);

        }

        /// <summary>
        /// Writes the pre-sale id as a single line, e.g. 57 gives a file whose only line is "57".
        /// </summary>
        private void GravaArquivoPreVendaTxt(int idPV)
        {
            try
            {
                // The old file is deleted first, so the existence check below is true in the
                // normal path and a fresh file is created each time.
                if (File.Exists(ArquivoPreVendaTXT))
                {
                    System.IO.File.Delete(ArquivoPreVendaTXT);
                }

                if (!File.Exists(ArquivoPreVendaTXT))
                {
                    // Create a file to write to.
                    using (FileStream fs = File.Create(ArquivoPreVendaTXT))
                    {
                        using (StreamWriter writer = new StreamWriter(fs))
                        {
                            writer.WriteLine(idPV.ToString());
                        }
                    }
                }

            }
            catch (Exception erro)
            {
                // A failure is logged under the tag "FrmCaixa" and shown, but it is not rethrown;
                // SelecionarPreVenda goes on and still marks the import.
                UteisForms.ArquivoLogErros("FrmCaixa", "Arquivo", erro.Message);
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// carrega forma de pagamento
        /// </summary>
        /// <param name="IdNfSaida"></param>
        private void CarregaFormaPagamento(int IdNfSaida)
        {
            // The argument is matched against pre_venda_id, not against an invoice id; the result
            // has three columns, in the order formataFormaPagamento expects.
            string _sql = "";

            _sql = "SELECT I.pre_venda_pagamentos_id , F.nome_forma_pagamento , i.valor  FROM pre_venda_pagamentos I (NOLOCK) INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = I.forma_pagamento_id)  WHERE I.pre_venda_id = " + IdNfSaida;
            // The DataTable comes from UteisForms.getDataTable, not from the connection that
            // CarregaPreVenda opens.
            gridFormaPagamento.DataSource = UteisForms.getDataTable(_sql);
            formataFormaPagamento();
        }

        /// <summary>
        /// Loads the item lines of a pre-sale into the lower-left grid; the argument is a
        /// pre_venda_id.
        /// </summary>
        private void CarregaItens2(int IdNfSaida)
        {
            string _sql = "";

            // The computed total is total_item minus descontos minus acrescimos; e.g. 20.00, 2.00
            // and 1.00 give 17.00. That is not the same sum geraArquivoVenda writes to the sales
            // file.
            _sql = "SELECT i.pre_venda_id , P.produto_id , P.nome_produto ,  I.quantidade ,  I.preco_vendido , I.total_item , I.descontos ,  I.acrescimos ,  ((I.total_item - I.descontos) - I.acrescimos) as total  FROM pre_venda_item I (NOLOCK) INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  WHERE I.pre_venda_id = " + IdNfSaida;
            gridItensNF.DataSource = UteisForms.getDataTable(_sql);
            formataItens2();

        }

        /// <summary>
        /// Nine positional specs matching the nine columns of the item query: the Id column is
        /// flagged invisible, price uses N4 and the money columns use N2.
        /// </summary>
        private void formataItens2()
        {
            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunasResulatdo = new List<FormataColunaDataGrid>();
            al_colunasResulatdo.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N4";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "SubTotal";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Acresc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridItensNF, al_colunasResulatdo);
        }

        private void FrmImportarOrcamentoPreVenda_Load(object sender, EventArgs e)
        {
            // Set before any query on this form; every later ConexaoSql and UteisForms call relies
            // on it.
            ConexaoSql.SetarConexao = "1";

            // Both bounds default to the server's current date, so the first listing shows only
            // that day's pre-sales.
            txtDataInicial.Text = UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UteisForms.DataServidor().ToString();
            // Index 1 is "IdPreVenda", so by default typed text is read as a numeric id.
            txtNomeColuna.SelectedIndex = 1;

            // Called explicitly, because filling the date boxes and selecting the combo item do
            // not trigger a search.
            CarregaPreVenda();
            txtConsulta.Focus();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'NEIL
        /// becomes O''NEIL; null becomes an empty string.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds the search SQL from the date boxes, a configuration flag and the chosen filter,
        /// runs it, and binds the result to gridResultado. The selected columns are read by
        /// position elsewhere: 0 id, 3 client code, 4 client name, 11 seller id, 12 nf_saida_id.
        /// </summary>
        private void CarregaPreVenda()
        {
            // The date texts go straight into BETWEEN, so the server must accept the masked
            // dd/MM/yyyy text as a date.
            string _strSql = "" +
                "  SELECT  O.pre_venda_id AS id, O.codigo_pre_venda , O.data_emissao ,  O.pessoa_id ,  o.nome_cliente , O.subtotal " +
                "  , O.acrescimos , O.descontos ,  O.total_pre_venda AS total ,  o.status_pre_venda AS situacao , V.nome_pessoa , V.pessoa_id, O.nf_saida_id  " +
                "  FROM pre_venda O"+
                "  (NOLOCK)        INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id)" +
                "     INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id)   WHERE status_pre_venda = 'F' " +
                " AND O.data_emissao BETWEEN '" + EscapaSql(txtDataInicial.Text) + "' AND '" + EscapaSql(txtDataFinal.Text) + "' ";
           
            // With the flag at "N", only pre-sales with no invoice yet (nf_saida_id = 0) are
            // listed; any other value also lists invoiced ones.
            if (POJOS.ConfiguracaoSistema.importar_pre_venda_fechada == "N")
            {
                _strSql += " AND O.nf_saida_id = 0 ";
            }
            
            // A filter is applied only when both the search text and the combo text are non-empty;
            // otherwise the else branch only adds the ordering.
            if (txtConsulta.Text != "" && txtNomeColuna.Text != "")
            {
                string filtro = EscapaSql(txtConsulta.Text);
                // The combo index picks the column; ORDER BY is appended for indexes 0, 2 and 3
                // but not for 1 (id) or 4 (quick code).
                if (txtNomeColuna.SelectedIndex == 0)
                {
                    _strSql = _strSql + " AND o.nome_cliente LIKE '" + filtro + "%'";
                    _strSql += " order by  o.pre_venda_id DESC ";
                }
                // id orc
                if (txtNomeColuna.SelectedIndex == 1)
                {
                    int idFiltro;
                    // The raw text is parsed, not the escaped one; text that is not a number, such
                    // as "12A", leaves idFiltro at 0.
                    int.TryParse(txtConsulta.Text, out idFiltro);
                    _strSql = _strSql + " AND O.pre_venda_id  = " + idFiltro;
                }
                // vendedor
                if (txtNomeColuna.SelectedIndex == 2)
                {
                    _strSql = _strSql + " AND  V.nome_pessoa LIKE '" + filtro + "%'";
                    _strSql += " order by   o.pre_venda_id DESC ";
                }
                //STATUS
                if (txtNomeColuna.SelectedIndex == 3)
                {
                    // This adds to the fixed status_pre_venda = 'F' condition, so only a prefix of
                    // "F" can match.
                    _strSql = _strSql + " AND  o.status_pre_venda LIKE '" + filtro + "%'";
                    _strSql += " order by  o.pre_venda_id DESC ";
                }
                //codigo rapido
                if (txtNomeColuna.SelectedIndex == 4)
                {
                    // Prefix match on the quick code, e.g. "AB" finds "AB12" and "ABX".
                    _strSql = _strSql + " AND O.codigo_pre_venda  LIKE '" + filtro + "%'";
                }
            }
            else
            {
                _strSql += " order by  o.pre_venda_id DESC ";
            }
            try
            {
                // The query runs through PreVendaDAO on a connection opened here; the using block
                // disposes it even if the query throws.
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection cn = conn2.Open())
                {
                    PreVendaDAO pre = new PreVendaDAO(cn);
                    gridResultado.DataSource = pre.getDataTable(_strSql);
                    // Columns are formatted right after binding, because the specs depend on the
                    // freshly created columns.
                    formataResultado();
                    _strSql = "";
                    conn2.Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the grid keeps its previous contents.
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Thirteen positional specs for the thirteen columns of the search query, in SELECT order.
        /// Client code and seller id are flagged invisible, but their cells stay readable by index
        /// in SelecionarPreVenda.
        /// </summary>
        private void formataResultado()
        {
            al_colunasResulatdo.Clear();
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cod.Rápido";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cód. Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "x";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Status";
            formataColunaDataGridPesquisa.TamanhoColuna = "40";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);


            // This last spec covers O.nf_saida_id, column 12, which SelecionarPreVenda checks for
            // "0".
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "NfSaidaId";
            formataColunaDataGridPesquisa.TamanhoColuna = "40";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            UteisForms.formataGrade1(gridResultado, al_colunasResulatdo);
        }

        private void txtOrcamento_Click(object sender, EventArgs e)
        {
           
        }

        private void txtPreVenda_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Every change to the search text, down to each keystroke, runs a new database query.
        /// </summary>
        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            CarregaPreVenda();
        }

        /// <summary>
        /// Enter in the end date reruns the search and moves focus to the results so a row can be
        /// picked.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CarregaPreVenda();
                gridResultado.Focus();
            }
        }

        /// <summary>
        /// Only moves focus; the TextChanged handler has already refreshed the list.
        /// </summary>
        private void txtConsulta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                gridResultado.Focus();
            }
        }

        /// <summary>
        /// Enter on a result row goes to the same import path as a double-click.
        /// </summary>
        private void gridResultado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelecionarPreVenda();
            }
        }

        /// <summary>
        /// Asks for confirmation first and checks for rows only afterwards. It fills the static
        /// properties, writes both text files and closes the form.
        /// </summary>
        private void SelecionarPreVenda()
        {
            if (MessageBox.Show("Deseja importar esta nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (gridResultado.RowCount == 0)
                {
                    MessageBox.Show("Não foi selecionada nenhuma pré-venda !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Column 12 is nf_saida_id; the text "0" means no invoice has been issued for this
                // pre-sale yet.
                string nfSaidaId = gridResultado.CurrentRow.Cells[12].Value.ToString();

                    //0 não foi emitido nf para este orçamento
                    PreVendaOrcamento = "P";
                    if (nfSaidaId == "0")
                    {
                        IdPreVendaOrcamento = gridResultado.CurrentRow.Cells[0].Value.ToString();
                        NomeClientePreVenda = gridResultado.CurrentRow.Cells[4].Value.ToString();
                        IdVendedor = gridResultado.CurrentRow.Cells[11].Value.ToString();
                    }
                    else
                    {
                        // An invoiced pre-sale is still exported below, but the caller gets "0"
                        // for id and seller, with only the client name carried over.
                        IdPreVendaOrcamento = "0";
                        NomeClientePreVenda = gridResultado.CurrentRow.Cells[4].Value.ToString();
                        IdVendedor = "0";
                    }

                    // Column 0 is used here whatever nf_saida_id holds, so both files always refer
                    // to the selected row.
                    string _idPV = gridResultado.CurrentRow.Cells[0].Value.ToString();
                    geraArquivoVenda(_idPV);
                    GravaArquivoPreVendaTxt(Convert.ToInt32(_idPV));
                    // Set after both file writes, which catch their own errors, so the flag is "S"
                    // even if a write failed.
                    GeraPrevendaOrcamento = "S";
                    CodigoCliente         = gridResultado.CurrentRow.Cells[3].Value.ToString();
                // Close ends the dialog; the static properties stay readable by the code that
                // opened it.
                Close();
            }
        }

        /// <summary>
        /// gera arquivo de venda
        /// </summary>
        /// <param name="_idPV"></param>
        private void geraArquivoVenda(string _idPV)
        {
            try
            {
                decimal vlpromo;
                vlpromo = (decimal)0.00;
                string temPromocao = "";
                decimal vlPreco;
                vlPreco = 0.00M;
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    if (PreVendaOrcamento == "P")
                    {
                        int i = 1;
                        foreach (PreVendaItem preVendaItem in new PreVendaItemDAO(cn).TodosRegistros(Convert.ToInt32(_idPV)))
                        {
                            // Fills rmProduto, which the next lines read. It opens a second
                            // connection while this one is still open.
                            BuscaProduto(preVendaItem.produto_id);
                            //PECEGAR PROMOCAO
                            var Promo = UteisNFCe.produtoPromocao(rmProduto.produto_id);
                            vlpromo = 0.00M;
                            int promoId = 0;
                            // No promotion leaves the price at 0 and promoId at 0; any promotional
                            // price above 0 marks the item "S".
                            if (Promo != null)
                            {
                                vlpromo = Promo.Preco;
                                promoId = Promo.promocao_id;
                            }
                            if (vlpromo > 0.00M)
                            {
                                temPromocao = "S";
                            }
                            else
                            {
                                temPromocao = "N";
                            }
                            vlPreco = 0.00M;
                            // Line value = quantity × price (4 places) − discount (2 places) +
                            // surcharge (2 places), rounded to 2. For example, 3 × 4.5000 − 1.00 +
                            // 0.50 = 13.00. decimal.Round uses banker's rounding, so a midpoint
                            // goes to the even digit.
                            vlPreco = decimal.Round(((preVendaItem.quantidade * decimal.Round(preVendaItem.preco_vendido, 4)) - decimal.Round(preVendaItem.descontos,2)) + decimal.Round(preVendaItem.acrescimos,2), 2);
                            // The product name is stripped of special characters, and the line
                            // carries the aliquot name from rmProduto and the stock location as
                            // text.
                            UteisNFCe.ArquivoVenda(strPathFileVenda, i, preVendaItem.produto_id, preVendaItem.quantidade, decimal.Round(preVendaItem.preco_vendido,4), decimal.Round(preVendaItem.descontos, 2), decimal.Round(preVendaItem.acrescimos,2), vlPreco, preVendaItem.Ean, UteisForms.removeCaracteresEspeciais(preVendaItem.NomeProduto), preVendaItem.UnidadeSaida, temPromocao, rmProduto.NomeAliquotaEcf, preVendaItem.local_estoque_id.ToString(), preVendaItem.preco_venda, promoId);
                            i++;
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one on a single item, stops the loop. Earlier lines stay
                // in the file and the full exception text is shown.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// busca produtos
        /// </summary>
        /// <param name="IdProduto"></param>
        private void BuscaProduto(int IdProduto)
        {
            // Replaces rmProduto with the product found by produto_id for the current company. If
            // the lookup throws, the error is logged and shown, and rmProduto keeps its previous
            // value.
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(cn);
                    rmProduto = new Produto();
                    rmProduto = produtoDAO.LocalizarRegistro(Convert.ToString(IdProduto), "produto_id", null, UteisEmpresa.IdEmpresa, false);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "buscaProduto", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The search box is tinted while it has focus and set back to white in txtConsulta_Leave.
        /// </summary>
        private void txtConsulta_Enter(object sender, EventArgs e)
        {
            txtConsulta.BackColor = Color.LightYellow;
        }

        private void txtConsulta_Leave(object sender, EventArgs e)
        {
            txtConsulta.BackColor = Color.White;
        }

        private void gridResultado_DoubleClick(object sender, EventArgs e)
        {
            SelecionarPreVenda();
        }

        /// <summary>
        /// Keys.Return and Keys.Enter are the same value, so Enter moves from the start date to the
        /// end date without searching.
        /// </summary>
        private void txtDataInicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtDataFinal.Focus();
            }
        }

        /// <summary>
        /// Reloads both lower grids for the clicked row, using the pre-sale id in column 0.
        /// </summary>
        private void gridResultado_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridResultado.RowCount > 0)
            {
                int _Id = 0;
                // The item grid is unbound first so its old rows do not stay on screen while the
                // new query runs.
                gridItensNF.DataSource = null;
                _Id = Convert.ToInt32(gridResultado.CurrentRow.Cells[0].Value.ToString());

                CarregaItens2(_Id);
                CarregaFormaPagamento(_Id);
            }
        }

        /// <summary>
        /// Same reload as CellClick, so moving through the rows with the keyboard also keeps the
        /// lower grids in step with the current row.
        /// </summary>
        private void gridResultado_SelectionChanged(object sender, EventArgs e)
        {
            if (gridResultado.RowCount > 0)
            {
                int _Id = 0;
                gridItensNF.DataSource = null;
                _Id = Convert.ToInt32(gridResultado.CurrentRow.Cells[0].Value.ToString());

                CarregaItens2(_Id);
                CarregaFormaPagamento(_Id);
            }
        }
    }
}
