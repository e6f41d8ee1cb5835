/*
 * Builds a mixed pizza order for one table and stores it as account items inside a single SQL
 * transaction. On load, the form finds the table's account and fills gridPizza with the flavours
 * of the chosen size; double-clicking a row copies it into ListaPizzas as "id - name". Finalizar
 * then saves: it creates the account if there is none, inserts one parent item for the size
 * product, inserts one child item per flavour, sets the table status, recomputes the subtotal and
 * commits. SalvarRegistro sets conn_TRAN, tran and the DAO fields, and the save helpers only work
 * while that method is running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DB;
using BLL;
using POJOS;
using DAO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Drawing.Printing;
using UTEIS;

namespace RESTAURANTE
{
    public partial class FrmMontarPizza : Form
    {

        /// <summary>
        /// The caller supplies the table name, seller id, origin, customer id and delivery fee;
        /// these are kept in fields and used when the account is created.
        /// </summary>
        public FrmMontarPizza(string NomeMesa, int IdVendedor, string _origem, int pessoa_id, decimal taxa_entrega)
        {
            InitializeComponent();
            _IdVendedor = IdVendedor;
            _NomeMesa = NomeMesa;
            origem = _origem;
            _pessoa_id = pessoa_id;
            _taxa_entrega = taxa_entrega;

            // Runs after the fields are set. It loads the seller's commission into ComissaoGarcon,
            // which is later copied onto the parent item.
            BuscaGarcom(IdVendedor.ToString());


        }

        /// <summary>
        /// Filled by SetaContaMesa from the account it finds.
        /// </summary>
        private string Status_mesa = "";
        /// <summary>
        /// Stored as the account's tipo_mesa and passed to CadastraMesa as the table type.
        /// </summary>
        private string origem = "";

        private void FrmMontarPizza_Load(object sender, EventArgs e)
        {
            // The account lookup runs first so that IdContaMesa and SetorId are set before any
            // save or printer lookup. The grid then loads size "G", which matches ctl_g being
            // checked by default.
            SetaContaMesa();
            CarregaPizza("G");

        }

        /// <summary>
        /// IdContaMesa is static, so it is reset to 0 first. If no account is found it stays 0, and
        /// SalvarRegistro then creates a new account.
        /// </summary>
        void SetaContaMesa()
        {
            IdContaMesa = 0;
            try
            {
                ConexaoSql oConexaoSql = new ConexaoSql();
                using (SqlConnection conn = oConexaoSql.Open())
                {
                    ContaMesaDAO rmContaMesaDAO = new ContaMesaDAO(conn);

                    ContaMesa mContaMesa = new ContaMesa();

                    // Looks up the account by table name with the flag "N"; a null result leaves
                    // IdContaMesa at 0.
                    mContaMesa = rmContaMesaDAO.LocalizarRegistro(_NomeMesa, "N");


                    if (mContaMesa != null)
                    {
                        IdContaMesa = mContaMesa.conta_mesa_id;
                        Status_mesa = mContaMesa.status_mesa;
                        // SetorId is later passed to the printer lookup in AdicionaImpressora.
                        SetorId = mContaMesa.setor_id;
                    }

                    oConexaoSql.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including a failed connection, is only shown to the user; the form
                // stays open with IdContaMesa at 0.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Tamanho is "P", "M" or "G" when called from this file.
        /// </summary>
        private void CarregaPizza(string Tamanho)
        {
            try
            {

                // Holds the product id configured for this size. A non-numeric setting makes
                // Convert.ToInt32 throw, and the catch below shows the message.
                int Idetrado = 0;
                if (Tamanho == "P" && ConfiguracaoSistema.CardapioIdPizzaPequena != "")
                    Idetrado = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaPequena);
                if (Tamanho == "M" && ConfiguracaoSistema.CardapioIdPizzaMedia != "")
                    Idetrado = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaMedia);

                if (Tamanho == "G" && ConfiguracaoSistema.CardapioIdPizzaGrande != "")
                    Idetrado = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaGrande);


                // The column aliases cardapio_id, nome_cardapio and preco_venda are read by name
                // in SalvarRegistroContaMesaItem, so renaming them breaks the save. The replace
                // turns "PIZZA CALABRESA" into " CALABRESA", and the leading space is trimmed
                // later.
                string sql = @"SELECT p.produto_id as cardapio_id , replace(p.nome_produto, 'PIZZA', '') as nome_cardapio , pc.preco_venda " +
                             @"  FROM produto p (NOLOCK) " +
                             @" INNER JOIN produto_custo pc (nolock) " +
                             @" on (p.produto_id = pc.produto_id and pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ") " +
                             @"INNER JOIN grupo g (nolock) on (p.grupo_id = g.grupo_id) " +
                             @" WHERE p.tamanho = '" + Tamanho + "' and g.nome_grupo like 'PIZZA%'";

                // Leaves out the size product itself, which is the same id
                // SalvarRegistroContaMesaItem uses for the parent item, so it cannot be chosen as
                // a flavour.
                if (Idetrado != 0)
                    sql += " AND p.produto_id NOT IN(" + Idetrado.ToString() + ")";

                gridPizza.DataSource = UteisForms.getDataTable(sql);

                // The column settings must be applied after the new DataSource is bound.
                FormataComanda();


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Clears the shared al_colunas first, so entries left by FormataCardapioImpressora or an
        /// earlier call are not applied to gridPizza.
        /// </summary>
        private void FormataComanda()
        {
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The id column is kept but hidden; the list entries and the save still read its
            // value.
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "100";
            // "N2" shows the price with two decimals, for example 45.5 as 45.50.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            UteisForms.formataGradeTamanhoFonte(gridPizza, al_colunas, 16);

        }



        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control does. Enter
        /// moves focus forward and Shift+Enter moves it back.
        /// </summary>
        private void FrmMontarPizza_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            if (e.KeyCode == Keys.Escape)
                this.Close();

        }


        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ctl_p_Click(object sender, EventArgs e)
        {
            // Each size button reloads the grid with that size's flavours. ListaPizzas keeps
            // entries that were added under another size.
            CarregaPizza("P");
        }

        private void ctl_m_Click(object sender, EventArgs e)
        {
            CarregaPizza("M");
        }

        private void ctl_g_Click(object sender, EventArgs e)
        {
            CarregaPizza("G");
        }

        /// <summary>
        /// Returns true when no entry in ListaPizzas equals the given text, so a true result means
        /// the flavour may be added. An empty list gives true.
        /// </summary>
        bool ExistePizza(string Pizza)
        {
            bool bOk = true;
            foreach (string pizza in ListaPizzas.Items)
            {
                if (Pizza == pizza.ToString())
                {
                    bOk = false;
                    break;
                }
            }
            return bOk;

        }



        private void gridPizza_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Builds the entry as the id, " - " and the name, for example "12 -  CALABRESA". The
            // save later splits it at the first "-" to get the id back.
            if (ExistePizza((gridPizza.CurrentRow.Cells[0].Value.ToString() + " - " + gridPizza.CurrentRow.Cells[1].Value.ToString())))
                ListaPizzas.Items.Add(gridPizza.CurrentRow.Cells[0].Value.ToString() + " - " + gridPizza.CurrentRow.Cells[1].Value.ToString());
            else
                MessageBox.Show("Pizza. :  " + gridPizza.CurrentRow.Cells[0].Value.ToString() + " já adicionada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// Removes the selected entry, and only when the list has items.
        /// </summary>
        private void ListaPizzas_DoubleClick(object sender, EventArgs e)
        {
            if (ListaPizzas.Items.Count > 0)
                ListaPizzas.Items.RemoveAt(ListaPizzas.SelectedIndex);
        }




        private void btnFinalizar_Click(object sender, EventArgs e)
        {

            // Replaces the shared temp list before saving, so AdicionaCardapio fills it with this
            // save's items only.
            ConfigFrenteCaixa.ListaCardapioProdutoTemp = new List<CardapioItens>();

            // The form closes only when the save reports success; otherwise it stays open with the
            // list intact.
            if (SalvarRegistro())
            {
                this.Close();
            }



        }

        /// <summary>
        /// Every write below goes through conn_TRAN and tran. If any step throws, Commit is skipped
        /// and the catch reports the error and returns false.
        /// </summary>
        private bool SalvarRegistro()
        {
            bool e = true;

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaMesaDAO = new ContaMesaDAO(conn_TRAN);
                    rmContaMesaItensDAO = new ContaMesaItensDAO(conn_TRAN);
                    rmMesaDAO = new MesaDAO(conn_TRAN);
                    // The DAO fields and tran must be assigned before the helpers run, because
                    // AtualizaStatusMesa, CadastraMesa, AtualizaSubTotal and both insert methods
                    // use them.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    // With no open account, the account is inserted first, because
                    // SalvarRegistroContaMesa sets IdContaMesa and the items need that id.
                    if (IdContaMesa == 0)
                    {

                        e = SalvarRegistroContaMesa();
                        e = SalvarRegistroContaMesaItem();

                    }
                    else
                    {

                        e = SalvarRegistroContaMesaItem();
                    }


                    // An existing table gets status "A"; otherwise a table is created with status
                    // "A" and this form's origin as its type.
                    if (gerenciadorMesaBLL.LocalizarRegistroMesa(_NomeMesa) != null)
                        AtualizaStatusMesa("A", _NomeMesa);
                    else
                        CadastraMesa("A", _NomeMesa, origem);

                    // Runs after the item inserts and inside the same transaction, so the sum
                    // includes the rows just inserted.
                    AtualizaSubTotal(IdContaMesa.ToString());
                    tran.Commit();
                }

            }
            catch (System.Exception ex)
            {
                e = false;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return e;
        }



        /// <summary>
        /// Records one saved item in two places: the form's ListaCardapioProduto and the shared
        /// ConfigFrenteCaixa.ListaCardapioProdutoTemp. It then queues the item for the printers;
        /// errors are shown rather than thrown.
        /// </summary>
        private void AdicionaCardapio(int IdCardapio, string NomeCardapio, decimal _Quantidade, decimal _PrecoVendaCardapio, string _Acompanhamentos, string lugar, decimal ComissaoGarcon, decimal ComissaoGuia)
        {
            try
            {
                CardapioItens oCardapio = new CardapioItens();
                oCardapio.cardapio_id = IdCardapio;
                oCardapio.nome_cardapio = NomeCardapio;
                oCardapio.quantidade = _Quantidade;
                oCardapio.preco_venda = _PrecoVendaCardapio;
                oCardapio.observacao = _Acompanhamentos;
                oCardapio.comissao_garcon = ComissaoGarcon;
                oCardapio.comissao_guia = ComissaoGuia;
                oCardapio.lugar = lugar;
                oCardapio.vendedor_id = 0;

                ListaCardapioProduto.Add(oCardapio);

                ConfigFrenteCaixa.ListaCardapioProdutoTemp.Add(oCardapio);

                AdicionaImpressora(IdCardapio, NomeCardapio, _Quantidade, _Acompanhamentos, lugar);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }


        /// <summary>
        /// Uses its own connection, outside the save transaction. For each printer the product and
        /// SetorId map to, it queues one line carrying this item's name, quantity, note and place.
        /// </summary>
        private void AdicionaImpressora(int IdCardapio, string NomeCardapio, decimal _Quantidade, string _Acompanhamentos, string _lugar)
        {
            try
            {
                ConexaoSql oConexaoSql = new ConexaoSql();
                using (SqlConnection conn = oConexaoSql.Open())
                {

                    CardapioDAO oCardapioDAO = new CardapioDAO(conn);

                    List<POJOS.ImprimeComanda> mImprimesComandas = oCardapioDAO.AdicionaImpressora(IdCardapio, SetorId);

                    POJOS.ImprimeComanda oImprimeComanda = null;
                    foreach (POJOS.ImprimeComanda m in mImprimesComandas)
                    {
                        oImprimeComanda = new POJOS.ImprimeComanda();
                        oImprimeComanda.nome_impressora = m.nome_impressora;
                        oImprimeComanda.nome_cardapio = NomeCardapio;
                        oImprimeComanda.quantidade = _Quantidade;
                        oImprimeComanda.observacao = _Acompanhamentos;
                        oImprimeComanda.lugar = _lugar;
                        ListaImprimeComanda.Add(oImprimeComanda);
                    }
                    // Clearing DataSource first makes the grid bind again to the same list
                    // instance, so the newly added lines appear.
                    gridCardapioImpressora.DataSource = null;
                    gridCardapioImpressora.DataSource = ListaImprimeComanda;

                    FormataCardapioImpressora();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends to the shared al_colunas without clearing it first, and clears it at the end. A
        /// later FormataComanda call clears it anyway.
        /// </summary>
        void FormataCardapioImpressora()
        {

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Impressora";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cárdapio";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "lugar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridCardapioImpressora, al_colunas);
            al_colunas.Clear();

        }




        /// <summary>
        /// Returns the promotion price, or 0 when there is no promotion. The caller uses the result
        /// only when it is above 0; exceptions pass up.
        /// </summary>
        private decimal PrecoPromocional(int ProdutoId)
        {
            decimal retorno = 0;
            try
            {

                POJOS.Promocao promocao = UteisNFCe.produtoPromocao(ProdutoId);
                if (promocao != null)
                    retorno = promocao.Preco;

            }
            catch (Exception)
            {

                throw;
            }
            return retorno;
        }

        /// <summary>
        /// Sets the account subtotal to the sum of quantity × price for its "N" items only. The
        /// flavour children ("S") are left out, so a parent at 1 × 45.00 gives 45.00, even though
        /// its two children at 0.5 × 45.00 are also stored.
        /// </summary>
        void AtualizaSubTotal(string IConta)
        {
            try
            {
                UteisDB.ExecutaComandoSQl_Transacao(" Update conta_mesa set subtotal =   ISNULL((SELECT SUM(quantidade * preco_venda)  FROM conta_mesa_itens (NOLOCK)  " +
                                                    " WHERE conta_mesa_itens.conta_mesa_id = conta_mesa.conta_mesa_id and conta_mesa_itens.pizza_mista = 'N'), 0) " +
                                                    "  WHERE conta_mesa.conta_mesa_id = " + IConta, conn_TRAN, tran);

            }
            catch (Exception sqle)
            {

                throw sqle;
            }
        }



        /// <summary>
        /// Needs rmMesaDAO and tran from SalvarRegistro, so it is only valid during a save.
        /// </summary>
        private void AtualizaStatusMesa(string StatusMesa, string NomeMesa)
        {
            rmMesaDAO.AtualizarStatusMesa(StatusMesa, NomeMesa, tran);
        }

        /// <summary>
        /// Builds the new account from the constructor values and the current movement date, user
        /// and company, and inserts it inside tran. It then reads conta_mesa_id back from the
        /// inserted object into the static IdContaMesa.
        /// </summary>
        private bool SalvarRegistroContaMesa()
        {
            bool e = true;

            try
            {
                rmContaMesa = new ContaMesa();

                rmContaMesa.nome_mesa = _NomeMesa;
                rmContaMesa.data_movimento = ConfigFrenteCaixa.DataMovimento;
                rmContaMesa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                rmContaMesa.guia_id = 0;
                rmContaMesa.vendedor_id = _IdVendedor;
                rmContaMesa.turno_id = 0;
                rmContaMesa.pessoa_id = _pessoa_id;
                rmContaMesa.quantidade_pessoas = 1;
                rmContaMesa.taxa_entrega = _taxa_entrega;
                rmContaMesa.tipo_mesa = this.origem;
                rmContaMesa.taxa_entrega = _taxa_entrega;
                rmContaMesa.empresa_id = UteisEmpresa.IdEmpresa;
                rmContaMesaDAO.InserirRegistro(rmContaMesa, tran);

                IdContaMesa = rmContaMesa.conta_mesa_id;

            }
            catch (System.Exception ex)
            {
                e = false;
                throw ex;
            }
            return e;
        }



        /// <summary>
        /// Inserts one parent item for the chosen size and one child per flavour. The price is
        /// either the highest flavour price or the average, depending on the
        /// pizza_mista_cobrar_mais_cara setting.
        /// </summary>
        private bool SalvarRegistroContaMesaItem()
        {
            bool e = true;
            int IdProduto = 0;
            string Pizza = "";

            // The radio buttons share one group, so one size is checked. If that size's product id
            // is not configured, a message is shown and false is returned before anything is
            // inserted.
            if (ctl_p.Checked)
            {

                if (ConfiguracaoSistema.CardapioIdPizzaPequena == "")
                {
                    MessageBox.Show("Favor definir o Produto Pizza Pequena nos Parâmetros do Sistema", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                IdProduto = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaPequena);

                Pizza = "(PIZZA PEQUENA)\n";

            }

            if (ctl_m.Checked)
            {
                if (ConfiguracaoSistema.CardapioIdPizzaMedia == "")
                {
                    MessageBox.Show("Favor definir o Produto Pizza Média nos Parâmetros do Sistema", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                IdProduto = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaMedia);
                Pizza = "(PIZZA MEDIA)\n";
            }
            if (ctl_g.Checked)
            {
                if (ConfiguracaoSistema.CardapioIdPizzaGrande == "")
                {
                    MessageBox.Show("Favor definir o Produto Pizza Grande nos Parâmetros do Sistema", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                IdProduto = Convert.ToInt32(ConfiguracaoSistema.CardapioIdPizzaGrande);

                Pizza = "(PIZZA GRANDE)\n";
            }

            // An empty box keeps the previous _Quantidade, which starts at 1. The box is cleared
            // after reading, so a repeated save uses the last parsed value. Text that is not a
            // number throws here.
            if (edtQuantidade.Text != "")
            {
                _Quantidade = Convert.ToDecimal(edtQuantidade.Text);
                edtQuantidade.Clear();
            }


            int qtd_pizza = 0;
            string s = "";



            decimal preco_maior_pizza = 0;

            string Composicao_Pizza = "";

            decimal somatorio_preco = 0;

            // For each list entry, scans the grid rows for the matching id. A promotion price
            // replaces the list price when it is above 0. An entry whose id is not among the
            // grid's current rows adds nothing to the price, count or composition.
            foreach (string pizza in ListaPizzas.Items)
            {
                try
                {

                    foreach (DataGridViewRow dr in gridPizza.Rows)
                    {
                        var idpizza = dr.Cells["cardapio_id"].Value;
                        var preco_venda_pizza = dr.Cells["preco_venda"].Value;
                        var nome_cardapio = dr.Cells["nome_cardapio"].Value;
                        decimal PrecoPromocional_ = PrecoPromocional(Convert.ToInt32(idpizza.ToString()));
                        decimal _PrecoVendaCardapio = Convert.ToDecimal(preco_venda_pizza.ToString());
                        if (PrecoPromocional_ > 0)
                            _PrecoVendaCardapio = PrecoPromocional_;
                        // Takes the text before the first "-". "12 -  CALABRESA" gives "12 ",
                        // which is trimmed to "12" for the comparison.
                        s = pizza.ToString().Substring(0, pizza.ToString().IndexOf("-"));

                        if (idpizza.ToString().Trim() == s.Trim())
                        {
                            if (preco_maior_pizza < _PrecoVendaCardapio)
                                preco_maior_pizza = _PrecoVendaCardapio;
                            // Each flavour adds its trimmed name and " / \n". With CALABRESA and
                            // MUSSARELA this gives "CALABRESA / \nMUSSARELA / \n".
                            Composicao_Pizza = Composicao_Pizza + nome_cardapio.ToString().TrimStart() + " / \n";
                            somatorio_preco = somatorio_preco + _PrecoVendaCardapio;
                            qtd_pizza = qtd_pizza + 1;
                            break;
                        }
                    }
                }
                catch (Exception)
                {

                    throw;
                }

            }

            // Strips only the final " / \n" and appends the result to the size header, for example
            // "(PIZZA GRANDE)\nCALABRESA / \nMUSSARELA".
            Pizza = Pizza += Regex.Replace(Composicao_Pizza, " / \\n$", "");


            decimal ValorPizzaMista = 0;

            // With flavours at 40.00 and 50.00, "S" charges 50.00 and any other value charges
            // 90.00 / 2 = 45.00. With no matched flavour, qtd_pizza is 0 and the average throws
            // DivideByZeroException, which SalvarRegistro reports.
            if (ConfiguracaoSistema.pizza_mista_cobrar_mais_cara == "S")
                ValorPizzaMista = preco_maior_pizza;
            else
                ValorPizzaMista = (somatorio_preco / qtd_pizza);

            try
            {
                int IdContaMestaItemPai = 0;


                // The parent item carries the size product, the full quantity, the mixed price,
                // the notes and the composition text. Its pizza_mista "N" is what AtualizaSubTotal
                // counts.
                ContaMesaItens oITem = new ContaMesaItens();



                oITem.conta_mesa_id = IdContaMesa;
                oITem.quantidade = _Quantidade;
                oITem.preco_venda = ValorPizzaMista;
                oITem.observacoes = ctl_observacoes.Text;
                oITem.cardapio_id = IdProduto;
                oITem.vendedor_id = _IdVendedor;
                oITem.comissao_garcon = ComissaoGarcon;
                oITem.comissao_guia = 0;
                oITem.pizza_mista = "N";
                oITem.lugar = "";
                oITem.conta_mesa_itens_id_pai = 0;
                oITem.composicao_pizza = Pizza;

               

                rmContaMesaItensDAO.InserirRegistro(oITem, tran);
                AdicionaCardapio(oITem.cardapio_id, Pizza, oITem.quantidade, oITem.quantidade, oITem.observacoes, oITem.lugar, oITem.comissao_garcon, oITem.comissao_guia);



                // Read after the insert. The children store it as conta_mesa_itens_id_pai to link
                // back to this parent.
                IdContaMestaItemPai = oITem.conta_mesa_itens_id;

                string id_pizza = "";

                // One child per list entry, flagged "S" and excluded from the subtotal. Each child
                // gets the quantity divided by the flavour count, so a quantity of 1 with two
                // flavours gives 0.5 each.
                foreach (string pizza in ListaPizzas.Items)
                {

                    id_pizza = pizza.ToString().Substring(0, pizza.ToString().IndexOf("-"));
                    ContaMesaItens oItemPills = new ContaMesaItens();
                    oItemPills.conta_mesa_id = IdContaMesa;
                    oItemPills.quantidade = (_Quantidade / qtd_pizza);
                    oItemPills.preco_venda = ValorPizzaMista;
                    oItemPills.observacoes = "";
                    oItemPills.cardapio_id = Convert.ToInt32(id_pizza.Trim());
                    oItemPills.vendedor_id = _IdVendedor;
                    oItemPills.comissao_garcon = 0;
                    oItemPills.comissao_guia = 0;
                    oItemPills.pizza_mista = "S";
                    oItemPills.lugar = "";
                    oItemPills.conta_mesa_itens_id_pai = IdContaMestaItemPai;
                    oItemPills.composicao_pizza = "";
                    rmContaMesaItensDAO.InserirRegistro(oItemPills, tran);
                }

            }
            catch (System.Exception ex)
            {
                e = false;
                throw ex;
            }
            return e;
        }

        /// <summary>
        /// Parses and clears the quantity box the same way the save does.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {

            if (edtQuantidade.Text != "")
            {
                _Quantidade = Convert.ToDecimal(edtQuantidade.Text);
                edtQuantidade.Clear();
            }
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void splitContainer2_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }



        /// <summary>
        /// Looks up the seller as "tipo_vendedor" and copies the sale commission. When nothing is
        /// found, ComissaoGarcon stays 0; errors are only shown.
        /// </summary>
        void BuscaGarcom(string IdPessoa)
        {
            try
            {

                POJOS.Pessoa mPessoa = null;
                mPessoa = gerenciadorMesaBLL.BuscaPessoa(IdPessoa, "tipo_vendedor");
                if (mPessoa != null)
                {
                    ComissaoGarcon = mPessoa.VendaPessoa.comissao_venda;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }



        /// <summary>
        /// Inserts the table record inside tran through rmMesaDAO, so it is committed or discarded
        /// together with the items.
        /// </summary>
        private void CadastraMesa(string StatusMesa, string NomeMesa, string TipoMesa)
        {
            try
            {

                POJOS.Mesa mMesa = new POJOS.Mesa();

                mMesa.nome_mesa = NomeMesa;
                mMesa.status_mesa = StatusMesa;
                mMesa.mesa_criada = "S";
                mMesa.tipo = TipoMesa;
                mMesa.atendimento_balcao = "N";
                rmMesaDAO.InserirRegistro(mMesa, tran);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the numeric keypad as a modal dialog and copies its text into the quantity box
        /// only when the dialog returns OK.
        /// </summary>
        private void bntTeclado_Click(object sender, EventArgs e)
        {
            FrmTecladoNumerico frm = new FrmTecladoNumerico();
            var result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                edtQuantidade.Text = frm.edtDados.Text;
            }
        }



    }
}
