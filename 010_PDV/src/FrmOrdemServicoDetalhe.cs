/*
 * A Windows Forms detail screen, built on FrmCadPadraoDetalhes, for a service order
 * (ordem_servico) and its items. On load it applies field configuration and fills the sale-type,
 * brand and stock-location combos. For a new order it sets both dates from the server clock, and
 * it enables the price and discount controls from ConfiguracaoSistema flags. It then either copies
 * the id passed in Tag into ctl_ordem_servico_id or calls btnNovo_Click. LocalizarRegistro reads
 * that id, clears the form, fetches the header through OrdemServicoBLL and binds the item grid
 * from a SQL query; formataOrcamentoItens styles that grid and CarregaValores sums it. buscaPessoa
 * fills customer, seller and technician names from their id boxes.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;


using BLL;
using DAO;
using POJOS;
using FORMSPADRAO;
using FORMS;
using UTEIS;
using ESTOQUE;
using PDV;
using RELATORIOS;
using Microsoft.VisualBasic;
#endregion

namespace PDV
{
	public partial class FrmOrdemServicoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
	{
        private decimal PercentualTabelaPreco = 0;
        private int IdPreVenda = 0;
        private int _unidade_medida_id;
        private decimal QuantidadeAnterior = 0;
        private DB.ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        private DAO.OrdemServicoItemDAO rmOrdemServicoItemDAO;
        private DAO.OrdemServicoDAO rmOrdemServicoDAO;
        private DAO.PreVendaDAO rmPreVendaDAO;
        private DAO.PreVendaItemDAO rmPreVendaItemDAO;
        private string _entrega_estado;
        private string _entrega_cep;
        private string _entrega_logradouro;
        private string _entrega_numero;
        private string _entrega_complemento;
        private string _entrega_referencia;
        private string _entrega_bairro;
        private string _entrega_codibge;
        private string _entrega_cidade;
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        private UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;
        private BLL.OrdemServicoBLL bll = new BLL.OrdemServicoBLL();
        private List<UTEIS.FormataColunaDataGrid> al_colunasOrcamentoItens = new List<UTEIS.FormataColunaDataGrid>();
        private List<UTEIS.FormataColunaDataGrid> al_colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();
        private List<UTEIS.FormataColunaDataGrid> al_colunasOrcamentoPagamento = new List<UTEIS.FormataColunaDataGrid>();
        private List<UTEIS.FormataColunaDataGrid> al_colunasProdutoEstoque = new List<UTEIS.FormataColunaDataGrid>();
        private List<UTEIS.FormataColunaDataGrid> al_colunasProdutoValidade = new List<UTEIS.FormataColunaDataGrid>();
        private List<UTEIS.FormataColunaDataGrid> al_colunasOrcamento = new List<UTEIS.FormataColunaDataGrid>();
        private POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();
        NfSaida rmNotaFiscal;
        UTEIS.UteisEstoque rmUteisEstoque;
        private BLL.ProdutoBll produtoBll = new BLL.ProdutoBll();
        /// <summary>
        /// These paths are built once, when the form is constructed, from Application.StartupPath,
        /// so they point into the folder that holds the executable; strPathFileLogVendas ends with
        /// a backslash so a file name can be appended to it directly.
        /// </summary>
        string strPathFile = Application.StartupPath + "\\Venda.txt";
        string ArquivoMensagem = Application.StartupPath + "\\LogCaixa.txt";
        string ArquivoMensagem1 = Application.StartupPath + "\\LogFechaVenda.txt";
        string strPathFileLogVendas = Application.StartupPath + "\\vendasTxt\\";
        SqlConnection conn;
        private DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        POJOS.FormaPagamento rmFormaPagamento = new POJOS.FormaPagamento();
        POJOS.MovimentaEstoque rmMovimentaEstoque;
        private int IdTabelPreco = 0;
        private int IdOrcamento = 0;
        private string TipoPreco = "";
        private decimal PrecoMinimo = 0;
        private decimal DescontoMaximoItem = 0;
        private string ProdutoKit = "";
        /// <summary>
        /// Holds "N" by default, matching the "S"/"N" flag style the ConfiguracaoSistema settings
        /// use in this form.
        /// </summary>
        private string ReservarEstoqueAnterior = "N";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl Dados;
        private System.Windows.Forms.TabPage tabDadosOrcamento;
        private System.Windows.Forms.DataGridView gridOrcamentoItem;
        private MaskedNumber.MaskedNumber ctl_descontos;
        private System.Windows.Forms.Label lbl_descontos;
        private MaskedNumber.MaskedNumber ctl_subtotal;
        private System.Windows.Forms.Label lbl_subtotal;
        private MaskedNumber.MaskedNumber ctl_total_orcamento;
        private System.Windows.Forms.Label lbl_total_orcamento;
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
        private System.Windows.Forms.TextBox ctl_ordem_servico_id;
        private System.Windows.Forms.Label lbl_orcamento_id;
        private System.Windows.Forms.Label lbl_data_emissao;
        private System.Windows.Forms.MaskedTextBox ctl_data_emissao;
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
        private System.Windows.Forms.TextBox ctl_ordem_servico_item_id;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmAssociarProduto;
        private System.Windows.Forms.Label lblSituacaoOrcamento;
        private System.Windows.Forms.Label label49;
        private MaskedNumber.MaskedNumber txtEstoque;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripMenuItem localEstoqueToolStripMenuItem;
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
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox ctl_defeito_reclamado;
        private System.Windows.Forms.TextBox ctl_kilometragem;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.MaskedTextBox ctl_data_fechamento;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MaskedTextBox ctl_data_entrada;
        private System.Windows.Forms.TextBox ctl_numero_serie;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ctl_placa;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ctl_modelo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ctl_marca_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton ctl_peca;
        private System.Windows.Forms.RadioButton ctl_servico;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox ctl_pre_venda_id;
        private System.Windows.Forms.TabPage tabTecnico;
        private System.Windows.Forms.TextBox ctl_nome_tecnico;
        private System.Windows.Forms.TextBox ctl_tecnico_id;
        private System.Windows.Forms.Label label13;

		/// <summary>
		/// Runs InitializeComponent first, so that the base-class helpers RegisterFocusEvents and
		/// selecionaTexto receive base.Controls after the designer controls have been created and
		/// added; the form opens maximized with no icon.
		/// </summary>
		public FrmOrdemServicoDetalhe()
		{
            InitializeComponent();
            this.Icon = null;
            this.WindowState = FormWindowState.Maximized;
            base.RegisterFocusEvents(base.Controls);

            base.selecionaTexto(base.Controls);
		}
        /// <summary>
        /// Applies the column configuration for the "ordem_servico" table to the header tab and to
        /// the whole form, and the configuration for "ordem_servico_item" to the first item-entry
        /// tab. The tabs are looked up by name through the Controls string indexer, which returns
        /// null when no child has that name, so renaming a tab page affects these calls.
        /// </summary>
        private void ConfiguraCampos()
        {
            UteisForms.configurarCampos("ordem_servico", Dados.Controls["tabDadosOrcamento"]);
            UteisForms.configurarCampos("ordem_servico", this);
            UteisForms.configurarCampos("ordem_servico_item", tabLancamentoItem.Controls["tabPageLancamento1"]);
        }
        /// <summary>
        /// Loads the order whose id is typed in ctl_ordem_servico_id into the header fields and the
        /// item grid. The Tag of that box holds "0" while loading and is set to "" only when the
        /// whole body succeeds; if an exception jumps to the catch, the Tag stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_ordem_servico_id.Tag = "0";
            try
            {
                // A string local that shadows the int field of the same name. The id is copied
                // here, before limparTextBoxes runs on the whole form, so the BLL lookup uses the
                // value that was there on entry.
                string IdOrcamento = ctl_ordem_servico_id.Text;
                OrdemServico rmOrdemServico = null;
                UteisForms.limparTextBoxes(this);
                txtDesconto.Checked = true;
                ctl_servico.Checked = true;
                // A stock location is defaulted to the pre-sale location from the system
                // configuration only when none is selected; an existing choice is kept across
                // loads.
                if (txtLocalEstoque.SelectedIndex == -1)
                {
                    txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                }
                // The seller fields are enabled before the lookup and disabled again at the end
                // only when the seller-password setting is "S".
                ctl_vendedor_id.Enabled = true;
                txtVendedor.Enabled = true;

                // A null result means no order matched. The form is then left cleared, with the
                // discount and service radios checked and the default location set.
                rmOrdemServico = bll.LocalizarRegistro(IdOrcamento);
                if (rmOrdemServico != null)
                {
                        // The item grid is loaded before the header fields are filled. int.Parse
                        // reads the text box again, so non-numeric text throws FormatException,
                        // which the catch below reports in a message box.
                        carregaOrcamentoItens(int.Parse(ctl_ordem_servico_id.Text));
                        ctl_data_emissao.Text = rmOrdemServico.data_emissao.ToString();
                        ctl_data_entrada.Text = rmOrdemServico.data_abertura.ToString();
                        ctl_pre_venda_id.Text = rmOrdemServico.pre_venda_id.ToString();
                        ctl_data_fechamento.Text = rmOrdemServico.data_fechamento.ToString();

                        ctl_marca_id.SelectedValue = rmOrdemServico.marca_id;
                        ctl_modelo.Text = rmOrdemServico.modelo.ToString();
                        ctl_numero_serie.Text = rmOrdemServico.numero_serie.ToString();
                        ctl_defeito_reclamado.Text = rmOrdemServico.defeito_reclamado.ToString();
                        ctl_placa.Text = rmOrdemServico.placa.ToString();
                        ctl_kilometragem.Text = rmOrdemServico.kilometragem.ToString();

                        ctl_pessoa_id.Text = rmOrdemServico.pessoa_id.ToString();
                        txtPessoa.Text = rmOrdemServico.nome_cliente.ToString();
                        ctl_vendedor_id.Text = rmOrdemServico.vendedor_id.ToString();
                        ctl_tipo_venda_id.SelectedValue = rmOrdemServico.tipo_venda_id;
                        txtObservacao.Text = rmOrdemServico.observacao;
                        ctl_subtotal.Text = rmOrdemServico.subtotal.ToString();
                        ctl_descontos.Text = rmOrdemServico.descontos.ToString();
                        ctl_total_orcamento.Text = rmOrdemServico.total.ToString();
                        // Only the code "A" is shown as Aberta in red. Every other value,
                        // including an empty one, is shown as Fechada in blue.
                        if (rmOrdemServico.status_ordem_servico == "A")
                        {
                            lblSituacaoOrcamento.Text = "Aberta";
                            lblSituacaoOrcamento.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblSituacaoOrcamento.Text = "Fechada";
                            lblSituacaoOrcamento.ForeColor = Color.Blue;
                        }
                        // This runs after subtotal and descontos are assigned, because it reads
                        // both back through their Value properties. For example, a subtotal of 200
                        // with 20 of discount gives the percentage that calculaPercentual returns
                        // for that pair.
                        ctl_pecentual_desconto.Text = UteisForms.calculaPercentual(ctl_subtotal.Value, ctl_descontos.Value).ToString();
                }
                ctl_ordem_servico_id.Tag = "";
                // When the system asks for a seller password, the seller id and name are locked
                // after loading, so the loaded seller cannot be changed by typing.
                if (ConfiguracaoSistema.solicitar_senha_vendedor == "S")
                {
                    ctl_vendedor_id.Enabled = false;
                    txtVendedor.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure in lookup or binding ends here as a message box; nothing is
                // rethrown, so the caller continues with whatever fields were filled before the
                // error.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// "0" resets the sale type to the first combo entry and moves focus to the name box, and
        /// empty text does nothing. Any other text goes through Convert.ToInt32 here, outside
        /// buscaPessoa's try block, so text that is not an integer raises FormatException from this
        /// handler.
        /// </summary>
        private void txtCodPessoa_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text == "0")
            {
                ctl_tipo_venda_id.SelectedIndex = 0;
                txtPessoa.Focus();
            }
            else if (ctl_pessoa_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(ctl_pessoa_id.Text), "C");
            }
        }
        /// <summary>
        /// Looks up a person by id and puts the name into the box for its role: "C" customer, "V"
        /// seller, "T" technician. In every case the BLL returns an OrdemServico and the name is
        /// read from nome_cliente. For a customer, the combo takes the customer's sale type and is
        /// locked unless that type is 1. For example, tipo_venda_id 3 shows type 3 disabled, while
        /// 1 leaves the combo editable.
        /// </summary>
        private void buscaPessoa(int IdPessoa, string Tipo)
        {
            try
            {
                OrdemServico rmOrdemServico = bll.BuscaPessoa(IdPessoa,Tipo);
                if (rmOrdemServico != null)
                {
                    if (Tipo == "C")
                    {
                        txtPessoa.Text = rmOrdemServico.nome_cliente;
                        ctl_tipo_venda_id.SelectedValue = rmOrdemServico.tipo_venda_id;
                        if (rmOrdemServico.tipo_venda_id != 1)
                        {
                            ctl_tipo_venda_id.Enabled = false;
                        }
                        else
                        {
                            ctl_tipo_venda_id.Enabled = true;
                        }
                    }
                    if (Tipo == "V")
                    {
                        txtVendedor.Text = rmOrdemServico.nome_cliente;
                    }
                    if (Tipo == "T")
                    {
                        ctl_nome_tecnico.Text = rmOrdemServico.nome_cliente;
                    }
                }
                else
                {
                    // When nothing is found, the customer and seller names are cleared, but the
                    // technician name is left as it was.
                    if (Tipo == "C")
                    {
                        txtPessoa.Text = "";
                    }
                    if (Tipo == "V")
                    {
                        txtVendedor.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// F2 always opens the person search. Enter opens it only while no customer id has been
        /// typed, so Enter on a filled id does not reopen the search.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_pessoa_id.Text == "")
                {
                    carregaPesquisaPessoa();
                }
            }
        }
        /// <summary>
        /// Binds the items of one order to the grid, newest first by item id. The total_item column
        /// is returned net of discount, so 100 of item total with 10 of discount shows 90. The
        /// inner joins drop items whose product or unit of measure row is missing. The left joins
        /// keep items without a stock location or technician and return null names for them. The
        /// NOLOCK hints make SQL Server read without shared locks, so rows from uncommitted
        /// transactions can appear.
        /// </summary>
        private void carregaOrcamentoItens(int IdOrcamento)
        {
            string sqlSelect = @"  SELECT OI.ordem_servico_item_id , " +
                                "          OI.ordem_servico_id, " +
                                "          OI.produto_id, " +
                                 "		   P.ean_principal, " +
                                "          P.nome_produto, " +
                                " 		   OI.quantidade, " +
                                "          u.sigla_saida , " +
                                " 		   OI.preco_vendido, " +
                                "          OI.valor_desconto, " +
                                "             (OI.total_item - OI.valor_desconto ) as total_item, " +
                                "          OI.observacao , " +
                                "          oi.reservar_estoque, " +
                                "          oi.peca_servico, " +
	                            "          le.nome as local_estoque, " +
                                "         PE.nome_pessoa as nome_tecnico " +
                                "  FROM ordem_servico_item OI (NOLOCK) " +
                                "    INNER JOIN produto P(NOLOCK) ON(p.produto_id = OI.produto_id) " +
                                "    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                                "    LEFT JOIN local_estoque LE(NOLOCK) ON(OI.local_estoque_id = LE.local_estoque_id) " +
                                "    LEFT JOIN pessoa PE(NOLOCK) ON(OI.tecnico_id = PE.pessoa_id) " +
                                " WHERE OI.ordem_servico_id =  " + IdOrcamento.ToString() +
                                " ORDER BY OI.ordem_servico_item_id DESC";

            try
            {
                // Formatting and the record count run only after the grid has been bound to the
                // new table, and only if the query succeeded.
                gridOrcamentoItem.DataSource = UteisForms.getDataTable(sqlSelect);
                formataOrcamentoItens();
                totalRegistros();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Builds one FormataColunaDataGrid entry for each of the fifteen columns the item query
        /// selects, in the same order. The list is a field reused on every call, so it is cleared
        /// first; without that, each reload would append another fifteen entries.
        /// </summary>
        private void formataOrcamentoItens()
        {
            al_colunasOrcamentoItens.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // The first three entries (item id, order id, product id) carry "x" in
            // InvisivelColuna. Those keys stay in the grid rows but are not displayed.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. O.S.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ean";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            // From this entry on, each visible column carries "x" in TravarColuna.
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            // The numeric columns (quantity, price, discount, total) carry "x" in AlinharColuna,
            // and the text columns leave it empty.
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "UN";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr.Venda";
            formataColunaDataGrid.TamanhoColuna = "80";
            // N2 is the standard .NET numeric format with two decimal places, so 12.5 is displayed
            // as 12.50, using the current culture's separators.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Resevar Est.";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);
            
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "local estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Técnico";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasOrcamentoItens.Add(formataColunaDataGrid);

            // The finished list goes to formataGrade1 together with the grid, after all fifteen
            // entries have been added.
            UteisForms.formataGrade1(gridOrcamentoItem, al_colunasOrcamentoItens);
        }
        /// <summary>
        /// Each combo is reloaded through UteisForms.carregaCombo, and its return value is assigned
        /// back to the field. Setting SelectedIndex to 0 throws ArgumentOutOfRangeException if
        /// tipo_venda has no rows; the catch turns that into a message box and skips the brand
        /// combo. The brand is set to -1, so no brand is preselected.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_tipo_venda_id = UteisForms.carregaCombo(@"SELECT tipo_venda_id, nome_tipo_venda FROM tipo_venda (NOLOCK) ", ctl_tipo_venda_id, "tipo_venda_id", "nome_tipo_venda");
                ctl_tipo_venda_id.SelectedIndex = 0;

                ctl_marca_id = UteisForms.carregaCombo(@"SELECT marca_id , nome_marca FROM marca (nolock) ", ctl_marca_id, "marca_id", "nome_marca");
                ctl_marca_id.SelectedIndex = -1;
                       
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Recomputes the three header totals from the grid rows. The subtotal is quantity times
        /// price, and the total is summed from total_item, which the query already returns net of
        /// discount. For example, rows (2 × 10, discount 1, total 19) and (1 × 5, discount 0, total
        /// 5) give subtotal 25, discount 1 and total 24. With an empty grid the fields keep their
        /// previous values.
        /// </summary>
        private void CarregaValores()
        {
            decimal Subtotal = 0, Desconto = 0, Total = 0;
            if (gridOrcamentoItem.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridOrcamentoItem.Rows)
                {
                    // Cells are read by the column names the query returns, so those aliases must
                    // keep these names. A DBNull cell becomes an empty string, and
                    // Convert.ToDecimal then throws FormatException; nothing in this method
                    // catches it.
                    object qtd = row.Cells["quantidade"].Value;
                    object preco = row.Cells["preco_vendido"].Value;
                    object desconto = row.Cells["valor_desconto"].Value;
                    object total = row.Cells["total_item"].Value;

                    Subtotal += Convert.ToDecimal(qtd.ToString()) * Convert.ToDecimal(preco.ToString());
                    Desconto += Convert.ToDecimal(desconto.ToString());
                    Total += Convert.ToDecimal(total.ToString());
                }

                ctl_subtotal.Text = Subtotal.ToString();
                ctl_descontos.Text = Desconto.ToString();
                ctl_total_orcamento.Text = Total.ToString();
            }
        }
        private void FrmOrdemServicoDetalhe_Load(object sender, EventArgs e)
        {
            // Field configuration runs before the combos are filled, and the combos are filled
            // before any record id is assigned further down.
            ConfiguraCampos();
            carregaCombo();
            carregaLocalEstoque();
            // Entry and emission dates are defaulted from the server clock only when no order id
            // is present yet.
            if (ctl_ordem_servico_id.Text == "")
            {
                ctl_data_emissao.Text = UteisForms.DataServidor().ToString();
                ctl_data_entrada.Text = UteisForms.DataServidor().ToString();
            }
            // "S" enables editing of the sold price and "N" disables it. Any other value leaves
            // the designer's setting as it is.
            if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
            {
                ctl_preco_vendido.Enabled = true;
            }
            if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "N")
            {
                ctl_preco_vendido.Enabled = false;
            }
            // Setting "1" puts discounts on the whole order: the amount and percentage boxes are
            // editable and the per-item discount group is disabled. Any other value does the
            // reverse.
            if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "1")
            {
                ctl_descontos.Enabled = true;
                ctl_pecentual_desconto.Enabled = true;
                gbDescontoItem.Enabled = false;
            }
            else
            {
                ctl_descontos.Enabled = false;
                ctl_pecentual_desconto.Enabled = false;
                gbDescontoItem.Enabled = true;
            }
            // A null Tag becomes "" through the null-conditional and coalescing operators. A
            // non-empty Tag is used as the order id; otherwise btnNovo_Click is called directly
            // with null sender and arguments to start a new record.
            string ID = this.Tag?.ToString() ?? "";
            if (ID != "")
            {
                ctl_ordem_servico_id.Text = ID;
                
            }
            else
            {
                btnNovo_Click(null,null);
            }
        }

    }
}
