/*
 * Runs the data-entry screen for a delivery order. The user picks a control number, finds or
 * registers a customer by phone, code or search, and adds products with a quantity and a price.
 * Each added item goes into ListaCardapioProduto, which is bound to gridContaMesaItens. Each item
 * not built by the pizza form also adds one row per printer to ListaImprimeComanda, which is bound
 * to the hidden gridCardapioImpressora. F12, or Escape after a confirmation, sends both lists to
 * gerenciadorMesaBLL.SalvarRegistro and SetaDadosImpressao, then resets the screen. Much of the
 * flow is chained through TextChanged handlers: writing a product or customer code into its hidden
 * or visible field starts the matching lookup.
 */
using UTEIS;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using POJOS;
using BLL;
using ACBrLib.BAL;
using System.Collections;
using System.Globalization;


namespace RESTAURANTE
{
    public partial class FrmLancamentoComandaDelivery : Form
    {
        /// <summary>
        /// Print routing rows, one per printer found for each item not from the pizza form; sent to
        /// SetaDadosImpressao after a successful save and replaced with a new list after an F12
        /// save.
        /// </summary>
        List<ImprimeComanda> ListaImprimeComanda = new List<ImprimeComanda>();
        /// <summary>
        /// Scale driver, created on the first F2 press in LepesoF2 and reused by later reads.
        /// </summary>
        private ACBrBAL bal;
        /// <summary>
        /// Commission values applied to the next added item; written only by
        /// LocalizarRegistroProduto when TipoComissao is "1", and read by Processar and
        /// btnMontarPizza_Click.
        /// </summary>
        private decimal ComissaoGarcon = 0;
        private decimal ComissaoGuia = 0;
        /// <summary>
        /// Business layer used for the customer, product, account, side-dish and sector lookups and
        /// for saving the order.
        /// </summary>
        GerenciadorMesaBLL gerenciadorMesaBLL = new GerenciadorMesaBLL();
        private NfSaidaBll bll = new NfSaidaBll();
        private ProdutoBll produtoBll = new ProdutoBll();
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Spec objects and lists handed to UteisForms.formataGrade1 and FrmPesquisaPadrao;
        /// al_colunas is cleared after each grid formatting, and the search methods append to
        /// al_colunasPesquisa before opening the dialog.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Items of the order being entered; the grid shows this list directly, so the grid row
        /// index equals the list index, which RemoveCardapio relies on.
        /// </summary>
        List<CardapioItens> ListaCardapioProduto = new List<CardapioItens>();
        /// <summary>
        /// Id of the account loaded by LocalizarRegistroContaMesa, or 0; saving uses the text of
        /// ctl_conta_mesa_id instead.
        /// </summary>
        private int IdContaMesa = 0;


        /// <summary>
        /// The mesa argument only pre-fills the control number; the account lookup does not run
        /// here, because it is triggered by the Leave event of that field.
        /// </summary>
        public FrmLancamentoComandaDelivery(string mesa, string codGarcon)
        {
            InitializeComponent();  
            // Runs before selecionaTexto, so every TextBox gets both the highlight handlers and
            // the select-all handler.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
            ctl_nome_mesa.Text = mesa;
            if (POJOS.ConfiguracaoSistema.bloquear_campo_quantidade == "S") ctl_quantidade.Enabled = false;
            ListaCardapioProduto = new List<CardapioItens>();
            ctl_quantidade_pessoa.Visible = false;
            ctl_lugar.Visible = false;
        }




        /// <summary>
        /// Walks the control tree recursively so text inputs inside containers also get the
        /// highlight handlers; calling it twice on the same controls would attach each handler
        /// twice.
        /// </summary>
        public void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control f in controls)
            {
                if (f is TextBox || f is RichTextBox || f is ComboBox || f is MaskedTextBox)
                {
                    f.Enter += new EventHandler(controlFocus_Enter);
                    f.Leave += new EventHandler(controlFocus_Leave);
                }

                // Recurses into the children of every control, not only containers, so any nested
                // inputs are reached.
                RegisterFocusEvents(f.Controls);

            }

        }

        /// <summary>
        /// Attaches Select to every TextBox in the tree, so entering a box selects its whole text
        /// and typing replaces it.
        /// </summary>
        public void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control f in controls)
            {
                if (f is TextBox )
                {
                    f.Enter += new EventHandler(Select);
                   
                }

                // Same recursive walk as RegisterFocusEvents, limited to TextBox.
                selecionaTexto(f.Controls);

            }

        }



        /// <summary>
        /// Because KeyPreview is on, FrmLancamentoComanda_KeyDown has already handled Enter (moving
        /// focus forward) before this handler runs.
        /// </summary>
        private void ctl_descricao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) LepesoF2();
            // F3 always opens the product search, whatever the field holds.
            if (e.KeyCode == Keys.F3) carregaPesquisaProduto();

            if (e.KeyCode == Keys.Enter)
            {
                // Enter with no product chosen opens the search instead of adding anything.
                if (ctl_produto_id.Text == "")
                {
                    carregaPesquisaProduto();
                    return;
                }

                // Only when the quantity field is locked does Enter add the item here; otherwise
                // the item is added from ctl_quantidade_KeyDown.
                if(POJOS.ConfiguracaoSistema.bloquear_campo_quantidade == "S")
                   Processar();
            }
        }


        /// <summary>
        /// Sets up the product search dialog. The Hashtable maps each caption to the SQL column it
        /// filters on, and five column specs describe the result grid. The query returns at most
        /// TotalMaximoRegistroPesquisa active products from groups marked for the menu, priced for
        /// the current company. The chosen code comes back through the shared static
        /// CodigoSelecionado.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable ht = new Hashtable();
            ht.Add("Código", "p.produto_id");
            ht.Add("Ean", "p.ean_principal");
            ht.Add("Descrição", "p.nome_produto");
            ht.Add("Unidade", "U.nome_unidade_medida");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            // al_colunasPesquisa is not cleared in this method, so the specs of each call are
            // appended after any already in the list.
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

            // The fifth spec matches PC.preco_venda, the fifth selected column, shown with two
            // decimals.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            //0 "p.produto_id",
            //1 "p.ean_principal",
            //2 "p.nome_produto",
            //3 "U.nome_unidade_medida",
            //4 "PC.preco_venda"

            String query = "SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id " +
                       ", p.ean_principal" +  
                       ", p.nome_produto " +                       
                       ", U.nome_unidade_medida " +
                       ", PC.preco_venda " +
                    "  FROM produto P (NOLOCK) " +
                    " INNER JOIN grupo G (NOLOCK) ON (G.grupo_id = P.grupo_id) " +
                    " INNER JOIN produto_custo PC (NOLOCK) ON (p.produto_id = PC.produto_id) " +
                    " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                    " WHERE p.inativo = 'N' AND G.exiber_cardapio = 'S' AND pc.empresa_id = " + UteisEmpresa.IdEmpresa;

            // The current description text is passed as the initial search term.
            FORMSPADRAO.FrmPesquisaPadrao frm = new FORMSPADRAO.FrmPesquisaPadrao("FrmGerenciadorMesa", "detalhe", ht, ctl_descricao.Text, "Código", "produto", al_colunasPesquisa, query, "Descrição", "P.nome_produto", 0, "R", "", true);
            frm .ShowDialog();
            // Writing the code fires ctl_produto_id_TextChanged, which loads the product when the
            // value is not empty.
            ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_descricao.Focus();
        }


        /// <summary>
        /// Fills the customer name, address and mobile phone from the stored record. A null record
        /// leaves every field as it was. Any exception, including a missing address or contact
        /// object, is shown in a message box instead of propagating.
        /// </summary>
        private void BuscaPessoa(String IdPessoa,String TipoPessoa, String Metodo) 
        {
            try
            {
                Pessoa rm = null;

                rm = gerenciadorMesaBLL.BuscaPessoa(IdPessoa, TipoPessoa);

                if (rm != null)
                {
                    ctl_nome_pessoa.Text = rm.nome_pessoa;
                    ctl_entrega_logradouro.Text = rm.EnderecoPessoa.logradouro;
                    ctl_entrega_numero.Text = rm.EnderecoPessoa.numero;
                    ctl_entrega_referencia.Text = rm.EnderecoPessoa.referencia;
                    ctl_entrega_complemento.Text = rm.EnderecoPessoa.complemento;

                    // The phone field is overwritten with the stored mobile number, even when the
                    // customer was found by typing a different number.
                    ctl_entrega_telefone.Text = rm.ContatoPessoa.telefone_celular;
                }
                
            
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns a phone number into a customer id. A positive id goes into ctl_pessoa_id, and its
        /// TextChanged then calls BuscaPessoa to fill the rest. With 0 or less, nothing changes, so
        /// the operator can type a new customer and use Salvar Cliente.
        /// </summary>
        private void BuscaPessoaPorTelefone(String Telefone)
        {
            try
            {
                int Id =  gerenciadorMesaBLL.BuscaPessoaPorTelefone(Telefone);

                if (Id > 0) ctl_pessoa_id.Text = Id.ToString();


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
        }

       

        /// <summary>
        /// Opens the customer search. The query uses inner joins to document, contact and address,
        /// so only customers with a row in all three tables, and with tipo_cliente 'S', appear. The
        /// chosen code returns through CodigoSelecionado.
        /// </summary>
        private void carregaPesquisaCliente()
        {
            Hashtable ht = new Hashtable();
            ht.Add("Código", "P.pessoa_id");
            ht.Add("Nome", "P.nome_pessoa");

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
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Celular";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Endereco";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Bairro";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

           String query = "SELECT P.pessoa_id  " +
                          ", P.nome_pessoa " +
                          ", PC.telefone_celular" +  
                          ", PE.logradouro" +  
                          ", PE.numero" +  
                          ", PE.bairro" +
                            " FROM pessoa P (NOLOCK)  " +   
                            " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)" +
                            " INNER JOIN pessoa_contato PC ON (PC.pessoa_id = P.pessoa_id)" +
                            " INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                            " WHERE tipo_cliente = 'S' ";
                    
            FORMSPADRAO.FrmPesquisaPadrao frm = new FORMSPADRAO.FrmPesquisaPadrao("FrmGerenciadorMesa", "detalhe", ht, ctl_nome_pessoa.Text, "Código", "pessoa", al_colunasPesquisa, query, "Nome", "P.nome_pessoa", 0, "R", "", true );
            frm.ShowDialog();
            // Writing the code fires ctl_pessoa_id_TextChanged, which loads the customer's name
            // and address.
            ctl_pessoa_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_pessoa.Focus();
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // An empty code means the product was cleared (see ctl_descricao_TextChanged), so no
            // lookup is made.
            if (ctl_produto_id.Text != "") LocalizarRegistroProduto();
        }

        /// <summary>
        /// Loads the product for the code in ctl_produto_id: its name, its sale price (replaced by
        /// a promotional price when there is one), the commission when that mode is on, and the
        /// side dishes of its group. A null result leaves the fields unchanged, and any exception,
        /// including one rethrown by PrecoPromocional, ends in a message box.
        /// </summary>
        private void LocalizarRegistroProduto()
        {
            try
            {
                 Produto rmProduto = gerenciadorMesaBLL.LocalizarRegistroProduto(ctl_produto_id.Text); 

                if (rmProduto != null)
                {
                    ctl_descricao.Text = rmProduto.nome_produto;                  
                    // The decimal is turned into text with the current culture and then parsed
                    // back by the MaskedNumber control.
                    ctl_preco_venda.Text = rmProduto.ProdutoCusto.preco_venda.ToString();

                    Decimal retornoPromocao = PrecoPromocional(rmProduto);

                    // Only a positive promotional price replaces the normal one: with a normal
                    // price of 20,00 and a promotion of 15,00 the field shows 15; a result of 0
                    // keeps 20,00.
                    if (retornoPromocao > 0) ctl_preco_venda.Text = retornoPromocao.ToString();
                    

                    if (POJOS.ConfiguracaoSistema.TipoComissao == "1")
                    {
                        ComissaoGarcon = rmProduto.ProdutoCusto.comissao_debito;
                        ComissaoGuia = 0;
                    }

                    // The side-dish list is rebuilt for each product, so it always matches the
                    // group of the last product loaded.
                    CarregaAcompanhamento(rmProduto.grupo_id);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CarregaAcompanhamento(int IdGrupo)
        {
            try
            {
                // Cleared first, so an empty or null result leaves no side dishes from the
                // previous product.
                lbAcompanhamentos.Items.Clear();
                 List<Acompanhamento> li_Acompanhamento = gerenciadorMesaBLL.CarregaAcompanhamento(IdGrupo); 

                if (li_Acompanhamento != null)
                {
                    foreach (Acompanhamento rm in li_Acompanhamento)
                    {
                        lbAcompanhamentos.Items.Add(rm.nome_acompanhamento);
                    }
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the customer and account part of the header and sets the people count to 1; the
        /// phone, number, CPF/CNPJ and delivery fee fields are not touched here.
        /// </summary>
        private void LimpaCabecalho()
        {
            ctl_nome_mesa.Text = "";
            ctl_conta_mesa_id.Text = "";
            ctl_quantidade_pessoa.Text = "1";
            // Clearing the customer code fires its TextChanged, but BuscaPessoa is skipped for
            // empty text.
            ctl_pessoa_id.Text = "";                       
            ctl_nome_pessoa.Text = "";
            ctl_entrega_bairro.Text = "";
            ctl_entrega_logradouro.Text = "";
            ctl_entrega_complemento.Text = "";
            ctl_entrega_referencia.Text = "";
           
        }

        /// <summary>
        /// Resets the item entry fields and also clears the control number and customer code;
        /// Processar saves and restores those two around this call.
        /// </summary>
        private void LimparDados()
        {
            ctl_pessoa_id.Clear();               
            ctl_nome_pessoa.Clear();       
            ctl_nome_mesa.Clear();
            // Clearing the product id fires TextChanged with empty text, so no product lookup
            // runs.
            ctl_produto_id.Clear();
            ctl_descricao.Clear();
            ctl_preco_venda.Text = "0";
            ctl_quantidade.Text = "1";
            ctl_observacao.Clear();
        }




     
        /// <summary>
        /// Looks a product up by barcode: the text is left-padded with zeros to 14 digits, so
        /// "7891234" becomes "00000007891234". A match fills the code and name; no match clears
        /// both. Empty input does nothing.
        /// </summary>
        private void PesquisaEan(String ean)
        {
            if (ean != "")
            {
                ean = ean.PadLeft(14, '0');

                try
                {

                    Produto rmProduto = gerenciadorMesaBLL.PesquisaEan(ean); 

                    if (rmProduto != null)
                    {
                        // Setting the code fires LocalizarRegistroProduto, which also loads the
                        // price and side dishes.
                        ctl_produto_id.Text = rmProduto.produto_id.ToString();
                        ctl_descricao.Text = rmProduto.nome_produto;
                    }
                    else
                    {
                        ctl_produto_id.Text = "";
                        ctl_descricao.Text = "";
                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void lbAcompanhamentos_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click appends a semicolon and the selected side dish: starting from
            // empty, "BACON" then "OVO" give ";BACON;OVO".
            ctl_observacao.Text = ctl_observacao.Text + ";" + lbAcompanhamentos.Text;

        }            

        /// <summary>
        /// Loads the open account for the control number typed. A match of type "M" is refused,
        /// because the number belongs to a table. Any other match loads the account id, people
        /// count, customer and delivery fee. No match resets the header for a new order but keeps
        /// the typed number.
        /// </summary>
        private void LocalizarRegistroContaMesa()
        {

            // An empty control number skips the lookup and leaves the header as it is.
            if (ctl_nome_mesa.Text == "") return;

            try
            {
                ContaMesa rmContaMesa = gerenciadorMesaBLL.LocalizarRegistroContaMesa(ctl_nome_mesa.Text, 0, "N"); 

                if (rmContaMesa != null)
                {
                    if (rmContaMesa.tipo_mesa == "M")
                    {
                        MessageBox.Show("Este número está sendo usado para Mesa !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        IdContaMesa = 0;
                        ctl_nome_mesa.Text = "";
                        return;
                    }

                    ctl_conta_mesa_id.Text = rmContaMesa.conta_mesa_id.ToString();

                    ctl_quantidade_pessoa.Text = rmContaMesa.quantidade_pessoas.ToString();                    
                    // Setting the customer code fires BuscaPessoa, which refills the name and
                    // address from the customer record.
                    ctl_pessoa_id.Text = rmContaMesa.pessoa_id.ToString();
                    ctl_taxa_entrega.Text = rmContaMesa.taxa_entrega.ToString();

                    IdContaMesa = rmContaMesa.conta_mesa_id;

                }
                else
                {
                    ctl_conta_mesa_id.Text = "";                                                
                    ctl_pessoa_id.Text = "";

                    IdContaMesa = 0;
                    // LimpaCabecalho also clears the control number, so it is kept here and
                    // written back afterwards.
                    string Mesa = ctl_nome_mesa.Text;
                    LimpaCabecalho();
                    ctl_nome_mesa.Text = Mesa;
                }


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


     

        private void ctl_nome_mesa_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the order and its print data. It returns the account id, or 0 when saving failed
        /// or an exception was shown; the callers reset the screen only on a positive result. An
        /// empty conta id text is passed as is, and an empty customer code makes Convert.ToInt32
        /// throw, which ends in the message box with a result of 0.
        /// </summary>
        private int SalvarRegistro()
        {
            int ContaMesaId = 0;
                       
            try
            {             
                ContaMesaId = gerenciadorMesaBLL.SalvarRegistro(ctl_conta_mesa_id.Text, ctl_nome_mesa.Text, "0", "0", ListaCardapioProduto, ctl_quantidade_pessoa.Text, Convert.ToInt32(ctl_pessoa_id.Text), "D", ctl_taxa_entrega.Value );

                // Print data is sent only after the account exists, because SetaDadosImpressao
                // needs its id.
                if(ContaMesaId > 0)
                       gerenciadorMesaBLL.SetaDadosImpressao(ContaMesaId, ListaImprimeComanda, gridCardapioImpressora);
             

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ContaMesaId;
        }

        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            // The form-level Enter handling has already moved focus before the item is added here.
            if (e.KeyCode == Keys.Enter) Processar();

        }

       
        /// <summary>
        /// Returns the promotional price of the product, or 0 when there is none; the catch only
        /// rethrows, so LocalizarRegistroProduto's handler deals with failures.
        /// </summary>
        private Decimal PrecoPromocional(Produto rmProduto)
        {
            Decimal retorno = 0;

            try
            {
                Promocao rm = UteisNFCe.produtoPromocao(rmProduto.produto_id);

                if (rm != null) retorno = rm.Preco;

              
            }
            catch (Exception)
            {
                throw;
            }
            return retorno;
        }

        /// <summary>
        /// Adds the current entry as an item after validation. It then clears the entry fields and
        /// writes back the control number, customer code and people count. Writing the customer
        /// code again fires BuscaPessoa, so the name and address are reloaded from the stored
        /// record.
        /// </summary>
        private void Processar()
        {
            if (ValidaContaMesaItens())
            {               
              // ValidaContaMesaItens has ensured the product code is not empty, so the conversion
              // gets digits unless the field was set to something else.
              AdicionaCardapio(Convert.ToInt32(ctl_produto_id.Text), ctl_descricao.Text, ctl_quantidade.Value, ctl_preco_venda.Value, ctl_observacao.Text, ctl_lugar.Text, ComissaoGarcon, ComissaoGuia,"");
                                      
                String Mesa = ctl_nome_mesa.Text;
                String Cliente = ctl_pessoa_id.Text;
                String QtdPessoa = ctl_quantidade_pessoa.Text;

                LimparDados();
                IdContaMesa = 0;
                ctl_nome_mesa.Text = Mesa;
                ctl_pessoa_id.Text = Cliente;
                ctl_quantidade_pessoa.Text = QtdPessoa;
                ctl_descricao.Focus();


            }
        }

        /// <summary>
        /// Checks product, customer, quantity and control number in that order and stops at the
        /// first failure; only the quantity check also resets the field to 1 and focuses it.
        /// </summary>
        private Boolean ValidaContaMesaItens()
        {
            if (ctl_produto_id.Text == "")
            {
                MessageBox.Show("Produto é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_pessoa_id.Text == "")
            {
                MessageBox.Show("Informe o nome da Pessoa !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

            return true;
        }

        /// <summary>
        /// Attached by selecionaTexto to TextBox controls only, so the cast holds.
        /// </summary>
        private void Select(object sender, EventArgs e)
        {
           ((TextBox) sender).SelectAll();
        }

        private void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.White;
        }

        /// <summary>
        /// Entering an input paints it light yellow (255,255,192); leaving paints it white again.
        /// </summary>
        private void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.FromArgb(255,255, 192);
        }
        
 

        /// <summary>
        /// Form-wide keys, received first because KeyPreview is on. Enter moves focus to the next
        /// tab stop, and Shift+Enter to the previous one, wrapping around. Escape offers to save
        /// when items exist and then always closes the form, including when the user says No or the
        /// save fails. F12 saves without asking and resets the screen on success.
        /// </summary>
        private void FrmLancamentoComanda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == Keys.Escape)
            {
                // RowCount is used as the item count, since the grid does not allow adding rows
                // and is bound to ListaCardapioProduto.
                if (gridContaMesaItens.RowCount> 0)
                {
                    if (MessageBox.Show(string.Format("Existem {0} itens lançados na comanda, Deseja SALVAR a comanda ? ", gridContaMesaItens.RowCount), "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (SalvarRegistro() > 0)
                        { 
                            LimpaCabecalho();
                            LimparDados();
                            IdContaMesa = 0;
                            ctl_nome_mesa.Focus();

                            // A new list is bound after a save so the next order starts empty;
                            // setting DataSource to null first forces the grid to drop the old
                            // rows.
                            ListaCardapioProduto = new List<CardapioItens>();
                            gridContaMesaItens.DataSource = null;
                            gridCardapioImpressora.DataSource = null;
                            gridContaMesaItens.DataSource = ListaCardapioProduto;

                        }
                    
                    }
                }

                // Reached on every Escape, whatever the save outcome.
                this.Close();
            }

            // F12 calls SalvarRegistro even when no item was added; the BLL result decides whether
            // the screen is reset.
            if (e.KeyCode == Keys.F12)
            {


                if (SalvarRegistro() > 0)
                {
                    LimpaCabecalho();
                    LimparDados();
                    IdContaMesa = 0;
                    ctl_nome_mesa.Focus();

                    ListaCardapioProduto = new List<CardapioItens>();
                    // The print list is replaced so rows of the saved order are not sent again
                    // with the next one.
                    ListaImprimeComanda = new List<ImprimeComanda>();
                    gridContaMesaItens.DataSource = null;
                    gridContaMesaItens.DataSource = ListaCardapioProduto;

                    gridCardapioImpressora.DataSource = null;

                }
            
            
            
            }
        }

        
      
        /// <summary>
        /// Deletes the item at the selected grid row from the list and rebinds the grid. With no
        /// current row, the NullReferenceException is shown in the message box.
        /// </summary>
        private void RemoveCardapio()
        {
            try
            {
                // The grid shows the list directly, so the row index is the list index.
                ListaCardapioProduto.RemoveAt(gridContaMesaItens.CurrentRow.Index);
                gridContaMesaItens.DataSource = null;
                gridContaMesaItens.DataSource = ListaCardapioProduto;
            }
            catch (Exception erro)
            {

                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        private void ctl_descricao_Leave(object sender, EventArgs e)
        {
            // A purely numeric description is treated as a barcode when the field is left.
            if (UteisForms.IsNumeric(ctl_descricao.Text)) PesquisaEan(ctl_descricao.Text);
        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends one item to the order and refreshes the grid and its column layout. Items not
        /// from the pizza form also get printer rows, found through the sector of the current
        /// control number. The subtotal is then recalculated.
        /// </summary>
        private void AdicionaCardapio(Int32 IdCardapio, String NomeCardapio, decimal _Quantidade, decimal _PrecoVendaCardapio, String _Acompanhamentos, string lugar, Decimal ComissaoGarcon, Decimal ComissaoGuia, String Origem) 
        {
            try
            {
                CardapioItens rmCarItens = new CardapioItens();
                rmCarItens.cardapio_id = IdCardapio;
                rmCarItens.nome_cardapio = NomeCardapio;
                rmCarItens.quantidade = _Quantidade;
                rmCarItens.preco_venda = _PrecoVendaCardapio;
                rmCarItens.observacao = _Acompanhamentos;
                rmCarItens.comissao_garcon = ComissaoGarcon;
                rmCarItens.comissao_guia = ComissaoGuia;
                rmCarItens.lugar = lugar;
                // Vendor and pizza_mista are always fixed values on this screen.
                rmCarItens.vendedor_id = 0;
                rmCarItens.pizza_mista = "";
                rmCarItens.origem = Origem;

                ListaCardapioProduto.Add(rmCarItens);
                // List<T> does not notify the grid of changes, so the DataSource is reset to show
                // the new row.
                gridContaMesaItens.DataSource = null;
                gridContaMesaItens.DataSource = ListaCardapioProduto;
                FormataContaMesaItens();

                // Items built in the pizza form (origin "pizza") skip printer routing here.
                if (Origem != "pizza")
                {
                    Int32 SetorId = gerenciadorMesaBLL.RetornaSetorMesa(ctl_nome_mesa.Text);
                    AdicionaImpressora(IdCardapio, NomeCardapio, _Quantidade, _Acompanhamentos, SetorId, lugar);
                }
                // Runs after rebinding, because CalculaTotal reads the values from the grid cells.
                CalculaTotal();
                
            }
            catch (Exception erro)
            {

                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens its own SQL connection, which the using block disposes, and asks CardapioDAO which
        /// printers the item goes to for the given sector. Each printer returned adds one
        /// ImprimeComanda row with the item data, so an item routed to two printers yields two
        /// rows. Errors are shown in a message box and leave the list as it was.
        /// </summary>
        private void AdicionaImpressora(Int32 IdCardapio, String NomeCardapio, Decimal _Quantidade, String _Acompanhamentos, Int32 SetorId, String _lugar) 
        {

            try
            {
                using (System.Data.SqlClient.SqlConnection Conn = new DB.ConexaoSql().Open())
                {

                    ImprimeComanda rmImpCad = null;
                    DAO.CardapioDAO dao = new DAO.CardapioDAO(Conn);

                    foreach (ImprimeComanda rmImp in dao.AdicionaImpressora(IdCardapio, SetorId))
                    {
                            rmImpCad = new ImprimeComanda();
                            rmImpCad.nome_impressora = rmImp.nome_impressora;
                            rmImpCad.nome_cardapio = NomeCardapio;
                            rmImpCad.quantidade = _Quantidade;
                            rmImpCad.observacao = _Acompanhamentos;
                            rmImpCad.lugar = _lugar;
                            ListaImprimeComanda.Add(rmImpCad);
                        
                    }

                    // The DataSource is reset for the same reason as in AdicionaCardapio: the list
                    // raises no change notifications.
                    gridCardapioImpressora.DataSource = null;
                    gridCardapioImpressora.DataSource = ListaImprimeComanda;
                    FormataCardapioImpressora();
                }


            }
            catch (Exception erro)
            {

                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        
        }


        /// <summary>
        /// Passes five column specs to UteisForms.formataGrade1 for the print grid, then clears
        /// al_colunas.
        /// </summary>
        private void FormataCardapioImpressora() 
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
            // al_colunas is shared with FormataContaMesaItens, so it must be empty before the next
            // formatting call.
            al_colunas.Clear();

        }

        /// <summary>
        /// Passes eleven column specs for the item grid. Cod, Com.Garcon, Com.Guia, VendedorId,
        /// ListaPizza and origem are marked hidden. Qte and PrVenda are third and fourth, the cell
        /// positions 2 and 3 that CalculaTotal reads.
        /// </summary>
        private void FormataContaMesaItens()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cod";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qte";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "PrVenda";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "400";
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

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Com.Garcon";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Com.Guia";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "VendedorId";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ListaPizza";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "origem";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);



            // Cleared after use, as in FormataCardapioImpressora.
            UteisForms.formataGrade1(gridContaMesaItens, al_colunas);
            al_colunas.Clear();

        }

        private void ctl_nome_mesa_Leave(object sender, EventArgs e)
        {
            // Runs the account lookup each time the control number field loses focus.
            LocalizarRegistroContaMesa();

            // With the quantidade_pessoas setting "S", focus goes to the people-count field after
            // the lookup.
            if (POJOS.ConfiguracaoSistema.quantidade_pessoas == "S") ctl_quantidade_pessoa.Focus();
         
        }

        private void ctl_descricao_TextChanged(object sender, EventArgs e)
        {
            // Clearing the description also drops the product code, so an item cannot be added
            // with a code that no longer matches the text.
            if (ctl_descricao.Text == "") ctl_produto_id.Text = "";
        }


        private void ctl_vendedor_id_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and backspace (character 8).
            if (!Char.IsDigit(e.KeyChar)
                && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_guia_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar)
                && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wired in the designer: the people count takes only digits and backspace.
        /// </summary>
        private void ctl_quantidade_pessoa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar)
                && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reads a weight from the scale into the quantity field. The scale is activated for each
        /// read and deactivated after it. If the read throws, Desativar is skipped and the error is
        /// shown.
        /// </summary>
        private void LepesoF2()
        {
            try 
	        {	        
                if (bal == null) bal = new ACBrBAL("", "");

                Ativar();
                Decimal Peso = bal.LePeso(1000);


                // The invariant format gives a dot, which is replaced by a comma to match the
                // field's format: a weight of 1.235 becomes "1,235".
                ctl_quantidade.Text =  Peso.ToString(CultureInfo.InvariantCulture).Replace(".",",");

                Desativar();
	        }
	        catch (Exception erro)
	        {

                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
        }


        /// <summary>
        /// Loads the scale configuration and activates it; a failure is written to the error log
        /// under the names "FrmCaixa" and "Ativar" and rethrown to LepesoF2.
        /// </summary>
        public void Ativar()
        {
            try
            {

                bal.ConfigLer("");

                bal.Ativar();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Ativar", erro.Message);
                throw erro;
            }
        }

        /// <summary>
        /// Sums quantity times unit price over all grid rows: 2 × 12,50 plus 1 × 30,00 gives 55,00.
        /// The delivery fee is not added. The "##,##0.00" pattern gives thousands grouping and two
        /// decimals, using the separators of the current culture.
        /// </summary>
        private void CalculaTotal()
        {
            Decimal TotalItens = 0;

            if(gridContaMesaItens.Rows.Count> 0)
            { 

                for (int i = 0; i <= gridContaMesaItens.Rows.Count - 1; i++)
                {
                    // Cells 2 and 3 hold the Qte and PrVenda columns; a null cell converts to 0.
                    Decimal quantidade = Convert.ToDecimal(gridContaMesaItens.Rows[i].Cells[2].Value);
                    Decimal unitario = Convert.ToDecimal(gridContaMesaItens.Rows[i].Cells[3].Value);
                    TotalItens = TotalItens + (quantidade*unitario);
                }           
            }

            ctl_subtotal.Text = TotalItens.ToString("##,##0.00");
        }


        /// <summary>
        /// Deactivates the scale; both catch blocks log and rethrow the same way.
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
        /// Typing '*' in the description turns the text already typed into the quantity: "3" then
        /// '*' sets the quantity to 3 and empties the field for the product. The '*' itself is
        /// suppressed. A value of zero or less resets the quantity to 1. Text that does not parse
        /// as a number in the current culture only shows an error.
        /// </summary>
        private void ctl_descricao_KeyPress(object sender, KeyPressEventArgs e)
        {

            char ch = e.KeyChar;

            if (ch == '*')
            {
                e.Handled = true;

                try
                {
                    Decimal quantidade = Convert.ToDecimal(ctl_descricao.Text);
                    if (quantidade <= 0)
                    {
                        MessageBox.Show("Quantidade invalida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_descricao.Text = "";
                        ctl_quantidade.Text = "1";
                    }
                    else
                    {
                        ctl_quantidade.Text = quantidade.ToString();
                        ctl_descricao.Text = "";
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Quantidade invalida.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
              
            }

        }

        private void FrmLancamentoComanda_Shown(object sender, EventArgs e)
        {
            // The account label is filled only by LocalizarRegistroContaMesa, so focus goes to the
            // product field only when an account was already loaded.
            if (ctl_conta_mesa_id.Text != "") ctl_descricao.Focus();


            // Runs after the constructor, so the quantity always starts at 1.
            ctl_quantidade.Text = "1";
        }

        private void FrmLancamentoComanda_Load(object sender, EventArgs e)
        {
        }

        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            // Every non-empty change, whether typed, found by phone or restored by Processar,
            // reloads the customer.
            if (ctl_pessoa_id.Text != "") BuscaPessoa(ctl_pessoa_id.Text, "tipo_cliente", "change");
        }

        /// <summary>
        /// Allows digits, comma and backspace.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar)
                && e.KeyChar != ','
                && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// F2 always opens the customer search. Enter opens it only when neither an account nor a
        /// customer code is present; otherwise the form-level Enter just moves focus on.
        /// </summary>
        private void ctl_nome_pessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) carregaPesquisaCliente();

            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_conta_mesa_id.Text == "" && ctl_pessoa_id.Text == "")
                {
                    carregaPesquisaCliente();
                    return;
                }
            }
        }

        /// <summary>
        /// Registers the typed customer only when no customer code is set, after a confirmation
        /// whose default button is No. Exceptions from InsereCliente are shown here.
        /// </summary>
        private void btnSalvarCadastro_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctl_pessoa_id.Text == "")
                {
                    if (MessageBox.Show("Deseja Cadastrar este cliente ? ", "Lorbemex", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        InsereCliente();
                    }
                }
                else
                {
                    MessageBox.Show("Para salvar o cadstro,  limpe o campo do Código do Cliente !", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);    
            }
        }

        /// <summary>
        /// Builds a new Pessoa flagged only as customer, from the name, address, CPF/CNPJ and phone
        /// on screen, with blank or zero values for the other parts. It inserts the record through
        /// PessoaDAO without a transaction and writes the new id into the customer code field,
        /// which fires BuscaPessoa. Exceptions are rethrown to btnSalvarCadastro_Click.
        /// </summary>
        private int InsereCliente()
        {
            int PessoaId = 0;
            try
            {
                Pessoa rm = new Pessoa();
                rm.nome_pessoa = ctl_nome_pessoa.Text;
                // The typed name is used for both the name and the company name.
                rm.razao_social = ctl_nome_pessoa.Text;
                rm.tipo_cliente = "S";
                rm.tipo_fornecedor = "N";
                rm.tipo_fabricante = "N";
                rm.tipo_funcionario = "N";
                rm.tipo_transportador = "N";
                rm.tipo_emitente = "N";
                rm.tipo_vendedor = "N";
                rm.tipo_tecnico = "N";
                rm.tipo_entregador = "N";
                rm.codigo_migracao = "";
                rm.inativo = "N";
                rm.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;

             
                PessoaEndereco rmEnd = new PessoaEndereco();
                rmEnd.logradouro = ctl_entrega_logradouro.Text;
                rmEnd.numero = ctl_entrega_numero.Text;
                rmEnd.complemento = ctl_entrega_complemento.Text;
                rmEnd.referencia = ctl_entrega_referencia.Text;
                rmEnd.bairro = ctl_entrega_bairro.Text;
                // CEP and IBGE code come from the company settings, not from the typed address.
                rmEnd.cep = UTEIS.UteisEmpresa.Cep;
                rmEnd.codibge = UTEIS.UteisEmpresa.CodIbge;
                rmEnd.codigo_pais = 1058;
                rm.EnderecoPessoa = rmEnd;


                PessoaDocumento rmDoc = new PessoaDocumento();

                rmDoc.ie = "";
                rmDoc.im = "";
                rmDoc.cpfCnpj = ctl_entrega_cpf_cnpj.Text;
                rmDoc.rg = "";
                rmDoc.orgao_emissor_rg = "";
                rmDoc.data_emissao_rg = null;
                rmDoc.pis = "";
                rmDoc.cnh = "";
                rmDoc.ctps = "";
                rmDoc.titulo_eleitor = "";
                rmDoc.titulo_zona = "";
                rmDoc.titulo_secao = "";
                rm.DocumentoPessoa = rmDoc;

                PessoaContato rmCont = new PessoaContato();
                rmCont.nome_contato = "";
                rmCont.telefone_celular = ctl_entrega_telefone.Text;  
                rmCont.telefone_residencial = "";
                rmCont.telefone_comercial = "";
                rmCont.facebook = "";
                rmCont.whatsapp = "";
                rmCont.email = "";
                rmCont.site = "";
                rmCont.linkedin = "";
                rmCont.skype = "";
                rm.ContatoPessoa = rmCont;


                PessoaInformacao rmInf = new PessoaInformacao();
                rmInf.foto = null;
                rmInf.data_ultimavenda = null;
                rmInf.data_ultimacompra = null;
                rmInf.data_nascimento = null;
                rmInf.nome_pai = "";
                rmInf.nome_mae = "";
                rmInf.local_trabalho = "";
                rmInf.renda_mensal = 0;
                rmInf.cargo_id = 0;
                rmInf.data_admissao = null;
                rmInf.data_demissao = null;
                rmInf.tipo_sanguineo = "";
                rmInf.naturalidade = "";
                rmInf.escolaridade = "";
                rmInf.nome_conjuge = "";
                rmInf.quantidade_filhos = 0;
                rmInf.observacao = "";
                rmInf.foto_caminho = null;
                rm.InformacaoPessoa = rmInf;

                PessoaVenda rmVenda = new PessoaVenda();
                rmVenda.rota_id = 0;
                rmVenda.vendedor_id = 0;
                rmVenda.planoconta_id = 0;
                rmVenda.tipo_venda_id = 0;
                rmVenda.departamento_id = 0;
                rmVenda.descontomaximo = 0;
                rmVenda.limitecredito = 0;
                rmVenda.saldo_credor = 0;
                rmVenda.saldo_devedor = 0;
                rmVenda.vendedor = "N";
                rmVenda.bloqueio = "";
                rmVenda.motivo_bloqueio = "";
                rmVenda.tipo_bloqueio = "";
                rmVenda.senha_farmacia_popular = "";
                rmVenda.senha_palm = "";
                rmVenda.login_palm = "";
                rmVenda.comissao_venda = 0;
                rmVenda.condicao_pagamento_id = 0;
                rmVenda.dia_pagamento = 0;
                rm.VendaPessoa = rmVenda;


                using (System.Data.SqlClient.SqlConnection Conn = new DB.ConexaoSql().Open())
                {
                    DAO.PessoaDAO dao = new DAO.PessoaDAO(Conn);

                    dao.InserirRegistro(rm, (System.Data.SqlClient.SqlTransaction)null);
                    // The new id is read from rm after the insert, so InserirRegistro is relied on
                    // to set pessoa_id.
                    PessoaId = rm.pessoa_id;
                    MessageBox.Show("Cadastro Realizado com Sucesso !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ctl_pessoa_id.Text = PessoaId.ToString();
                }
            
            }
            catch (Exception erro )
            {            
                throw erro;
            }

            return PessoaId;
        }

        private void ctl_nome_mesa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter replaces whatever was typed with the next account number from UteisForms.
                ctl_nome_mesa.Text = UTEIS.UteisForms.RetornaProximoIdContaMesa().ToString();
            }
        }

        /// <summary>
        /// Opens the pizza builder for the current control number and customer, then adds the
        /// pizzas it returns. The builder returns them through the shared static list
        /// ListaCardapioProdutoTemp. They are added with origin "pizza" and the commission values
        /// of the last product loaded. Both the control number and the customer are required first.
        /// </summary>
        private void btnMontarPizza_Click(object sender, EventArgs e)
        {
            if (ctl_nome_mesa.Text != "")
            {

                if (ctl_pessoa_id.Text == "")
                { 
                    MessageBox.Show("Informe o cliente !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                  
                }

                // The shared list is reset before opening the dialog, so items left from an
                // earlier use are not added again.
                POJOS.ConfigFrenteCaixa.ListaCardapioProdutoTemp = new List<CardapioItens>();
                // Convert.ToInt32 runs only after the empty-code check above; the delivery fee on
                // screen is passed along.
                FrmMontarPizza rmFrmPizza = new FrmMontarPizza(ctl_nome_mesa.Text, 0,"D", Convert.ToInt32(ctl_pessoa_id.Text),ctl_taxa_entrega.Value);
                rmFrmPizza.ShowDialog();

                if(POJOS.ConfigFrenteCaixa.ListaCardapioProdutoTemp.Count > 0)
                    foreach (CardapioItens rmCarItens in POJOS.ConfigFrenteCaixa.ListaCardapioProdutoTemp)
                      AdicionaCardapio(rmCarItens.cardapio_id, rmCarItens.nome_cardapio, rmCarItens.quantidade, rmCarItens.preco_venda, rmCarItens.observacao, rmCarItens.lugar, ComissaoGarcon, ComissaoGuia,"pizza");
                  
                // The account is looked up again after the dialog, which can fill the account id,
                // customer and fee when that account now exists.
                LocalizarRegistroContaMesa();
                ctl_descricao.Focus();
            }
            else
            {
                MessageBox.Show("Informe a mesa !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void gridContaMesaItens_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected item after confirmation; nothing happens when the grid
            // is empty.
            if (e.KeyCode == Keys.Delete)
            {
                if (gridContaMesaItens.RowCount > 0)
                {
                    if (MessageBox.Show("Deseja Remover este item ? ", "TallaLia!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        RemoveCardapio();
                    }
                }
            }
        }

        private void ctl_entrega_telefone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the phone field searches for the customer by that number; empty text is
                // ignored.
                if (ctl_entrega_telefone.Text != "") BuscaPessoaPorTelefone(ctl_entrega_telefone.Text);
            }

        }
    }
}
