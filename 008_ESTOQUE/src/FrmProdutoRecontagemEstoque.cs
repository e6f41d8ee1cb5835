/*
 * Handles manual stock recounts for one product in a chosen storage location and lists the recount
 * records of the current company for a date range. A product is picked by code, by EAN plus Enter,
 * or through a search dialog; any non-empty change to txtCodProduto runs buscaProduto, which fills
 * the name, cost, grade flag and the current stock in lbl_qtde_atual. Enter in the quantity box
 * calls ProcessarRecontagem, which opens a connection, builds the DAOs and the transaction in
 * fields, saves grade rows, posts the stock movement and the recount record, audits, commits and
 * refreshes the grid. The helper methods read those fields, so they only work when called from
 * inside ProcessarRecontagem. The collector import replays every counted product through two
 * recount passes.
 */
using BLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using System.Linq;

namespace ESTOQUE
{
    public partial class FrmProdutoRecontagemEstoque : Form
    {
        #region "Variaveis"

        /// <summary>
        /// Grade rows returned by the grade dialog; buscaProduto resets it to null, and
        /// SalvarProdutoGrade refuses to save while it is null.
        /// </summary>
        public List<POJOS.GradeMovimento> listaProdutosGrade = new List<POJOS.GradeMovimento>();
        private readonly List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Set by buscaProduto when the product's estoque_grade is "S"; it makes
        /// ProcessarRecontagem ask for grade rows and locks the quantity box.
        /// </summary>
        private bool _produtoGrade;
        private readonly BLL.ProdutoBll bllProduto = new ProdutoBll();
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// The connection, DAO and helper fields below are rebuilt on every ProcessarRecontagem run
        /// on the connection it opens, and the methods that post stock rely on them being set there
        /// first.
        /// </summary>
        private DB.ConexaoSql conexaoSQL_TRAN = null;
        private System.Data.SqlClient.SqlConnection conn_TRAN = null;
        private POJOS.MovimentaEstoque rmMovimentaEstoque = null;
        private UTEIS.UteisEstoque rmUteisEstoque = null;
        private DAO.ProdutoEstoqueDAO rmProdutoEstoqueDao = null;
        private DAO.MovimentaEstoqueDAO rmMovimentaEstoqueDao = null;
        private DAO.ProdutoDAO rmProdutoDAO = null;
        private DAO.ProdutoRecontagemEstoqueDAO rmProdutoProdutoRecontagemEstoqueDAO = null;
        private POJOS.ProdutoRecontagemEstoque rmProdutoProdutoRecontagemEstoque = null;
        /// <summary>
        /// Written by AtualizaEstoque and AtualizaEstoqueGrade just before they call
        /// InsereProdutoRecontagemEstoque, which reads it for the recount record.
        /// </summary>
        private int IdLocalEstoque;
        /// <summary>
        /// Net cost copied from the product in buscaProduto and stored with both the movement and
        /// the recount record.
        /// </summary>
        private decimal _preco_custo;

        #endregion "Variaveis"

        public FrmProdutoRecontagemEstoque()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the grid with the recount records whose registration date falls between the two
        /// filter dates, restricted to storage locations of the current company, in insertion
        /// order.
        /// </summary>
        private void Pesquisa()
        {
            try
            {
                // The date texts go straight into the query as literals, so the masked dd/MM/yyyy
                // text must be one the database reads as a date; saldo is computed as previous
                // plus entered quantity, e.g. 10 and -3 give 7.
                string SQL = "" +
                             " SELECT P.ean_principal , P.nome_produto , R.quantidade_anterior , R.quantidade_atual, R.quantidade_anterior + R.quantidade_atual as saldo, r.data_cadastro, pe.nome_pessoa " +
                             " FROM produto_recontagem_estoque R (NOLOCK) " +
                             " INNER JOIN produto P(NOLOCK) ON(P.produto_id = R.produto_id) " +
                             " INNER JOIN pessoa PE(NOLOCK) ON(R.USUARIO_CADASTRO_ID = PE.PESSOA_ID) " +
                             " INNER JOIN local_estoque LE(NOLOCK) ON(LE.local_estoque_id = R.local_estoque_id) " +
                             " WHERE CAST(R.data_cadastro AS DATE) BETWEEN '" + txtdataInicial.Text + "' AND '" + txtdataFinal.Text + "' and LE.empresa_id = " + UteisEmpresa.IdEmpresa + " ORDER BY  R.produto_recontagem_estoque_id  ";

                // Column formatting is applied after binding because it works on the columns the
                // new DataSource creates.
                gridEstoque.DataSource = UteisForms.getDataTable(SQL);
                FormaEstoque();
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.ToString());
            }
        }

        /// <summary>
        /// Builds seven column formats in the same order as the seven columns Pesquisa selects; the
        /// "Qtde Dig." entry lines up with quantidade_atual and "Qtde Atual" with the computed
        /// saldo, so a change to the query needs the same change here.
        /// </summary>
        private void FormaEstoque()
        {
            // Cleared first because the list is a field and this runs after every search; without
            // it the formats would pile up.
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "350";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Anterior";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Dig.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde Atual";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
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
            formataColunaDataGrid.NomeColuna = "Usuario";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridEstoque, al_colunas);
        }

        /// <summary>
        /// Defaults both filter dates to the server date, then fills the storage locations before
        /// the first search and before any product lookup, since buscaProduto reads the selected
        /// location.
        /// </summary>
        private void FrmProdutoRecontagemEstoque_Load(object sender, EventArgs e)
        {
            txtdataInicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            txtdataFinal.Text = UTEIS.UteisForms.DataServidor().ToString();
            carregaLocalEstoque();
            Pesquisa();
        }

        /// <summary>
        /// Enter in the end date reruns the search with the current filter.
        /// </summary>
        private void txtdataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Pesquisa();
            }
        }

        /// <summary>
        /// Every path that picks a product ends by writing this box, so this handler is the single
        /// point where the product is loaded; the empty text written when the form clears is
        /// skipped.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (txtCodProduto.Text != "")
            {
                buscaProduto(txtCodProduto.Text);
            }
        }

        //__________________________________________________________________________________________________Buscar Produto

        private void buscaProduto(string IdProduto)
        {
            // Resets the quantity lock, grade list, grade flag and cost before the lookup, so a
            // lookup that fails or finds nothing leaves none of the previous product's grade state
            // behind.
            try
            {
                ctl_quantidade.ReadOnly = false;
                listaProdutosGrade = null;
                _produtoGrade = false;
                _preco_custo = 0;

                POJOS.Produto Obj = bllProduto.LocalizarRegistro(IdProduto, "produto_id", UteisEmpresa.IdEmpresa, false);

                if (Obj != null)
                {
                    ctl_nome_produto.Text = Obj.nome_produto;
                    _preco_custo = Obj.ProdutoCusto.custo_liquido;

                    // Grade products take their quantity from the grade dialog, so typing into the
                    // quantity box is blocked.
                    if (Obj.estoque_grade == "S")
                    {
                        _produtoGrade = true;
                        ctl_quantidade.ReadOnly = true;
                    }

                    int I = Convert.ToInt32(IdProduto);

                    // Stock of this product in the selected location, shown with four decimals;
                    // AtualizaEstoque, AtualizaEstoqueGrade, InsereProdutoRecontagemEstoque and
                    // the collector import parse this label text back with Convert.ToDecimal as
                    // the quantity before the recount.
                    lbl_qtde_atual.Text = bllProduto.ValorEstoque(I, Convert.ToInt32(txtLocalEstoque.SelectedValue)).ToString("##,###,##0.0000");

                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Atenção",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Transaction begun by ProcessarRecontagem and handed to every insert and stock update of
        /// one recount so they commit together.
        /// </summary>
        private System.Data.SqlClient.SqlTransaction tran;

        //__________________________________________________________________________________________________Produto de Grade

        private bool SalvarProdutoGrade(int idProduto)
        {
            // Inserts one movement row per grade entry inside the current transaction; returning
            // false with no list makes ProcessarRecontagem stop before posting stock, without
            // committing.
            bool per = false;

            if (listaProdutosGrade == null)
                return false;

            DAO.GradeMovimentoDAO bllGradeMov = new DAO.GradeMovimentoDAO(conn_TRAN);
            try
            {
                POJOS.GradeMovimento GradeEntrada = null;

                foreach (POJOS.GradeMovimento Obj in listaProdutosGrade)
                {
                    GradeEntrada = new POJOS.GradeMovimento();
                    GradeEntrada.item_id = 0;
                    GradeEntrada.nf_entrada_id = 0;
                    // Each row takes the location from the combo at save time, with zero for every
                    // document id and consolida_estoque "S"; only the grade id and quantity come
                    // from the dialog.
                    GradeEntrada.local_estoque_id = (int)txtLocalEstoque.SelectedValue;
                    GradeEntrada.produto_grade_id = Obj.produto_grade_id;
                    GradeEntrada.quantidade = Obj.quantidade;
                    GradeEntrada.pre_venda_id = 0;
                    GradeEntrada.nf_saida_id = 0;
                    GradeEntrada.consolida_estoque = "S";
            
                    bllGradeMov.InserirRegistro(GradeEntrada, tran);
                }
                per = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return per;
        }

        //____________________________________________________________________________________________Pesquisa Pelo Ean

        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with an empty EAN does nothing; otherwise the EAN is resolved to a product id.
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean.Text == "")
                {
                    return;
                }
                try
                {
                    int produto_id = UteisForms.RetornaProdutoId(ctl_ean.Text);
                    // A result of -1 means no match and leaves the current product unchanged; a
                    // match is written to the code box, which loads the product through its
                    // TextChanged handler.
                    if (produto_id != -1)
                    {
                        txtCodProduto.Text = produto_id.ToString();
                    }
                }
                catch (Exception Caption)
                {
                    MessageBox.Show(Caption.Message, "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
        }

        //__________________________________________________________________________________________________Recontagem

        private void AtualizaEstoqueGrade()
        {
            // Posts the full stock shown in lbl_qtde_atual as the quantity and records the recount
            // as bringing it to zero, e.g. label 4 gives Qtde 4 with Cfop "5102" and a record of 4
            // and -4, whose saldo is 0.
            try
            {
                decimal Entrada = 0;
                int IdNfItens = 0;
                int idproduto = Convert.ToInt32(txtCodProduto.Text);
                decimal PrecoVenda = 0;
                string Historico = "";
                int IdNfSaida = 0;
                decimal PrecoCusto = _preco_custo;
                string Cfop = "";
                decimal Qtde = 0;
                decimal TotalQtde = Convert.ToDecimal(lbl_qtde_atual.Text);
                int Operacao = 0;

                Historico = "Recontagem Manual de Estoque  ";
                IdLocalEstoque = (int)txtLocalEstoque.SelectedValue;

                // The quantity passed on is always the absolute value; the sign of the shown stock
                // is carried only by the Cfop chosen here, with operation 14 either way.
                if (TotalQtde < 0)
                {
                    Entrada = TotalQtde * -1;
                    Operacao = 14;
                    Cfop = "1102";
                }
                else
                {
                    Entrada = TotalQtde;
                    Operacao = 14;
                    Cfop = "5102";
                }

                Qtde = Entrada;

                this.AtualizaEstoque(idproduto, IdLocalEstoque, Qtde, PrecoVenda, Historico, IdNfItens, 0, Operacao, IdNfSaida, Cfop, PrecoCusto);

                // Must run before the label is reset, because InsereProdutoRecontagemEstoque reads
                // lbl_qtde_atual for both quantities.
                InsereProdutoRecontagemEstoque(true);

                lbl_qtde_atual.Text = "0";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills the location combo with the current company's locations, value local_estoque_id
        /// and text nome, using the combo returned by the helper.
        /// </summary>
        private void carregaLocalEstoque()
        {
           txtLocalEstoque = UTEIS.UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString(), txtLocalEstoque, "local_estoque_id", "nome"); 

            // Preselects the configured entry location when one is set; otherwise the selection is
            // left as the helper set it.
            if (POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada != "")
            {
                txtLocalEstoque.SelectedValue = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
            }
        }

        /// <summary>
        /// Posts the quantity typed in ctl_quantidade as a movement of its absolute value in the
        /// selected location, then writes the recount record; it uses tran and rmUteisEstoque, so
        /// it must run inside ProcessarRecontagem after they are created.
        /// </summary>
        private void AtualizaEstoque()
        {
            try
            {
                decimal Entrada = 0;
                int IdNfItens = 0;
                int idproduto = Convert.ToInt32(txtCodProduto.Text);
                decimal PrecoVenda = 0;
                string Historico = "";
                int IdNfSaida = 0;
                decimal PrecoCusto = _preco_custo;
                string Cfop = "";
                decimal Qtde = 0;
                decimal Saldo = Convert.ToDecimal(lbl_qtde_atual.Text);
                decimal TotalQtde = ctl_quantidade.Value;
                int Operacao = 0;

                Historico = "Recontagem Manual de Estoque  ";
                IdLocalEstoque = (int)txtLocalEstoque.SelectedValue;

                // The sign picks the Cfop: -3 is posted as 3 with "5102", while 5 or 0 is posted
                // as is with "1102"; operation 14 is used in both cases.
                if (TotalQtde < 0)
                {
                    Entrada = TotalQtde * -1;
                    Operacao = 14;
                    Cfop = "5102";
                }
                else
                {
                    Entrada = TotalQtde;
                    Operacao = 14;
                    Cfop = "1102";
                }

                Qtde = Entrada;

                this.AtualizaEstoque(idproduto, IdLocalEstoque, Qtde, PrecoVenda, Historico, IdNfItens, 0, Operacao, IdNfSaida, Cfop, PrecoCusto);

                InsereProdutoRecontagemEstoque(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the recount row that Pesquisa later lists: the label's stock as
        /// quantidade_anterior and either the typed quantity or, for EstoqueGrade, the negated
        /// label as quantidade_atual, so saldo becomes the stock after the recount.
        /// </summary>
        private void InsereProdutoRecontagemEstoque(bool EstoqueGrade)
        {
            rmProdutoProdutoRecontagemEstoque = new POJOS.ProdutoRecontagemEstoque();
            rmProdutoProdutoRecontagemEstoque.local_estoque_id = IdLocalEstoque;
            rmProdutoProdutoRecontagemEstoque.produto_id = Convert.ToInt32(txtCodProduto.Text);
            rmProdutoProdutoRecontagemEstoque.quantidade_anterior = Convert.ToDecimal(lbl_qtde_atual.Text);
            rmProdutoProdutoRecontagemEstoque.preco_custo = _preco_custo;

            if (EstoqueGrade)
            {
                // With a label of 4 this stores -4, making the listed saldo 4 + (-4) = 0.
                rmProdutoProdutoRecontagemEstoque.quantidade_atual = Convert.ToDecimal(lbl_qtde_atual.Text) * -1;
            }
            else
            {
                rmProdutoProdutoRecontagemEstoque.quantidade_atual = ctl_quantidade.Value;
            }
            rmProdutoProdutoRecontagemEstoque.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

            // Inserted inside the same transaction as the movement, so both are kept or lost
            // together.
            rmProdutoProdutoRecontagemEstoqueDAO.InserirRegistro(rmProdutoProdutoRecontagemEstoque, tran);
        }

        /// <summary>
        /// Wraps the arguments into one movement object stamped with the company, the login id and
        /// the server date, and passes it to rmUteisEstoque with the open transaction;
        /// QuantidadeAnterior receives 0 from both callers and IdOperacaoEstorno receives their
        /// IdNfSaida of 0.
        /// </summary>
        private void AtualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto)
        {
            try
            {
                rmMovimentaEstoque = new POJOS.MovimentaEstoque();

                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                //Quantidade
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = POJOS.ConfigRetaguarda.IdLogin;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();

                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);   
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //__________________________________________________________________________________________________________________

        private void ProcessarRecontagem(int origem)
        {
            // origem 0 is the interactive path and shows messages; origem 1 is the collector
            // import, which hides the validation and success messages but still shows errors from
            // the catch.
            if (txtCodProduto.Text == "")
            {
                if (origem == 0)
                    MessageBox.Show("Necessário existir o produto.", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (_produtoGrade)
            {
                // The grade dialog opens on every run for a grade product, including each
                // collector pass; a non-empty list replaces the stored list and the quantity text,
                // an empty one clears it.
                FORMSPADRAO.FrmProdutoGrade frmProdutoGrade = new FORMSPADRAO.FrmProdutoGrade(txtCodProduto.Text, "R");
                frmProdutoGrade.ShowDialog();

                if (frmProdutoGrade.lista != null)
                {
                    if (frmProdutoGrade.lista.Count > 0)
                    {
                        listaProdutosGrade = frmProdutoGrade.lista;
                        ctl_quantidade.Text = frmProdutoGrade.ctl_quantidade.Text;
                    }
                    else
                    {
                        listaProdutosGrade = null;
                    }
                }

                // A grade product cannot be recounted without grade rows, so processing stops here
                // before any connection is opened.
                if (_produtoGrade && listaProdutosGrade == null)
                {
                    if (origem == 0)
                        MessageBox.Show("Produto de Grade - Favor informar a grade !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            try
            {
                conexaoSQL_TRAN = new DB.ConexaoSql();
                // The connection is disposed at the end of this block, so the DAO fields built on
                // it are only usable during this run.
                using (System.Data.SqlClient.SqlConnection con = conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmMovimentaEstoqueDao = new DAO.MovimentaEstoqueDAO(conn_TRAN);
                    rmProdutoEstoqueDao = new DAO.ProdutoEstoqueDAO(conn_TRAN);
                    rmProdutoDAO = new DAO.ProdutoDAO(conn_TRAN);
                    rmProdutoProdutoRecontagemEstoqueDAO = new DAO.ProdutoRecontagemEstoqueDAO(conn_TRAN);

                    // The transaction must exist before SalvarProdutoGrade and AtualizaEstoque,
                    // which pass it on to every write.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    if (_produtoGrade && !SalvarProdutoGrade(Convert.ToInt32(txtCodProduto.Text)))
                        return;

                    AtualizaEstoque();

                    // The audit text records the product, the stock label and the typed quantity
                    // as they stand before the form is cleared; this call receives no connection
                    // or transaction argument.
                    DAO.AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "Alteração de Estoque", "Produto : " + txtCodProduto.Text + " Qte Ant. : " + lbl_qtde_atual.Text + " - Qte. Digitada: " + ctl_quantidade.Text, this.Name, "3", UTEIS.UteisEmpresa.IdEmpresa);

                    tran.Commit();
                    if (origem == 0)
                        MessageBox.Show("Lançamento Efetuado com sucesso", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Refreshes the list after the commit so the new record shows, then clears the
                    // inputs; clearing the code box skips buscaProduto because the text is empty.
                    Pesquisa();

                    txtCodProduto.Text = "";
                    ctl_nome_produto.Text = "";
                    ctl_quantidade.Text = "0";
                    lbl_qtde_atual.Text = "0,00";
                    ctl_ean.Text = "";
                    // Focus returns to the EAN box to start the next product.
                    ctl_ean.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter in the quantity box is the trigger for an interactive recount.
        /// </summary>
        private void ctl_quantidade_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ProcessarRecontagem(0);
            }
        }

        /// <summary>
        /// With KeyPreview on, this sees keys before the focused control: Enter moves focus
        /// forward, Shift+Enter backward, and Escape closes the form.
        /// </summary>
        private void FrmProdutoRecontagemEstoque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            Imprime();
        }

        /// <summary>
        /// Copies each grid row into a report object by the query's column names, so renaming a
        /// column in Pesquisa breaks this lookup; the report opens only when at least one row
        /// exists.
        /// </summary>
        private void Imprime()
        {
            POJOS.ProdutoRecontagemEstoque objRel = null;

            System.Collections.ArrayList Lista = new System.Collections.ArrayList();

            foreach (DataGridViewRow Linha in gridEstoque.Rows)
            {
                var EAN = Linha.Cells["ean_principal"].Value; 
                var DESCRICAO= Linha.Cells["nome_produto"].Value; 
                var QTD_ANTERIOR = Linha.Cells["quantidade_anterior"].Value; 
                var QTD_ATUAL = Linha.Cells["quantidade_atual"].Value; 
                var SALDO = Linha.Cells["saldo"].Value; 
                var DATA_CADASTRO = Linha.Cells["data_cadastro"].Value; 
                var OPERADOR = Linha.Cells["nome_pessoa"].Value;

                objRel = new POJOS.ProdutoRecontagemEstoque();
                objRel.ean_principal = EAN.ToString();
                objRel.nome_produto = DESCRICAO.ToString();
                objRel.quantidade_anterior = Convert.ToDecimal(QTD_ANTERIOR.ToString());
                objRel.quantidade_atual = Convert.ToDecimal(QTD_ATUAL.ToString());
                objRel.saldo = Convert.ToDecimal(SALDO.ToString());
                objRel.data_cadastro = Convert.ToDateTime(DATA_CADASTRO.ToString());
                objRel.nome_usuario = OPERADOR.ToString();
                Lista.Add(objRel);
            }

            if (Lista.Count > 0)
            {
                UTEIS.UteisForms.TituloRelatorio = "Recontagem de Estoque - Manual";
                RELATORIOS.RelPadrao Rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, Lista, "rptRecontagemEstoqueManual.rdlc", "DtsEstoque", "", "");
                Rel.ShowDialog();
            }
        }

        /// <summary>
        /// Lets only digits, the comma (44) and backspace (8) reach the code box.
        /// </summary>
        private void txtCodProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != (char)44 && (e.KeyChar != (char)8)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// F2 always opens the product search; Enter opens it only when no code or EAN is filled
        /// and a name was typed, and the typed name is passed to the search dialog.
        /// </summary>
        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
            if (e.KeyCode == Keys.Return && txtCodProduto.Text == "" && ctl_ean.Text == "" && ctl_nome_produto.Text != "")
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// The hashtable maps search labels to column names, and the five column formats follow the
        /// five columns the query selects: id, EAN, reference, name and sale price.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable ht = new Hashtable();

            ht.Add("Código", "produto_id");
            ht.Add("EAN", "ean_principal");
            ht.Add("Descrição", "nome_produto");
            ht.Add("Pr.Venda", "preco_venda");

            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> Lista = new List<FormataColunaDataGrid>();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            Lista.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            Lista.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "REF";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            Lista.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            Lista.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            Lista.Add(formataColunaDataGrid);

            // Only active products that have a cost row for the current company are offered.
            string Sql = " SELECT a.produto_id , a.ean_principal,  a.referencia, a.nome_produto, b.preco_venda FROM produto a (nolock) " +
                         " INNER JOIN produto_custo b (NOLOCK) on a.produto_id = b.produto_id WHERE b.empresa_id = " + UteisEmpresa.IdEmpresa + " AND INATIVO = 'N' ";

            FORMSPADRAO.FrmPesquisaPadrao objfrmpesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmProdutoRecontagemEstoque", "detalhe", ht,
                ctl_nome_produto.Text, "Código Produto", "produto", Lista, Sql, "Descrição", "nome_produto", 0, "R", "", true);

            objfrmpesquisa.ShowDialog();

            // Whatever code the search dialog left in the shared setting is written to the code
            // box, which loads that product when the text is non-empty.
            txtCodProduto.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_produto.Focus();
        }

        private void btncoletor_Click(object sender, EventArgs e)
        {
            ImportarDadosColetor();
        }

        /// <summary>
        /// After confirmation, loads the collector's counted items, merges them per product and
        /// replaces each product's stock with the counted total through silent recounts.
        /// </summary>
        private void ImportarDadosColetor()
        {
            if (MessageBox.Show("Desja importar dados do COLETOR  ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FrmBaixarDadosColetor objCota = new FrmBaixarDadosColetor(0, "COTACAO");
                objCota.ShowDialog();
                ArrayList lista = objCota.listaRetorno;

                if (lista != null)
                {
                    List<POJOS.CotacaoProduto> tempProdutos = new List<POJOS.CotacaoProduto>();

                    foreach (POJOS.BalancoProduto b in lista)
                    {
                        POJOS.CotacaoProduto cp = new POJOS.CotacaoProduto();
                        cp.quantidade = b.quantidade;
                        cp.produto_id = b.produto_id;
                        tempProdutos.Add(cp);
                    }

                    // Groups by product and sums, so one product scanned as 2 and 3 is handled
                    // once with 5; the query runs when the loop below reads it.
                    var temps = from line in tempProdutos
                                group line by line.produto_id into g
                                select new POJOS.CotacaoProduto
                                {
                                    produto_id = g.First().produto_id,
                                    quantidade = g.Sum(pc => pc.quantidade)
                                };

                    foreach (POJOS.CotacaoProduto l in temps)
                    {
                        //
                        // Estorna primeiro o produto
                        //

                        POJOS.CotacaoProduto p = new POJOS.CotacaoProduto();
                        p.quantidade = l.quantidade;
                        p.produto_id = l.produto_id;
                        // Setting the code loads the product at once, so the next line reads that
                        // product's current stock from the label.
                        txtCodProduto.Text = p.produto_id.ToString();
                        // First pass posts the negated current stock, e.g. a stock of 7 becomes
                        // -7, which AtualizaEstoque posts as 7 with Cfop "5102".
                        ctl_quantidade.Text = (Convert.ToDecimal(lbl_qtde_atual.Text) * -1).ToString();

                        ProcessarRecontagem(1);

                        //
                        // Lança o novo valor do produto
                        //

                        txtCodProduto.Text = "";
                        // The box is emptied first so this assignment always changes the text and
                        // reloads the product with the stock left by the first pass, even when
                        // that pass failed and left the old code in place.
                        txtCodProduto.Text = p.produto_id.ToString();
                        // Second pass posts the counted total, e.g. 5 is posted as 5 with Cfop
                        // "1102".
                        ctl_quantidade.Text = p.quantidade.ToString();

                        ProcessarRecontagem(1);
                    }
                }
            }
        }
    }
}
