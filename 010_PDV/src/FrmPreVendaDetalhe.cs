/*
 * Form for editing a pre-sale record (pre_venda) in the PDV: its items, delivery data, stock
 * locations and payments. On load it may create an ACBr scale object, fills lookup combos from SQL
 * queries, binds fields to the pre_venda and pre_venda_item tables, and enables or disables the
 * price, discount and nature-of-operation controls from ConfiguracaoSistema flags. It then opens
 * the pre-sale whose id came in Tag, or starts a new one through the new-record handler. The DAO,
 * POJO, list and connection fields are shared by the handlers of the whole partial class. Setting
 * a document model needs carregaComboModelo to have run first, and loading payment forms by sale
 * type needs a sale type already chosen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using FORMSNFCE;
using ACBrLib.BAL;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using UTEIS;
using DB;
using ESTOQUE;using System.Xml;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region Atributos
        /// <summary>
        /// Created in the Load handler only when ativar_balanca_F2 is "S" and construction
        /// succeeds; otherwise it stays null, so any use must check for null first.
        /// </summary>
        private ACBrLib.BAL.ACBrBAL bal;
        private int UltimoLocalEstoqueSelecionado;
        BLL.NfSaidaBll bllNfSaida = new BLL.NfSaidaBll();
        /// <summary>
        /// String flag using "N"/"S" values. It is separate from the two boolean promotion fields
        /// below, which have their own values.
        /// </summary>
        string ProdutoPromocao = "N";
        private string CpfCnpj = "";
        private decimal _quantidade_desconto = 0;
        private decimal _desconto_por_quantidade = 0;
        private bool produtoPromocao = false;
        private bool _produtoPromocao = false;
        private int _unidade_medida_id = 0;
        private bool _produtoGrade = false;
        /// <summary>
        /// Connection wrapper and raw connection kept apart from conexaoSQL and conn, so code that
        /// runs inside a transaction can hold its own connection.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        DAO.PreVendaDAO rmPreVendaDAO = null;
        DAO.PreVendaItemDAO rmPreVendaItemDAO = null;
        POJOS.PreVendaPagamento rmPreVendaPagamento = null;
        DAO.PreVendaPagamentoDAO rmPreVendaPagamentoDAO = null;
        DAO.NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO = null;
        DAO.PreVendaFaturaDAO rmPreVendaFaturaDAO = null;
        DAO.NfSaidaNotaGeradaDAO rmNfSaidaNotaGeradaDAO = null;
        DAO.ContaPagarReceberDAO rmContaPagarReceberDAO = null;
        DAO.Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO = null;
        DAO.AuditoriaDAO rmAuditoriaDAO = null;
        POJOS.Auditoria rmAuditoria = null;
        /// <summary>
        /// These three decimals start at zero for every new form instance.
        /// </summary>
        decimal Limite = 0;
        decimal SaldoUsado = 0;
        decimal SaldoDisponivel = 0;
        POJOS.PreVendaProdutoSemEstoque rmPreVendaProdutoSemEstoque;
        POJOS.PreVendaProdutoComEstoque rmPreVendaProdutoComEstoque = null;
        decimal QuantidadeAnterior = 0;
        string CstProduto = "";
        POJOS.NfSaida rmNotaFiscal = null;
        string _produto_anvisa = "N";
        /// <summary>
        /// Public so the code that opens this form can read or fill the grid-product movements
        /// directly.
        /// </summary>
        public List<POJOS.GradeMovimento> listaProdutosGrade = new List<POJOS.GradeMovimento>();
        private FORMSNFCE.CliSitefAPI clisitef;
        /// <summary>
        /// Transaction and connection held as fields, so a transaction can span several handler
        /// calls; whoever opens them must also commit or roll back and close them.
        /// </summary>
        private SqlTransaction tran;
        private SqlConnection conn;
        private POJOS.MovimentaEstoque rmMovimentaEstoque;
        private UteisEstoque rmUteisEstoque;
        private FormataColunaDataGrid formataColunaDataGrid;
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        private int IdTabelPreco;
        private decimal PrecoMinimo;
        private decimal DescontoMaximoItem;
        private DAO.NfSaidaItensDAO rmNfSaidaItensDAO;
        private DAO.NfSaidaDAO rmNfSaidaDAO;
        private DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        private POJOS.NfSaidaPagamento rmNfSaidaPagamento;
        private DAO.PessoaDAO rmPessoaDAO;
        private int IdNota;
        private POJOS.Produto rmProduto;
        private decimal AliquotaCofins;
        private decimal AliquotaPis;
        private decimal AliquotaIcmDebito;
        private decimal DescontoMaximoCliente;
        private int IdCondicaoPagamentoCliente;
        /// <summary>
        /// Static, so one value is shared by every open instance of this form, not kept per form.
        /// </summary>
        private static POJOS.ContaBancaria rmContaBancaria;
        private bool VerificaLimiteCliente;
        private BLL.PessoaBll bllPessoa = new BLL.PessoaBll();
        /// <summary>
        /// Untyped ArrayList that other code can reach, so readers must cast each element to the
        /// type stored there.
        /// </summary>
        public ArrayList listaReceber = new ArrayList();
        private string CodigoCartaoDesconto = "";
        private string idMovimentoSNGPC = "";
        private string PermiterAlterarPV = "N";
        private string vBloqueioCliente = "";
        private string vMotivoBloqueio = "";
        private string Bloqueio = "";
        private string TipoBloqueio = "";
        private string Cartao = "";
        /// <summary>
        /// Untyped lists that keep items with and without stock apart; elements must be cast when
        /// read.
        /// </summary>
        private ArrayList ListaComEstoque = new ArrayList();
        private ArrayList ListaSemEstoque = new ArrayList();
        /// <summary>
        /// Typed public list of invoice installments, open to code outside the form.
        /// </summary>
        public List<POJOS.PreVendaFatura> listaFatura = new List<POJOS.PreVendaFatura>();
        public ArrayList listaCheque = new ArrayList();
        private ArrayList listaPreVendaPagamento = new ArrayList();
        /// <summary>
        /// Starts as "N", following the same "S"/"N" string convention as the other flags.
        /// </summary>
        private string ReservarEstoqueAnterior = "N";
        private ConexaoSql conexaoSQL = new ConexaoSql();
        private BLL.ProdutoBll produtoBll = new BLL.ProdutoBll();
        private BLL.PreVendaBll bll = new BLL.PreVendaBll();
        private List<FormataColunaDataGrid> al_colunasPreVendaItens = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasPreVendaPagamento = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasProdutoEstoque = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasPreVenda = new List<FormataColunaDataGrid>();
        private POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();
        private string Impressao = "";
        private string TipoPreco = "";
        /// <summary>
        /// Starts at 10 rather than zero, so this percentage holds a value even before any price
        /// table is loaded.
        /// </summary>
        private decimal PercentualTabelaPreco = 10m;
        private string ProdutoKit = "";
        private string Produto_kit_insumos = "";
        private POJOS.FormaPagamento rmFormaPagamento = new POJOS.FormaPagamento();
        private POJOS.NfSaida nfSaida = new POJOS.NfSaida();
        private POJOS.NfSaidaItens nfSaidaItens = new POJOS.NfSaidaItens();
        private string NumeroNotaPreVenda = "";
        private string ModeloNotaGerada = "";
        private string SerieNotaPreVenda = "";
        #endregion
        #region Controles
        /// <summary>
        /// Designer container that owns components needing disposal along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView gridPreVendaItem;
        private MaskedNumber.MaskedNumber txtEstoque;
        private Label label8;
        private RichTextBox txtObservacaoItem;
        private TextBox ctl_pre_venda_item_id;
        private MaskedNumber.MaskedNumber txtPerDescAcre;
        private MaskedNumber.MaskedNumber txtDescAcres;
        private RadioButton txtAcrescimo;
        private RadioButton txtDesconto;
        private MaskedNumber.MaskedNumber ctl_total_item;
        private Label lbl_total_item2;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private Label label26;
        private MaskedNumber.MaskedNumber ctl_preco_venda;
        private Label lbl_preco_venda;
        private MaskedNumber.MaskedNumber txtPrecoVenda;
        private Label label3;
        private MaskedNumber.MaskedNumber txtPrecoCusto;
        private Label label33;
        private TextBox txtProduto;
        private TextBox ctl_produto_id;
        private Label lbl_produto_id;
        private TabControl Dados;
        private TabPage tabDadosPreVenda;
        private Label lblSituacaoPreVenda;
        private Label label49;
        private ComboBox ctl_tipo_venda_id;
        private Label lbl_tipo_venda_id;
        private GroupBox gbInformacao;
        private RichTextBox ctl_observacao;
        private TextBox txtVendedor;
        private Label lbl_data_emissao;
        private MaskedTextBox ctl_data_emissao;
        private TextBox ctl_vendedor_id;
        private Label lbl_vendedor_id;
        private TextBox txtPessoa;
        private TextBox ctl_pessoa_id;
        private Label lbl_pessoa_id;
        private TextBox ctl_pre_venda_id;
        private Label lbl_pre_venda_id;
        private TabPage tabDadosEntrega;
        private TextBox ctl_entrega_codibge;
        private Label lbl_entrega_codibge;
        private TextBox ctl_entrega_referencia;
        private Label lbl_entrega_referencia;
        private TextBox ctl_entrega_complemento;
        private Label lbl_entrega_complemento;
        private TextBox ctl_entrega_numero;
        private Label lbl_entrega_numero;
        private TextBox ctl_entrega_bairro;
        private Label lbl_entrega_bairro;
        private TextBox ctl_entrega_logradouro;
        private Label lbl_entrega_logradouro;
        private ComboBox txtCidade;
        private ComboBox txtEstado;
        private Label label15;
        private Button buscaCep;
        private Label label16;
        private TextBox ctl_entrega_cep;
        private Label label17;
        private TabPage tabLocalEstoque;
        private DataGridView gridLocalEstoque;
        private MaskedNumber.MaskedNumber ctl_peso;
        private MaskedNumber.MaskedNumber ctl_acrescimos;
        private MaskedNumber.MaskedNumber ctl_descontos;
        private MaskedNumber.MaskedNumber ctl_subtotal;
        private Label lbl_codigo_pre_venda;
        private TextBox ctl_codigo_pre_venda;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmAssociarProduto;
        private ComboBox ctl_entrega;
        private ComboBox ctl_tipo_documento_fiscal_id;
        private Label lbl_tipo_documento_fiscal_id;
        private TextBox ctl_ean;
        private Label lblTotalRegistro;
        private Button button1;
        private PictureBox pictureBox2;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem editarPréVendaToolStripMenuItem;
        private Button btnExcluirItem;
        private Button btnNovoItem;
        private MaskedNumber.MaskedNumber ctl_total_pre_venda;
        private MaskedNumber.MaskedNumber ctl_pecentual_desconto;
        private TabPage tabFormaPagamento;
        private Label label32;
        private Button btnGerar55;
        private Label label1;
        private TextBox ctl_nf_saida_id;
        private TextBox ctl_cpfcnpj;
        private Label lbl_cpfcnpj;
        private Label label2;
        private Label label4;
        private Label lbl_peso;
        private Label lbl_acrescimos;
        private Label lbl_descontos;
        private Label lbl_total_orcamento;
        private Label lbl_subtotal;
        private TextBox ctl_pre_venda_id2;
        private TabControl FormaPagamento;
        private TabPage tabForma;
        private Label label5;
        internal Label lblTroco;
        private GroupBox groupBox3;
        private MaskedNumber.MaskedNumber txtRestante;
        private MaskedNumber.MaskedNumber txtTotal;
        private MaskedNumber.MaskedNumber txtTotalPagar;
        private Label label75;
        private Label label74;
        private Label label73;
        private DataGridView gridPreVendaPagamento;
        private Label label6;
        private Button btnConfirmarPagamento;
        private MaskedNumber.MaskedNumber txtValorPago;
        private ComboBox ctl_forma_pagamento_id;
        private Label lblForma1;
        private TabPage tabFatura;
        private MaskedNumber.MaskedNumber txtValorFatura;
        private DataGridView gridFatura;
        private Button btnGerar;
        private TextBox txtQuantidadeParcelas;
        private Label label7;
        private ComboBox txtCondicaoPagamento;
        private Label label60;
        private TabPage tabChequeProrio;
        private ComboBox txtCondicaoCheque;
        private Label label76;
        private TextBox txtContaEmitente;
        private Label label70;
        private TextBox txtAgencia;
        private Label label71;
        public ComboBox txtBanco;
        private Label label72;
        private GroupBox groupBox1;
        private TextBox txtEmitente;
        private Label label68;
        private TextBox txtCodEmitente;
        private MaskedNumber.MaskedNumber txtValorCheque;
        private Button button3;
        private TextBox txtQuantidadeCheque;
        private Label label61;
        private DataGridView gridCheque;
        private TabControl tabLancamentoItem;
        private TabPage tabPageLancamento1;
        private TabPage tabPageLancamento2;
        private TextBox txtCodBanco;
        private Button btnCancelarVenda;
        private Button button4;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem excluirFaturaToolStripMenuItem;
        private GroupBox gbDescontoItem;
        private TabPage tabLocalEstoqueLancamento;
        private ComboBox txtLocalEstoque;
        private Label label11;
        private TabPage tabResevarEstoque;
        private CheckBox ctl_reservar_estoque;
        private Button btnPesquisarEstoque;
        private Label labelNomeEmpresa;
        private Label label12;
        private GroupBox gbCartaoFidelidade;
        private Label ctl_cartao_fidelidade_pontos;
        private Label label14;
        private Label ctl_saldo_cartao_fidelidade;
        private Label label10;
        private Label ctl_saldo_vale_credito;
        private Label label9;
        private Label label13;
        private Button btnLimparCheques;
        private Label label18;
        private TextBox txtNumeroCheque;
        private Label label19;
        private Label label20;
        private Label lbl_unidade_medida;
        private ComboBox ctl_natureza_operacao;
        private Label label21;
        private Button btnGerarEntrega;
        private CheckBox ctl_operacao_presencial;
        private Label label22;
        private TextBox ctl_romaneio_id;
        private CheckBox ctl_repetir_dia;
        private Label label23;
        private TextBox ctl_prazo;
        private Label lbl_data_vencimento;
        private MaskedTextBox ctl_data_vencimento;
        private ComboBox ctl_centro_receita;
        private Label label24;
        private Button btnImprimirCarne;
        private TextBox ctl_entrega_email;
        private Label label27;
        private TextBox ctl_entrega_telefone;
        private Label label25;
        private Label label28;
        private TextBox ctl_tipo_entrega;
        private Label label29;
        private ComboBox ctl_entrega_domicilio;
        private Label label30;
        private TextBox ctl_razao_social;
        private Label label31;
        private Button btnImportarColetor;
        #endregion
        #region Contrutores

        /// <summary>
        /// InitializeComponent must run first: RegisterFocusEvents and selecionaTexto walk the
        /// Controls collection, which is empty until the designer code has created the controls.
        /// </summary>
        public FrmPreVendaDetalhe()
        {
            InitializeComponent();
            // Clears the window icon, and the next step opens the form maximized.
            Icon = null;
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }
        #endregion
        #region Atributos
        private void FrmPreVendaDetalhe_Activated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Each combo is replaced by the control that UteisForms.carregaCombo returns, given a
        /// query plus the value and display columns. SelectedIndex -1 then leaves it with nothing
        /// chosen. Because one try wraps every query, a failure in one query shows a message and
        /// skips all the combos after it.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_tipo_venda_id = UteisForms.carregaCombo("SELECT tipo_venda_id, nome_tipo_venda FROM tipo_venda (NOLOCK) ", ctl_tipo_venda_id, "tipo_venda_id", "nome_tipo_venda");
                ctl_tipo_venda_id.SelectedIndex = -1;
                // In SQL, AND binds tighter than OR, so TIPO = 'S' limits only the group of name
                // patterns; ids 13 and 17 are listed whatever their TIPO.
                ctl_natureza_operacao = UteisForms.carregaCombo("SELECT natureza_operacao_id, nome_natureza FROM natureza_operacao (NOLOCK) WHERE natureza_operacao_id in (13, 17) or((nome_natureza like '%BONIFIC%') OR(nome_natureza like '%PERDA%')  OR(nome_natureza like '%CONSUMO%')) and TIPO = 'S' ", ctl_natureza_operacao, "natureza_operacao_id", "nome_natureza");
                // Default choice is id 13, one of the two ids the query always includes.
                ctl_natureza_operacao.SelectedValue = 13;

                txtEstado = UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado ", txtEstado, "estado_id", "sigla_estado");
                txtEstado.SelectedIndex = -1;

                txtCondicaoPagamento = UteisForms.carregaCombo("SELECT condicao_pagamento_id, nome_condicao_pagamento   FROM condicao_pagamento(NOLOCK) ", txtCondicaoPagamento, "condicao_pagamento_id", "nome_condicao_pagamento");
                txtCondicaoPagamento.SelectedIndex = -1;

                //Cheque Proprio
                txtBanco = UteisForms.carregaCombo(" select banco_id , nome_banco from banco (NOLOCK) ", txtBanco, "banco_id", "nome_banco");
                txtBanco.SelectedIndex = -1;

                txtCondicaoCheque = UteisForms.carregaCombo(" SELECT condicao_pagamento_id , nome_condicao_pagamento   FROM condicao_pagamento (NOLOCK) ", txtCondicaoCheque, "condicao_pagamento_id", "nome_condicao_pagamento");
                txtCondicaoCheque.SelectedIndex = -1;

                // Only this list is sorted by name; the others keep the order the database
                // returns.
                ctl_centro_receita = UteisForms.carregaCombo("SELECT centro_receita_id, nome_centro_receita   FROM centro_receita(NOLOCK) order by nome_centro_receita ", ctl_centro_receita, "centro_receita_id", "nome_centro_receita");
                ctl_centro_receita.SelectedIndex = -1;

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Chooses one of two queries. Both leave out inactive forms and those with destino '3'.
        /// When vincular_forma_pagamento_tipo_venda is "S", the list is narrowed to the forms
        /// linked to the chosen sale type.
        /// </summary>
        private void carregaComboFormaPagamento()
        {
            try
            {
                if (POJOS.ConfiguracaoSistema.vincular_forma_pagamento_tipo_venda == "S")
                {
                    // Casting SelectedValue to int throws when no sale type is chosen. The catch
                    // below turns that into a message box, and the payment combo is left as it
                    // was.
                    ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT A.forma_pagamento_id , A.nome_forma_pagamento  FROM forma_pagamento A (NOLOCK) INNER JOIN tipo_venda_forma_pagamento B on A.forma_pagamento_id = B.forma_pagamento_id " +
                                                                     " WHERE A.destino <> '3' AND A.inativo = 'N' AND B.tipo_venda_id = " + ((int)ctl_tipo_venda_id.SelectedValue).ToString(), ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                }
                else
                {
                    ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) WHERE destino <> '3' AND inativo = 'N'", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                }

                // A first item is selected only when the price box is empty. If the query returned
                // no rows, SelectedIndex 0 throws, and the catch shows that error.
                if (ctl_preco_venda.Text == "")
                {
                    ctl_forma_pagamento_id.SelectedIndex = 0;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies field settings by table name: pre_venda to both data tabs and to the whole form,
        /// pre_venda_item to the item-entry page. Controls are found by string key through the
        /// nested tabs tabDadosPreVenda, then tabLancamentoitem, then tabPageLancamento1. The
        /// ControlCollection string indexer ignores case, so tabLancamentoitem finds
        /// tabLancamentoItem. A missing key returns null, and the next indexer then throws; nothing
        /// in this method catches it.
        /// </summary>
        private void ConfiguraCampos()
        {

            UteisForms.configurarCampos("pre_venda", Dados.Controls["tabDadosPreVenda"]);
            UteisForms.configurarCampos("pre_venda", Dados.Controls["tabDadosEntrega"]);
            UteisForms.configurarCampos("pre_venda", this);
            UteisForms.configurarCampos("pre_venda_item", Dados.Controls["tabDadosPreVenda"].Controls["tabLancamentoitem"].Controls["tabPageLancamento1"]);
        }

        /// <summary>
        /// Limits the model list to ids 13, 18 and 14, shown as code plus name. These are the same
        /// ids that SetaConfiguracoes selects, so this must be loaded before that method sets
        /// SelectedValue.
        /// </summary>
        private void carregaComboModelo()
        {
            try
            {
                ctl_tipo_documento_fiscal_id = UteisForms.carregaCombo(" SELECT tipo_documento_fiscal_id , cod_tipo_documento_fiscal + ' - ' + nome_tipo_documento_fiscal AS descricao  " +
                                                                        " FROM tipo_documento_fiscal  (NOLOCK) " +
                                                                        " WHERE tipo_documento_fiscal_id IN (13,18,14)", ctl_tipo_documento_fiscal_id, "tipo_documento_fiscal_id", "descricao");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Setup order matters: stock locations, field configuration and combos are loaded before
        /// any configuration flag touches those controls. The pre-sale id from Tag is applied near
        /// the end, after the defaults are set.
        /// </summary>
        private void FrmPreVendaDetalhe_Load(object sender, EventArgs e)
        {
            try
            {
                if (POJOS.ConfigFrenteCaixa.ativar_balanca_F2 == "S")
                {
                    // Empty strings are passed to the ACBr constructor. Any exception here is only
                    // logged, and loading carries on with bal left null.
                    bal = new ACBrLib.BAL.ACBrBAL("", "");
                }
            }
            catch (Exception erro)
            {
                // The failure is written three times to the LogFechaVenda file: message text, full
                // exception, and a third entry with the full exception again. ArquivoMensagem1 is
                // a field initializer, so it is already set when this handler runs.
                UteisForms.ArquivoLog(ArquivoMensagem1, "FrmPreVendaDetalhe_Load : bal = new ACBrBAL() erro: " + erro.Message);
                UteisForms.ArquivoLog(ArquivoMensagem1, "FrmPreVendaDetalhe_Load : bal = new ACBrBAL() erro: " + erro);
                UteisForms.ArquivoLog(ArquivoMensagem1, "FrmPreVendaDetalhe_Load : bal.Dispose(): " + erro);

            }
            carregaLocalEstoque();
            ConfiguraCampos();
            labelNomeEmpresa.Text = UteisEmpresa.RazaoSocial;
            carregaCombo(); //carrega combos do formulario


            // This check runs before Tag is copied into ctl_pre_venda_id further down. The
            // emission date comes from the server clock, not the local one.
            if (ctl_pre_venda_id.Text == "")
                ctl_data_emissao.Text = UteisForms.DataServidor().ToString();


            // Nature of operation can be edited only when transferencias_pdv is exactly "S".
            if (POJOS.ConfiguracaoSistema.transferencias_pdv == "S")
            {
                ctl_natureza_operacao.Enabled = true;
            }
            else
            {
                ctl_natureza_operacao.Enabled = false;
            }

            // Only the exact values "S" and "N" change the price box. Any other value leaves the
            // Enabled state set by the designer.
            if (POJOS.ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
            {
                ctl_preco_venda.Enabled = true;
            }
            if (POJOS.ConfiguracaoSistema.PermiteAlterarPrecoVenda == "N")
            {
                ctl_preco_venda.Enabled = false;
            }

            // Discount mode: "1" or "3" turns on the header discount value and percentage and
            // turns off the per-item discount group. "2" does the reverse. Any other value turns
            // all three off.
            if (POJOS.ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "1" || POJOS.ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "3")
            {
                ctl_descontos.Enabled = true;
                ctl_pecentual_desconto.Enabled = true;
                gbDescontoItem.Enabled = false;
            }
            else if (POJOS.ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "2")
            {
                ctl_descontos.Enabled = false;
                ctl_pecentual_desconto.Enabled = false;
                gbDescontoItem.Enabled = true;
            }
            else
            {
                ctl_descontos.Enabled = false;
                gbDescontoItem.Enabled = false;
                ctl_pecentual_desconto.Enabled = false;
            }

            carregaComboModelo();

            // A null Tag becomes an empty string, so only a non-empty Tag opens an existing
            // pre-sale.
            String idVenda = Tag?.ToString() ?? "";
            if (idVenda != "")
            {
                ctl_pre_venda_id.Text = idVenda;
                // With an existing id, focus moves to the pre-sale code box. Otherwise the
                // new-record handler is called with null sender and arguments.
                ctl_codigo_pre_venda.Focus();
            }
            else
            { btnNovo_Click(null, null); }


            // The note-generation button is only ever enabled here, when the login has the
            // "Pré-Venda - Gerar Nota" permission in PDV. Without it, the button keeps its
            // designer state.
            if (UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Gerar Nota", "PDV"))
            {
                btnGerar55.Enabled = true;
            }

            // O parametro modo_venda_rapido indica se a venda será rapida
            if (POJOS.ConfiguracaoSistema.modo_venda_rapido == "S")
            {
                // In quick-sale mode the product name box is turned off, so products are entered
                // another way, such as the EAN box focused below.
                txtProduto.Enabled = false;
                if (POJOS.ConfiguracaoSistema.fixar_cliente == "S")
                {
                    // The customer-code handler runs first with null arguments. The name is then
                    // forced to "DIVERSOS", which replaces any text the handler wrote.
                    txtCodPessoa_TextChanged(null, null);
                    txtPessoa.Text = "DIVERSOS";
                }
                if (POJOS.ConfiguracaoSistema.fixar_vendedor == "S")
                {
                    // After the salesperson-code handler runs, focus moves to the EAN box, ready
                    // for the first product.
                    txtCodVendedor_TextChanged(null, null);
                    ctl_ean.Focus();
                }
            }
        }
        /// <summary>
        /// Maps ModeloPreVendaorcamento to a model choice: "0" clears the selection, "1" selects
        /// 18, "2" selects 13 and "3" selects 14, and each of these enables the combo. Any other
        /// value leaves the combo as it is. Setting SelectedValue to an id missing from the list
        /// leaves nothing selected.
        /// </summary>
        private void SetaConfiguracoes()
        {
            if (POJOS.ConfiguracaoSistema.ModeloPreVendaorcamento == "0")
            {
                ctl_tipo_documento_fiscal_id.SelectedIndex = -1;
                ctl_tipo_documento_fiscal_id.Enabled = true;
            }
            if (POJOS.ConfiguracaoSistema.ModeloPreVendaorcamento == "1")
            {
                ctl_tipo_documento_fiscal_id.SelectedValue = 18;
                ctl_tipo_documento_fiscal_id.Enabled = true;
            }
            if (POJOS.ConfiguracaoSistema.ModeloPreVendaorcamento == "2")
            {
                ctl_tipo_documento_fiscal_id.SelectedValue = 13;
                ctl_tipo_documento_fiscal_id.Enabled = true;
            }
            if (POJOS.ConfiguracaoSistema.ModeloPreVendaorcamento == "3")
            {
                ctl_tipo_documento_fiscal_id.SelectedValue = 14;
                ctl_tipo_documento_fiscal_id.Enabled = true;
            }
        }
        /// <summary>
        /// Loads the items of one pre-sale into the item grid, then applies column formatting and
        /// refreshes the record count. If the query fails, a message box appears and the grid keeps
        /// its previous data source.
        /// </summary>
        private void carregaPreVendaItens(int IdPreVenda)
        {
            // The id is put into the SQL text as a number. Because IdPreVenda is an int, only
            // digits and a sign can appear there.
            string sql = "" +
                         "  SELECT OI.pre_venda_item_id " +
                         "         ,OI.pre_venda_id " +
                         "         ,OI.produto_id " +
                         "  		   ,P.ean_principal " +
                         "         ,P.nome_produto " +
                         "  		   ,OI.quantidade " +
                         "         ,u.sigla_saida " +
                         "  		   ,OI.preco_vendido " +
                         "         ,OI.acrescimos " +
                         "         ,OI.descontos  " +
                         "         ,round((OI.total_item - OI.descontos) + OI.acrescimos,2) " +
                         "         ,OI.observacao " +
                         "  		   ,entrega = CASE  entrega " +
                         "             WHEN 0 THEN 'Entrega Imediata' " +
                         "              WHEN 1 THEN 'Retirar no Local' " +
                         "              WHEN 2 THEN 'Entrega a Domicílio' " +
                         "         END " +
                         "         ,OI.entrega " +
                         "         ,oi.reservar_estoque " +
                         "         ,le.nome as local_estoque " +
                         "  FROM pre_venda_item OI (NOLOCK) " +
                         "    INNER JOIN produto P(NOLOCK) ON(p.produto_id = OI.produto_id) " +
                         "    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                         "    LEFT JOIN local_estoque LE(NOLOCK) ON(OI.local_estoque_id = LE.local_estoque_id) " +
                         " WHERE OI.pre_venda_id =  "+IdPreVenda.ToString()+" order by OI.pre_venda_item_id desc";
            try
            {
                gridPreVendaItem.DataSource = UteisForms.getDataTable(sql);
                formataPreVendaItens();

                totalRegistros();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Paths are built from Application.StartupPath when the form is constructed. The vendasTxt
        /// path ends with a backslash so file names can be appended straight to it.
        /// </summary>
        string strPathFile = Application.StartupPath + "\\Venda.txt";
        string ArquivoMensagem = Application.StartupPath + "\\LogCaixa.txt";
        string ArquivoMensagem1 = Application.StartupPath + "\\LogFechaVenda.txt";
        string strPathFileLogVendas = Application.StartupPath + "\\vendasTxt\\";
        #endregion
    }
}
