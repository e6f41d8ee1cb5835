/*
 * Records the items of a table's order. The user enters the table, and optionally the number of
 * people, the seat, the waiter and the guide, then adds products one by one. Each added product
 * goes into ListaCardapioProduto, shown in the item grid. It also adds one line per printer to
 * ListaImprimeComanda, shown in a hidden grid. Text changes in the id boxes start BLL lookups that
 * fill in names, commission rates, the table account, and the product's price and side dishes. The
 * hidden product id box is filled by the search dialog, by EAN lookup or by scale-label parsing,
 * and its TextChanged is what loads the product. Saving sends both lists to GerenciadorMesaBLL; on
 * a positive result the form resets for the next table.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using UTEIS;
using MaskedNumber;
using DB;
using FORMSPADRAO;
using System.Collections;
using BLL;
using Microsoft.VisualBasic;
using System.Drawing;
using System.Globalization;

namespace RESTAURANTE
{
    public partial class FrmLancamentoComanda : Form
    {
        /// <summary>
        /// The table name and waiter code are written into text boxes after InitializeComponent has
        /// wired the handlers, so their lookups run at once. The waiter is set before the table, so
        /// if the table already has an open account, the vendedor_id stored on that account
        /// replaces codGarcon.
        /// </summary>
        public FrmLancamentoComanda(string mesa, string codGarcon)
        {
            //============= codGarcon so esta sendo usado em caso de ser inicializado do gerenciar mesas=============
            InitializeComponent();
            // Focus colouring and select-on-enter are attached to every nested control before any
            // field is filled.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
            ctl_vendedor_id.Text = codGarcon;
            ctl_nome_mesa.Text = mesa;

            // With this flag set to "S", the quantity box cannot be edited. The quantity then
            // comes only from code: the default 1, a "3*" prefix, a scale label or a scale
            // reading. Enter in the description box adds the item directly.
            if (ConfiguracaoSistema.bloquear_campo_quantidade == "S")
            {
                ctl_quantidade.Enabled = false;
            }

            ListaCardapioProduto = new List<CardapioItens>();
            //============= se nao for pra qtd de pessoas na mesa esconde campo=============
            if (ConfiguracaoSistema.quantidade_pessoas != "S")
            {
                // The people-count label and box are hidden unless quantidade_pessoas is "S".
                lblQuantidadePessoas.Visible = false;
                ctl_quantidade_pessoa.Visible = false;
            }

            //============= se nao for pra mostrar campos lugar esconde =============
            if (ConfiguracaoSistema.quantidade_pessoas != "S")
            {
                // The seat label and box are tested against the same quantidade_pessoas flag, so
                // both pairs show or hide together.
                lblLugar.Visible = false;
                ctl_lugar.Visible = false;
            }

            //============= se nao for pra mostrar campos guia esconde =============
            if (ConfiguracaoSistema.Guia != "S")
            {
                // Guide fields are shown only when ConfiguracaoSistema.Guia is "S".
                lblNomeGuia.Visible = false;
                ctl_guia_id.Visible = false;
                ctl_nome_guia.Visible = false;
            }

            //============= se nao for pra mostrar campos garcom esconde =============
            if (ConfiguracaoSistema.Garcon != "S")
            {
                // Waiter fields are shown only when ConfiguracaoSistema.Garcon is "S".
                lblNomeGarcon.Visible = false;
                ctl_vendedor_id.Visible = false;
                ctl_nome_vendedor.Visible = false;
            }
        }

        /// <summary>
        /// Print lines for the current order, one per printer row returned for each added item.
        /// Bound to the hidden gridCardapioImpressora and replaced by a new empty list after each
        /// successful save.
        /// </summary>
        private List<ImprimeComanda> ListaImprimeComanda = new List<ImprimeComanda>();

        /// <summary>
        /// Items of the current order, bound directly to gridContaMesaItens. Every change rebinds
        /// the grid, so grid row index and list index stay equal; RemoveCardapio depends on this.
        /// </summary>
        private List<CardapioItens> ListaCardapioProduto = new List<CardapioItens>();

        #region "Declarações Variaveis"

        //============= valor da comissao do garcon ===========================
        private decimal ComissaoGarcon = 0;

        //============= valor da comissao do guia ===========================
        private decimal ComissaoGuia = 0;

        //============= instanciando BLL =======================================
        GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();
        NfSaidaBll bll = new NfSaidaBll();
        ProdutoBll produtoBll = new ProdutoBll();

        PermissaoNFEC rmPemissao = new PermissaoNFEC();

        //============= lista de formatação de colunas de grids
        List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Column layout list shared by the three search dialogs; each search method adds its own
        /// columns to it before opening FrmPesquisaPadrao.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();

        /// <summary>
        /// Account id of the open table found by LocalizarRegistroContaMesa, or 0 when none. It is
        /// reset to 0 after each added item and after each save.
        /// </summary>
        private int IdContaMesa = 0;

        /// <summary>
        /// Scale device. It is created in Load only when ativar_balanca_F2 is "S" and stays null
        /// otherwise; LepesoF2 returns early in that case.
        /// </summary>
        ACBrLib.BAL.ACBrBAL bal;

        #endregion "Declarações Variaveis"

        //============= monta o collumns da datagrid =======================================
        UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;

        //============= monta o collumns da datagrid =======================================
        UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa = null;

        /// <summary>
        /// Walks the control tree depth first. TextBox, RichTextBox, ComboBox and MaskedTextBox
        /// controls get a light yellow background on Enter and a white one on Leave. The recursive
        /// call reaches controls placed inside containers such as the side-dish group box.
        /// </summary>
        public void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control f in controls)
            {
                if (f is TextBox || f is RichTextBox || f is ComboBox || f is MaskedTextBox)
                {
                    // Register for appropriate events
                    f.Enter += new EventHandler(controlFocus_Enter);
                    f.Leave += new EventHandler(controlFocus_Leave);
                }
                RegisterFocusEvents(f.Controls);   // Recursive call
            }
        }

        /// <summary>
        /// Attaches Select to the Enter event of every TextBox, at any depth, so entering a box
        /// selects its whole text and typing replaces the old value.
        /// </summary>
        public void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control f in controls)
            {
                if (f is TextBox)
                {
                    f.Enter += new EventHandler(this.Select);
                }
                selecionaTexto(f.Controls);   // Recursive call
            }
        }

        private void ctl_guia_id_Leave(object sender, EventArgs e)
        {
        }

        //=====garcons========================            
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            // The lookup runs on every keystroke. An id with no match leaves the name box empty,
            // and ctl_vendedor_id_Leave rejects that case.
            if (ctl_vendedor_id.Text != "")
            {
                BuscaPessoa(ctl_vendedor_id.Text, "tipo_vendedor", "change");
            }
        }

        //===== guia ========================            
        private void ctl_nome_guia_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the guide search; Enter opens it only when a guide id is already
            // present.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaGuia();
            }

            if (e.KeyCode == Keys.Return)
            {
                if (ctl_guia_id.Text != "")
                {
                    carregaPesquisaGuia();
                }
            }
        }

        /// <summary>
        /// Because the form has KeyPreview set, FrmLancamentoComanda_KeyDown also sees these keys
        /// and handles Enter by moving focus. This handler adds the key actions specific to the
        /// description box.
        /// </summary>
        private void ctl_descricao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                LepesoF2();
            }

            if (e.KeyCode == Keys.F3)
            {
                carregaPesquisaProduto();
            }

            if (e.KeyCode == Keys.Return)
            {
                // With no product selected yet, Enter opens the product search using the typed
                // text as the starting filter.
                if (ctl_produto_id.Text == "")
                {
                    carregaPesquisaProduto();
                    return;
                }

                // When the quantity box is locked, the user cannot reach it to press Enter there,
                // so the item is added from here.
                if (ConfiguracaoSistema.bloquear_campo_quantidade == "S")
                {
                    Processar();
                }
            }
        }

        /// <summary>
        /// Opens the product search. The Hashtable h pairs each grid caption with a column
        /// expression, and five column definitions describe the grid. The chosen code comes back
        /// through ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable h = new Hashtable();
            h.Add("Código", "p.produto_id");
            h.Add("Ean", "p.ean_principal");
            h.Add("Descrição", "p.nome_produto");
            h.Add("Unidade", "U.nome_unidade_medida");

            // coloca as colunas na list
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Base query of the search. It returns at most TotalMaximoRegistroPesquisa rows:
            // active products whose group has exiber_cardapio = 'S', with the price taken from
            // produto_custo for the current company.
            string joinAdicional = "SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id "
                                              + ", p.ean_principal"
                                              + ", p.nome_produto "
                                              + ", U.nome_unidade_medida "
                                              + ", PC.preco_venda "
                                              + "   FROM produto P (NOLOCK) "
                                              + " INNER JOIN grupo G (NOLOCK) ON (G.grupo_id = P.grupo_id) "
                                              + " INNER JOIN produto_custo PC (NOLOCK) ON (p.produto_id = PC.produto_id) "
                                              + " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) "
                                              + " WHERE p.inativo = 'N' AND G.exiber_cardapio = 'S' AND pc.empresa_id = " + UteisEmpresa.IdEmpresa;

            // The text typed in the description box becomes the dialog's initial search text.
            FrmPesquisaPadrao frm = new FrmPesquisaPadrao("FrmGerenciadorMesa", "detalhe", h, ctl_descricao.Text,
            "Código", "produto", al_colunasPesquisa, joinAdicional, "Descrição", "P.nome_produto", 0, "R", "", true);

            frm.ShowDialog();

            // The value left in CodigoSelecionado is written to the hidden id box. A non-empty
            // value that differs from the current one fires ctl_produto_id_TextChanged, which
            // loads the product.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_descricao.Focus();
        }

        /// <summary>
        /// F2 in the guide id box opens the guide search.
        /// </summary>
        private void ctl_guia_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaGuia();
            }
        }

        /// <summary>
        /// Fills the name and commission for a waiter ("tipo_vendedor") or a guide ("tipo_guia").
        /// The matching name box is cleared first, so a failed lookup leaves it empty. When no
        /// person is found, the previous commission value stays in the field. Any other TipoPessoa
        /// only clears the waiter name.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string TipoPessoa, string Metodo)
        {
            if (TipoPessoa == "tipo_guia")
            {
                ctl_nome_guia.Text = "";
            }
            else
            {
                ctl_nome_vendedor.Text = "";
            }
            try
            {
                Pessoa rmPessoa = null;
                rmPessoa = gerenciadorMesaBLL.BuscaPessoa(IdPessoa, TipoPessoa);

                if (rmPessoa != null)
                {
                    if (TipoPessoa == "tipo_vendedor")
                    {
                        ctl_nome_vendedor.Text = rmPessoa.nome_pessoa;
                        // The commission is kept in a field and copied into each item as it is
                        // added. Changing the waiter later does not alter items already in the
                        // list.
                        ComissaoGarcon = rmPessoa.VendaPessoa.comissao_venda;
                    }
                    if (TipoPessoa == "tipo_guia")
                    {
                        ctl_nome_guia.Text = rmPessoa.nome_pessoa;
                        // The guide commission is stored the same way, in ComissaoGuia, for items
                        // added afterwards.
                        ComissaoGuia = rmPessoa.VendaPessoa.comissao_venda;
                    }
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are shown to the user and do not stop the form.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //== Garçom
        //============= traz quando sair da caixa de texto =======================================
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            // Repeats the lookup when leaving the box. If an id was typed but no name came back,
            // for example an unknown code "99", it shows "not found", clears the id and keeps
            // focus there. Clearing fires TextChanged with "", which does nothing.
            if (ctl_vendedor_id.Text != "")
            {
                BuscaPessoa(ctl_vendedor_id.Text, "tipo_vendedor", "leave");
            }

            if (ctl_vendedor_id.Text != "" && ctl_nome_vendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            //AArea de texto só aceita números
            if (!(char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)',') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        //== Pesquisa Garçom F2
        private void ctl_nome_vendedor_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 clears the selected product id and opens the waiter search. Enter opens the
            // search only when no waiter id has been typed.
            if (e.KeyCode == Keys.F2)
            {
                ctl_produto_id.Text = "";
                carregaPesquisaVendedor();
            }

            if (e.KeyCode == Keys.Return)
            {
                if (ctl_vendedor_id.Text == "")
                {
                    carregaPesquisaVendedor();
                }
            }
        }

        /// <summary>
        /// Lists people with tipo_vendedor = 'S'. The inner join with pessoa_documento means only
        /// people having a document row appear. The chosen id is written to ctl_vendedor_id, whose
        /// TextChanged loads the name and commission.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            Hashtable h = new Hashtable();
            h.Add("Código", "P.pessoa_id");
            h.Add("Nome", "P.nome_pessoa");

            // coloca as colunas na list
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Base query for the waiter search, joining pessoa with pessoa_documento.
            string joinAdicional = "SELECT P.pessoa_id "
                                              + " , P.nome_pessoa"
                                              + " FROM pessoa P (NOLOCK)  "
                                              + " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)"
                                              + " WHERE tipo_vendedor = 'S'  ";

            // The current waiter name text is the initial search text.
            FrmPesquisaPadrao frm = new FrmPesquisaPadrao("FrmGerenciadorMesa", "detalhe", h, ctl_nome_vendedor.Text,
            "Código", "pessoa", al_colunasPesquisa, joinAdicional, "Nome", "P.nome_pessoa", 0, "R", "", true);

            frm.ShowDialog();

            ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_nome_vendedor.Focus();
        }

        /// <summary>
        /// Lists rows of the guia table. The chosen code goes to ctl_guia_id, whose TextChanged
        /// looks it up through BuscaPessoa with "tipo_guia".
        /// </summary>
        private void carregaPesquisaGuia()
        {
            Hashtable h = new Hashtable();
            h.Add("Código", "P.pessoa_id");
            h.Add("Nome", "P.nome_pessoa");

            // coloca as colunas na list
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string joinAdicional = "SELECT guia_id "
                                              + " ,nome"
                                              + " FROM GUIA  (NOLOCK) ";

            FrmPesquisaPadrao frm = new FrmPesquisaPadrao("FrmGerenciadorMesa", "detalhe", h, ctl_nome_guia.Text,
            "Código", "guia", al_colunasPesquisa, joinAdicional, "Nome", "nome", 0, "R", "", true);

            frm.ShowDialog();

            ctl_guia_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_nome_guia.Focus();
        }

        //=====Localizar Produto========================            
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // The hidden product id box is the single trigger for loading a product. The search
            // dialog, PesquisaEan and the scale-label parsing all write here, and an empty value
            // loads nothing.
            if (ctl_produto_id.Text != "")
            {
                LocalizarRegistroProduto();
            }
        }

        /// <summary>
        /// Loads the product whose id is in the hidden box. The price box is disabled first and
        /// enabled again only when permitir_alteracao_pv_pdv is "S". When the product is not found,
        /// the description and price keep their previous values.
        /// </summary>
        private void LocalizarRegistroProduto()
        {
            try
            {
                Produto rmProduto;

                rmProduto = gerenciadorMesaBLL.LocalizarRegistroProduto(ctl_produto_id.Text);

                ctl_preco_venda.Enabled = false;

                if (rmProduto != null)
                {
                    ctl_descricao.Text = rmProduto.nome_produto;
                    ctl_preco_venda.Text = rmProduto.ProdutoCusto.preco_venda.ToString();
                    // A positive promotional price replaces the regular one. For example, a
                    // regular price of 12.50 with a promotion of 9.90 shows 9.90; a promotion
                    // result of 0 leaves 12.50.
                    var valPromocao = PrecoPromocional(rmProduto);
                    if (valPromocao > 0)
                    {
                        ctl_preco_venda.Text = valPromocao.ToString();
                    }
                    if (rmProduto.permitir_alteracao_pv_pdv == "S")
                    {
                        ctl_preco_venda.Enabled = true;
                    }

                    // Side dishes are loaded for the product's group before any automatic weighing
                    // starts.
                    CarregaAcompanhamento(rmProduto.grupo_id);
                    PesoAutomatico(rmProduto);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Weighs without F2 only when all of these hold: the product is a scale product,
        /// BalancaModelo is not "0", ativar_balanca_F2 is "N", the unit is KG in any letter case,
        /// and ModeloBalancaValido is true. The &amp;&amp; operators stop at the first false value,
        /// so the device is touched only after the other checks pass.
        /// </summary>
        private void PesoAutomatico(Produto rmProduto)
        {
            if (rmProduto.produto_balanca == "S" && ConfigFrenteCaixa.BalancaModelo != "0" && ConfigFrenteCaixa.ativar_balanca_F2 == "N" && rmProduto.UnidadeMedida.ToUpper() == "KG" && ModeloBalancaValido)
            {
                LepesoF2();
            }
        }

        /// <summary>
        /// Each read of this property opens the scale and reads the configured Modelo from the BAL
        /// session. It then closes the scale and returns true when the model value is not 0.
        /// </summary>
        private bool ModeloBalancaValido
        {
            get
            {
                this.Ativar();
                // The enum value is cast to int; 0 is taken to mean that no model is configured.
                var val = (int)bal.ConfigLerValor<ACBrLib.Core.BAL.ACBrBALModelo>(ACBrLib.Core.ACBrSessao.BAL, "Modelo");
                this.Desativar();
                return (val != 0);
            }
        }

        /// <summary>
        /// The list box is cleared before the lookup. A group with no side dishes, or a null
        /// result, therefore shows an empty list and never the previous product's items.
        /// </summary>
        private void CarregaAcompanhamento(int IdGrupo)
        {
            try
            {
                lbAcompanhamentos.Items.Clear();
                List<Acompanhamento> rmAcompanhamento = gerenciadorMesaBLL.CarregaAcompanhamento(IdGrupo);
                if (rmAcompanhamento != null)
                {
                    foreach (Acompanhamento item in rmAcompanhamento)
                    {
                        lbAcompanhamentos.Items.Add(item.nome_acompanhamento);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //== limpa cabeçalho
        private void LimpaCabecalho()
        {
            // Emptying the table name fires ctl_nome_mesa_TextChanged, and the lookup returns at
            // its empty check. The people count goes back to "1".
            ctl_nome_mesa.Text = "";
            ctl_conta_mesa_id.Text = "";
            ctl_quantidade_pessoa.Text = "1";
        }

        //=====limpa campos ========================      
        private void LimparDados()
        {
            // Clears both the item fields and the header fields (waiter, guide, table). Processar
            // saves the header values before calling this and writes them back afterwards. The
            // quantity is reset to "1" so the next ValidaContaMesaItens passes its quantity check.
            ctl_vendedor_id.Clear();
            ctl_nome_vendedor.Clear();
            ctl_guia_id.Clear();
            ctl_nome_guia.Clear();
            ctl_nome_mesa.Clear();
            ctl_produto_id.Clear();
            ctl_descricao.Clear();
            ctl_preco_venda.Text = "0";
            ctl_quantidade.Text = "1";
            ctl_observacao.Clear();
        }

        private void lbAcompanhamentos_DoubleClick(object sender, EventArgs e)
        {
            // Adds the selected side dish after a semicolon. For example, "sem sal" plus a
            // double-click on "Arroz" gives "sem sal;Arroz", and an empty box gives ";Arroz".
            // MaxLength limits only typing, not text set in code.
            this.ctl_observacao.Text = this.ctl_observacao.Text + ";" + this.lbAcompanhamentos.Text;
        }

        //== Localiza Mesa
        private void LocalizarRegistroContaMesa()
        {
            // Runs on every change of the table name, so each keystroke queries the BLL. An empty
            // name returns without touching any field.
            if (ctl_nome_mesa.Text == "")
            {
                return;
            }

            try
            {
                ContaMesa rmMesa;

                rmMesa = gerenciadorMesaBLL.LocalizarRegistroContaMesa(ctl_nome_mesa.Text, 0, "N");

                if (rmMesa != null)
                {
                    // Tables whose tipo_mesa is "D" are rejected. Clearing the name re-enters this
                    // method through TextChanged and stops at the empty check, and the account id
                    // label keeps its value.
                    if (rmMesa.tipo_mesa == "D")
                    {
                        MessageBox.Show("Este número de Mesa é Delivery !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        IdContaMesa = 0;
                        ctl_nome_mesa.Text = "";
                        return;
                    }

                    // A found account fills in the account id, the people count and the waiter.
                    // Setting the waiter id fires its lookup, so the name and ComissaoGarcon
                    // follow the account.
                    ctl_conta_mesa_id.Text = rmMesa.conta_mesa_id.ToString();
                    ctl_quantidade_pessoa.Text = rmMesa.quantidade_pessoas.ToString();
                    ctl_vendedor_id.Text = rmMesa.vendedor_id.ToString();

                    // A guide id of 0 means the account has no guide; the guide box is then left
                    // as it was.
                    if (rmMesa.guia_id != 0)
                    {
                        ctl_guia_id.Text = rmMesa.guia_id.ToString();
                    }

                    IdContaMesa = rmMesa.conta_mesa_id;
                }
                else
                {
                    // No open account: the label is emptied and 0 is kept, and SalvarRegistro
                    // later receives the empty label text.
                    ctl_conta_mesa_id.Text = "";
                    IdContaMesa = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //=====Localizar Mesa ========================            
        private void ctl_nome_mesa_TextChanged(object sender, EventArgs e)
        {
            // The table is looked up again after every edit, including edits made by code such as
            // the padding in ctl_nome_mesa_Leave.
            LocalizarRegistroContaMesa();
        }

        //=====Salvar  ========================            
        private int SalvarRegistro()
        {
            // Returns the BLL result, with 0 left when an exception is caught. Callers treat only
            // a value above 0 as success and reset the form only then.
            int mensagemSalvar = 0;
            try
            {
                // Header values are passed as raw box texts together with the whole item list; the
                // remaining arguments are fixed at 0, "M" and 0.
                mensagemSalvar = gerenciadorMesaBLL.SalvarRegistro(ctl_conta_mesa_id.Text, ctl_nome_mesa.Text, ctl_vendedor_id.Text, ctl_guia_id.Text, ListaCardapioProduto, ctl_quantidade_pessoa.Text, 0, "M", 0);
                // On success the returned value is passed, with the print list and the hidden
                // grid, to SetaDadosImpressao.
                if (mensagemSalvar > 0)
                {
                    //============= Imprime o pedido =========================================
                    gerenciadorMesaBLL.SetaDadosImpressao(mensagemSalvar, ListaImprimeComanda, gridCardapioImpressora);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return mensagemSalvar;
        }

        /// <summary>
        /// Enter in the quantity box adds the item. The form's KeyDown has already moved focus
        /// onward by then.
        /// </summary>
        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Processar();
            }
        }

        /// <summary>
        /// Adds one item and prepares for the next. The table, waiter, guide and people count are
        /// saved, LimparDados clears everything, and the saved values are written back. The table
        /// is restored first, so the account lookup it fires runs before the saved waiter, guide
        /// and people values are restored, and the saved values win.
        /// </summary>
        private void Processar()
        {
            if (ValidaContaMesaItens())
            {
                // ValidaContaMesaItens lets an empty product through when the grid already has
                // rows, so adding an item needs its own product check.
                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("Produto é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The hidden id is converted to int, and price and quantity come from the
                // MaskedNumber values. Typed items get an empty Origem; the current commission
                // rates are copied into the item.
                AdicionaCardapio(Convert.ToInt32(ctl_produto_id.Text), ctl_descricao.Text, ctl_quantidade.Value, ctl_preco_venda.Value, ctl_observacao.Text, ctl_lugar.Text, ComissaoGarcon, ComissaoGuia, "");

                string sMesa = ctl_nome_mesa.Text;
                string sGarcon = ctl_vendedor_id.Text;
                string sGuia = ctl_guia_id.Text;
                string sqtdPessoas = ctl_quantidade_pessoa.Text;

                LimparDados();

                /*repassa de volta os agregados da mesa*/
                IdContaMesa = 0;
                ctl_nome_mesa.Text = sMesa;
                ctl_vendedor_id.Text = sGarcon;
                ctl_guia_id.Text = sGuia;
                ctl_quantidade_pessoa.Text = sqtdPessoas;

                ctl_descricao.Focus();
            }
        }

        /// <summary>
        /// Shared by adding an item and by saving. The first check fails only when no product is
        /// selected and the grid is empty, so a save with items already listed passes it. A
        /// quantity of 0 or less resets the box to "1" and focuses it.
        /// </summary>
        private bool ValidaContaMesaItens()
        {
            if (ctl_produto_id.Text == "" && gridContaMesaItens.RowCount == 0)
            {
                MessageBox.Show("Produto é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_quantidade.Value <= 0)
            {
                MessageBox.Show("Quantidade deve ser maior que zero!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_quantidade.Text = "1";
                ctl_quantidade.Focus();
                return false;
            }

            if (ctl_nome_mesa.Text == "")
            {
                MessageBox.Show("Mesa é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Any whitespace character in the table name blocks the operation; for example, "12 A"
            // is rejected.
            string SesaComEspaco = ctl_nome_mesa.Text;

            for (int i = 0; i < SesaComEspaco.Length; i++)
            {
                if (char.IsWhiteSpace(SesaComEspaco[i]))
                {
                    MessageBox.Show("Espaços em branco no nome da Mesa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Attached only by selecionaTexto, and only to TextBox controls, so the cast matches every
        /// sender it receives.
        /// </summary>
        private void Select(object sender, System.EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Restores the white background when a registered control loses focus.
        /// </summary>
        private void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.White;
        }

        /// <summary>
        /// Light yellow background marks the control that has focus.
        /// </summary>
        private void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// KeyPreview makes this run for keys pressed in any control, before that control's own
        /// KeyDown. Enter moves to the next tab stop (Shift+Enter goes back, with wrapping). Escape
        /// goes through ChamaSair. F12 validates and then saves.
        /// </summary>
        private void FrmLancamentoComanda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                ChamaSair();
            }

            if (e.KeyCode == Keys.F12)
            {
                if (ValidaContaMesaItens())
                {
                    ChamaSalvar();
                }
            }
        }

        /// <summary>
        /// With items listed, asks whether to save. Yes keeps the form open whatever the save
        /// result, and a successful save clears it for the next table. No closes and drops the
        /// items. With no items, the form closes directly. For example, 3 items, Yes and a
        /// successful save leave an empty form ready for the next order.
        /// </summary>
        private void ChamaSair()
        {
            bool fechar = true;
            if (gridContaMesaItens.RowCount > 0)
            {
                if (MessageBox.Show(string.Format("Existem {0} itens lançados na comanda, deseja SALVAR a comanda ? ", gridContaMesaItens.RowCount), "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    fechar = false;
                    if (ValidaContaMesaItens())
                    {
                        if (SalvarRegistro() > 0)
                        {
                            LimpaCabecalho();
                            LimparDados();

                            IdContaMesa = 0;
                            ctl_nome_mesa.Focus();

                            // New lists replace the old ones and the item grid is rebound, because
                            // the grid was bound to the previous list object.
                            ListaCardapioProduto = new List<CardapioItens>();
                            ListaImprimeComanda = new List<ImprimeComanda>();
                            gridContaMesaItens.DataSource = null;
                            gridCardapioImpressora.DataSource = null;
                            gridContaMesaItens.DataSource = ListaCardapioProduto;
                        }
                    }
                }
            }

            if (fechar)
            {
                Close();
            }
        }

        /// <summary>
        /// Saves without asking and, when the BLL returns a value above 0, resets the header, the
        /// fields, both lists and both grids. It is called after validation from F12 and from the
        /// save button.
        /// </summary>
        private void ChamaSalvar()
        {
            if (SalvarRegistro() > 0)
            {
                LimpaCabecalho();
                LimparDados();

                IdContaMesa = 0;
                ctl_nome_mesa.Focus();

                ListaCardapioProduto = new List<CardapioItens>();
                ListaImprimeComanda = new List<ImprimeComanda>();

                gridContaMesaItens.DataSource = null;
                gridContaMesaItens.DataSource = ListaCardapioProduto;
                gridCardapioImpressora.DataSource = null;
            }
        }

        /// <summary>
        /// Removes the list entry at the current grid row index; the indexes match because the grid
        /// is bound straight to the list. When there is no current row, the resulting exception is
        /// shown as a message.
        /// </summary>
        private void RemoveCardapio()
        {
            try
            {
                ListaCardapioProduto.RemoveAt(gridContaMesaItens.CurrentRow.Index);

                gridContaMesaItens.DataSource = null;
                gridContaMesaItens.DataSource = ListaCardapioProduto;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // aqui pesquisar produto mais por ean
        private void ctl_descricao_Leave(object sender, EventArgs e)
        {
            // Numeric description text is first tried as a scale label. PesquisaEan runs only when
            // VerificaCodigoBalanca returns false.
            if (UteisForms.IsNumeric(ctl_descricao.Text))
            {
                if (VerificaCodigoBalanca() == false)
                {
                    PesquisaEan(ctl_descricao.Text);
                }
            }
        }

        /// <summary>
        /// Looks up a product by barcode after left-padding it with zeros to 14 digits, so "123"
        /// becomes "00000000000123". A hit writes the id, which loads the product, then the name. A
        /// miss clears both boxes. An empty string does nothing.
        /// </summary>
        private void PesquisaEan(string ean)
        {
            if (ean != "")
            {
                ean = ean.PadLeft(14, '0');
                try
                {
                    var rmProduto = gerenciadorMesaBLL.PesquisaEan(ean);

                    if (rmProduto != null)
                    {
                        ctl_produto_id.Text = rmProduto.produto_id.ToString();
                        ctl_descricao.Text = rmProduto.nome_produto;
                    }
                    else
                    {
                        ctl_produto_id.Text = "";
                        ctl_descricao.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns false when the text should instead go to the EAN lookup. That happens when the
        /// padded text already maps to a product through RetornaProdutoId, or when a 13-digit label
        /// starting with 2 has a zero item part. Any other text returns true, including text that
        /// is not 13 digits or does not start with 2, and then no EAN lookup follows.
        /// </summary>
        private bool VerificaCodigoBalanca()
        {
            string nCod = "";
            string cod = "";
            decimal total = 0;
            try
            {
                if (UteisForms.RetornaProdutoId(ctl_descricao.Text.PadLeft(14, '0')).ToString() != "-1")
                {
                    return false;
                }

                if (ctl_descricao.Text.Length == 13)
                {
                    if (ctl_descricao.Text.Substring(0, 1) == "2")
                    {
                        //retira o 1º numero 2
                        int tam = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);
                        // The EtiquetaTamanhoCodigo digits after the leading 2 form the item code.
                        // For example, with a size of 5, "2001230012506" gives 123.
                        double cd = Convert.ToDouble(ctl_descricao.Text.Substring(1, tam));

                        cod = ctl_descricao.Text;

                        if (cd == 0)
                        {
                            nCod = ctl_descricao.Text.PadLeft(14, '0');
                            return false;
                        }
                        else
                        {
                            // The item code becomes a 14-digit string, so 123 becomes
                            // "00000000000123", which PesquisaEan then looks up.
                            nCod = cd.ToString("00000000000000");
                        }

                        ctl_descricao.Text = nCod;

                        // This lookup must run before the quantity is worked out: it fills
                        // ctl_preco_venda through the product load, and the "Total" branch divides
                        // by that price.
                        PesquisaEan(ctl_descricao.Text);

                        if (ConfigFrenteCaixa.EtiquetaTotalPeso == "Total")
                        {
                            // In "Total" mode the label carries a price total, read from the
                            // digits after the item code up to index 9 and decimals at 10 and 11.
                            // For example, "2001230012506" with a size of 5 gives "0012,50", that
                            // is 12.50; at a price of 25.00 the quantity is 0.5. The comma is read
                            // with the current culture.
                            total = Convert.ToDecimal(cod.Substring(tam + 1, 9 - tam) + "," + cod.Substring(10, 2));
                            ctl_quantidade.Text = (total / Convert.ToDecimal(ctl_preco_venda.Text)).ToString();
                        }
                        else
                        {
                            // In weight mode, digits 7 and 8 are the whole part and 9 to 11 the
                            // decimals, whatever the code size. For example, "2001230012506" gives
                            // "01,250", that is 1.250.
                            total = Convert.ToDecimal(cod.Substring(7, 2) + "," + cod.Substring(9, 3));
                            ctl_quantidade.Text = total.ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Also reached when the text is not a 13-digit label starting with 2, which suppresses
            // the EAN lookup in ctl_descricao_Leave.
            return true;
        }

        /// <summary>
        /// Each change of the guide id looks up the guide name and commission.
        /// </summary>
        private void ctl_guia_id_TextChanged(object sender, EventArgs e)
        {
            //=====Localizar guia ========================  
            if (ctl_guia_id.Text != "")
            {
                BuscaPessoa(ctl_guia_id.Text, "tipo_guia", "leave");
            }
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds one item from the arguments, appends it and rebinds the grid. Setting DataSource
        /// to null first makes the grid read the grown list again. It then adds the printer lines
        /// for the table's sector. Both Origem branches make the same AdicionaImpressora call, so
        /// Origem affects only the stored origem value.
        /// </summary>
        private void AdicionaCardapio(int IdCardapio, String NomeCardapio, decimal _Quantidade, decimal _PrecoVendaCardapio, string _Acompanhamentos, string lugar, decimal ComissaoGarcon, decimal ComissaoGuia, string Origem)
        {
            try
            {
                CardapioItens rmCardapioItens = new CardapioItens();

                rmCardapioItens.cardapio_id = IdCardapio;
                rmCardapioItens.nome_cardapio = NomeCardapio;
                rmCardapioItens.quantidade = _Quantidade;
                rmCardapioItens.preco_venda = _PrecoVendaCardapio;
                rmCardapioItens.observacao = _Acompanhamentos;
                rmCardapioItens.comissao_garcon = ComissaoGarcon;
                rmCardapioItens.comissao_guia = ComissaoGuia;
                rmCardapioItens.lugar = lugar;
                rmCardapioItens.pizza_mista = "";
                rmCardapioItens.origem = Origem;

                // An empty waiter id is written back as "0" so that Convert.ToInt32 has a number.
                // This also fires the waiter lookup with "0".
                if (ctl_vendedor_id.Text == "")
                {
                    ctl_vendedor_id.Text = "0";
                }

                rmCardapioItens.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);

                ListaCardapioProduto.Add(rmCardapioItens);

                gridContaMesaItens.DataSource = null;
                gridContaMesaItens.DataSource = ListaCardapioProduto;

                FormataContaMesaItens();

                // The sector comes from the table name and decides which printers receive the
                // item.
                var IdSetor = gerenciadorMesaBLL.RetornaSetorMesa(ctl_nome_mesa.Text);
                if (Origem != "pizza")
                {
                    AdicionaImpressora(IdCardapio, NomeCardapio, _Quantidade, _Acompanhamentos, IdSetor, lugar);
                }
                else
                {
                    AdicionaImpressora(IdCardapio, NomeCardapio, _Quantidade, _Acompanhamentos, IdSetor, lugar);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a connection for this item and asks CardapioDAO which printers serve this menu
        /// item in this sector. It adds one print line per returned row: two printers give two
        /// lines, and none give none. The using block disposes the connection.
        /// </summary>
        private void AdicionaImpressora(int IdCardapio, String NomeCardapio, decimal _Quantidade, string _Acompanhamentos, int IdSetor, string _lugar)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CardapioDAO cardapioDAO = new CardapioDAO(conn);

                    ImprimeComanda rmImprimeComanda = null;

                    var al_Cardapiop = cardapioDAO.AdicionaImpressora(IdCardapio, IdSetor);

                    foreach (var item in al_Cardapiop)
                    {
                        rmImprimeComanda = new ImprimeComanda();
                        rmImprimeComanda.nome_impressora = item.nome_impressora;
                        rmImprimeComanda.nome_cardapio = NomeCardapio;
                        rmImprimeComanda.quantidade = _Quantidade;
                        rmImprimeComanda.observacao = _Acompanhamentos;
                        rmImprimeComanda.lugar = _lugar;

                        ListaImprimeComanda.Add(rmImprimeComanda);
                    }

                    // The hidden grid is rebound and its columns formatted again after each
                    // addition.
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
        /// Describes five columns of the print grid in display order, applies them through
        /// formataGrade1 and then clears al_colunas. That list is shared with FormataContaMesaItens
        /// and would otherwise carry these entries into the next formatting.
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
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cárdapio";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "lugar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // The flag strings are passed to formataGrade1 exactly as set above.
            UteisForms.formataGrade1(gridCardapioImpressora, al_colunas);
            al_colunas.Clear();
        }

        /// <summary>
        /// Describes eleven columns of the item grid in display order. Cod, PrVenda, Com.Garcon,
        /// Com.Guia, VendedorId, ListaPizza and origem have InvisivelColuna set to "x"; the others
        /// have it empty.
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
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qte";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "PrVenda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "lugar";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Com.Garcon";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Com.Guia";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "VendedorId";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ListaPizza";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "origem";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            // Applied after each rebind in AdicionaCardapio; clearing the shared list afterwards
            // keeps the next call from adding the same columns twice.
            UteisForms.formataGrade1(gridContaMesaItens, al_colunas);
            al_colunas.Clear();
        }

        /// <summary>
        /// After the people count, focus goes to the seat box when informar_lugar is "S", and to
        /// the waiter id otherwise.
        /// </summary>
        private void ctl_quantidade_pessoa_Leave(object sender, EventArgs e)
        {
            if (ConfiguracaoSistema.informar_lugar == "S")
            {
                ctl_lugar.Focus();
            }
            else
            {
                ctl_vendedor_id.Focus();
            }
        }

        /// <summary>
        /// Normalises the table name when leaving the box. In numeric mode, non-numeric text is
        /// rejected and cleared, and numbers lose their leading zeros through double conversion.
        /// With the minimum-4 flag, short names are padded with zeros. With both flags, "07"
        /// becomes "7" and then "0007". Each change fires the table lookup again.
        /// </summary>
        private void ctl_nome_mesa_Leave(object sender, EventArgs e)
        {
            // Focus moves to the people count before the name is normalised.
            if (ConfiguracaoSistema.quantidade_pessoas == "S")
            {
                ctl_quantidade_pessoa.Focus();
            }

            if (ConfiguracaoSistema.mesas_numericas == "S")
            {
                if (UteisForms.IsNumeric(ctl_nome_mesa.Text) == false)
                {
                    MessageBox.Show("Permitido somente mesas númericas\ninforme apenas números sem zeros a esquerda !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_nome_mesa.Text = "";
                    return;
                }
                else
                {
                    ctl_nome_mesa.Text = Convert.ToDouble(ctl_nome_mesa.Text).ToString();
                }
            }
            if (ConfiguracaoSistema.tamanho_min_4_criacao_de_mesas == "S")
            {
                if (ctl_nome_mesa.Text.Length < 4)
                {
                    ctl_nome_mesa.Text = ctl_nome_mesa.Text.PadLeft(4, '0');
                }
            }
        }

        /// <summary>
        /// After the seat, focus goes to the waiter id.
        /// </summary>
        private void ctl_lugar_Leave(object sender, EventArgs e)
        {
            ctl_vendedor_id.Focus();
        }

        /// <summary>
        /// Emptying the description also empties the hidden product id, so a later Enter or
        /// Processar cannot reuse the previous product. An empty id loads nothing.
        /// </summary>
        private void ctl_descricao_TextChanged(object sender, EventArgs e)
        {
            if (ctl_descricao.Text == "")
            {
                ctl_produto_id.Text = "";
            }
        }

        /// <summary>
        /// F2 in the waiter id box opens the waiter search.
        /// </summary>
        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
        }

        /// <summary>
        /// Only digits and backspace (char 8) reach the waiter id box.
        /// </summary>
        private void ctl_vendedor_id_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            //A caixa de texto só aceita números
            if ((!(char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)8)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits and backspace reach the guide id box.
        /// </summary>
        private void ctl_guia_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            //A caixa de texto só aceita números
            if ((!(char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)8)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits and backspace reach the people-count box.
        /// </summary>
        private void ctl_quantidade_pessoa_KeyPress(object sender, KeyPressEventArgs e)
        {
            //A Area de texto só aceita números
            if ((!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Does nothing when no scale was created in Load. Otherwise it opens the device, reads one
        /// weight and closes it. The reading is formatted with the invariant culture and its dot
        /// turned into a comma, so 1.25 becomes "1,25" in the quantity box.
        /// </summary>
        private void LepesoF2()
        {
            try
            {
                if (this.bal == null) return;

                this.Ativar();
                var LeituraPeso = bal.LePeso(1000);

                ctl_quantidade.Text = (LeituraPeso).ToString(CultureInfo.InvariantCulture).Replace(".", ",");

                this.Desativar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the library configuration and activates the device. Failures are logged under
        /// "FrmCaixa"/"Ativar" and thrown again to the caller.
        /// </summary>
        public void Ativar()
        {
            try
            {
                bal.ConfigLer("");
                bal.Ativar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Ativar", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Closes the device. Both catch blocks log under "FrmCaixa"/"Desativar" and throw again;
        /// the first one receives the exception raised when bal is null.
        /// </summary>
        public void Desativar()
        {
            try
            {
                bal.Desativar();
            }
            catch (NullReferenceException ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Desativar", ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Desativar", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Handles the quantity prefix: typing "3" and then "*" sets the quantity to 3 and clears
        /// the description so the product can be typed next. The "*" itself is suppressed. Text
        /// that does not parse shows a message and stays; a value of 0 or less also resets the
        /// quantity to "1" and clears the text.
        /// </summary>
        private void ctl_descricao_KeyPress(object sender, KeyPressEventArgs e)
        {
            //digitado quantidade ex: 3* = 3 unidades
            if (e.KeyChar == '*')
            {
                e.Handled = true;
                try
                {
                    // Parsed with the current culture, so "2,5" means 2.5 only where the comma is
                    // the decimal separator.
                    decimal n_qtd = Convert.ToDecimal(ctl_descricao.Text);

                    if (n_qtd <= 0)
                    {
                        MessageBox.Show("Quantidade invalida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_descricao.Text = "";
                        ctl_quantidade.Text = "1";
                    }
                    else
                    {
                        ctl_quantidade.Text = n_qtd.ToString();
                        ctl_descricao.Text = "";
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Quantidade invalida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// The designer starts ctl_conta_mesa_id at "0". It becomes empty only when a table lookup
        /// finds no account or LimpaCabecalho runs. Focus therefore goes to the table box only when
        /// an account lookup came back empty, and to the description otherwise.
        /// </summary>
        private void FrmLancamentoComanda_Shown(object sender, EventArgs e)
        {
            //caso ja tenham vendedor e mesa informada no gerenciador de mesas
            if (ctl_conta_mesa_id.Text != "")
            {
                ctl_descricao.Focus();
            }
            else
            {
                ctl_nome_mesa.Focus();
            }

            // Replaces the designer's "0,000", which would fail the quantity check in
            // ValidaContaMesaItens.
            ctl_quantidade.Text = "1";
        }

        private void FrmLancamentoComanda_Load(object sender, EventArgs e)
        {
            // ============== iniciar a balanca ================
            if (ConfigFrenteCaixa.ativar_balanca_F2 == "S")
            {
                // The scale object exists only when F2 weighing is enabled; every other scale
                // method depends on this.
                bal = new ACBrLib.BAL.ACBrBAL("", "");
            }
        }

        /// <summary>
        /// Requires both a waiter id and a table before opening the pizza builder modally. Items
        /// built there are read back from ConfigFrenteCaixa.ListaCardapioProdutoTemp and added with
        /// origin "pizza" and the form's current commission rates.
        /// </summary>
        private void btnMontarPizza_Click(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                if (ctl_nome_mesa.Text != "")
                {
                    // The waiter id is parsed with int.Parse; the key filter on that box admits
                    // only digits.
                    var frm = new FrmMontarPizza(ctl_nome_mesa.Text, int.Parse(ctl_vendedor_id.Text), "M", 0, 0);
                    frm.ShowDialog();

                    /* pega os itens montados e processa aqui */
                    if (ConfigFrenteCaixa.ListaCardapioProdutoTemp != null)
                    {
                        if (ConfigFrenteCaixa.ListaCardapioProdutoTemp.Count > 0)
                        {
                            foreach (var item in ConfigFrenteCaixa.ListaCardapioProdutoTemp)
                            {
                                this.AdicionaCardapio(item.cardapio_id, item.nome_cardapio, item.quantidade, item.preco_venda, item.observacao, item.lugar, this.ComissaoGarcon, this.ComissaoGuia, "pizza");
                            }
                        }
                    }

                    // The table lookup runs again afterwards so the account id and header fields
                    // match the stored account.
                    LocalizarRegistroContaMesa();
                    ctl_descricao.Focus();
                }
                else
                {
                    MessageBox.Show("Informe a mesa!", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Informe o Graçom!", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the promotional price from UteisNFCe.produtoPromocao, or 0 when there is none.
        /// Errors are thrown again, so LocalizarRegistroProduto's handler shows them. The caller
        /// treats only a value above 0 as a promotion.
        /// </summary>
        private decimal PrecoPromocional(Produto rmProduto)
        {
            decimal val;
            val = 0;
            try
            {
                var pr = UteisNFCe.produtoPromocao(rmProduto.produto_id);
                if (pr != null)
                {
                    val = pr.Preco;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return val;
        }

        /// <summary>
        /// The grid's own row deletion is turned off in the designer. Delete with at least one row
        /// asks for confirmation and then removes the current item through RemoveCardapio.
        /// </summary>
        private void gridContaMesaItens_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (gridContaMesaItens.RowCount > 0)
                {
                    if (MessageBox.Show("Deseja Remover este Item? ", "TallaLia!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        RemoveCardapio();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same validation as F12 before saving.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (ValidaContaMesaItens())
            {
                ChamaSalvar();
            }
        }



        /// <summary>
        /// Same path as the Escape key: with items listed, the user is asked to save before
        /// closing.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            ChamaSair();
        }
    }
}
