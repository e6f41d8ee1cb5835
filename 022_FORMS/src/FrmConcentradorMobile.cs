/*
 * Runs a Windows Forms screen with one tab for order headers and items and one tab each for
 * sellers, clients, products, payment conditions and groups. Each tab reads rows over a MySQL
 * connection, filtered by the company CNPJ captured at Load, and shows them in a grid. The columns
 * of each grid are then set by a list of FormataColunaDataGrid entries. Code boxes and name boxes
 * are linked: setting an id fires a TextChanged lookup that fills the name, and F2 or Enter opens
 * FrmPesquisaPadrao, whose pick comes back through POJOS.ConfiguracaoSistema.CodigoSelecionado.
 * The order tab can also delete or resend an order through UteisPreVendaOrcamento.BaixaPedido and
 * then reload the headers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using DB;

namespace FORMS
{
    public partial class FrmConcentradorMobile : Form
    {

        #region Fields

        /// <summary>
        /// Business object shared by every name lookup in buscaPessoa, so all four id boxes resolve
        /// names through the same instance.
        /// </summary>
        private BLL.PreVendaBll bll = new BLL.PreVendaBll();

        #region CnpjEmpresa
        /// <summary>
        /// Starts empty and is filled only in FrmConcentradorMobile_Load, so any MySQL query built
        /// before Load would filter on an empty CNPJ.
        /// </summary>
        private string _CnpjEmpresa = "";
        /// <summary>
        /// Private wrapper with no logic; every MySQL query in this form reads the company filter
        /// through it.
        /// </summary>
        private string CnpjEmpresa
        {
            get { return _CnpjEmpresa; }
            set { _CnpjEmpresa = value; }
        }
        #endregion

        #endregion

        #region Constructors

        public FrmConcentradorMobile()
        {
            // Builds the controls and wires the event handlers declared in the designer part.
            // Load, which sets CnpjEmpresa and fills the combos, runs later, when the form is
            // shown.
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        #region Método EscapaSql
        /// <summary>
        /// Passes the value through MySqlHelper.EscapeString and turns null into an empty string
        /// first, so callers can hand over control text or a Convert.ToString result without their
        /// own null check. The result is pasted between single quotes in the SQL strings below.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(valor ?? "");
        }
        #endregion

        /// <summary>
        /// Opens the load-sending screen instead of doing any work here, and only after the
        /// permission check passes.
        /// </summary>
        private void btnEnviarCarga_Click(object sender, EventArgs e)
        {

            // Asks UteisForms whether the logged-in user may open FrmCargaMobile. On refusal it
            // shows a message and returns before the menu call, so no screen opens.
            if (!UteisForms.Permissoes("C", "FrmCargaMobile", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // FormPadrao is set before menuPrincipal runs, so the shared helper sees "FORMS" as
            // the current form namespace when it resolves "FORMS.FrmCargaMobile".
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmCargaMobile", "", "RETAGUARDA");

        }

        #region Método ctl_ean_KeyPress
        /// <summary>
        /// Lets through only digits and Backspace; every other key is marked handled and never
        /// reaches the box, whose MaxLength is 14.
        /// </summary>
        private void ctl_ean_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Método ctl_ean_Leave
        /// <summary>
        /// When focus leaves the EAN box, the code is resolved to a product id, and that id in turn
        /// fills the product name through ctl_produto_id_TextChanged.
        /// </summary>
        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            PesquisaEan();

            // A non-empty id with a still-empty name means the lookup chain found nothing for that
            // id. The EAN is then cleared and focus goes back so the user must type it again.
            if (ctl_produto_id.Text != "" && ctl_nome_produto.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_ean.Clear();
                ctl_ean.Focus();
            }
        }
        #endregion

        #region Método PesquisaEan
        /// <summary>
        /// Turns the typed EAN into a product id. Any exception from padding or the lookup is shown
        /// in a message box and not raised further.
        /// </summary>
        private void PesquisaEan()
        {
            try
            {
                if (ctl_ean.Text != "")
                {
                    // Left-pads the visible text with zeros to 14 characters, so "7891234567890"
                    // (13 digits) becomes "07891234567890" and the user sees the form that is
                    // looked up.
                    ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');

                    string Ean = ctl_ean.Text.PadLeft(14, '0');
                    // Writing the id fires ctl_produto_id_TextChanged, which calls BuscaProduto
                    // and overwrites ctl_ean and ctl_nome_produto from the product record.
                    ctl_produto_id.Text = UteisForms.RetornaProdutoId(Ean).ToString();
                }
                else
                {
                    // An empty EAN clears the id. The TextChanged handler ignores empty text, so
                    // no product lookup runs.
                    ctl_produto_id.Text = "";
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Método ctl_produto_id_TextChanged
        /// <summary>
        /// The hidden id box acts as the hub of the product lookup: both PesquisaEan and the F2
        /// search write into it, and this handler turns each non-empty value into a record fetch.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto("C");
            }
        }
        #endregion

        #region Método BuscaProduto
        /// <summary>
        /// Loads one product by id for the current company through ProdutoBll and copies its main
        /// EAN and name into the visible boxes. The Tipo argument is not read in the body.
        /// </summary>
        private void BuscaProduto(string Tipo)
        {
            try
            {
                BLL.ProdutoBll oBll = new BLL.ProdutoBll();

                POJOS.Produto oPojo = null;

                // Searches the "produto_id" column with the raw id text. The last argument is
                // passed as false.
                oPojo = oBll.LocalizarRegistro(ctl_produto_id.Text, "produto_id", UteisEmpresa.IdEmpresa, false);


                // When no record comes back, the boxes keep their old text; ctl_ean_Leave relies
                // on the name staying empty to detect that case.
                if (oPojo != null)
                {
                    // ctl_ean has no TextChanged handler, so this write does not start another
                    // lookup and the chain stops here.
                    ctl_ean.Text = oPojo.ean_principal;
                    ctl_nome_produto.Text = oPojo.nome_produto;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Método ctl_nome_produto_KeyDown
        /// <summary>
        /// F2 in the product name box opens the product search dialog; other keys fall through to
        /// normal typing.
        /// </summary>
        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }
        #endregion

        #region Método carregaPesquisaProduto
        /// <summary>
        /// Shows the shared search dialog over active products and feeds the chosen code back into
        /// ctl_produto_id, which triggers BuscaProduto.
        /// </summary>
        private void carregaPesquisaProduto()
        {

            // Maps each search option label shown in the dialog to the column it filters, here
            // code and description.
            System.Collections.Hashtable private_hashtable = new System.Collections.Hashtable();

            private_hashtable.Add("Código", "produto_id");
            private_hashtable.Add("Descrição", "nome_produto");

            // One column entry for each of the two selected columns, in SELECT order: a 90-wide id
            // and a 500-wide description.
            FormataColunaDataGrid fcdg = null;
            System.Collections.Generic.List<FormataColunaDataGrid> private_list = new System.Collections.Generic.List<FormataColunaDataGrid>();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "90";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "X";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Descrição";
            fcdg.TamanhoColuna = "500";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            // Lists only products whose inativo flag is 'N', so inactive products cannot be picked
            // from this dialog.
            string sql = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) WHERE inativo = 'N'  ";

            // The current id text is passed as the starting value, "Descrição"/"nome_produto" as
            // the default search field, and the column list and SQL above define the result grid.
            FORMSPADRAO.FrmPesquisaPadrao objPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmConcentradorMobile", "detalhe",
                                                                                          private_hashtable,
                                                                                          ctl_produto_id.Text,
                                                                                          "Código Produto",
                                                                                          "produto",
                                                                                          private_list,
                                                                                          sql,
                                                                                          "Descrição",
                                                                                          "nome_produto",
                                                                                          0,
                                                                                          "R", "", true);

            objPesquisa.ShowDialog();


            // ShowDialog blocks until the dialog closes, so the static CodigoSelecionado read here
            // holds whatever the dialog left in it. Writing it into ctl_produto_id fires the
            // product lookup.
            ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_ean.Focus();
        }
        #endregion

        #region Método btnMostrarDadosProdutos_Click
        private void btnMostrarDadosProdutos_Click(object sender, EventArgs e)
        {
            MostrarDadosProdutos();
        }
        #endregion

        #region Método MostrarDadosProdutos
        /// <summary>
        /// Fills the products grid from the MySQL tables for the current CNPJ, optionally narrowed
        /// to one id, then formats the grid and clears the three product boxes.
        /// </summary>
        private void MostrarDadosProdutos()
        {

            // Selects 14 columns, including seven sale prices plus the minimum and promotional
            // prices. The inner join with grupos keeps only products whose group exists for the
            // same CNPJ.
            string sql = " SELECT  P.produto_id , P.codproduto AS ean , P.descricao ,  P.un_medida ,          P.estoque ,  P.preco_venda1 , P.preco_venda2, P.preco_venda3 , P.preco_venda4,          P.preco_venda5 , P.preco_venda6, P.preco_venda7, P.preco_minimo, P.preco_promocao" +
                         " FROM produtos P " +
                         " INNER JOIN grupos G ON(G.codgrupo = P.codgrupo AND  G.cnpj_empresa =  P.cnpj_empresa)" +
                         " WHERE P.cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'";

            // The filter is added only when an id was resolved through the EAN or the search
            // dialog; otherwise every product of the company is listed.
            if (ctl_produto_id.Text != "")
            {
                sql += " AND P.produto_id = '" + EscapaSql(ctl_produto_id.Text) + "'";
            }

            // ORDER BY is appended last so it follows any optional filter.
            sql += " ORDER BY P.produto_id ";

            try
            {
                // Each query opens its own MySQL connection inside using, so the connection is
                // disposed even when getDataTable throws.
                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    gridProdutos.DataSource = daoDataTable.getDataTable(sql);
                    // RowCount is read after binding; AllowUserToAddRows is false in the designer,
                    // so there is no blank new-row line and the label shows the number of rows
                    // returned.
                    lblTotalRegistrosProdutos.Text = gridProdutos.RowCount.ToString();
                    FormataProduto();
                    // The boxes are cleared only after a successful load. On an exception the
                    // catch shows the message and the filter stays in place.
                    ctl_produto_id.Clear();
                    ctl_ean.Clear();
                    ctl_nome_produto.Clear();
                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataProduto
        /// <summary>
        /// Builds 14 column entries, one for each selected column and in SELECT order, then hands
        /// them to UteisForms.formataGrade1 to size and format gridProdutos.
        /// </summary>
        private void FormataProduto()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "EAN";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Descrição";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Un.";
            fcdg.TamanhoColuna = "30";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Estoque";
            fcdg.TamanhoColuna = "80";
            // "N4" is a .NET numeric format string: stock and all prices show four decimals, so
            // 12.5 appears as 12.5000.
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 1";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 2";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 3";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 4";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 5";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 6";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Pr. V. 7";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Mínimo";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Promoção";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);


            // Must run after DataSource is set, because the columns it formats only exist once the
            // table is bound.
            UteisForms.formataGrade1(gridProdutos, ListFCDG);
        }
        #endregion

        #region Método ctl_vendedor_id_KeyPress
        /// <summary>
        /// Accepts digits, comma and Backspace in the seller id box and marks every other key as
        /// handled.
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Método ctl_vendedor_id_TextChanged
        /// <summary>
        /// Each non-empty change of the seller id looks up the name right away, with type "V",
        /// filling txtVendedor.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(ctl_vendedor_id.Text), "V");
            }
        }
        #endregion

        #region Método buscaPessoa
        /// <summary>
        /// Resolves a person id to a name through PreVendaBll and writes it into the name box
        /// chosen by Tipo. Errors are shown and not raised.
        /// </summary>
        private void buscaPessoa(int IdPessoa, string Tipo)
        {
            try
            {

                // Only the first letter of Tipo goes to the business call: "CP" and "C" both send
                // "C", and "VP" and "V" both send "V". The full Tipo then picks the target box.
                POJOS.PreVenda objPojo = bll.BuscaPessoa(IdPessoa, Tipo.Substring(0, 1));

                if (objPojo != null)
                {
                    // If no person is found, none of these boxes change, which the matching Leave
                    // handlers detect through the empty name.
                    if (Tipo == "C")
                    {
                        txtPessoa.Text = objPojo.Pessoa;
                    }

                    if (Tipo == "CP")
                    {
                        ctl_nome_cliente.Text = objPojo.Pessoa;
                    }

                    if (Tipo == "V")
                    {
                        txtVendedor.Text = objPojo.Pessoa;
                    }

                    if (Tipo == "VP")
                    {
                        ctl_nome_vendedor_pedido.Text = objPojo.Pessoa;
                    }

                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
        }
        #endregion

        #region Método txtVendedor_KeyDown
        /// <summary>
        /// F2 always opens the seller search. Enter opens it only while no seller id is filled in.
        /// </summary>
        private void txtVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor("V");
            }

            // The form-level KeyDown also sees Enter, because KeyPreview is on, and moves focus
            // forward.
            if (e.KeyCode == Keys.Return && ctl_vendedor_id.Text == "")
            {
                carregaPesquisaVendedor("V");
            }
        }
        #endregion

        #region Método carregaPesquisaVendedor
        /// <summary>
        /// Opens the seller search dialog. Page "V" serves the seller tab boxes; any other value
        /// serves the order-filter seller boxes.
        /// </summary>
        private void carregaPesquisaVendedor(string Page)
        {

            System.Collections.Hashtable private_hashtable = new System.Collections.Hashtable();

            // Four search options, including CPF/CNPJ from the joined document table.
            private_hashtable.Add("Código", "P.pessoa_id");
            private_hashtable.Add("Nome", "P.nome_pessoa");
            private_hashtable.Add("Razão Social", "P.razao_social");
            private_hashtable.Add("CPF|CNPJ", "PD.cpfcnpj");



            FormataColunaDataGrid fcdg = null;
            System.Collections.Generic.List<FormataColunaDataGrid> private_list = new System.Collections.Generic.List<FormataColunaDataGrid>();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Código";
            fcdg.TamanhoColuna = "90";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "X";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Nome";
            fcdg.TamanhoColuna = "200";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Razão Social";
            fcdg.TamanhoColuna = "200";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "CPF|CNPJ";
            fcdg.TamanhoColuna = "120";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);


            // Lists only people flagged as sellers (tipo_vendedor = 'S'). The inner join with
            // pessoa_documento drops people without a document row.
            string sql = " SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  WHERE P.tipo_vendedor = 'S'  ";

            // Both branches show the same query and columns. They differ only in the starting text
            // and in which id and name boxes receive the result.
            if (Page == "V")
            {
                FORMSPADRAO.FrmPesquisaPadrao objPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmConcentradorMobile", "detalhe",
                                                                                          private_hashtable,
                                                                                          txtVendedor.Text,
                                                                                          "Código",
                                                                                          "pessoa",
                                                                                          private_list,
                                                                                          sql,
                                                                                          "Razão Social",
                                                                                          "P.nome_pessoa",
                                                                                          0,
                                                                                          "R", "", true);
                objPesquisa.ShowDialog();
                // Writing the chosen code fires ctl_vendedor_id_TextChanged, which fills
                // txtVendedor through buscaPessoa with "V".
                ctl_vendedor_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                txtVendedor.Focus();
            }

            else
            {
                // Order-filter branch: starts from the text in the order tab's seller name box.
                FORMSPADRAO.FrmPesquisaPadrao objPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmConcentradorMobile", "detalhe",
                                                                                            private_hashtable,
                                                                                            ctl_nome_vendedor_pedido.Text,
                                                                                            "Código",
                                                                                            "pessoa",
                                                                                            private_list,
                                                                                            sql,
                                                                                            "Razão Social",
                                                                                            "P.nome_pessoa",
                                                                                            0,
                                                                                            "R", "", true);
                objPesquisa.ShowDialog();
                // Fires ctl_vendedor_id_pedido_TextChanged, which looks up the name with "VP" into
                // ctl_nome_vendedor_pedido.
                ctl_vendedor_id_pedido.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_vendedor_pedido.Focus();
            }
        }
        #endregion

        #region Método FrmConcentradorMobile_KeyDown
        /// <summary>
        /// Form-wide keys, seen before the focused control because KeyPreview is set in the
        /// designer.
        /// </summary>
        private void FrmConcentradorMobile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves to the next control in tab order, and Shift+Enter to the previous
                // one, wrapping around and entering nested containers.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);//avança foco
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape disposes the form directly, which closes it without a FormClosing
                // confirmation from this code.
                this.Dispose();
            }

            // F6 sets the single-order delete button visible.
            if (e.KeyCode == Keys.F6)
            {
                btnBaixarPedidos.Visible = true;
                btnBaixarPedidos.Visible = true;
            }
        }
        #endregion

        #region Método btnSair_Click
        /// <summary>
        /// Closes the form by disposing it, the same action Escape takes.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        #endregion

        #region Método ctl_vendedor_id_Leave
        /// <summary>
        /// Seller id validation: after TextChanged has tried the lookup, an id with no name found
        /// is rejected, cleared and given focus again.
        /// </summary>
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "" && txtVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }
        #endregion

        #region Método btnPesquisaVendedor_Click
        private void btnPesquisaVendedor_Click(object sender, EventArgs e)
        {
            MostrarDadosVendedores();
        }
        #endregion

        #region Método MostrarDadosVendedores
        /// <summary>
        /// Loads the sellers of the current company into gridVendedores, optionally narrowed to the
        /// typed seller id, then formats and clears the filter boxes.
        /// </summary>
        private void MostrarDadosVendedores()
        {

            // Reads code, name and password columns, so the grid shows the stored value of senha
            // as text.
            string sql = " SELECT  codvendedor, nome , senha FROM vendedores   WHERE cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'";

            if (ctl_vendedor_id.Text != "")
            {
                sql += " AND codvendedor = '" + EscapaSql(ctl_vendedor_id.Text) + "'";
            }

            sql += " ORDER BY codvendedor ";

            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    // getDataTable runs the finished SQL on the open connection, and the table is
                    // bound straight to the grid.
                    gridVendedores.DataSource = daoDataTable.getDataTable(sql);
                    lblTotalRegistrosVendedores.Text = gridVendedores.RowCount.ToString();
                    FormataVendedores();
                    // The filter boxes are emptied after each load, so the next search lists every
                    // seller unless an id is typed again.
                    ctl_vendedor_id.Clear();
                    txtVendedor.Clear();
                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataVendedores
        /// <summary>
        /// Three column entries matching codvendedor, nome and senha in SELECT order.
        /// </summary>
        private void FormataVendedores()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Vendedor";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Senha";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            UteisForms.formataGrade1(gridVendedores, ListFCDG);
        }
        #endregion

        #region Método ctl_pessoa_id_KeyPress
        /// <summary>
        /// Client id box: same key rule as the seller boxes, allowing digits, comma and Backspace.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Método ctl_pessoa_id_TextChanged
        /// <summary>
        /// Looks up the client name with type "C", which writes into txtPessoa.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(ctl_pessoa_id.Text), "C");
            }
        }
        #endregion

        #region Método txtPessoa_KeyDown
        /// <summary>
        /// Same key rule as the seller name box: F2 always searches, and Enter searches only while
        /// the client id is empty.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa("C");
            }

            if (e.KeyCode == Keys.Return && ctl_pessoa_id.Text == "")
            {
                carregaPesquisaPessoa("C");
            }
        }
        #endregion

        #region Método carregaPesquisaPessoa
        /// <summary>
        /// Opens the client search dialog. Tipo "C" feeds the client tab boxes; any other value
        /// feeds the order-filter client boxes.
        /// </summary>
        private void carregaPesquisaPessoa(string Tipo)
        {

            System.Collections.Hashtable private_hashtable = new System.Collections.Hashtable();

            private_hashtable.Add("Código", "P.pessoa_id");
            private_hashtable.Add("Cód. Ant.", "P.codigo_migracao");
            private_hashtable.Add("Nome", "P.nome_pessoa");
            private_hashtable.Add("Razão Social", "P.razao_social");
            private_hashtable.Add("CPF|CNPJ", "PD.cpfcnpj");

            FormataColunaDataGrid fcdg = null;
            System.Collections.Generic.List<FormataColunaDataGrid> private_list = new System.Collections.Generic.List<FormataColunaDataGrid>();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Código";
            fcdg.TamanhoColuna = "90";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Cód. Ant.";
            fcdg.TamanhoColuna = "90";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Nome";
            fcdg.TamanhoColuna = "200";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Razão Social";
            fcdg.TamanhoColuna = "200";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "CPF|CNPJ";
            fcdg.TamanhoColuna = "120";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            private_list.Add(fcdg);


            // Lists only people with Tipo_Cliente = 'S' that have a document row, with five
            // columns matching the five column entries above.
            string sql = "SELECT P.pessoa_id  , P.codigo_migracao , P.nome_pessoa , P.razao_social , PD.cpfcnpj FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) WHERE Tipo_Cliente = 'S'  ";


            // The branches differ only in starting text and target boxes, as in
            // carregaPesquisaVendedor.
            if (Tipo == "C")
            {
                FORMSPADRAO.FrmPesquisaPadrao objPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmConcentradorMobile", "detalhe",
                                                                                         private_hashtable,
                                                                                         txtPessoa.Text,
                                                                                         "Código",
                                                                                         "pessoa",
                                                                                         private_list,
                                                                                         sql,
                                                                                         "Razão Social",
                                                                                         "P.nome_pessoa",
                                                                                         0,
                                                                                         "R", "", true);
                objPesquisa.ShowDialog();
                // Fires ctl_pessoa_id_TextChanged, which fills txtPessoa.
                ctl_pessoa_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                txtPessoa.Focus();
            }

            else
            {

                FORMSPADRAO.FrmPesquisaPadrao objPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmConcentradorMobile", "detalhe",
                                                                                             private_hashtable,
                                                                                             ctl_nome_cliente.Text,
                                                                                             "Código",
                                                                                             "pessoa",
                                                                                             private_list,
                                                                                             sql,
                                                                                             "Razão Social",
                                                                                             "P.nome_pessoa",
                                                                                             0,
                                                                                             "R", "", true);
                objPesquisa.ShowDialog();
                // Fires ctl_cliente_id_TextChanged, which fills ctl_nome_cliente with "CP".
                ctl_cliente_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_cliente.Focus();
            }
        }
        #endregion

        #region Método btnPesqusiaCliente_Click
        private void btnPesqusiaCliente_Click(object sender, EventArgs e)
        {
            MostrarDadosClientes();
        }
        #endregion

        #region Método MostrarDadosClientes
        /// <summary>
        /// Loads the clients of the current company into gridClientes, optionally narrowed to the
        /// typed client code, then formats and clears the filter boxes.
        /// </summary>
        private void MostrarDadosClientes()
        {

            // Fifteen columns, from code and address through credit limit, used limit, blocked
            // flag, contact and email. FormataClientes lists one entry for each, in this order.
            string sql = " SELECT  C.codcliente, C.nome, C.endereco, C.bairro, C.cidade, C.uf, C.telefone, C.cpf_cgc," +
                         "        C.rg_inscricao, C.tipo_preco,  C.limitecredito, C.limiteusado," +
                         "         C.bloqueado, C.contato, C.email " +
                         " FROM clientes  C" +
                         " WHERE C.cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'";

            // The id from the Clientes tab box is compared with C.codcliente as a quoted string.
            if (ctl_pessoa_id.Text != "")
            {
                sql += " AND C.codcliente = '" + EscapaSql(ctl_pessoa_id.Text) + "'";
            }

            sql += " ORDER BY C.codcliente ";

            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    gridClientes.DataSource = daoDataTable.getDataTable(sql);
                    lblTotalRegistrosClientes.Text = gridClientes.RowCount.ToString();
                    FormataClientes();
                    ctl_pessoa_id.Clear();
                    txtPessoa.Clear();
                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataClientes
        /// <summary>
        /// Builds 15 column entries, one for each selected client column and in the same order. The
        /// two credit values use "N4", so they show four decimals.
        /// </summary>
        private void FormataClientes()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Cliente";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Logradouro";
            fcdg.TamanhoColuna = "200";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Bairro";
            fcdg.TamanhoColuna = "150";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Cidade";
            fcdg.TamanhoColuna = "150";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Estado";
            fcdg.TamanhoColuna = "60";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Telefone";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "CPF/CNPJ";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "RG";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Tp. Preço";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Lmite";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Limite Usado";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N4";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Bloqueado";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Contato";
            fcdg.TamanhoColuna = "150";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Email";
            fcdg.TamanhoColuna = "120";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);


            UteisForms.formataGrade1(gridClientes, ListFCDG);
        }
        #endregion

        #region Método ctl_pessoa_id_Leave
        /// <summary>
        /// Client id validation, the same pattern as ctl_vendedor_id_Leave: an id whose lookup left
        /// the name empty is cleared and given focus again.
        /// </summary>
        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "" && txtPessoa.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_pessoa_id.Clear();
                ctl_pessoa_id.Focus();
            }
        }
        #endregion

        #region Método FrmConcentradorMobile_Load
        /// <summary>
        /// Runs once when the form is first shown, before the user can click any search.
        /// </summary>
        private void FrmConcentradorMobile_Load(object sender, EventArgs e)
        {
            // Captures the company CNPJ that filters every MySQL query on this form; the form does
            // not change it afterwards.
            CnpjEmpresa = UteisEmpresa.Cnpj;

            // Puts the server's date and time text into the masked box. The "00/00/0000" mask
            // keeps only the characters that fit its slots.
            ctl_data_movimento.Text = UteisForms.DataServidor().ToString();

            // Fills the payment and group combos last; an exception there is shown by carregaCombo
            // and does not stop the form from opening.
            carregaCombo();
        }
        #endregion

        #region Método carregaCombo
        /// <summary>
        /// Loads both filter combos and leaves them with no selection, so the first searches on
        /// their tabs are not filtered.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // UteisForms.carregaCombo receives the combo and its return value is assigned back
                // to the same field, with forma_pagamento_id as value and nome_forma_pagamento as
                // text.
                ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK)  ", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                // Index -1 clears the selection that binding may pick, leaving Text empty, which
                // MostrarDadosFormaPagamento reads as "no filter".
                ctl_forma_pagamento_id.SelectedIndex = -1;

                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;
            }

            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Método btnLimpaFormaPagamento_Click
        /// <summary>
        /// Clears the payment filter by assigning -1 to SelectedValue.
        /// </summary>
        private void btnLimpaFormaPagamento_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.SelectedValue = -1;
        }
        #endregion

        #region Método btnPesquisarForma_Click
        private void btnPesquisarForma_Click(object sender, EventArgs e)
        {
            MostrarDadosFormaPagamento();
        }
        #endregion

        #region Método MostrarDadosFormaPagamento
        /// <summary>
        /// Loads the payment conditions of the current company into gridFormaPagamento, optionally
        /// narrowed to the condition picked in the combo.
        /// </summary>
        private void MostrarDadosFormaPagamento()
        {

            string sql = " SELECT  codcondpagto, descricao, tipo_preco FROM condpagto   WHERE cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'";

            // Non-empty combo text is read as "a condition is picked". The value compared is
            // SelectedValue, not the shown text.
            if (ctl_forma_pagamento_id.Text != "")
            {
                // Convert.ToString turns the selected value, whatever its type, into text before
                // escaping and quoting.
                sql += " AND codcondpagto = '" + EscapaSql(Convert.ToString(ctl_forma_pagamento_id.SelectedValue)) + "'";
            }

            sql += " ORDER BY codcondpagto ";

            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    gridFormaPagamento.DataSource = daoDataTable.getDataTable(sql);
                    lblTotalRegistrosFormaPagamento.Text = gridFormaPagamento.RowCount.ToString();
                    FormataFormaPagamento();
                    // Clears the payment filter after a successful load, the same step as
                    // btnLimpaFormaPagamento.
                    ctl_forma_pagamento_id.SelectedValue = -1;
                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataFormaPagamento
        /// <summary>
        /// Three column entries matching codcondpagto, descricao and tipo_preco.
        /// </summary>
        private void FormataFormaPagamento()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Forma Pagamento";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Tp. Preço";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            UteisForms.formataGrade1(gridFormaPagamento, ListFCDG);
        }
        #endregion

        #region Método button3_Click
        /// <summary>
        /// Clears the group filter combo by setting SelectedIndex to -1.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedIndex = -1;
        }
        #endregion

        #region Método btnPesquisaGrupo_Click
        private void btnPesquisaGrupo_Click(object sender, EventArgs e)
        {
            MostrarDadosGrupo();
        }
        #endregion

        #region Método MostrarDadosGrupo
        /// <summary>
        /// Loads the groups of the current company into gridGrupo, optionally narrowed to the group
        /// picked in the combo, which acts as the filter in the same way as on the payment tab.
        /// </summary>
        private void MostrarDadosGrupo()
        {

            string sql = " SELECT  codgrupo, grupo  FROM grupos   WHERE cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'";

            // Text decides whether to filter and SelectedValue gives the code, as in
            // MostrarDadosFormaPagamento.
            if (ctl_grupo_id.Text != "")
            {
                sql += " AND codgrupo = '" + EscapaSql(Convert.ToString(ctl_grupo_id.SelectedValue)) + "'";
            }

            sql += " ORDER BY codgrupo ";

            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    gridGrupo.DataSource = daoDataTable.getDataTable(sql);
                    lblTotalRegistrosGrupo.Text = gridGrupo.RowCount.ToString();
                    FormataGrupo();
                    // Clears the group filter after a successful load.
                    ctl_grupo_id.SelectedValue = -1;
                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataGrupo
        /// <summary>
        /// Two column entries matching codgrupo and grupo.
        /// </summary>
        private void FormataGrupo()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Grupo";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            UteisForms.formataGrade1(gridGrupo, ListFCDG);
        }
        #endregion

        #region Método btnPesquisarPedidos_Click
        private void btnPesquisarPedidos_Click(object sender, EventArgs e)
        {
            MostrarCabecalhos();
        }
        #endregion

        #region Método MostrarCabecalhos
        /// <summary>
        /// Loads order headers joined with their seller for the current company. Filters on status,
        /// date, client and seller are stacked as AND clauses, and the item grid is emptied
        /// afterwards.
        /// </summary>
        private void MostrarCabecalhos()
        {

            // The nine columns are read by position elsewhere: 1 date, 2 order id, 5 seller code,
            // 6 seller name and 8 status in CarregaItens and the three action buttons. Reordering
            // this SELECT changes what they read.
            string sql = "SELECT P.id,  P.data, P.idpedido , P.nomecliente , P.total , V.codvendedor, V.nome ,  P.tipo , P.status " +
                         " FROM vendedores  V  " +
                         "   INNER JOIN pedidos_cab  P ON " +
                         "  (P.codvendedor = V.codvendedor AND  P.cnpj_empresa =  V.cnpj_empresa ) " +
                         "WHERE P.cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'";

            // The two radio buttons share gbFiltro, so only one can be checked at a time:
            // Processados adds STATUS = 1 and Não Processadas (checked at start) adds STATUS = 0.
            if (ctl_processados.Checked)
            {
                sql += " AND P.STATUS = 1 ";
            }

            // With Não Processadas checked by default, the first search lists only status 0
            // orders.
            if (ctl_nao_processadas.Checked)
            {
                sql += " AND P.STATUS = 0 ";
            }

            // The date filter is added only when the masked box holds a valid date. An incomplete
            // entry silently drops the filter and lists every date.
            if (UteisForms.IsDate(ctl_data_movimento.Text))
            {
                string data = UteisForms.formataDataAAAAMMDD(ctl_data_movimento.Text);
                // Compares the first 10 characters of P.data with the text from
                // formataDataAAAAMMDD, so the time part of the column is ignored.
                sql += " AND SUBSTRING(P.data,1,10) =  '" + EscapaSql(data) + "' ";
            }

            if (ctl_cliente_id.Text != "")
            {
                sql += " AND P.codcliente =  '" + EscapaSql(ctl_cliente_id.Text) + "'";
            }

            if (ctl_vendedor_id_pedido.Text != "")
            {
                sql += " AND V.codvendedor = '" + EscapaSql(ctl_vendedor_id_pedido.Text) + "'";
            }

            // Highest header id first.
            sql += " ORDER BY P.id DESC ";

            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    // Binding a new header list leaves the old item grid out of step; it is
                    // emptied below so items are shown only after a new double-click.
                    gridCabecalho.DataSource = daoDataTable.getDataTable(sql);
                    lblTotalRegistrosGrupo.Text = gridCabecalho.RowCount.ToString();
                    FormataCabecalho();
                    ctl_grupo_id.SelectedValue = -1;
                    // Clears the item grid so it does not show items of a header that may no
                    // longer be listed.
                    gridItens.DataSource = null;
                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataCabecalho
        /// <summary>
        /// Nine column entries matching the header SELECT. The total uses "N2", two decimals, and
        /// the last entry, status, carries the InvisivelColuna flag.
        /// </summary>
        private void FormataCabecalho()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id.";
            fcdg.TamanhoColuna = "70";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Data";
            fcdg.TamanhoColuna = "130";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id. Pedido";
            fcdg.TamanhoColuna = "70";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Cliente";
            fcdg.TamanhoColuna = "200";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Total";
            fcdg.TamanhoColuna = "75";
            fcdg.FormatoColuna = "N2";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "x";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id. Vendedor";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Vendedor";
            fcdg.TamanhoColuna = "150";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Tipo";
            fcdg.TamanhoColuna = "50";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            // Status is kept in the grid even with this flag, because CarregaItens and the header
            // actions read cell 8 from the current row.
            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "status";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "x";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            UteisForms.formataGrade1(gridCabecalho, ListFCDG);
        }
        #endregion

        #region Método gridCabecalho_CellDoubleClick
        /// <summary>
        /// Double-clicking any cell of the header grid loads the items of the current row.
        /// </summary>
        private void gridCabecalho_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Guards against an empty grid so CurrentRow is not read when there are no rows.
            if (gridCabecalho.RowCount > 0)
            {
                CarregaItens();
            }
        }
        #endregion

        #region Método CarregaItens
        /// <summary>
        /// Reads status, seller code and order id from the current header row and lists that
        /// order's items with their product description.
        /// </summary>
        private void CarregaItens()
        {

            string sql = "";
            string status = "";
            string codvendedor = "";
            string idpedido = "";

            gridItens.DataSource = null;
            // Cell positions follow the header SELECT: 8 is P.status, 5 is V.codvendedor and 2 is
            // P.idpedido.
            status = gridCabecalho.CurrentRow.Cells[8].Value.ToString();
            codvendedor = gridCabecalho.CurrentRow.Cells[5].Value.ToString();
            idpedido = gridCabecalho.CurrentRow.Cells[2].Value.ToString();

            // Items are matched on CNPJ, status, seller and order id together; the join with
            // produtos on codproduto and CNPJ adds the description and drops items whose product
            // is not found.
            sql = "  SELECT I.id, I.codproduto, P.descricao , I.quantidade, I.preco_vendido" +
                  "        FROM pedidos_itens I" +
                  "   INNER JOIN produtos  P ON (P.codproduto = I.codproduto  AND P.cnpj_empresa = I.cnpj_empresa )" +
                  "  WHERE I.cnpj_empresa = '" + EscapaSql(CnpjEmpresa) + "'" +
                  "    AND I.status =   '" + EscapaSql(status) + "'" +
                  "    AND I.codvendedor = '" + EscapaSql(codvendedor) + "'" +
                  "    AND I.idPedido = '" + EscapaSql(idpedido) + "'";

            try
            {

                // The same date filter as the header query, applied to the item date column, so
                // items are also limited to the date in the box when it is valid.
                if (UteisForms.IsDate(ctl_data_movimento.Text))
                {
                    string data = UteisForms.formataDataAAAAMMDD(ctl_data_movimento.Text);
                    sql += " AND SUBSTRING(I.data,1,10) =  '" + EscapaSql(data) + "' ";
                }

                using (MySql.Data.MySqlClient.MySqlConnection cn = new ConexaoMysql().Open())
                {
                    DAO.CargaMobileDAO daoDataTable = new DAO.CargaMobileDAO(cn);

                    gridItens.DataSource = daoDataTable.getDataTable(sql);

                    FormataItens();

                    cn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        #endregion

        #region Método FormataItens
        /// <summary>
        /// Five column entries: quantity with three decimals ("N3") and sold price with two ("N2").
        /// Both carry the AlinharColuna flag, as the header total does.
        /// </summary>
        private void FormataItens()
        {
            FormataColunaDataGrid fcdg = null;
            List<FormataColunaDataGrid> ListFCDG = new List<FormataColunaDataGrid>();

            ListFCDG.Clear();

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Id.";
            fcdg.TamanhoColuna = "70";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Cód. Produto";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Descrição";
            fcdg.TamanhoColuna = "300";
            fcdg.FormatoColuna = "";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Quantidade";
            fcdg.TamanhoColuna = "100";
            // "N3" shows quantities such as 2.5 as 2.500.
            fcdg.FormatoColuna = "N3";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "x";
            ListFCDG.Add(fcdg);

            fcdg = new FormataColunaDataGrid();
            fcdg.NomeColuna = "Preço Vendido";
            fcdg.TamanhoColuna = "100";
            fcdg.FormatoColuna = "N2";
            fcdg.InvisivelColuna = "";
            fcdg.TravarColuna = "x";
            fcdg.AlinharColuna = "x";
            ListFCDG.Add(fcdg);

            UteisForms.formataGrade1(gridItens, ListFCDG);
        }
        #endregion

        #region Método ctl_vendedor_id_pedido_KeyPress
        /// <summary>
        /// Seller id box of the order filter: digits, comma and Backspace only.
        /// </summary>
        private void ctl_vendedor_id_pedido_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Método ctl_vendedor_id_pedido_Leave
        /// <summary>
        /// Rejects a seller id on the order tab whose lookup left the name empty, then clears it
        /// and gives it focus again.
        /// </summary>
        private void ctl_vendedor_id_pedido_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id_pedido.Text != "" && ctl_nome_vendedor_pedido.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_vendedor_id_pedido.Clear();
                ctl_vendedor_id_pedido.Focus();
            }
        }
        #endregion

        #region Método ctl_vendedor_id_pedido_TextChanged
        /// <summary>
        /// Looks up with "VP", so the name goes to ctl_nome_vendedor_pedido and not to the seller
        /// tab box.
        /// </summary>
        private void ctl_vendedor_id_pedido_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id_pedido.Text != "")
            {
                // Convert.ToInt32 parses the whole box text, so the value must be a plain integer
                // at this point.
                buscaPessoa(Convert.ToInt32(ctl_vendedor_id_pedido.Text), "VP");
            }
        }
        #endregion

        #region Método ctl_nome_vendedor_pedido_KeyDown
        /// <summary>
        /// F2, or Enter while the order-filter seller id is empty, opens the seller search in its
        /// order-tab branch.
        /// </summary>
        private void ctl_nome_vendedor_pedido_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // An empty Page string sends carregaPesquisaVendedor to its else branch, the one
                // that writes into the order-tab boxes.
                carregaPesquisaVendedor("");
            }

            if (e.KeyCode == Keys.Return && ctl_vendedor_id_pedido.Text == "")
            {
                carregaPesquisaVendedor("");
            }
        }
        #endregion

        #region Método ctl_cliente_id_KeyPress
        /// <summary>
        /// Client id box of the order filter: digits, comma and Backspace only.
        /// </summary>
        private void ctl_cliente_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Método ctl_cliente_id_Leave
        /// <summary>
        /// Rejects a client id on the order tab whose "CP" lookup found no name, then clears it and
        /// gives it focus again.
        /// </summary>
        private void ctl_cliente_id_Leave(object sender, EventArgs e)
        {
            if (ctl_cliente_id.Text != "" && ctl_nome_cliente.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_cliente_id.Clear();
                ctl_cliente_id.Focus();
            }
        }
        #endregion

        #region Método ctl_cliente_id_TextChanged
        /// <summary>
        /// "CP" is cut to "C" for the business call but still routes the name into
        /// ctl_nome_cliente.
        /// </summary>
        private void ctl_cliente_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_cliente_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(ctl_cliente_id.Text), "CP");
            }
        }
        #endregion

        #region Método ctl_nome_cliente_KeyDown
        /// <summary>
        /// F2, or Enter while the client id is empty, opens the client search in its order-tab
        /// branch.
        /// </summary>
        private void ctl_nome_cliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa("");
            }

            if (e.KeyCode == Keys.Return && ctl_cliente_id.Text == "")
            {
                carregaPesquisaPessoa("");
            }
        }
        #endregion

        #region Método btnBaixarPedidos_Click
        /// <summary>
        /// Removes the selected order by calling BaixaPedido with flag "N", after a Yes/No
        /// confirmation naming the order and seller, then reloads the headers.
        /// </summary>
        private void btnBaixarPedidos_Click(object sender, EventArgs e)
        {
            string CodVendedor = "";
            string IdPedido = "";
            string NomeVendedor = "";

            try
            {
                // With no header rows nothing happens and no message is shown.
                if (gridCabecalho.RowCount > 0)
                {
                    // Data stays empty for this action; only the resend handler computes a date to
                    // pass.
                    string Data = "";

                    // Same positions as in CarregaItens: 5 is seller code, 2 is order id and 6 is
                    // seller name, the last used only in the prompt.
                    CodVendedor = gridCabecalho.CurrentRow.Cells[5].Value.ToString();
                    IdPedido = gridCabecalho.CurrentRow.Cells[2].Value.ToString();
                    NomeVendedor = gridCabecalho.CurrentRow.Cells[6].Value.ToString();

                    if (MessageBox.Show("Deseja realmente EXCLUIR  o pedido: " + IdPedido + " do vendedor : " + NomeVendedor + "? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        // The success message and reload run only when BaixaPedido returns true; a
                        // false result closes the flow without any message from this code.
                        if (UteisPreVendaOrcamento.BaixaPedido(CnpjEmpresa, CodVendedor, IdPedido, "N", Data))
                        {
                            MessageBox.Show("Pedido baixado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Reloading with the same filters refreshes the headers and empties
                            // the item grid.
                            MostrarCabecalhos();
                        }

                    }

                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Método btnExcluirTudo_Click
        /// <summary>
        /// Calls BaixaPedido with flag "S" after a confirmation about all orders in the cloud. It
        /// still needs at least one header row and passes that row's seller and order id.
        /// </summary>
        private void btnExcluirTudo_Click(object sender, EventArgs e)
        {
            string CodVendedor = "";
            string IdPedido = "";
            string NomeVendedor = "";

            try
            {
                if (gridCabecalho.RowCount > 0)
                {
                    string Data = "";

                    CodVendedor = gridCabecalho.CurrentRow.Cells[5].Value.ToString();
                    IdPedido = gridCabecalho.CurrentRow.Cells[2].Value.ToString();
                    NomeVendedor = gridCabecalho.CurrentRow.Cells[6].Value.ToString();

                    // The prompt names no order or seller, unlike the single-order actions.
                    if (MessageBox.Show("Deseja realmente EXCLUIR todos  os pedidos da NUVEM ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        // Shares the success message and reload with the single delete; only the
                        // flag differs, "S" instead of "N".
                        if (UteisPreVendaOrcamento.BaixaPedido(CnpjEmpresa, CodVendedor, IdPedido, "S", Data))
                        {
                            MessageBox.Show("Pedido baixado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            MostrarCabecalhos();
                        }

                    }

                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Método btnReenviar_Click
        /// <summary>
        /// Resends the selected order through BaixaPedido with flag "R", passing the order's own
        /// date in place of the empty date used by the delete actions.
        /// </summary>
        private void btnReenviar_Click(object sender, EventArgs e)
        {
            string CodVendedor = "";
            string IdPedido = "";
            string NomeVendedor = "";

            try
            {
                if (gridCabecalho.RowCount > 0)
                {
                    // Cell 1 is P.data. It is parsed with Convert.ToDateTime, cut to the short
                    // date text of the current culture, and then turned by formataDataAAAAMMDD
                    // into the text passed as Data. A value that cannot be parsed throws and ends
                    // in the catch message.
                    string Data = Convert.ToDateTime(gridCabecalho.CurrentRow.Cells[1].Value.ToString()).ToShortDateString();
                    Data = UteisForms.formataDataAAAAMMDD(Data);

                    CodVendedor = gridCabecalho.CurrentRow.Cells[5].Value.ToString();
                    IdPedido = gridCabecalho.CurrentRow.Cells[2].Value.ToString();
                    NomeVendedor = gridCabecalho.CurrentRow.Cells[6].Value.ToString();

                    if (MessageBox.Show("Deseja realmente Reenviar o pedido: " + IdPedido + " do vendedor : " + NomeVendedor + "? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        // The success message says "reenviado" and the headers are reloaded; a
                        // false result from BaixaPedido ends silently.
                        if (UteisPreVendaOrcamento.BaixaPedido(CnpjEmpresa, CodVendedor, IdPedido, "R", Data))
                        {
                            MessageBox.Show("Pedido reenviado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            MostrarCabecalhos();
                        }

                    }

                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion


        #endregion

    }
}
