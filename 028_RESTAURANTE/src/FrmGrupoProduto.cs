/*
 * Lets a user add menu items to a table's open account, picking a product group and then a product
 * from buttons built from database rows. Loading first finds the table's open account and its
 * status, then lays out one button per group. Clicking a group fills its side dishes and product
 * buttons, and clicking a product appends an item to ListaCardapioProduto and one row per routed
 * printer to ListaImprimeComanda, using the current quantity and side-dish text. Both of those
 * values are reset after each product click. Confirma passes both lists to GerenciadorMesaBLL,
 * which saves the account and sets up printing.
 */
using BLL;
using DB;
using DAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace RESTAURANTE
{
    public partial class FrmGrupoProduto : Form
    {
        //PRINTDOCUMENT PARA IMPRESSAO/
        System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();
        //VARIAVE QUE MONITORA QUAL PAGINA SE ENCONTRA NA IMPRESSAO
        private int PaginaAtual = 0;
        /// <summary>
        /// Read only at the end of pdRelatorios_PrintPage: HasMorePages is set to false there only
        /// while this is 0.
        /// </summary>
        private int NovaImpressao = 0;

        //variaveis com objetos/
        private ContaMesa rmContaMesa;
        private Produto rmProduto;
        /// <summary>
        /// Single business-layer instance used for product prices, the table's account and sector,
        /// status changes, saving and print setup.
        /// </summary>
        private BLL.GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();
        /// <summary>
        /// Scratch holder reused by both Formata methods; each column spec is a new instance added
        /// to al_colunas.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Column specs handed to UteisForms.formataGrade1; each Formata method fills it and clears
        /// it afterwards, so the next call starts empty.
        /// </summary>
        private List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Items launched in this session, bound to gridContaMesaItens and handed to
        /// SalvarRegistro; a grid row index equals its list index because the grid is bound to this
        /// list directly.
        /// </summary>
        private List<CardapioItens> ListaCardapioProduto = new List<CardapioItens>();
        /// <summary>
        /// Entries drawn by pdRelatorios_PrintPage, each cast to ListaImpressaoComanda.
        /// </summary>
        private System.Collections.ArrayList ListaImpressao;
        private ListaImpressaoComanda rmListaImpressaoComanda;
        private CardapioItens rmAdicionaCardapioItens;

        /// <summary>
        /// One row per launched item per printer returned for it, bound to the hidden
        /// gridCardapioImpressora and passed to SetaDadosImpressao on save.
        /// </summary>
        private List<ImprimeComanda> ListaImprimeComanda = new List<ImprimeComanda>();
        
        //CRIAÇAO DINAMICA DE BOTOES/
        private Button btnGrupo;
        /// <summary>
        /// Holds only the most recently created product button; each loop pass replaces the
        /// reference after the previous button is already in the panel.
        /// </summary>
        private Button btnProduto;

        //VARIAVEIS DE CONTROLE/
        public static int IdCardapio;
        /// <summary>
        /// Static as well; SetaContaMesa sets it to the open account's id (0 if none), and
        /// SalvarRegistro overwrites it with the id the save returns.
        /// </summary>
        public static int IdContaMesa;

        //VARIAVEL QUE RECEBE O NOME DA MESAR QUE FOI SELECIONADO NO FORMULARIO FrmGerenciarMesa
        private string _NomeMesa = "";
        /// <summary>
        /// Sale price of the product being launched, set by SetaValorContaMesa just before
        /// AdicionaCardapio copies it into the new item.
        /// </summary>
        private decimal _PrecoVendaCardapio = 0;

        //VARIAVEL QUE RECEBE O VENDEDOR QUE FOI SELECIONADO NO FORMULARIO FrmGerenciarMesa
        private int _IdVendedor = 0;

        //VARIAVEL QUE RECEBE A QUANTIDADE
        private decimal _Quantidade = 1;

        //ACOMPANHAMENTOS
        private string _Acompanhamentos = "";

        /// <summary>
        /// Status of the table's open account as read by SetaContaMesa; "P" makes each product
        /// click ask for confirmation first.
        /// </summary>
        private string Status_mesa = "";
        
        /// <summary>
        /// The table name drives every account lookup, save and sector query below; both values are
        /// stored before the designer controls are built.
        /// </summary>
        public FrmGrupoProduto(string NomeMesa, int IdVendedor)
        {
            _NomeMesa = NomeMesa;
            _IdVendedor = IdVendedor;
            InitializeComponent();
        }

        /// <summary>
        /// Builds one button per group whose exiber_cardapio is 'S', in a grid of 175x92 buttons
        /// filling pnlGrupo left to right, then top to bottom.
        /// </summary>
        private void CarregaGrupo()
        {

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    GrupoDAO grupoDAO = new GrupoDAO(conn);

                    // next is the x of the next button and extrarow the y of the current row;
                    // contador_q counts buttons already placed in the row, starting at 1.
                    int next = 3;
                    int extrarow = 3;
                    int posicao_vezes = 0;
                    int contador_q = 1;
                    int i = 1;
                    // Buttons per row. With the designer width of 926, 926 / 175 = 5, so x runs 3,
                    // 184, 365, 546, 727 and the sixth group opens a second row at y = 101. If the
                    // width is under 175 this is 0, and every group, the first included, starts
                    // its own row.
                    posicao_vezes = pnlGrupo.Width / 175;

                    //consulta no banco de grupos
                    List<Grupo> Rodada = new List<Grupo>(grupoDAO.TodosRegistros(" WHERE exiber_cardapio = 'S' "));
                    //imprime na tela a consulta
                    foreach (Grupo i_tmp in Rodada)
                    {
                        // Same row: the button goes at the current (next, extrarow).
                        if (contador_q <= posicao_vezes)
                        {
                            //cria o botao
                            this.btnGrupo = new Button();
                            this.btnGrupo.Name = "Dia" + i;
                            this.btnGrupo.Text = i_tmp.nome_grupo;
                            this.btnGrupo.Size = new System.Drawing.Size(175, 92);
                            this.btnGrupo.Location = new System.Drawing.Point(next, extrarow);
                            // Button1_Grupo_Click reads this id back with
                            // Convert.ToInt32(Tag.ToString()).
                            this.btnGrupo.Tag = i_tmp.grupo_id;

                            if (i_tmp.foto != null)
                            {
                                // The photo bytes are written to a temp-based file name with the
                                // current file time appended, then loaded with Image.FromFile;
                                // FileMode.CreateNew throws if that name already exists, and the
                                // catch below then stops loading the remaining groups.
                                String dk = Path.GetTempFileName();
                                byte[] markers = i_tmp.foto;
                                String theTime = Convert.ToString(DateTime.Now.ToFileTime());
                                System.IO.FileStream fs = new System.IO.FileStream(dk + theTime, FileMode.CreateNew, FileAccess.Write);
                                fs.Write(markers, 0, markers.Length);
                                fs.Flush();
                                fs.Close();

                                btnGrupo.BackgroundImageLayout = ImageLayout.Stretch;
                                btnGrupo.BackgroundImage = Image.FromFile(dk + theTime);
                            }
                            else
                            {
                                // No photo: the button shows only its text.
                                btnGrupo.Image = null;
                            }
                            btnGrupo.ImageAlign = ContentAlignment.BottomCenter;
                            btnGrupo.TextAlign = ContentAlignment.MiddleCenter;
                        }
                        else
                        {
                            // Row is full: wrap to x = 3 and move down 98 (92 of button height
                            // plus a 6 gap); contador_q is reset here and then incremented to 2
                            // below, counting this button.
                            contador_q = 1;
                            next = 3;
                            extrarow += 98;
                            //cria o botao
                            this.btnGrupo = new Button();
                            this.btnGrupo.Name = "Dia" + i;
                            this.btnGrupo.Text = i_tmp.nome_grupo;
                            this.btnGrupo.Size = new System.Drawing.Size(175, 92);
                            this.btnGrupo.Location = new System.Drawing.Point(next, extrarow);
                            this.btnGrupo.Tag = i_tmp.grupo_id;
                            this.btnGrupo.ImageAlign = ContentAlignment.BottomCenter;
                            this.btnGrupo.TextAlign = ContentAlignment.MiddleCenter;
                            if (i_tmp.foto != null)
                            {
                                String dk = Path.GetTempFileName();
                                byte[] markers = i_tmp.foto;
                                String theTime = Convert.ToString(DateTime.Now.ToFileTime());
                                System.IO.FileStream fs = new System.IO.FileStream(dk + theTime, FileMode.CreateNew, FileAccess.Write);
                                fs.Write(markers, 0, markers.Length);
                                fs.Flush();
                                fs.Close();

                                btnGrupo.BackgroundImageLayout = ImageLayout.Stretch;
                                btnGrupo.BackgroundImage = Image.FromFile(dk + theTime);
                            }
                            else
                            {
                                btnGrupo.Image = null;
                            }

                        }
                        contador_q++;
                        // Handler and panel insertion happen for both branches, so each group
                        // button ends up clickable in pnlGrupo.
                        this.btnGrupo.Click += new System.EventHandler(Button1_Grupo_Click);
                        this.pnlGrupo.Controls.Add(this.btnGrupo);

                        //protegendo com o next para dar mais qtd de caracteres na label
                        next += 181;
                        // 181 = 175 button width plus a 6 gap; i only feeds the button name.
                        i++;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                // Any failure, from the connection to an image file, is shown as a plain message
                // box and the buttons already added stay in the panel.
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Refills the side-dish list with the names of every side dish whose grupo_id matches; the
        /// list is cleared first so dishes from the previously chosen group do not remain.
        /// </summary>
        private void CarregaAcompanhamento(int IdGrupo)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    AcompanhamentoDAO acompanhamentoDAO = new AcompanhamentoDAO(conn);
                    lbAcompanhamentos.Items.Clear();
                    //consulta no banco de grupos
                    List<Acompanhamento> Rodada = new List<Acompanhamento>(acompanhamentoDAO.TodosRegistros(" WHERE grupo_id = " + IdGrupo.ToString()));
                    //imprime na tela a consulta
                    foreach (Acompanhamento i_tmp in Rodada)
                    {
                        // Only the name is kept, so lbAcompanhamentos_Click later appends plain
                        // text, not an id.
                        lbAcompanhamentos.Items.Add(i_tmp.nome_acompanhamento);
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Reacts to a group button: clears old product buttons, loads that group's side dishes,
        /// then lays out its products with the same grid rules as CarregaGrupo.
        /// </summary>
        private void Button1_Grupo_Click(object sender, EventArgs e)
        {
            pnlProduto.Controls.Clear();
            // The Tag was set to grupo_id by CarregaGrupo.
            int IdGrupo = Convert.ToInt32(((Button)sender).Tag.ToString());

            try
            {
                // Called before the product query, so the side dishes change even if loading
                // products fails afterwards.
                CarregaAcompanhamento(IdGrupo);

                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);

                    int next = 3;
                    int extrarow = 3;
                    int posicao_vezes = 0;
                    int contador_q = 1;
                    int i = 1;
                    // Buttons go into pnlProduto, but the per-row count is taken from pnlGrupo's
                    // width; in the designer both panels are 926 wide, giving 5 per row.
                    posicao_vezes = pnlGrupo.Width / 175;

                    //consulta no banco de produtos
                    List<Produto> Rodada = new List<Produto>(System.Linq.Enumerable.Cast<Produto>(produtoDAO.TodosRegistros(" WHERE p.inativo = 'N' AND p.grupo_id = " + IdGrupo + 
                        " and PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString()+ 
                        " order by p.nome_produto ")));

                    //imprime na tela a consulta
                    foreach (Produto i_tmp in Rodada)
                    {
                        // Same row/wrap layout as in CarregaGrupo: (next, extrarow) for the
                        // current row, wrapping after posicao_vezes buttons.
                        if (contador_q <= posicao_vezes)
                        {
                            //cria o botao
                            this.btnProduto = new Button();
                            this.btnProduto.Name = "Dia" + i;
                            this.btnProduto.Text = i_tmp.nome_produto.ToString();
                            // Button1_Produto_Click turns this back into IdCardapio, and uses the
                            // button Text as the item name.
                            this.btnProduto.Tag = i_tmp.produto_id;
                            this.btnProduto.Size = new System.Drawing.Size(175, 92);
                            this.btnProduto.Location = new System.Drawing.Point(next, extrarow);
                            this.btnProduto.ImageAlign = ContentAlignment.BottomCenter;
                            this.btnProduto.TextAlign = ContentAlignment.MiddleCenter;

                            if (i_tmp.foto != null)
                            {
                                // Same temp-file route for the photo as the group buttons.
                                String dk = Path.GetTempFileName();
                                byte[] markers = i_tmp.foto;
                                String theTime = Convert.ToString(DateTime.Now.ToFileTime());
                                System.IO.FileStream fs = new System.IO.FileStream(dk + theTime, FileMode.CreateNew, FileAccess.Write);
                                fs.Write(markers, 0, markers.Length);
                                fs.Flush();
                                fs.Close();

                                btnProduto.BackgroundImageLayout = ImageLayout.Stretch;
                                btnProduto.BackgroundImage = Image.FromFile(dk + theTime);
                            }
                            else
                            {
                                btnProduto.Image = null;
                            }
                        }
                        else
                        {
                            // Wrap to a new row 98 below with x back at 3.
                            contador_q = 1;
                            next = 3;
                            extrarow += 98;
                            //cria o botao
                            this.btnProduto = new Button();
                            this.btnProduto.Name = "Dia" + i;
                            this.btnProduto.Text = i_tmp.nome_produto.ToString();
                            this.btnProduto.Tag = i_tmp.produto_id;
                            this.btnProduto.Size = new System.Drawing.Size(175, 92);
                            this.btnProduto.Location = new System.Drawing.Point(next, extrarow);
                            this.btnProduto.ImageAlign = ContentAlignment.BottomCenter;
                            this.btnProduto.TextAlign = ContentAlignment.MiddleCenter;
                            if (i_tmp.foto != null)
                            {
                                String dk = Path.GetTempFileName();
                                byte[] markers = i_tmp.foto;
                                String theTime = Convert.ToString(DateTime.Now.ToFileTime());
                                System.IO.FileStream fs = new System.IO.FileStream(dk + theTime, FileMode.CreateNew, FileAccess.Write);
                                fs.Write(markers, 0, markers.Length);
                                fs.Flush();
                                fs.Close();

                                btnProduto.BackgroundImageLayout = ImageLayout.Stretch;
                                btnProduto.BackgroundImage = Image.FromFile(dk + theTime);
                            }
                            else
                            {
                                btnProduto.Image = null;
                            }
                        }
                        contador_q++;
                        // Each product button, in either branch, is wired to Button1_Produto_Click
                        // before being added.
                        this.btnProduto.Click += new System.EventHandler(Button1_Produto_Click);
                        this.pnlProduto.Controls.Add(this.btnProduto);

                        //protegendo com o next para dar mais qtd de caracteres na label
                        next += 181;
                        i++;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                // On error only the message is shown; product buttons already placed remain.
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Launches the clicked product using the current quantity and side-dish text, then resets
        /// both so the next product starts at quantity 1 with no side dishes.
        /// </summary>
        private void Button1_Produto_Click(object sender, EventArgs e)
        {
            string NomeCardapio = ((Button)sender).Text.ToString();
            IdCardapio = Convert.ToInt32(((Button)sender).Tag.ToString());

            //Verifica se o pedido desta mesa foi impresso
            if (Status_mesa == "P")
            {
                // The account was already printed ("P"): the item is only added if the user
                // answers Yes.
                if (MessageBox.Show("A conta dessa mesa já foi impressa! Deseja lançar mais itens nesta mesa? ", "TallaLia!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Must run before the resets below, because AdicionaCardapio and
                    // AdicionaImpressora read _Quantidade and _Acompanhamentos.
                    AdicionaCardapio(IdCardapio, NomeCardapio);
                    _Quantidade = 1;
                    // Setting the text also raises edtQuantidade_TextChanged, which sets
                    // _Quantidade to 1 again.
                    edtQuantidade.Text = "1";


                    //Muda status da mesa para 'O' e atualiza form
                    MudaStatusMesa();
                    // After the status is set to 'O', the account is looked up again so
                    // Status_mesa is refreshed; once it no longer reads "P", later clicks skip the
                    // question.
                    SetaContaMesa();
                }
            }
            else
            {
                // Not printed yet: add directly with no prompt.
                AdicionaCardapio(IdCardapio, NomeCardapio);
                _Quantidade = 1;
                edtQuantidade.Text = "1";
            }
            // Side dishes are cleared on every path, including a No answer, while the quantity is
            // kept when the user answers No.
            _Acompanhamentos = "";
            ctl_acompanhamentos.Text = "";
        }

        /// <summary>
        /// Looks up the product through the BLL and stores its preco_venda in _PrecoVendaCardapio;
        /// when nothing is found the field keeps the value it already held (0 at first).
        /// </summary>
        private void SetaValorContaMesa(int IdCardapio)
        {
            try
            {
                Produto produto = gerenciadorMesaBLL.LocalizarRegistroProduto(IdCardapio.ToString());
                if (produto != null)
                    _PrecoVendaCardapio = produto.ProdutoCusto.preco_venda;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks CardapioDAO which printers this product goes to for the table's sector and appends
        /// one ImprimeComanda per printer. Example: a product routed to two printers, launched with
        /// quantity 2 and side dish ";Arroz", adds two rows, each with quantity 2 and observation
        /// ";Arroz".
        /// </summary>
        private void AdicionaImpressora(int IdCardapio, string NomeCardapio, int SetorId)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ImprimeComanda imprimeComanda = null;
                    CardapioDAO cardapioDAO = new CardapioDAO(conn);
                    //consulta no banco de cardapioDAO
                    List<ImprimeComanda> Rodada = cardapioDAO.AdicionaImpressora(IdCardapio, SetorId);
                    //imprime na tela a consulta
                    foreach (ImprimeComanda i_tmp in Rodada)
                    {
                        imprimeComanda = new ImprimeComanda();
                        imprimeComanda.nome_impressora = i_tmp.nome_impressora;
                        imprimeComanda.nome_cardapio = NomeCardapio;
                        // Quantity and observation come from the form fields at call time, which
                        // is why Button1_Produto_Click resets them only after this runs.
                        imprimeComanda.quantidade = _Quantidade;
                        imprimeComanda.observacao = _Acompanhamentos;
                        ListaImprimeComanda.Add(imprimeComanda);
                    }
                    // Setting DataSource to null before the list again makes the grid rebuild its
                    // rows, since a plain List does not tell the grid it changed; the column
                    // formatting is then applied again.
                    gridCardapioImpressora.DataSource = null;
                    gridCardapioImpressora.DataSource = ListaImprimeComanda;
                    FormataCardapioImpressora();
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Describes the four columns of the hidden printer grid (printer, item, quantity,
        /// observation) with widths 70, 200, 100 and 100, and applies them through formataGrade1.
        /// </summary>
        private void FormataCardapioImpressora()
        {
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Impressora";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cárdapio";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCardapioImpressora, this.al_colunas);
            // Cleared after use because al_colunas is shared with FormataContaMesaItens.
            this.al_colunas.Clear();

        }

        /// <summary>
        /// Builds one account item from the product id and name, the price looked up now, and the
        /// current quantity and side dishes, shows it in the item grid, then adds its printer rows
        /// for the table's sector.
        /// </summary>
        private void AdicionaCardapio(int IdCardapio, string NomeCardapio)
        {
            // Must come first so _PrecoVendaCardapio holds this product's price and not the
            // previous one's.
            SetaValorContaMesa(IdCardapio);
            this.rmAdicionaCardapioItens = new CardapioItens();
            this.rmAdicionaCardapioItens.cardapio_id = IdCardapio;
            this.rmAdicionaCardapioItens.nome_cardapio = NomeCardapio;
            this.rmAdicionaCardapioItens.quantidade = _Quantidade;
            this.rmAdicionaCardapioItens.preco_venda = _PrecoVendaCardapio;
            this.rmAdicionaCardapioItens.observacao = _Acompanhamentos;
            this.rmAdicionaCardapioItens.lugar = "";
            this.ListaCardapioProduto.Add(this.rmAdicionaCardapioItens);
            gridContaMesaItens.DataSource = null;
            gridContaMesaItens.DataSource = this.ListaCardapioProduto;
            FormataContaMesaItens();

            // The sector comes from the table name and decides which printers CardapioDAO returns.
            int SetorId = gerenciadorMesaBLL.RetornaSetorMesa(_NomeMesa); //Retorna setorID da mesa
            AdicionaImpressora(IdCardapio, NomeCardapio, SetorId);
        }

        /// <summary>
        /// Specifies twelve columns for the account item grid; eight carry the InvisivelColuna
        /// flag, leaving Descrição, Quant, Preço Venda and Observação without it.
        /// </summary>
        private void FormataContaMesaItens()
        {

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cod";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Venda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Com.Garcon";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ComGuia";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "PrVenda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "vendedor_id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "pizza_mista";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "lbl";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "lbl";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // The list is cleared right after formatting so the printer grid's specs do not pile
            // onto these.
            UteisForms.formataGrade1(gridContaMesaItens, this.al_colunas);
            this.al_colunas.Clear();
        }

        /// <summary>
        /// SetaContaMesa runs first so IdContaMesa and Status_mesa are known before any group or
        /// product button can be clicked.
        /// </summary>
        private void FrmGrupoProduto_Load(object sender, EventArgs e)
        {
            SetaContaMesa();
            CarregaGrupo();
        }
        /// <summary>
        /// The designer turns on KeyPreview, so the form sees these keys before the focused
        /// control.
        /// </summary>
        private void FrmGrupoProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves focus to the next control, Shift+Enter to the previous one, wrapping
                // around.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form without saving the items launched.
                Close();
            }
        }

        /// <summary>
        /// Sair: discards the form; items in ListaCardapioProduto are not saved.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Confirma: saves through SalvarRegistro and, when it returns true, clears the session
        /// fields and disposes the form.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                _NomeMesa = "";
                _PrecoVendaCardapio = 0;
                _Quantidade = 0;
                _Acompanhamentos = "";
                Status_mesa = "";
                Dispose();

            }
        }

        /// <summary>
        /// Loads the account by id into rmContaMesa, the object pdRelatorios_PrintPage reads for
        /// the table name, account number and date; errors are thrown again to the caller.
        /// </summary>
        private void DadosContaMesa(int IdContaMesa)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ContaMesaDAO contaMesaDAO = new ContaMesaDAO(conn);
                    this.rmContaMesa = contaMesaDAO.LocalizarRegistroContaMesaId(IdContaMesa);
                }
                conexaoSQL.Close();
            }
            catch (Exception x)
            {
                throw x;
            }
        }


        /// <summary>
        /// Finds the table's account with FINALIZADO 'N' and copies its id and status; with no such
        /// account IdContaMesa stays 0 and Status_mesa keeps its previous value.
        /// </summary>
        private void SetaContaMesa()
        {
            // Reset first so a failed or empty lookup leaves 0 and not an id from an earlier
            // table, since the field is static.
            IdContaMesa = 0;
            try
            {
                //Pega o ID conta_mesa com FINALIZADO = 'N' para ficar no padrão do salvar registro
                ContaMesa contaMesa = gerenciadorMesaBLL.LocalizarRegistroContaMesa(_NomeMesa, 0, "N");
                if (contaMesa != null)
                {
                    IdContaMesa = contaMesa.conta_mesa_id;
                    Status_mesa = contaMesa.status_mesa;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sets the status of the account for _NomeMesa to 'O' through the BLL;
        /// Button1_Produto_Click re-reads it afterwards with SetaContaMesa.
        /// </summary>
        private void MudaStatusMesa()
        {
            //Altera o status_mesa da mesa selecionada para 'O'
            gerenciadorMesaBLL.StatusMesaConta("O", _NomeMesa.ToString());
        }

        /// <summary>
        /// Saves the launched items to the account and, only if the save returns a positive id,
        /// hands the printer rows and their grid to SetaDadosImpressao.
        /// </summary>
        private bool SalvarRegistro()
        {
            bool retorno = true;
            try
            {
                // IdContaMesa goes in as the account to save into (0 when SetaContaMesa found
                // none) and is replaced by the id the BLL returns.
                IdContaMesa = gerenciadorMesaBLL.SalvarRegistro(IdContaMesa.ToString(), _NomeMesa, "0", "0", ListaCardapioProduto, "1", 0, "M", 0);
                if (IdContaMesa > 0)
                    gerenciadorMesaBLL.SetaDadosImpressao(IdContaMesa, ListaImprimeComanda, gridCardapioImpressora);

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retorno;
        }

        /// <summary>
        /// Clicking any cell asks whether to remove that item; nothing happens on an empty grid or
        /// a No answer.
        /// </summary>
        private void gridContaMesaItens_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((gridContaMesaItens.RowCount > 0) && (MessageBox.Show("Deseja Remover este cardápio? ", "TallaLia!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes))
            {
                RemoveCardapio();
            }
        }

        /// <summary>
        /// Removes the item at the grid's current row from ListaCardapioProduto and rebinds the
        /// grid; the printer rows in ListaImprimeComanda are left as they are.
        /// </summary>
        private void RemoveCardapio()
        {
            try
            {
                // Row index and list index match because the grid is bound straight to this list,
                // and button18 sorts the same list in place.
                ListaCardapioProduto.RemoveAt(gridContaMesaItens.CurrentRow.Index);
                gridContaMesaItens.DataSource = null;
                gridContaMesaItens.DataSource = ListaCardapioProduto;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends the selected side dish after a ';' to the running text and shows it. Example:
        /// clicking "Arroz" then "Salada" from empty gives ";Arroz;Salada", which becomes the
        /// item's observation.
        /// </summary>
        private void lbAcompanhamentos_Click(object sender, EventArgs e)
        {
            _Acompanhamentos = _Acompanhamentos + ";" + lbAcompanhamentos.Text;
            ctl_acompanhamentos.Text = _Acompanhamentos;
        }



        /// <summary>
        /// Hidden button: walks the item grid, groups runs of equal codes from column 0, and for a
        /// finished run shows one message box per item with counter 1, 2, and so on.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            int AnteriorItem = 0;
            int ProximoItem = 0;
            int AuxAnterior = 0;
            bool MontaIten = false;
            System.Collections.ArrayList ListaIten = new System.Collections.ArrayList();

            for (int i = 0; i < gridContaMesaItens.Rows.Count; i++)
            {
                if (gridContaMesaItens.RowCount > 0)
                {
                    // Column 0 holds the item code; int.Parse throws if that cell is empty or not
                    // a whole number.
                    ProximoItem = int.Parse(gridContaMesaItens.Rows[i].Cells[0].Value.ToString());
                    AnteriorItem = (i - 1);
                    if (AnteriorItem > -1)
                    {
                        AuxAnterior = int.Parse(gridContaMesaItens.Rows[AnteriorItem].Cells[0].Value.ToString());
                        // A code change closes the previous run: its items are counted out, and a
                        // new run starts with this code.
                        if (ProximoItem != AuxAnterior)
                        {
                            int Contador = 1;
                            foreach (object o in ListaIten)
                            {
                                MessageBox.Show(Contador.ToString());
                                Contador++;
                            }
                            ListaIten = new ArrayList();
                            ListaIten.Add(ProximoItem);
                            MontaIten = true;
                        }
                        else
                        {
                            ListaIten.Add(ProximoItem);
                            MontaIten = false;
                        }
                    }
                    else
                    {
                        // First row only: starts the first run.
                        ListaIten.Add(ProximoItem);
                    }
                }
            }
            // After the loop, the last run is counted out only if the last comparison found equal
            // codes. Trace with codes 5, 5, 7: row 2 shows "1" and "2" for the fives and starts
            // [7]; MontaIten is then true, so the 7 is not shown. With a single row, MontaIten
            // stays false and "1" is shown.
            if (MontaIten == false)
            {
                int Contador = 1;
                foreach (object o in ListaIten)
                {
                    MessageBox.Show(Contador.ToString());
                    Contador++;
                }
            }

        }

        /// <summary>
        /// Hidden button: sorts the launched items by name, with null names first, and rebinds the
        /// grid.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            List<CardapioItens> aux_lista = new List<CardapioItens>();
            // aux_lista now refers to the same list object, so the sort reorders
            // ListaCardapioProduto itself, keeping grid row and list index aligned for
            // RemoveCardapio.
            aux_lista = this.ListaCardapioProduto;
            aux_lista.Sort((x, y) =>
            {
                if (x.nome_cardapio == null && y.nome_cardapio == null)
                {
                    return 0;
                }
                if (x.nome_cardapio == null)
                {
                    return -1;
                }
                if (y.nome_cardapio == null)
                {
                    return 1;
                }

                // String.CompareTo compares using the current culture.
                return x.nome_cardapio.CompareTo(y.nome_cardapio);

            }
            );


            gridContaMesaItens.DataSource = null;
            gridContaMesaItens.DataSource = aux_lista;
        }

        /// <summary>
        /// Prints on the printer named by Caminho; Print raises PrintPage once per page until a
        /// page handler sets HasMorePages to false, and the document is disposed afterwards.
        /// </summary>
        private void ImprimeComanda(string Caminho)
        {
            try
            {
                this.oPrintDocument.PrinterSettings.PrinterName = Caminho;
                this.oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                this.oPrintDocument.Print();
                this.oPrintDocument.Dispose();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Draws one page of the kitchen ticket: on page one a header with company data, table,
        /// account and date, then every entry of ListaImpressao; each drawn line moves YPosition
        /// down 15 and adds 1 to Count.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float LinesPerPage = 0;
            float YPosition = 0;
            int Count = 0;
            float LeftMargin = 5;
            float RightMargin = 0;
            System.Drawing.Pen BlackPen = new Pen(Color.Black, 1);
            Font parametros = null;
            Font SubTitulo = null;
            Font titulo_comanda = null;

            parametros = new Font("Consolas", 9, FontStyle.Bold);
            SubTitulo = new Font("Consolas", 13, FontStyle.Bold);
            titulo_comanda = new Font("Consolas", 12, FontStyle.Bold);

            StringFormat rightalign = new StringFormat();
            rightalign.Alignment = StringAlignment.Far;
            rightalign.LineAlignment = StringAlignment.Far;

            StringFormat centeralign = new StringFormat();
            centeralign.Alignment = StringAlignment.Center;
            centeralign.LineAlignment = StringAlignment.Center;

            Font fonteBody = new Font("Consolas", 8);
            Font fonteBodyNegrito = new Font("Consolas", 9);


            Count = 0;

            //Retorna a página atual
            PaginaAtual = PaginaAtual + 1;
            // First page header: 11 lines, so the first item starts at y = 15 + 11 * 15 = 180.
            if (PaginaAtual == 1)
            {
                YPosition = 15;
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, titulo_comanda, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(UteisEmpresa.Bairro, fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(UteisEmpresa.Cidade, fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                // Phone is drawn on the same line as the city, 100 units to the right, so only one
                // increment follows.
                e.Graphics.DrawString(UteisEmpresa.Telefone, fonteBodyNegrito, Brushes.Black, LeftMargin + 100, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(new string('-', 47), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString("MESA......: " + rmContaMesa.nome_mesa, parametros, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                // Account id padded to 7 digits with zeros, e.g. 42 prints as 0000042.
                e.Graphics.DrawString("CONTA....... : " + rmContaMesa.conta_mesa_id.ToString().PadLeft(7, '0'), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString("Data..... : " + rmContaMesa.data_movimento.ToString(), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(new string('-', 47), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString("***** COMANDA ***** ", parametros, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(new string('-', 47), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;

            }
            else
            {
                // Pages after the first skip the header; Count starts at 1 and the items begin 30
                // below the top.
                Count++;
            }
            //Define o numero de linas por pagina
            LinesPerPage = System.Convert.ToInt32(e.MarginBounds.Height / fonteBodyNegrito.GetHeight(e.Graphics));
            if (PaginaAtual > 1)
            {
                YPosition += 30;
            }
            int contImpressao = 0;
            foreach (ListaImpressaoComanda itemlancamento in ListaImpressao)
            {
                string nome_cardapio = itemlancamento.nome_cardapio;
                decimal quantidade = itemlancamento.quantidade;
                string observacao = itemlancamento.observacao;

                e.Graphics.DrawString(nome_cardapio, parametros, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;

                // Two decimals with group separators, e.g. 2 prints as 2.00 or 2,00 depending on
                // the current culture.
                e.Graphics.DrawString("Quantidade :" + quantidade.ToString("###,##0.00"), parametros, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;
                // An item takes 4 counted lines, or 6 when it has an observation (heading and text
                // added).
                if (observacao != "")
                {
                    e.Graphics.DrawString("--------- OBSERVACOES --------- :", fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                    YPosition = YPosition + 15;
                    Count++;
                    e.Graphics.DrawString(observacao, fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                    YPosition = YPosition + 15;
                    Count++;
                    e.Graphics.DrawString(new string('-', 47), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                }
                YPosition = YPosition + 15;
                Count++;
                e.Graphics.DrawString(new string('-', 47), fonteBodyNegrito, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                YPosition = YPosition + 15;
                Count++;


                contImpressao++;
            }

            //Detecta se é uma nova pagina
            if (Count + 2 > LinesPerPage)
            {
                e.HasMorePages = true;
                return;
            }
            else
            {
                if (NovaImpressao == 0)
                {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Limpar: puts quantity back to 1 and drops the side dishes chosen so far, without
        /// touching items already launched.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            edtQuantidade.Text = "1";
            _Quantidade = 1;
            _Acompanhamentos = "";
            ctl_acompanhamentos.Text = "";
        }

        /// <summary>
        /// Has no body; side dishes are collected in the Click handler instead.
        /// </summary>
        private void lbAcompanhamentos_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the numeric keypad modally; on OK its text is copied into edtQuantidade, which
        /// then runs edtQuantidade_TextChanged, and on cancel the quantity is untouched.
        /// </summary>
        private void FrmTeclado_Click(object sender, EventArgs e)
        {
            FrmTecladoNumerico frmTecladoNumerico = new FrmTecladoNumerico();

            if (frmTecladoNumerico.ShowDialog() == DialogResult.OK)
            {
                edtQuantidade.Text = frmTecladoNumerico.edtDados.Text;
            }
        }

        /// <summary>
        /// Only text that UteisForms.IsNumeric accepts updates _Quantidade; anything else, such as
        /// an empty box while typing, leaves the last accepted value in place.
        /// </summary>
        private void edtQuantidade_TextChanged(object sender, EventArgs e)
        {
            // Convert.ToDecimal uses the current culture, so the decimal separator follows the
            // machine's settings.
            if (UteisForms.IsNumeric(edtQuantidade.Text))
                _Quantidade = Convert.ToDecimal(edtQuantidade.Text);
        }

        private void gbGrupo_Enter(object sender, EventArgs e)
        {

        }
    }
}
