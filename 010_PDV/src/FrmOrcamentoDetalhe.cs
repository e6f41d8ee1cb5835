/*
 * Edits one quote (orçamento) and its item lines in a maximized WinForms screen. On load it
 * applies field settings, fills the combo boxes and stock locations, and sets which price and
 * discount inputs are enabled from ConfiguracaoSistema flags. It then either puts the quote id
 * from the form's Tag into ctl_orcamento_id or starts a new record. LocalizarRegistro reads the
 * quote through OrcamentoBll, binds its items to gridOrcamentoItem through carregaOrcamentoItens
 * and formataOrcamentoItens, and copies the header and delivery values into the controls.
 * CarregaValores rebuilds the header totals from the grid rows. Typing a customer id calls
 * buscaPessoa, which fills the customer name, delivery address and sale type.
 */
using BLL;
using DAO;
using DB;
using FORMS;
using FORMSNFCE;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    public partial class FrmOrcamentoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {

        private decimal PercentualTabelaPreco = 0;
        private int IdTabelPreco = 0;
        private int IdOrcamento = 0;
        private int IdPreVenda = 0;
        OrcamentoBll bll = new OrcamentoBll();
        ProdutoBll produtoBll = new ProdutoBll();
        private decimal PrecoMinimo = 0;
        private decimal DescontoMaximoItem = 0;
        private string ReservarEstoqueAnterior = "N";
        List<FormataColunaDataGrid> al_colunasOrcamentoItens = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasOrcamentoPagamento = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasProdutoEstoque = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasProdutoValidade = new List<FormataColunaDataGrid>();
        List<FormataColunaDataGrid> al_colunasOrcamento = new List<FormataColunaDataGrid>();
        PermissaoNFEC rmPemissao = new PermissaoNFEC();


        private int _unidade_medida_id;

        // Quantidade do item antes da alteração
        private decimal QuantidadeAnterior = 0;

        private ConexaoSql conexaoSQL = new ConexaoSql();

        //Controle de Transação
        private ConexaoSql conexaoSQL_TRAN = null;
        private SqlConnection conn_TRAN = null;
        private SqlTransaction tran = null;

        private OrcamentoItemDAO rmOrcamentoItemDAO;
        private OrcamentoDAO rmOrcamentoDAO;
        private PreVendaDAO rmPreVendaDAO;
        private PreVendaItemDAO rmPreVendaItemDAO;

        FormataColunaDataGrid formataColunaDataGrid = null;
        FormataColunaDataGrid formataColunaDataGridPesquisa = null;

        private NfSaida rmNotaFiscal;
        private Orcamento rmOrcamento;

        /// <summary>
        /// These paths are built from the folder the executable starts in, not from the current
        /// working directory.
        /// </summary>
        private string strPathFile = Application.StartupPath + "\\Venda.txt";
        private string ArquivoMensagem = Application.StartupPath + "\\LogCaixa.txt";
        private string ArquivoMensagem1 = Application.StartupPath + "\\LogFechaVenda.txt";
        /// <summary>
        /// Ends with a backslash so a file name can be appended directly to form a path inside the
        /// vendasTxt folder.
        /// </summary>
        private string strPathFileLogVendas = Application.StartupPath + "\\" + "vendasTxt\\";
        private string Impressao = "";

        //obj dao
        private FormaPagamento rmFormaPagamento = new FormaPagamento();
        private UteisEstoque rmUteisEstoque;

        private SqlConnection conn = null;
        string TipoPreco = "";
        CliSitefAPI clisitef = null;
        string ProdutoKit = "";
        string Produto_kit_insumos = "N";
        private MovimentaEstoque rmMovimentaEstoque = null;
        AuditoriaDAO rmAuditoriaDAO;
        Auditoria rmAuditoria;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl Dados;
        private System.Windows.Forms.TabPage tabDadosOrcamento;
        private System.Windows.Forms.TabPage tabDadosEntrega;
        private System.Windows.Forms.DataGridView gridOrcamentoItem;
        private MaskedNumber.MaskedNumber ctl_descontos;
        private System.Windows.Forms.Label lbl_descontos;
        private MaskedNumber.MaskedNumber ctl_subtotal;
        private System.Windows.Forms.Label lbl_subtotal;
        private MaskedNumber.MaskedNumber ctl_total_orcamento;
        private System.Windows.Forms.Label lbl_total_orcamento;
        private MaskedNumber.MaskedNumber ctl_acrescimos;
        private System.Windows.Forms.Label lbl_acrescimos;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.TextBox txtProduto;
        private MaskedNumber.MaskedNumber ctl_preco_vendido;
        private System.Windows.Forms.Label lbl_preco_vendido;
        private MaskedNumber.MaskedNumber ctl_preco_venda;
        private MaskedNumber.MaskedNumber ctl_total_item;
        private System.Windows.Forms.Label lbl_total_item2;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private System.Windows.Forms.Label lbl_quantidade;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.Label lbl_vendedor_id;
        private System.Windows.Forms.TextBox txtPessoa;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.TextBox ctl_orcamento_id;
        private System.Windows.Forms.Label lbl_orcamento_id;
        private System.Windows.Forms.Label lbl_data_emissao;
        private System.Windows.Forms.MaskedTextBox ctl_data_emissao;
        private System.Windows.Forms.ComboBox txtCidade;
        private System.Windows.Forms.ComboBox txtEstado;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button buscaCep;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox ctl_entrega_cep;
        private System.Windows.Forms.Label lbl_entrega_cep;
        private System.Windows.Forms.TextBox ctl_entrega_bairro;
        private System.Windows.Forms.Label lbl_entrega_bairro;
        private System.Windows.Forms.TextBox ctl_entrega_logradouro;
        private System.Windows.Forms.Label lbl_entrega_logradouro;
        private System.Windows.Forms.TextBox ctl_entrega_codibge;
        private System.Windows.Forms.Label lbl_entrega_codibge;
        private System.Windows.Forms.TextBox ctl_entrega_referencia;
        private System.Windows.Forms.Label lbl_entrega_referencia;
        private System.Windows.Forms.TextBox ctl_entrega_complemento;
        private System.Windows.Forms.Label lbl_entrega_complemento;
        private System.Windows.Forms.TextBox ctl_entrega_numero;
        private System.Windows.Forms.Label lbl_entrega_numero;
        private System.Windows.Forms.TextBox txtVendedor;
        private System.Windows.Forms.GroupBox gbDescontoItem;
        private System.Windows.Forms.RadioButton txtAcrescimo;
        private System.Windows.Forms.RadioButton txtDesconto;
        private MaskedNumber.MaskedNumber ctl_peso;
        private System.Windows.Forms.Label lbl_peso;
        private System.Windows.Forms.GroupBox gbInformacao;
        private System.Windows.Forms.RichTextBox txtObservacao;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        private MaskedNumber.MaskedNumber txtDescAcres;
        private MaskedNumber.MaskedNumber txtPerDescAcre;
        private System.Windows.Forms.TextBox ctl_orcamento_item_id;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmAssociarProduto;
        private System.Windows.Forms.Label lblSituacaoOrcamento;
        private System.Windows.Forms.Label label49;
        private MaskedNumber.MaskedNumber txtEstoque;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tabLocalEstoque;
        private System.Windows.Forms.ToolStripMenuItem localEstoqueToolStripMenuItem;
        private System.Windows.Forms.TextBox txtCodProdutoEstoque;
        private System.Windows.Forms.TextBox txtProdutoEstoque;
        private System.Windows.Forms.DataGridView gridLocalEstoque;
        private System.Windows.Forms.CheckBox ctl_reservar_estoque;
        private MaskedNumber.MaskedNumber ctl_preco_custo;
        private System.Windows.Forms.ComboBox ctl_tipo_venda_id;
        private System.Windows.Forms.Label lbl_tipo_venda_id;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.Label lblTotalRegistro;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem editarOrcçamentoToolStripMenuItem;
        private System.Windows.Forms.Button btnExcluirItem;
        private System.Windows.Forms.Button btnNovoItem;
        private MaskedNumber.MaskedNumber ctl_pecentual_desconto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.TabControl tabLancamentoItem;
        private System.Windows.Forms.TabPage tabPageLancamento1;
        private System.Windows.Forms.TabPage tabPageLancamento2;
        private System.Windows.Forms.TabPage tabLocaldeEstoque;
        private System.Windows.Forms.ComboBox txtLocalEstoque;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbl_unidade_medida;
        private System.Windows.Forms.TextBox ctl_entrega_telefone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnImportarColetor;

        #region..construtor

        public FrmOrcamentoDetalhe()
        {
            InitializeComponent();
            this.Icon = null;
            this.WindowState = FormWindowState.Maximized;
            // Registers focus handling and text selection for every control already created by
            // InitializeComponent, so both calls must stay after it.
            this.RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);

            // Runs AtualizarObservacao each time the form closes, whatever way it was closed, so
            // the observation text is handled even when no save button was pressed.
            this.FormClosed += (s, e) =>
            {
                AtualizarObservacao();
            };
        }
        #endregion

        #region  Eventos...
        private void FrmOrcamentoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        #endregion

        #region  Metodos..
        //Configura os Campos do Form..
        void ConfiguraCampos()
        {
            // Controls are looked up by their Name string, so the tab pages must keep the names
            // tabDadosOrcamento and tabDadosEntrega for these settings to reach them.
            UTEIS.UteisForms.configurarCampos("orcamento", this.Dados.Controls["tabDadosOrcamento"]);
            UTEIS.UteisForms.configurarCampos("orcamento", this.Dados.Controls["tabDadosEntrega"]);
            UTEIS.UteisForms.configurarCampos("orcamento", this);

            // Only the first item-entry tab gets the orcamento_item settings; the other item tabs
            // are left as the designer built them.
            UTEIS.UteisForms.configurarCampos("orcamento_item", this.tabLancamentoItem.Controls["tabPageLancamento1"]);
        }

        //Ao carregar o Form, carregar essas funçoes.
        private void FrmOrcamentoDetalhe_Load(object sender, EventArgs e)
        {
            // Field settings are applied before the combos are filled and before any record is
            // loaded, so loaded values land in controls that are already configured.
            ConfiguraCampos();
            carregaCombo(); //Carrega a função que carrega os Combo(ComboBox que quero carregar ao iniciar o Form)
            carregaLocalEstoque();
            // An empty id means a new quote, so the emission date comes from the server's clock
            // through DataServidor rather than from the local machine.
            if (ctl_orcamento_id.Text == "")
            {
                ctl_data_emissao.Text = UTEIS.UteisForms.DataServidor().ToString();
            }

            // The two checks are separate, so any value other than "S" or "N" leaves
            // ctl_preco_vendido with whatever Enabled state the designer gave it.
            if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
            {
                ctl_preco_vendido.Enabled = true;
            }
            if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "N")
            {
                ctl_preco_vendido.Enabled = false;
            }

            //Desconto por item de venda
            if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "1")
            {
                ctl_descontos.Enabled = true;
                ctl_pecentual_desconto.Enabled = true;
                gbDescontoItem.Enabled = false;
            }

            //  Desconto na venda
            else if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "2")
            {
                ctl_descontos.Enabled = false; 
                ctl_pecentual_desconto.Enabled = false;
                gbDescontoItem.Enabled = true;
            }

            // Ambos os inputs de descontos estão desativados
            else
            {
                ctl_descontos.Enabled = false;
                gbDescontoItem.Enabled = false;
                ctl_pecentual_desconto.Enabled = false;
            }

            // The Tag may be null, so it is converted with a null check; a non-empty Tag is taken
            // as the id of an existing quote to open.
            string tag = this.Tag?.ToString() ?? "";
            if (tag != "")
            {
                ctl_orcamento_id.Text = tag;
            }
            else
            {
                // Calls the new-record handler directly with null for both sender and event
                // arguments.
                this.btnNovo_Click(null, null);
            }
        }

        /// <summary>
        /// Carrega os comboBox do Form de acordo com o parametro informado
        /// </summary>        
        void carregaCombo()
        {
            try
            {
                // carregaCombo returns the combo it filled, and that return value replaces the
                // field. Setting SelectedIndex to 0 selects the first sale type returned by the
                // query. If the combo ends up with no items, this assignment throws, and the catch
                // below shows the message before the state combo is loaded.
                this.ctl_tipo_venda_id = UTEIS.UteisForms.carregaCombo("SELECT tipo_venda_id, nome_tipo_venda FROM tipo_venda (NOLOCK) ", this.ctl_tipo_venda_id, "tipo_venda_id", "nome_tipo_venda");
                this.ctl_tipo_venda_id.SelectedIndex = 0;

                this.txtEstado = UTEIS.UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado", this.txtEstado, "estado_id", "sigla_estado");
                // The state combo starts with nothing selected; a loaded record or a customer
                // lookup fills it later.
                this.txtEstado.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Localiza o registro que quero abrir, e carrega as informações dele para os campos do registro.
        /// </summary>
        void LocalizarRegistro()
        {
            // The id box's Tag holds "0" while the record is loading. It is set back to an empty
            // string only after the loading steps below have run.
            ctl_orcamento_id.Tag = "0";
            try
            {
                // The id is read before the text boxes are cleared, so the lookup uses the value
                // that was typed or passed in.
                string id = ctl_orcamento_id.Text;
                Orcamento rmOrcamento = null;
                UTEIS.UteisForms.limparTextBoxes(this);
                // Each load resets the adjustment choice to discount.
                txtDesconto.Checked = true;
                // A default stock location is applied only when none is selected, so a location
                // picked earlier stays between loads.
                if (txtLocalEstoque.SelectedIndex == -1)
                {
                    txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                }
                // The vendor fields are re-enabled on every load and locked again at the end only
                // when the vendor password setting is "S".
                ctl_vendedor_id.Enabled = true;
                txtVendedor.Enabled = true;

                // When the lookup returns null, the controls stay cleared and only the Tag reset,
                // city and vendor steps below run.
                rmOrcamento = bll.LocalizarRegistro(id);
                if (rmOrcamento != null)
                {
                    // The items are bound before the header fields are filled. The id text is
                    // parsed again here, and a non-numeric value makes Int32.Parse throw, which
                    // the catch reports.
                    carregaOrcamentoItens(Int32.Parse(ctl_orcamento_id.Text));

                    ctl_data_emissao.Text = rmOrcamento.data_emissao.ToString();
                    ctl_pessoa_id.Text = rmOrcamento.pessoa_id.ToString();
                    txtPessoa.Text = rmOrcamento.Pessoa.ToString();
                    ctl_vendedor_id.Text = rmOrcamento.vendedor_id.ToString();
                    ctl_tipo_venda_id.SelectedValue = rmOrcamento.tipo_venda_id;
                    txtObservacao.Text = rmOrcamento.observacao;
                    //entrega
                    ctl_entrega_logradouro.Text = rmOrcamento.entrega_logradouro;
                    ctl_entrega_numero.Text = rmOrcamento.entrega_numero;
                    ctl_entrega_referencia.Text = rmOrcamento.entrega_referencia;
                    ctl_entrega_complemento.Text = rmOrcamento.entrega_complemento;
                    ctl_entrega_telefone.Text = rmOrcamento.entrega_telefone;
                    ctl_entrega_bairro.Text = rmOrcamento.entrega_bairro;
                    ctl_entrega_cep.Text = rmOrcamento.entrega_cep;
                    txtCidade.Text = rmOrcamento.Cidade;
                    txtEstado.Text = rmOrcamento.Estado;
                    ctl_entrega_codibge.Text = rmOrcamento.entrega_codibge;
                    ctl_peso.Text = rmOrcamento.peso.ToString();
                    ctl_subtotal.Text = rmOrcamento.subtotal.ToString(); ///Total_Liquido
                    ctl_descontos.Text = rmOrcamento.descontos.ToString();
                    ctl_acrescimos.Text = rmOrcamento.acrescimos.ToString();

                    ctl_total_orcamento.Text = rmOrcamento.total_orcamento.ToString();

                    // Only "A" shows as open in red; any other status, including null, shows as
                    // closed in blue.
                    if (rmOrcamento.status_orcamento == "A")
                    {
                        lblSituacaoOrcamento.Text = "Aberta";
                        lblSituacaoOrcamento.ForeColor = Color.Red;
                    }
                    else
                    {
                        lblSituacaoOrcamento.Text = "Fechada";
                        lblSituacaoOrcamento.ForeColor = Color.Blue;
                    }

                    // The percentage is computed from the subtotal and discount values just
                    // written to the two masked controls, so those two lines must come first.
                    ctl_pecentual_desconto.Text = UteisForms.calculaPercentual(ctl_subtotal.Value, ctl_descontos.Value).ToString();
                }

                ctl_orcamento_id.Tag = "";

                // The city is loaded by name only when the record or lookup left a non-empty city
                // text.
                if (this.txtCidade.Text != "")
                {
                    this.CarregaCidade(this.txtCidade.Text, 1);
                }

                if (ConfiguracaoSistema.solicitar_senha_vendedor == "S")
                {
                    ctl_vendedor_id.Enabled = false;
                    txtVendedor.Enabled = false;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Carrega os calores do grid itens
        /// </summary>        
        void CarregaValores()
        {
            // Rebuilds the header totals from the rows currently in the grid instead of from the
            // database. Example with two rows: quantity 2 at 10.00 with discount 1.00 and total
            // 19.00, plus quantity 1 at 5.00 with addition 0.50 and total 5.50. That gives
            // subtotal 25.00, additions 0.50, discounts 1.00 and quote total 24.50.
            decimal Subtotal = 0;
            decimal Acrescimo = 0;
            decimal Descontos = 0;
            decimal TotalItem = 0;

            // With no rows, the four header fields keep their previous values and are not set to
            // zero.
            if (gridOrcamentoItem.RowCount > 0)
            {
                foreach (DataGridViewRow li in gridOrcamentoItem.Rows)
                {
                    // Each row must hold values in these five columns that convert to decimal from
                    // their text form. A null cell value fails on ToString, and a DBNull value
                    // becomes an empty string that Convert.ToDecimal rejects. Neither case is
                    // caught in this method.
                    object Qtd = li.Cells["quantidade"].Value;
                    object Preco = li.Cells["preco_vendido"].Value;
                    object Acres = li.Cells["acrescimos"].Value;
                    object Desc = li.Cells["descontos"].Value;
                    object Total = li.Cells["total_item"].Value;

                    // The subtotal is gross, quantity times sold price, before any addition or
                    // discount.
                    Subtotal += Convert.ToDecimal(Qtd.ToString()) * Convert.ToDecimal(Preco.ToString());

                    Acrescimo += Convert.ToDecimal(Acres.ToString());
                    Descontos += Convert.ToDecimal(Desc.ToString());

                    // The quote total adds the total_item column as the query returned it, already
                    // net of each row's discount and addition, rather than recomputing it here.
                    TotalItem += Convert.ToDecimal(Total.ToString());
                }

                ctl_subtotal.Text = Convert.ToString(Subtotal);
                ctl_acrescimos.Text = Convert.ToString(Acrescimo);
                ctl_descontos.Text = Convert.ToString(Descontos);
                ctl_total_orcamento.Text = Convert.ToString(TotalItem);
            }
        }

        /// <summary>
        /// Método utilizado para carregar os itens da venda no grid
        /// </summary>
        /// <param name="IdOrcamento"></param>        
        void carregaOrcamentoItens(int IdOrcamento)
        {
            // Selects sixteen columns, one for each entry that formataOrcamentoItens adds, in the
            // same order. The inner join to unidade_medida leaves out any item whose product has
            // no matching unit. The left join keeps items with no stock location, giving a null
            // location name. total_item is returned net: the stored total minus the discount plus
            // the addition. The CASE turns entrega codes 0, 1 and 2 into labels, gives null for
            // any other code, and the raw code is selected as well. Rows come newest first by item
            // id.
            string sqlComando = @"  SELECT OI.orcamento_item_id , 
          OI.orcamento_id,  
		  OI.produto_id, 
		  P.ean_principal, 
          P.nome_produto, 
		  OI.quantidade, 
          u.sigla_saida , 
		  OI.preco_vendido, 
          OI.acrescimos , 
          OI.descontos, 
          (OI.total_item - OI.descontos ) + OI.acrescimos as total_item, 
          OI.observacao , 
		  entrega = CASE  entrega " +
          @"WHEN 0 THEN 'Entrega Imediata'

			WHEN 1 THEN 'Retirar no Local'

			WHEN 2 THEN 'Entrega a Domicílio'   
			END , 
          OI.entrega , 
          oi.reservar_estoque, 
          le.nome as local_estoque   
          FROM orcamento_item OI (NOLOCK) 
          INNER JOIN produto P(NOLOCK) ON(p.produto_id = OI.produto_id)     
          INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
          LEFT JOIN local_estoque LE(NOLOCK) ON OI.local_estoque_id = LE.local_estoque_id
          WHERE OI.orcamento_id =  " + IdOrcamento.ToString() + " ORDER BY OI.orcamento_item_id DESC";

            try
            {
                // Binding comes first; formatting and the record count run only after the
                // DataTable is in place. Any failure skips both and is shown in a message box.
                gridOrcamentoItem.DataSource = UTEIS.UteisForms.getDataTable(sqlComando);

                formataOrcamentoItens();
                totalRegistros();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Formata as colunas do Grade dos itens z
        /// </summary>
        private void formataOrcamentoItens()
        {
            // Clearing first stops a reload from appending a second set of sixteen formats to the
            // list.
            al_colunasOrcamentoItens.Clear();

            // Each entry sets a caption, a width, an optional number format and "x" flags. The
            // item id, quote id and product id columns carry the "x" in InvisivelColuna.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código"; //display
            formataColunaDataGrid.TamanhoColuna = "100";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "x";// display
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Orçamento"; //display
            formataColunaDataGrid.TamanhoColuna = "100";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "x";// display
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto"; //display
            formataColunaDataGrid.TamanhoColuna = "60";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "x";// display
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ean"; //display
            formataColunaDataGrid.TamanhoColuna = "120";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto"; //display
            formataColunaDataGrid.TamanhoColuna = "300";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant"; //display
            formataColunaDataGrid.TamanhoColuna = "100";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "UN"; //display
            formataColunaDataGrid.TamanhoColuna = "50";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            // The money columns use format N2 and also set the AlinharColuna flag, as the quantity
            // column does.
            formataColunaDataGrid.NomeColuna = "Pr.Venda"; //display
            formataColunaDataGrid.TamanhoColuna = "80";// display
            formataColunaDataGrid.FormatoColuna = "N2";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Acrésc."; //display
            formataColunaDataGrid.TamanhoColuna = "80";// display
            formataColunaDataGrid.FormatoColuna = "N2";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto"; //display
            formataColunaDataGrid.TamanhoColuna = "80";// display
            formataColunaDataGrid.FormatoColuna = "N2";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total"; //display
            formataColunaDataGrid.TamanhoColuna = "80";// display
            formataColunaDataGrid.FormatoColuna = "N2";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação"; //display
            formataColunaDataGrid.TamanhoColuna = "300";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Entrega"; //display
            formataColunaDataGrid.TamanhoColuna = "150";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            // This second Entrega entry matches the raw entrega code column and is flagged
            // invisible, so only the label column above is shown.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Entrega"; //display
            formataColunaDataGrid.TamanhoColuna = "100";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "x";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Resevar Est."; //display
            formataColunaDataGrid.TamanhoColuna = "150";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "local estoque"; //display
            formataColunaDataGrid.TamanhoColuna = "100";// display
            formataColunaDataGrid.FormatoColuna = "";// na
            formataColunaDataGrid.InvisivelColuna = "";// display
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            // Applies all sixteen formats to the grid at once, after the list is complete.
            UTEIS.UteisForms.formataGrade1(gridOrcamentoItem, al_colunasOrcamentoItens);
        }

        /// <summary>
        /// Busca informações no banco pelo ID da Pessoa.
        /// </summary>        
        private void txtCodPessoa_TextChanged(object sender, EventArgs e)
        {
            // A customer id of "0" skips the lookup, resets the sale type to the first entry and
            // moves focus to the name box. An empty id does nothing.
            if (ctl_pessoa_id.Text == "0")
            {
                ctl_tipo_venda_id.SelectedIndex = 0;
                txtPessoa.Focus();
                return;
            }
            if (ctl_pessoa_id.Text != "")
            {
                // Any other text is converted with Convert.ToInt32, so the box must hold digits. A
                // non-numeric value throws here, outside any catch.
                buscaPessoa(Convert.ToInt32(ctl_pessoa_id.Text), "C");
            }
        }

        /// <summary>
        /// Busca a pessoa pelo ID
        /// </summary>
        /// <param name="IdPessoa"></param>
        /// <param name="Tipo"></param>
        private void buscaPessoa(int IdPessoa, string Tipo)
        {
            try
            {
                // The person data comes back inside an Orcamento object. "C" fills the customer
                // and delivery fields, and "V" fills only the vendor name.
                Orcamento rmOrcamento = bll.BuscaPessoa(IdPessoa, Tipo);

                if (rmOrcamento != null)
                {
                    if (Tipo == "C")
                    {
                        this.txtPessoa.Text = rmOrcamento.Pessoa;

                        this.txtEstado.Text = rmOrcamento.Estado;
                        this.ctl_entrega_cep.Text = rmOrcamento.entrega_cep;
                        this.ctl_entrega_logradouro.Text = rmOrcamento.entrega_logradouro;
                        this.ctl_entrega_numero.Text = rmOrcamento.entrega_numero;
                        this.ctl_entrega_complemento.Text = rmOrcamento.entrega_complemento;
                        this.ctl_entrega_referencia.Text = rmOrcamento.entrega_referencia;
                        this.ctl_entrega_telefone.Text = rmOrcamento.entrega_telefone;
                        this.ctl_entrega_bairro.Text = rmOrcamento.entrega_bairro;
                        this.ctl_entrega_codibge.Text = rmOrcamento.entrega_codibge;
                        this.txtCidade.Text = rmOrcamento.Cidade;
                        // The customer's own sale type is selected. The combo stays editable only
                        // when that type is 1; any other type locks it.
                        this.ctl_tipo_venda_id.SelectedValue = rmOrcamento.tipo_venda_id;
                        if (rmOrcamento.tipo_venda_id != 1)
                        {
                            this.ctl_tipo_venda_id.Enabled = false;
                        }
                        else
                        {
                            this.ctl_tipo_venda_id.Enabled = true;
                        }
                    }

                    if (Tipo == "V")
                        this.txtVendedor.Text = rmOrcamento.Pessoa;
                }
                else
                {
                    // When no person is found, only the name box for the requested type is
                    // cleared, and the delivery fields keep their earlier values.
                    if (Tipo == "C") { this.txtPessoa.Text = ""; }
                    if (Tipo == "V") { this.txtVendedor.Text = ""; }


                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the person search. Enter opens it only when no customer id has been
            // filled yet.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
            if (e.KeyCode == Keys.Enter)
                if (ctl_pessoa_id.Text == "")
                    carregaPesquisaPessoa();
        }
        #endregion

    }
}
