/*
 * Edits one promotion: its header (name, weekdays, date range) and the products it sells at a
 * special price. It also shows the other promotions that already hold the selected product, prints
 * shelf labels and opens a report. Control runs mostly through TextChanged handlers. Writing an id
 * into ctl_promocao_id loads the header and the item grid. Writing a product code into
 * txtCodProduto, whether from an EAN lookup, the search dialog or a grid double-click, loads that
 * product's prices and its other promotions. Pressing Enter in the price box saves the header
 * first if it has no id yet, then saves the item, using AcaoProdutoPromocao and IdProdutoPromocao
 * to choose between insert and update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using DAO;
using POJOS;
using BLL;
using UTEIS;
using System.Collections;
using MERCAFACIL;
using MercaFacilv2._2;
using RELATORIOS;
using System.Drawing;



namespace ESTOQUE
{
    public partial class FrmPromocaoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Scratch holder for column specs: each grid-formatting method creates a new instance,
        /// fills it and appends it to al_colunas.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Id of the promotion item picked by double-clicking the item grid. It is reset to 0 after
        /// an item save succeeds, and is the id excluirRegistroProdutoPromocao deletes.
        /// </summary>
        private int IdProdutoPromocao;
        /// <summary>
        /// These item-entry controls are declared here but created, placed and wired by
        /// InitializeComponent, like the fields in the designer file.
        /// </summary>
        private MaskedNumber.MaskedNumber ctl_preco_custo;
        private Label label2;
        private MaskedNumber.MaskedNumber ctl_quantida_maxima_venda;
        private Label label6;
        private MaskedNumber.MaskedNumber ctl_preco_venda_atual;
        private Label label4;
        private Label label7;
        private Button btnEtiquetas;

        /// <summary>
        /// Business layer for promotion headers and items. Every load, save and delete of a
        /// promotion or promotion item goes through it.
        /// </summary>
        readonly BLL.PromocaoBll bll = new BLL.PromocaoBll();
        /// <summary>
        /// Column-spec list shared by formataGridDadosProdutoPromocao and
        /// formataGridDadosProdutoPesquisa. Each method fills it, hands it to a UteisForms
        /// formatter and clears it, so the next call starts from an empty list.
        /// </summary>
        readonly System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Item save mode: "S" makes salvaProdutoPromocao insert, "N" makes it update. A grid
        /// double-click sets it to "N", and a successful save sets it back to "S".
        /// </summary>
        String AcaoProdutoPromocao = "S";
        /// <summary>
        /// Product business layer, used only to find a product by EAN in ctl_ean_promocao_KeyDown.
        /// </summary>
        readonly BLL.ProdutoBll bllProduto = new BLL.ProdutoBll();

        public FrmPromocaoDetalhe()
        {
            // InitializeComponent must run first so the two helper calls below find the controls
            // in this.Controls.
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);

            // When the system setting preco_promocao_direto is "S", the max-quantity-per-sale
            // caption and input are hidden. Their value is still read into the item pojo on save.
            if (POJOS.ConfiguracaoSistema.preco_promocao_direto == "S")
            {
                label6.Visible = false;
                ctl_quantida_maxima_venda.Visible = false;
            }
         }

        /// <summary>
        /// Opens the form on an existing promotion. Unlike the parameterless constructor, it does
        /// not check preco_promocao_direto.
        /// </summary>
        public FrmPromocaoDetalhe(int id)
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);

            // Setting the text fires ctl_promocao_id_TextChanged, which is wired in
            // InitializeComponent. That handler loads the header and the item grid while the form
            // is being built.
            ctl_promocao_id.Text = id.ToString();
        }

        private void FrmPromocaoDetalhe_Load(object sender, EventArgs e)
        {
            // Applies the shared field configuration registered under the "promocao" key to this
            // form's controls.
            UTEIS.UteisForms.configurarCampos("promocao", this);
                               
            // A caller may pass the id of the record to open through Tag. A null Tag, or one whose
            // text is empty, is treated as "no record".
            String Const_Registro = this.Tag?.ToString() ?? "";
            if (Const_Registro != "")
            {
                // Same path as the id constructor: the TextChanged handler loads the promotion.
                ctl_promocao_id.Text = Const_Registro;
            }
            else
            {
                // With no record id, the form starts blank, as if Novo had been pressed.
                btnNovo_Click(null, null);
            }
        }

        private void FrmPromocaoDetalhe_Activated(object sender, EventArgs e)
        {
           
        }

        //---------------------------------------------------------------------
        // Formatar datas em branco
        //---------------------------------------------------------------------
        private void formataDatas()
        {
            // A picker with an empty Text gets a single-space custom format, so it shows no date
            // instead of its underlying Value.
            if (ctl_data_inicial.Text == "")
            {
                ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                ctl_data_inicial.CustomFormat = " ";
            }

            if (ctl_data_final.Text == "")
            {
                ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                ctl_data_final.CustomFormat = " ";
            }
        }
        //---------------------------------------------------------------------
        // Limpar datas deixando em branco
        //---------------------------------------------------------------------
        private void limpaDatas()
        {
            // The picker keeps a real Value but shows a blank. SalvarRegistro treats a blank Text
            // as no date.
            ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            ctl_data_inicial.CustomFormat = " ";
            // If the server date differs from the current Value, ValueChanged fires here and
            // switches the display to dd/MM/yyyy.
            ctl_data_inicial.Value = UteisForms.DataServidor();

            ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            ctl_data_final.CustomFormat = " ";
            ctl_data_final.Value = UteisForms.DataServidor();
        }
        //---------------------------------------------------------------------
        // Limpar tela para Novos registro
        //---------------------------------------------------------------------
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // limparTextBoxes empties ctl_promocao_id. Its TextChanged handler skips empty text,
            // so no reload happens.
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_promocao_id.Enabled = false;
            ctl_nome_promocao.Focus();
            // Id 0 is passed so the item grid is rebound for a promotion that has no id yet.
            carregaDadosProdutoPromocao(0);
            limpaDatas();
        }
        //---------------------------------------------------------------------
        private void carregaDadosProdutoPromocao(int IdPromocao)
        {
            // Rebinds the item grid only. Column formatting is applied separately by
            // formataGridDadosProdutoPromocao.
            gridProdutoPromocao.DataSource = bll.carregaDadosProdutoPromocao(IdPromocao);
        }

        /// <summary>
        /// Lists the promotions that already contain the given product in the third tab, then
        /// formats that grid's columns.
        /// </summary>
        private void carregaDadosProdutoConsulta(int idProduto)
        {
            gridProdutosConsulta.DataSource = bll.carregaDadosProdutoConsulta(idProduto);
            formataGridDadosProdutoPesquisa();
        }

        //---------------------------------------------------------------------
        //   Metodo para salvar as informações digitadas
        //
        //    Carrega o pojo Promocao com as informações digitadas
        //    e chama o método SalvarRegistro da camada BLL
        //
        //-------------------------------------------------------------------------
        private int SalvarRegistro()
        {
            // Returns the id from bll.SalvarRegistro. It returns 0 when the user declines the
            // confirmation or when an exception is caught, and txtPreco_KeyDown relies on 0
            // meaning "not saved".
            POJOS.Promocao pojoPromocao = new POJOS.Promocao();
            String Operacao = null;
            int idPromocao = 0;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means the record has never been saved, so it is inserted.
                    // Otherwise it is updated, and the alteration date, alteration user and id are
                    // filled in.
                    if ((ctl_promocao_id.Text == ""))
                    {
                        Operacao = "incluir";
                    }
                    else
                    {
                        Operacao = "alterar";
                        pojoPromocao.data_ultima_alteracao = UteisForms.DataServidor();
                        pojoPromocao.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        // int.Parse throws if the id box holds non-numeric text. The catch below
                        // then shows the message and the method returns 0.
                        pojoPromocao.promocao_id = int.Parse(ctl_promocao_id.Text);
                    }

                    pojoPromocao.nome_promocao = ctl_nome_promocao.Text;

                    // The registering user is set on inserts and updates alike. The business layer
                    // receives it in both cases.
                    pojoPromocao.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // Each weekday checkbox maps to a "S"/"N" flag. LocalizarRegistro reads the
                    // same letters back into the checkboxes.
                    if (ctl_domingo.Checked == true)
                    {
                        pojoPromocao.domingo = "S";
                    }
                    else if (ctl_domingo.Checked == false)
                    {
                        pojoPromocao.domingo = "N";
                    }

                    if (ctl_segunda.Checked == true)
                    {
                        pojoPromocao.segunda = "S";
                    }
                    else if (ctl_segunda.Checked == false)
                    {
                        pojoPromocao.segunda = "N";
                    }

                    if (ctl_terca.Checked == true)
                    {
                        pojoPromocao.terca = "S";
                    }
                    else if (ctl_terca.Checked == false)
                    {
                        pojoPromocao.terca = "N";
                    }

                    if (ctl_quarta.Checked == true)
                    {
                        pojoPromocao.quarta = "S";
                    }
                    else if (ctl_quarta.Checked == false)
                    {
                        pojoPromocao.quarta = "N";
                    }

                    if (ctl_quinta.Checked == true)
                    {
                        pojoPromocao.quinta = "S";
                    }
                    else if (ctl_quinta.Checked == false)
                    {
                        pojoPromocao.quinta = "N";
                    }

                    if (ctl_sexta.Checked == true)
                    {
                        pojoPromocao.sexta = "S";
                    }
                    else if (ctl_sexta.Checked == false)
                    {
                        pojoPromocao.sexta = "N";
                    }

                    if (ctl_sabado.Checked == true)
                    {
                        pojoPromocao.sabado = "S";
                    }
                    else if (ctl_sabado.Checked == false)
                    {
                        pojoPromocao.sabado = "N";
                    }

                    // A blanked picker shows a single space, so Trim is needed to detect "no date"
                    // and store null.
                    if (ctl_data_inicial.Text.Trim() == "")
                    {
                        pojoPromocao.data_inicial = null;
                    }
                    else
                    {
                        // Parses the displayed text, not Value, so a date shown as dd/MM/yyyy is
                        // read back through the current culture's date parsing.
                        pojoPromocao.data_inicial = System.Convert.ToDateTime(ctl_data_inicial.Text);
                    }

                    if (ctl_data_final.Text.Trim() == "")
                    {
                        pojoPromocao.data_final = null;
                    }
                    else
                    {
                        pojoPromocao.data_final = System.Convert.ToDateTime((ctl_data_final.Text));
                    }

                    pojoPromocao.empresa_id = UteisEmpresa.IdEmpresa;

                    // The shared error text is cleared before the call. The catch can then tell
                    // whether the business layer left its own message during this save.
                    MsgErroException.MensagemException = "";
                    idPromocao = bll.SalvarRegistro(pojoPromocao, Operacao, this, this.Name);
                    
                }
                catch (Exception erro)
                {
                    // If the business layer left a message, only that is shown. Otherwise the
                    // exception's own message is shown after an empty first line.
                    String Mensagem = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        Mensagem = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + Mensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                }
            }

            return idPromocao;

        }
        //---------------------------------------------------------------------
        //   Fim do metodo para salavar as informações digitadas
        //---------------------------------------------------------------------

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The returned id is not written back into ctl_promocao_id here. txtPreco_KeyDown is
            // the path that does that for a new promotion.
            SalvarRegistro();
        }

        private void tabProdutoPromocao_Enter(object sender, EventArgs e)
        {

        }
        //*****************************************************************************
        //   Formata visualização do gridProdutoPromocao
        //******************************************************************************
        private void formataGridDadosProdutoPromocao()
        {
            
            // Builds one spec per item-grid column in display order: Id, CodProduto, EAN, Produto,
            // promo price and regular price. The two prices use the N2 number format.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProduto";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
             al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Prom.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Normal";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            // formataGrade2 applies the specs to the bound grid. The list is cleared right after
            // because al_colunas is shared with the other grid's formatter.
            UteisForms.formataGrade2(gridProdutoPromocao, al_colunas);
            al_colunas.Clear();
        }


        private void formataGridDadosProdutoPesquisa()
        {

            // Specs for the other-promotions grid: id, name, both dates, price, one narrow column
            // per weekday flag and the max quantity.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome Promoção";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataInicial";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataFinal";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Dom";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Seg";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ter";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qua";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qui";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Sex";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Sab";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "QteMax";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

           
            // This grid uses formataGrade1, while the item grid uses formataGrade2. The shared
            // list is cleared afterwards for the same reason.
            UteisForms.formataGrade1(gridProdutosConsulta, al_colunas);
            al_colunas.Clear();
        }



        private void txtPromocao_Click(object sender, EventArgs e)
        {
           
        }

        private void button4_Click(object sender, EventArgs e)
        {
            
        }

        //------------------------------------------
        // Adiciona produtos a promoção
        //-----------------------------------------
        private void salvaProdutoPromocao()
        {
            // Nothing is saved, and no check runs, unless the user confirms first.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    String Operacao = null;


                    // An item can only be attached to a promotion that already has an id.
                    // txtPreco_KeyDown saves the header first when needed.
                    if (ctl_promocao_id.Text == "")
                    {
                        MessageBox.Show("Selecione uma Promoção !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (txtCodProduto.Text == "")
                    {
                        MessageBox.Show("Selecione um Produto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                   
                    // Any mode other than "S" or "N" would leave Operacao null. Only those two
                    // values are ever assigned in this form.
                    if (AcaoProdutoPromocao == "S")
                    {
                        Operacao = "incluir";
                    }
                    else if (AcaoProdutoPromocao == "N")
                    {
                        Operacao = "alterar";
                    }

                    int idProduto = -1;
                    int idPromocao = 0;
                    decimal preco = -1;


                    idPromocao = System.Convert.ToInt32(ctl_promocao_id.Text);

                    if (txtCodProduto.Text != "")
                    {
                        idProduto = System.Convert.ToInt32(txtCodProduto.Text);
                    }

                    
                    // The promotion price comes from the masked number's Value, not its text.
                    preco = txtPreco.Value ;
                    
                    POJOS.ProdutoPromocao pojoProdutoPromocao = new POJOS.ProdutoPromocao();


                    pojoProdutoPromocao.IdPromocao = idPromocao;
                    // 0 on an insert. On an update it is the item id stored by the grid
                    // double-click.
                    pojoProdutoPromocao.IdProdutoPromocao = IdProdutoPromocao;
                    pojoProdutoPromocao.IdProduto = idProduto;
                    pojoProdutoPromocao.Preco = preco;
                    // The on-form note says a maximum of 0 means no quantity check is applied at
                    // sale time.
                    pojoProdutoPromocao.quantidade_maxima = ctl_quantida_maxima_venda.Value;
                    pojoProdutoPromocao.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;


                    
                    // On success the form returns to insert mode and reloads the item grid for the
                    // current promotion.
                    if (bll.SalvarRegistroProdutoPromocao(pojoProdutoPromocao, Operacao, this.Name)){

                        AcaoProdutoPromocao = "S";
                        IdProdutoPromocao = 0;
                      
                        carregaDadosProdutoPromocao(System.Convert.ToInt32(ctl_promocao_id.Text));
                        limpaProdutoPromocao();
                            
                    }else{
                        // On failure only the entry fields are cleared. AcaoProdutoPromocao and
                        // IdProdutoPromocao keep their values, so a retry still updates the same
                        // item.
                        limpaProdutoPromocao();

                    }



                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                } 
                
            }
                
        }

        private void limpaProdutoPromocao()
        {
            // Clearing the code fires txtCodProduto_TextChanged, which ignores empty text. Focus
            // returns to the EAN box for the next scan. The cost, current-price and max-quantity
            // boxes are left as they are.
            txtCodProduto.Text = "";
            txtDescricao.Text = "";
            txtPreco.Text = "";
            ctl_ean_promocao.Clear();
            ctl_ean_promocao.Focus();

        }

        private void tabProdutoPromocao_Leave(object sender, EventArgs e)
        {
            
        }

        private void gridProdutoPromocao_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 0 of the current row holds the item id. Any exception, such as an empty
                // cell, is reported by the catch below.
                IdProdutoPromocao = Int32.Parse(gridProdutoPromocao.CurrentRow.Cells[0].Value.ToString());
                // Switches to update mode before the lookup, so even a null result leaves the form
                // in update mode for this id.
                AcaoProdutoPromocao = "N";

                POJOS.ProdutoPromocao pojoProdutoPromocao = bll.LocalizarProdutoPromocao(IdProdutoPromocao.ToString());
                if (pojoProdutoPromocao != null)
                {
                    // The product code is set first. Its TextChanged handler runs buscaProduto,
                    // which fills txtPreco with the product's current sale price. The next line
                    // then overwrites it with the stored promotion price; swapping the two lines
                    // would show the wrong price.
                    txtCodProduto.Text = pojoProdutoPromocao.IdProduto.ToString();
                    txtPreco.Text = pojoProdutoPromocao.Preco.ToString();
                    ctl_quantida_maxima_venda.Text = pojoProdutoPromocao.quantidade_maxima.ToString();
                    ctl_ean_promocao.Text = pojoProdutoPromocao.EAN;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
            }
        }

        private void excluirRegistroProdutoPromocao()
        {
            // Deletes the item whose id was stored by the last grid double-click. After a
            // successful item save that id is 0, and 0 is what the prompt shows.
            if (MessageBox.Show("Confirma a exclusão do Item da Promoção " + IdProdutoPromocao.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    POJOS.ProdutoPromocao pojoProdutoPromocao = new POJOS.ProdutoPromocao();
                    pojoProdutoPromocao.IdProdutoPromocao = IdProdutoPromocao;
                    pojoProdutoPromocao.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                    
                    // Only a successful delete reloads the grid for the current promotion and
                    // clears the entry fields.
                    if (bll.ExcluirRegistroProdutoPromocao(pojoProdutoPromocao, this.Name))
                        {
                            carregaDadosProdutoPromocao(System.Convert.ToInt32(ctl_promocao_id.Text));
                            limpaProdutoPromocao();
                        }
          
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);               
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
           
        }

        private void buscaProduto(String IdProduto)
        {
            try
            {
                // Only active products are looked up. Found products fill the description, and the
                // promotion price defaults to the current sale price. The read-only cost and
                // current-price boxes are filled for comparison.
                POJOS.Produto pojoProduto = bll.LocalizarRegistroProdutoAtivos(IdProduto);

                if (pojoProduto != null)
                {
                    txtDescricao.Text = pojoProduto.nome_produto;
                    txtPreco.Text = pojoProduto.ProdutoCusto.preco_venda.ToString();
                    ctl_preco_custo.Text = pojoProduto.ProdutoCusto.custo_final.ToString();
                    ctl_preco_venda_atual.Text = pojoProduto.ProdutoCusto.preco_venda.ToString();

                }
                else
                {
                    // The message uses the code before it is cleared. Clearing it fires
                    // TextChanged, which skips empty text.
                    MessageBox.Show("PRODUTO COM O CÓDIGO: " + txtCodProduto.Text + " NÃO EXISTE.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCodProduto.Text = "";
                    txtDescricao.Text = "";
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Central product hook: every path that sets a product code ends here. It loads the
        /// product's prices and, in the third tab, the promotions that already contain it.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (txtCodProduto.Text != "")
            {
                buscaProduto(txtCodProduto.Text);
                // Convert.ToInt32 throws on non-numeric text. buscaProduto catches its own errors,
                // but this call has no catch.
                carregaDadosProdutoConsulta(System.Convert.ToInt32(txtCodProduto.Text));
            }
        }

        private void txtDescricao_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        //---------------------------------------------
        // Carregar Pesquisa (Produto)
        //---------------------------------------------
        private void carregaPesquisa()
        {
            // Maps the search dialog's selectable field labels to database columns: "Código" to
            // produto_id and "Produto" to nome_produto.
            Hashtable htCmpPesquisa = new Hashtable();
            htCmpPesquisa.Add("Código", "produto_id");
            htCmpPesquisa.Add("Produto", "nome_produto");

            UTEIS.FormataColunaDataGrid forGrid = null;
            System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> atFormataColunaDataGrid = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();

            // Result grid layout for the search dialog: code, EAN and description columns with
            // their widths.
            forGrid = new UTEIS.FormataColunaDataGrid();
            forGrid.NomeColuna = "CodProduto";
            forGrid.TamanhoColuna = "90";
            forGrid.FormatoColuna = "";
            forGrid.InvisivelColuna = "";
            forGrid.TravarColuna = "";
            forGrid.AlinharColuna = "X";
            atFormataColunaDataGrid.Add(forGrid);

             forGrid = new UTEIS.FormataColunaDataGrid();
            forGrid.NomeColuna = "EAN";
            forGrid.TamanhoColuna = "120";
            forGrid.FormatoColuna = "";
            forGrid.InvisivelColuna = "";
            forGrid.TravarColuna = "";
            forGrid.AlinharColuna = "X";
            atFormataColunaDataGrid.Add(forGrid);

            forGrid = new UTEIS.FormataColunaDataGrid();
            forGrid.NomeColuna = "Descrição";
            forGrid.TamanhoColuna = "350";
            forGrid.FormatoColuna = "";
            forGrid.InvisivelColuna = "";
            forGrid.TravarColuna = "";
            forGrid.AlinharColuna = "";
            atFormataColunaDataGrid.Add(forGrid);



            // Only products with inactivo = 'N' are offered. The NOLOCK hint reads the table
            // without waiting on locks held by other sessions.
            string QuerySql = "SELECT produto_id , EAN_PRINCIPAL, nome_produto FROM produto (NOLOCK) WHERE inativo = 'N'  ";



            // The current description text is passed as the initial search text. ShowDialog blocks
            // until the user closes the search.
            FORMSPADRAO.FrmPesquisaPadrao frmPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmPromocaoDetalhe", "detalhe", htCmpPesquisa, txtDescricao.Text, "Descrição",
                                         "produto", atFormataColunaDataGrid, QuerySql, "Descrição", "nome_produto", 0, "R", "", true);
            frmPesquisa.ShowDialog();
            // The search dialog leaves the chosen code in the static
            // ConfiguracaoSistema.CodigoSelecionado. Writing it into txtCodProduto fires the
            // product lookup.
            txtCodProduto.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;

            txtDescricao.Focus();

        }
        //-------------------------------------------------
        // Fim carregar pesquisa (Produto)
        //-------------------------------------------------

        private void txtDescricao_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the product search. Enter opens it only while no product is selected
            // yet.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
            if (e.KeyCode == Keys.Return)
            {
                if (txtCodProduto.Text == "")
                {
                    carregaPesquisa();
                }
            }

        }

        private void txtPromocao_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //-------------------
        // Consistir Campos
        //-------------------
        private void ctl_nome_promocao_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Validating handlers only set or clear the ErrorProvider icon text. They never
            // set e.Cancel, so focus can still leave an empty field.
            if (ctl_nome_promocao.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_promocao, "Informe o Nome - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_promocao, "");

            }
        }

        private void ctl_data_inicial_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A blanked picker's Text is a space, so Trim makes it count as empty here too.
            if (ctl_data_inicial.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_data_inicial, "Data Inicial - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_data_inicial, "");

            }
        }

        private void ctl_data_final_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ctl_data_final.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_data_final, "Data Final - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_data_final, "");

            }
        }

        

        private void ctl_data_inicial_ValueChanged(object sender, EventArgs e)
        {
            // Once a date is chosen, the blank single-space format is replaced by dd/MM/yyyy so
            // the date becomes visible.
            ctl_data_inicial.Format = DateTimePickerFormat.Custom;
            ctl_data_inicial.CustomFormat = "dd/MM/yyyy";
        }

        private void ctl_data_final_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_final.Format = DateTimePickerFormat.Custom;
            ctl_data_final.CustomFormat = "dd/MM/yyyy";
        }

        /// <summary>
        /// Runs whenever the id text changes: from the constructor, from Load via Tag, or after a
        /// header save in txtPreco_KeyDown. It loads the header, binds the item grid and then
        /// formats it; formatting must come after binding so the columns exist.
        /// </summary>
        private void ctl_promocao_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_promocao_id.Text != "")
            { 
                LocalizarRegistro();
                carregaDadosProdutoPromocao(System.Convert.ToInt32(ctl_promocao_id.Text));
                formataGridDadosProdutoPromocao();
            }       
        }

        //--------------------------------------
        //  Localizar registro da promoção
        //--------------------------------------
        private void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs and becomes "" only if it finishes without an
            // exception. A failed lookup leaves "0".
            ctl_promocao_id.Tag = "0";
            try
            {
                String cod = ctl_promocao_id.Text;


                POJOS.Promocao pojoPromocao = null;

                
                pojoPromocao = bll.LocalizarRegistro(cod);

                if (pojoPromocao != null)
                {
                     
                    ctl_nome_promocao.Text = pojoPromocao.nome_promocao;

                    // "S" checks and "N" unchecks. Any other stored value leaves the checkbox as
                    // it was.
                    if (pojoPromocao.domingo == "S")
                    {
                        ctl_domingo.Checked = true;
                    }
                    else if (pojoPromocao.domingo == "N")
                    {
                        ctl_domingo.Checked = false;
                    }

                    if (pojoPromocao.segunda == "S")
                    {
                        ctl_segunda.Checked = true;
                    }
                    else if (pojoPromocao.segunda == "N")
                    {
                        ctl_segunda.Checked = false;
                    }

                    if (pojoPromocao.terca == "S")
                    {
                        ctl_terca.Checked = true;
                    }
                    else if (pojoPromocao.terca == "N")
                    {
                        ctl_terca.Checked = false;
                    }

                    if (pojoPromocao.quarta == "S")
    	            {
                        ctl_quarta.Checked = true;
                    }
                    else if (pojoPromocao.quarta == "N")
                    {
                        ctl_quarta.Checked = false;
                    }

                    if (pojoPromocao.quinta == "S")
                    {
                        ctl_quinta.Checked = true;
                    }
                    else if (pojoPromocao.quinta == "N")
                    {
                        ctl_quinta.Checked = false;
                    }

                    if (pojoPromocao.sexta == "S")
                    {
                        ctl_sexta.Checked = true;
                    }
                    else if (pojoPromocao.sexta == "N")
                    {
                        ctl_sexta.Checked = false;
                    }

                    if (pojoPromocao.sabado == "S")
                    {
                        ctl_sabado.Checked = true;
                    }
                    else if (pojoPromocao.sabado == "N")
                    {
                        ctl_sabado.Checked = false;
                    }

                    // The dates are nullable. A null date prints as an empty string and goes to
                    // the else branch, which leaves the picker to formataDatas.
                    if ((pojoPromocao.data_inicial.ToString().Trim()) != "")
                    {
                        // The Long format is set here, and CustomFormat only takes effect under
                        // the Custom format. Setting Value can also fire ValueChanged, which
                        // switches the picker to Custom with dd/MM/yyyy.
                        ctl_data_inicial.Format = DateTimePickerFormat.Long;
                        ctl_data_inicial.CustomFormat = "dd/MM/yyyy";
                        ctl_data_inicial.Value = (System.DateTime)pojoPromocao.data_inicial;
                        ctl_data_inicial.Text = pojoPromocao.data_inicial.ToString();
                    }
                    else
                    {
                        ctl_data_inicial.Text = pojoPromocao.data_inicial.ToString();
                    }

                    if ((pojoPromocao.data_final.ToString().Trim()) != "")

                    {
                        ctl_data_final.Format = DateTimePickerFormat.Long;
                        ctl_data_final.CustomFormat = "dd/MM/yyyy";
                        ctl_data_final.Value = (System.DateTime)pojoPromocao.data_final;
                        ctl_data_final.Text = pojoPromocao.data_final.ToString();
                    }
                    else
                    {
                        ctl_data_final.Text = pojoPromocao.data_final.ToString();
                    }

                    // Blanks any picker whose Text ended up empty, such as one whose date was
                    // null.
                    formataDatas();
                }
                ctl_promocao_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //----------------------------------------------------------------
        // Fim localizar registro da promoção
        //-----------------------------------------------------------------

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete only applies to a promotion that has been saved and loaded.
            if (ctl_promocao_id.Text != "")
            {
                excluirRegistro();
            }
        }

        //------------------------------------
        // Excluir Registro
        //------------------------------------
        private void excluirRegistro()
        {
            try
            {
                // The confirmation text shows the promotion id. The prompt warns that the
                // promotion's products are removed along with it.
                if (MessageBox.Show("Tem certeza que Deseja excluiR a Promoção com todos os Produtos " + ctl_promocao_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                   
                    POJOS.Promocao pojoPromocao = new POJOS.Promocao();
                    // Id, name and alteration user are all the business layer receives for the
                    // delete.
                    pojoPromocao.promocao_id = System.Convert.ToInt32(ctl_promocao_id.Text);
                    pojoPromocao.nome_promocao = ctl_nome_promocao.Text;
                    
                    pojoPromocao.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    if (bll.ExcluirRegistro(pojoPromocao, this.Name))
                    {
                       
                        // After a successful delete the text boxes are emptied. With
                        // ctl_promocao_id empty, its TextChanged handler does nothing.
                        UteisForms.limparTextBoxes(this);
                       
                    }

                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        //------------------------------------
        // Fim Excluir Registro
        //------------------------------------

       
        private void button12_Click(object sender, EventArgs e)
        {
            excluirRegistroProdutoPromocao();
        }

        private void txtPreco_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the price box is the save trigger for an item. For a promotion without an
            // id, the header is saved first, which means the user sees two confirmations.
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_promocao_id.Text == "")
                {
                    int idPromo = SalvarRegistro();
                    // 0 means the header save was declined or failed, so the item is not saved
                    // either.
                    if(idPromo > 0)
                    {
                        // Writing the new id fires ctl_promocao_id_TextChanged, which reloads the
                        // header and the item grid before the item is saved.
                        ctl_promocao_id.Text = idPromo.ToString();
                    }else{
                        return;
                    }
                  
                }
                salvaProdutoPromocao();
                
            }
        }



        /// <summary>
        /// Reads, for one product, the promotions returned by PromocaoDAO for the current company.
        /// The separar_promocao_semanal setting is passed through. Results are collected into a
        /// local list.
        /// </summary>
        public void produtoPromocao(int IdProduto)
        {
            System.Collections.Generic.List<POJOS.Promocao> al_Produto = new System.Collections.Generic.List<POJOS.Promocao>();
            try
            {
                ConexaoSql conn = new ConexaoSql();
                // The using block closes the connection even when the DAO throws.
                using (SqlConnection conexao = conn.Open())
                {

                    PromocaoDAO produtoDAO = new PromocaoDAO(conexao);

                    foreach (POJOS.Promocao rep in produtoDAO.TodosRegistros_produtos_promocao(IdProduto, POJOS.ConfiguracaoSistema.separar_promocao_semanal, UTEIS.UteisEmpresa.IdEmpresa))
                    {
                        al_Produto.Add(rep);
                    }
                }
            }
            catch (Exception erro)
            {
                // Errors are written to the error log under the "FrmCaixa"/"produtoPromocao" names
                // and then raised to the caller.
                UteisForms.ArquivoLogErros("FrmCaixa", "produtoPromocao", erro.Message);
                throw erro;
            }
        }

        private void ctl_ean_promocao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_promocao.Text == "")
                {
                    return;
                }

                try
                {
                    // The typed code is turned into a number and written as 14 digits, left-padded
                    // with zeros. For example, "123" becomes "00000000000123". Non-numeric input
                    // throws, and the catch shows the error.
                    String codigoAux = System.Convert.ToDouble(ctl_ean_promocao.Text).ToString("00000000000000");
                    POJOS.Produto pojoProduto = null;
                    // Looks the padded code up in the ean_principal column for the current
                    // company. A match writes the product id into txtCodProduto, which triggers
                    // the product lookup. With no match, nothing changes.
                    pojoProduto = bllProduto.LocalizarRegistro(codigoAux, "ean_principal", UteisEmpresa.IdEmpresa, false);

                    if (pojoProduto != null)
                    {
                        txtCodProduto.Text = pojoProduto.produto_id.ToString();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
         {
            try
            {
                // Two checks run before the report: a promotion must be loaded, and the current
                // login must hold "R" permission on this form.
                if (ctl_promocao_id.Text == "")
                {
                    MessageBox.Show("Informe uma promoção ! ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
         
                if (!UteisForms.Permissoes("R", this.Name, POJOS.ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
               relatorio();

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
   
         }
        private void relatorio()
        {
            ArrayList altIdentificacaoVenda = null;

            altIdentificacaoVenda = CarregaDados();

            // Report title: the promotion name, then on a new line "Periodo : " followed by the
            // two pickers' displayed dates joined by " a ".
            string titulo = ctl_nome_promocao.Text + "\nPeriodo : " + ctl_data_inicial.Text + " a " + ctl_data_final.Text;

            // Renders the rptProdutoPromocao.rdlc layout with the items bound to the
            // DtsProdutoPromocao dataset, plus the company data. The report opens as a modal
            // window.
            RelPadrao myRel = new RelPadrao(UteisEmpresa.DadosEmpresa, altIdentificacaoVenda, "rptProdutoPromocao.rdlc", "DtsProdutoPromocao", titulo, "");
            myRel.ShowDialog();

        }


        private ArrayList CarregaDados()
        {
           
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                   
                    ProdutoPromocaoDAO  entradaDAO = new ProdutoPromocaoDAO(conexao);

                    ArrayList alEntrada = new ArrayList();

                    // Filters items by company and promotion. The promotion id is converted to int
                    // before being concatenated into the condition.
                    String condicao = " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and PP.promocao_id = " + System.Convert.ToInt32(ctl_promocao_id.Text).ToString();

                    foreach (POJOS.ProdutoPromocao r in entradaDAO.TodosRegistros(condicao))
                    {
                        alEntrada.Add(r);
                    }
                    // Closed explicitly before returning. The using block also disposes the
                    // connection.
                    conn.Close();
                    return alEntrada;
                }


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                // On error the message is shown and null is returned to relatorio.
                return null;
            }
        }

        private void btnEtiquetas_Click(object sender, EventArgs e)
        {
            POJOS.Etiqueta pojoEtiqueta = null;
            System.Collections.Generic.List<POJOS.Etiqueta> lstEtiqueta = new List<Etiqueta>();

            // Builds one label per item-grid row. Cells are read by bound column names, not by the
            // header texts set in formataGridDadosProdutoPromocao.
            foreach (DataGridViewRow row in gridProdutoPromocao.Rows)
            {
                object id = row.Cells["produto_id"].Value;
                object ean = row.Cells["ean_principal"].Value;
                object descricao = row.Cells["nome_produto"].Value;
                object precoVenda = row.Cells["preco_promocao"].Value;
                object precoVendaAntes = row.Cells["preco_venda"].Value;

                string idString = id.ToString();
                // Keeps 13 characters starting at the second. For a 14-character value such as
                // "00000000000123", this yields "0000000000123".
                string eanString = (ean.ToString()).Substring(1,13);
                string descricaoString = descricao.ToString();
                string precoVendaString = precoVenda.ToString();
                    

                pojoEtiqueta = new POJOS.Etiqueta();
                    
                
                pojoEtiqueta.produto_id = System.Convert.ToInt32(idString);
                pojoEtiqueta.ean_principal = eanString;
                pojoEtiqueta.referencia = "";
                pojoEtiqueta.nome_produto = descricaoString;
                // Both sale-price fields carry the promotion price, and PrecoNormal carries the
                // regular price. Each product gets one label, with the quantity-discount,
                // package-discount and wholesale fields set to "0".
                pojoEtiqueta.PrecoVenda = precoVendaString;
                pojoEtiqueta.PrecoVenda2 = precoVendaString;
                pojoEtiqueta.quantidade = 1;
                pojoEtiqueta.PrecoNormal = precoVendaAntes.ToString();
                pojoEtiqueta.QuantidadeDesconto = "0";
                pojoEtiqueta.DescontoEmbalagem = "0";
                pojoEtiqueta.PrecoAtacado = "0";
                
                lstEtiqueta.Add(pojoEtiqueta);
            }
            if(lstEtiqueta != null)
            {
                // The label list is handed to the label form, which opens modally.
                FrmEtiqueta frmEtiqueta = new FrmEtiqueta(lstEtiqueta);
                frmEtiqueta.ShowDialog();
            }

        }

        private void gridProdutoPromocao_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Each pre-paint event recolours every row in the grid, not just the row being
            // painted.
            foreach (DataGridViewRow row in gridProdutoPromocao.Rows)
            {
                object precoVenda = row.Cells["preco_venda"].Value;
                object precoPromocao = row.Cells["preco_promocao"].Value;

                decimal precoVendas = System.Convert.ToDecimal(precoVenda);
                decimal precoPromo = System.Convert.ToDecimal(precoPromocao);

                // Blue when the regular price is below the promotion price. Red otherwise, which
                // includes equal prices. For example, a regular price of 10.00 and a promotion
                // price of 8.50 give red.
                if (precoVendas < precoPromo)
                {
                    row.DefaultCellStyle.ForeColor = Color.Blue; 
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = Color.Red; 
                }



            }
            
        }

    }

}
