/*
 * Runs a Windows Forms dialog for one item of an outgoing invoice, working from values the caller
 * passes and from the invoice header form that is already open. The constructor stores those
 * values in readonly fields, builds the controls, and hooks a focus highlight and a select-all
 * handler on every control in the tree. It then fills the stock location combo and writes the item
 * id into txtCodigo, where the id "0" marks a new item. On Load the form fills the IPI combos and
 * then copies header data, tax totals and base-inclusion flags out of the open FrmNfSaidaDetalhe
 * by control name. Pressing Enter or F2 in the product box opens a search dialog, and the product
 * code it picks is read back from ConfiguracaoSistema.CodigoSelecionado.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using System.Data.SqlClient;
using BLL;
using DAO;
using POJOS;
using DB;

namespace ESTOQUE
{
    public partial class FrmNfSaidaItens : Form
    {
        #region Atributos

        public List<GradeMovimento> listaProdutosGrade = new List<GradeMovimento>();

        /// <summary>
        /// Column layouts handed to the search dialog; carregaPesquisaProduto appends six entries
        /// to this list each time it runs.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();

        private readonly string _Contribuiente;
        /// <summary>
        /// Starts as "N"; carregaDadosNf replaces it with the text of the header's
        /// lblsubstituicaocupom label.
        /// </summary>
        private string SubstituicaoDocumentoFiscal = "N";
      
        private readonly string _TipoEmpresa;
        private readonly string _LocalEstoqueEntrada;

        private AuditoriaDAO rmAuditoriaDAO;

        private readonly int _IdNfSaidaItens;
        private int IdNota;
        private int IdPessoa;
        private string NomeCliente = "";
        private string Serie;
        private string SubSerie;
        private int IdNaturezaOperacao;
        private string NomeNaturezaOperacao;
        private DateTime DataSaida;
        private DateTime DataEmissao;
        private string Obs;
        private string GerouNota;
        /// <summary>
        /// Holds -1 only until carregaDadosNf runs; after that it is the header's vendor id, or 0
        /// when that box is empty.
        /// </summary>
        private int IdVendedor = -1;
        private decimal BaseIcms;
        private decimal BaseIcmsSt;
        private decimal BaseCofins;
        private decimal BasePis;
        private decimal Icms;
        private decimal IcmsSt;
        private decimal Cofins;
        private decimal Pis;
        private decimal Iss;
        private decimal Frete;
        private decimal Despesas;
        private decimal Ipi;
        private decimal Seguro;
        private decimal Desconto;
        private decimal TotalNota;
        private decimal SubTotal;
        private readonly NfSaida nfSaida = new NfSaida();
        private readonly NfSaidaItens nfSaidaItens = new NfSaidaItens();
        /// <summary>
        /// When this is "S", Load makes the EAN and product boxes read-only, and txtProduto_KeyDown
        /// does not open the product search.
        /// </summary>
        private string ConsolidaEstoque = "N";
        private string IpiNaoBc;
        private string DespesaNaoBc;
        private string FreteNaoBc;
        private string SeguroNaoBC;
        /// <summary>
        /// These header-level strings are readonly and are assigned once, from the matching
        /// constructor arguments.
        /// </summary>
        private readonly string _Ipi = "";
        private readonly string _Frete = "";
        private readonly string _Seguro = "";
        private readonly string _Despesa = "";
        private string TipoFrete = "";
        private string Modelo;
        private readonly string _Partilha = "";
        private readonly string _UfDestino = "";
        private string _CpfCnpj = "";
        private bool produto_kit;

        private readonly BLL.ProdutoBll produtoBll = new ProdutoBll();

        private int IdTipoPisCofins;
        private bool produto_kit_insumos;
        int IndFinal;

        private decimal QuantidadeAnterior;
        /// <summary>
        /// Amounts passed in by the caller; they are readonly, so this form can't change them after
        /// construction.
        /// </summary>
        private readonly decimal _SeguroDigitado;
        private readonly decimal _DespesaDigitado;
        private readonly decimal _FreteDigitado;
        private readonly decimal _DescontoDigitado;
        private decimal SubTotalItens;
        private readonly decimal _AliquotaInterEstadual;
        private readonly decimal _Aliquota_UfOrigem;
        private readonly decimal _Aliquota_UfDestino;
        private readonly decimal _AliquotaEstado;
        private decimal vPercDIF;
        private decimal vValorICMSDif;
        private decimal vValorICMSRemet;
        private decimal vValorICMSDest;
        private decimal TOTvFCPUFDest;
        private decimal TOTvICMSUFDest;
        private decimal TOTvICMSUFRemet;
        decimal AliquotaFCP;
        decimal FundoCombatePobreza;
        int FinalidadeNfe;

        decimal CustoLiquido;
        decimal CustoFinal;

        bool _produtoGrade = false;

        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;

        private readonly string _OperacaoPresencial = "9";
        private readonly string _Tipo = "";

        private string tipo_credito_pis_cofins = "";
        private string natureza_base_calculo_pis_cofins = "";

        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;

        private decimal AliquotaPis;
        private decimal AliquotaCofins;
        private decimal AliquotaIcmDebito;

        private UTEIS.FormataColunaDataGrid formataColunaDataGridPesquisa;

        private decimal preco_venda_padrao;

        private System.ComponentModel.IContainer components;
        private Label label46;
        private MaskedNumber.MaskedNumber txtTotal;
        private Label label35;
        private MaskedNumber.MaskedNumber txtBaseIcms;
        private Label label28;
        private MaskedNumber.MaskedNumber txtValorDesconto;
        private MaskedNumber.MaskedNumber txtBaseCalcSt;
        private MaskedNumber.MaskedNumber txtValorSt;
        private Label label91;
        private MaskedNumber.MaskedNumber txtMva;
        private Label label90;
        private MaskedNumber.MaskedNumber txtIcmsDebMVA;
        private Label label89;
        private MaskedNumber.MaskedNumber txtIcmsCredMVA;
        private MaskedNumber.MaskedNumber txtValorPautaFiscal;
        private Label label8;
        private Label label92;
        private Button button10;
        private MaskedNumber.MaskedNumber txtValorIcmsSt;
        private MaskedNumber.MaskedNumber txtValorSeguro;
        private MaskedNumber.MaskedNumber txtValorDespesas;
        private MaskedNumber.MaskedNumber txtValorIpi;
        private MaskedNumber.MaskedNumber txtValorFrete;
        private MaskedNumber.MaskedNumber txtSt;
        private MaskedNumber.MaskedNumber txtIpi;
        private MaskedNumber.MaskedNumber txtSeguro;
        private MaskedNumber.MaskedNumber txtDespesas;
        private MaskedNumber.MaskedNumber txtFrete;
        private MaskedNumber.MaskedNumber txtBasePis;
        private Panel pnlValidade;
        private GroupBox dbValidade;
        private DateTimePicker txtValidade;
        private Label label48;
        private Label label85;
        private Label label70;
        private Label label67;
        private TextBox txtCodigo;
        private Label label3;
        private Label label2;
        private ComboBox txtLocalEstoque;
        private Label label7;
        private GroupBox gbProduto;
        private TextBox txtProduto;
        private TextBox txtCodProduto;
        private Label label23;
        private Panel pnlDadosItens;
        private GroupBox groupBox1;
        private GroupBox gbMVA;
        private MaskedNumber.MaskedNumber txtValorDebitoSt;
        private Label label12;
        private MaskedNumber.MaskedNumber txtValorCreditoSt;
        private Label label11;
        private MaskedNumber.MaskedNumber txtBaseIcmsSt;
        private Label label10;
        private Label label39;
        private Label label71;
        private Label label38;
        private Label label64;
        private MaskedNumber.MaskedNumber txtPercentualDesconto;
        private Label label73;
        private MaskedNumber.MaskedNumber txtSubTotal;
        private Label label9;
        private MaskedNumber.MaskedNumber txtBaseCofins;
        private Panel pnlMVA;
        private Panel panel1;
        private MaskedNumber.MaskedNumber txtValorIcms;
        private MaskedNumber.MaskedNumber txtIcmsDebito;
        private Label label72;
        private MaskedNumber.MaskedNumber txtValorCofins;
        private MaskedNumber.MaskedNumber txtValorPis;
        private MaskedNumber.MaskedNumber txtCofinsDebito;
        private MaskedNumber.MaskedNumber txtPisDebito;
        private Label label37;
        private Label label36;
        private MaskedNumber.MaskedNumber txtPrecoVenda;
        private Label label33;
        private MaskedNumber.MaskedNumber txtQuantidade;
        private Label label26;
        private ComboBox txtUnidade;
        private Label label4;
        private Label label1;
        private MaskedNumber.MaskedNumber txtEstoqueAtual;
        private GroupBox gbIPI;
        private ComboBox ctl_enquadramento_ipi;
        private ComboBox ctl_tipo_ipi_id;
        private Label lbl_enquadramento_ipi;
        private Label lbl_tipo_ipi_id;
        private TextBox txtCst;
        private Button button3;
        private TextBox txtCfop;
        private Panel pnlTribPisCofins;
        private GroupBox gbTriPisCofins;
        private Label txtNaturezaReceita;
        private Label txtCstPisCofins;
        private Label lblPisCofins;
        private TextBox txtTipoPisCofins;
        private Label label53;
        private Label label52;
        private Label label61;
        private TextBox ctl_ean;
        private MaskedNumber.MaskedNumber txtRedBaseCalculo;
        private Label label25;
        private MaskedNumber.MaskedNumber ctl_preco_custo;
        private Label label5;
        private Button button1;
        private GroupBox gbFCP_ST;
        private MaskedNumber.MaskedNumber ctl_valor_fcp_st;
        private Label label55;
        private Label label56;
        private MaskedNumber.MaskedNumber ctl_base_fcp_st;
        private MaskedNumber.MaskedNumber ctl_aliquota_fcp_st;
        private Label label62;
        private GroupBox groupBox2;
        private ComboBox ctl_origem_11;
        private Button btnEditar;
        private GroupBox groupBox3;
        private TextBox ctl_numero_pedido;
        private Label label13;
        private GroupBox gbFCP;
        private MaskedNumber.MaskedNumber ctl_valor_fcp;
        private Label label6;
        private MaskedNumber.MaskedNumber ctl_aliquota_fcp;
        private Label label15;
        private MaskedNumber.MaskedNumber ctl_valor_diferimento_icms;
        private MaskedNumber.MaskedNumber ctl_percentual_diferimento_icms;
        private Label label14;
        private GroupBox groupBox4;
        private MaskedNumber.MaskedNumber ctl_custo_final;
        private Label label17;
        private MaskedNumber.MaskedNumber ctl_custo_liquido;
        private Label label16;

        /// <summary>
        /// Because it is static, one value is shared by every instance of this form and is kept
        /// after an instance closes.
        /// </summary>
        public static string EdicaoItem { get; set; }

        /// <summary>
        /// Stores the caller's parameters first, then builds the controls, then runs the setup
        /// steps that need those controls, and last writes the item id that Load and carregaCombo
        /// test against "0".
        /// </summary>
        public FrmNfSaidaItens(int IdNfSaidaItens, string TipoEmpresa, string Contribuiente, string LocalEstoqueEntrada,
                               decimal SeguroDigitado, decimal DespesaDigitado, decimal FreteDigitado, decimal DescontoDigitado,
                               string Ipi, string Frete, string Seguro, string Despesa, string Partilha, decimal AliquotaInterEstadual, decimal Aliquota_UfOrigem, decimal Aliquota_UfDestino, decimal AliquotaEstado,
                               string CpfCnpj, string Tipo, string UfDestino, string OperacaoPresencial)
        {

            _OperacaoPresencial = OperacaoPresencial;
            _TipoEmpresa = TipoEmpresa;
            _Contribuiente = Contribuiente;
            _LocalEstoqueEntrada = LocalEstoqueEntrada;
            _IdNfSaidaItens = IdNfSaidaItens;
            _SeguroDigitado = SeguroDigitado;
            _DespesaDigitado = DespesaDigitado;
            _FreteDigitado = FreteDigitado;
            _DescontoDigitado = DescontoDigitado;
            _Ipi = Ipi;
            _Frete = Frete;
            _Seguro = Seguro;
            _Despesa = Despesa;
            _Partilha = Partilha;
            _AliquotaInterEstadual = AliquotaInterEstadual;
            _Aliquota_UfOrigem = Aliquota_UfOrigem;
            _Aliquota_UfDestino = Aliquota_UfDestino;
            _AliquotaEstado = AliquotaEstado;

            _CpfCnpj = CpfCnpj;
            _UfDestino = UfDestino;
            _Tipo = Tipo;

            // Every control field is null until this runs, so the event hooks, the combo loading
            // and the txtCodigo write below have to come after it.
            InitializeComponent();

            // Both walks cover the whole control tree, so a TextBox gets the colour handlers from
            // the first walk and the select-all handler from the second.
            this.RegisterFocusEvents(Controls);
            this.selecionaTexto(Controls);

            carregaLocalEstoque();

            // Passing 0 gives the text "0", which Load and carregaCombo treat as a new item whose
            // PIS/COFINS labels and IPI selections are cleared.
            txtCodigo.Text = IdNfSaidaItens.ToString();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Walks the control tree depth first, attaching the enter and leave colour handlers only
        /// to text boxes, rich text boxes, combos and masked text boxes.
        /// </summary>
        private void RegisterFocusEvents(Control.ControlCollection controls)
        {

            foreach (Control control in controls)
            {

                // Panels and group boxes fail this test and keep their own colours, but the
                // recursive call below still reaches the controls inside them.
                if (control is TextBox || control is RichTextBox || control is ComboBox || control is MaskedTextBox)
                {
                    control.Enter += controlFocus_Enter;
                    control.Leave += controlFocus_Leave;
                }

                // Called for every control, matched or not, so controls nested at any depth inside
                // containers are reached.
                this.RegisterFocusEvents(control.Controls);
            }
        }

        /// <summary>
        /// Seleciona automaticamente o texto das caixas de texto
        /// </summary>
        /// <param name="controls"></param>
        private void selecionaTexto(Control.ControlCollection controls)
        {

            // Attaches Select only to TextBox controls; the recursion below reaches TextBoxes
            // inside panels and group boxes as well.
            foreach (Control control in controls)
            {
                if (control is TextBox)
                {
                    control.Enter += Select;
                }

                this.selecionaTexto(control.Controls);
            }
        }

        /// <summary>
        /// Método que faz a seleção do texto de acordo coma instrução Assinada anteriormente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Select(object sender, EventArgs e)
        {
            TextBox txt;
            // The direct cast is safe here because selecionaTexto attaches this handler only to
            // TextBox instances.
            txt = ((TextBox)sender);
            txt.SelectAll();
        }

        /// <summary>
        /// Sets the background to white whatever colour the control had before it got focus.
        /// </summary>
        private void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Marks the focused input with a light yellow background (RGB 255, 255, 192);
        /// controlFocus_Leave sets it back to white.
        /// </summary>
        private void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// Load sets visibility, fills the combos before reading header data, and applies the
        /// new-item and consolidation rules.
        /// </summary>
        private void FrmNfSaidaItens_Load(object sender, EventArgs e)
        {
            // For company type "2" the PIS/COFINS panel is left with the visibility set in the
            // designer; any other type shows it.
            if (_TipoEmpresa != "2")
                this.pnlTribPisCofins.Visible = true;

            this.carregaCombo();
            this.carregaDadosNf();

            ctl_ean.Focus();

            // For a new item (id "0") the PIS/COFINS description, CST and revenue-nature labels
            // start empty, not with their designer text.
            if (txtCodigo.Text == "0")
            {
                lblPisCofins.Text = "";
                txtCstPisCofins.Text = "";
                txtNaturezaReceita.Text = "";
            }

            // With stock consolidation on, the product can't be typed or searched, because the
            // KeyDown handler checks the same flag.
            if (ConsolidaEstoque == "S")
            {
                ctl_ean.ReadOnly = true;
                txtProduto.ReadOnly = true;
            }
        }

        /// <summary>
        /// Carrega as combos da tela
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // UteisForms.carregaCombo returns the combo it fills, and the field is reassigned
                // to that result.
                this.ctl_tipo_ipi_id = UteisForms.carregaCombo(" SELECT tipo_ipi_id , nome_tipo_ipi FROM tipo_ipi (NOLOCK) ", this.ctl_tipo_ipi_id, "tipo_ipi_id", "nome_tipo_ipi");
                // On a new item no IPI type is preselected, so the user has to choose one.
                if (txtCodigo.Text == "0")
                {
                    this.ctl_tipo_ipi_id.SelectedIndex = -1;
                }

                this.ctl_enquadramento_ipi = UteisForms.carregaCombo(" SELECT cod_enquadramento_ipi , nome_enquadramento_ipi FROM enquadramento_ipi (NOLOCK) ", this.ctl_enquadramento_ipi, "cod_enquadramento_ipi", "nome_enquadramento_ipi");
                if (txtCodigo.Text == "0")
                {
                    this.ctl_enquadramento_ipi.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown, but because both queries share one try block, a
                // failure in the first query also skips the enquadramento combo.
                UTEIS.UteisForms.ArquivoLogErros("FrmNfSaidaItens", "carregaCombo  ", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Carrega os dados cadastrados no cabeçalho da nota fiscal
        /// </summary>
        private void carregaDadosNf()

        {
            // Requires a form named FrmNfSaidaDetalhe to be open with these exact control names
            // and nesting; each value is found by name through gbCabecalho or through the
            // pgNotaSaida tabs.
            if (Application.OpenForms.Count > 0)
            {

                // The OpenForms name indexer returns null when no open form has this name, and the
                // reads that follow depend on it being found.
                Form fundo = Application.OpenForms["FrmNfSaidaDetalhe"];

                // An empty header id gives 0, which lets an item be edited before the header has
                // been saved; any other text must parse as an integer.
                this.IdNota = (((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_nf_saida_id"]).Text == "") ? 0 : int.Parse(((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_nf_saida_id"]).Text);
                // No empty check is made here, so the customer id box must hold a valid integer or
                // int.Parse throws a FormatException.
                this.IdPessoa = int.Parse(((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_pessoa_id"]).Text);
                NomeCliente = ((TextBox)fundo.Controls["gbCabecalho"].Controls["txtPessoa"]).Text;

                // Unlike the customer id, the vendor id may be empty; it then becomes 0.
                if (((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_vendedor_id"]).Text != "")
                    this.IdVendedor = int.Parse(((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_vendedor_id"]).Text);
                else
                    this.IdVendedor = 0;

                // Stores the combo's index and not its text; the value is -1 when nothing is
                // selected.
                this.IndFinal = ((ComboBox)fundo.Controls["gbCabecalho"].Controls["ctl_indFinal"]).SelectedIndex;

                this.Modelo = ((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_modelo"]).Text;
                this.Serie = ((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_serie"]).Text;
                this.SubSerie = ((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_subserie"]).Text;

                // The operation nature id is parsed with no empty check, so the header must have
                // one filled in.
                this.IdNaturezaOperacao = int.Parse(((TextBox)fundo.Controls["gbCabecalho"].Controls["ctl_natureza_operacao_id"]).Text);
                this.NomeNaturezaOperacao = ((Label)fundo.Controls["gbCabecalho"].Controls["lblNatureza"]).Text;
                SubstituicaoDocumentoFiscal = ((Label)fundo.Controls["gbCabecalho"].Controls["lblsubstituicaocupom"]).Text;

                // The date pickers' displayed text is parsed back with Convert.ToDateTime, which
                // uses the current culture's date format.
                this.DataSaida = Convert.ToDateTime(((DateTimePicker)fundo.Controls["gbCabecalho"].Controls["ctl_data_saida"]).Text);
                this.DataEmissao = Convert.ToDateTime(((DateTimePicker)fundo.Controls["gbCabecalho"].Controls["ctl_data_emissao"]).Text);
                // As with IndFinal, the selected index is stored, and it is -1 when nothing is
                // selected.
                this.FinalidadeNfe = ((ComboBox)fundo.Controls["gbCabecalho"].Controls["ctl_finNFe"]).SelectedIndex;

                // Copies the observation text from the information tab, using "" when it is empty.
                if (((RichTextBox)fundo.Controls["pgNotaSaida"].Controls["tabInformacoes"].Controls["ctl_observacao"]).Text != "")
                {
                    this.Obs = ((RichTextBox)fundo.Controls["pgNotaSaida"].Controls["tabInformacoes"].Controls["ctl_observacao"]).Text;
                }
                else
                    this.Obs = "";

                // Maps the freight combo index to a code: 0→"0", 1→"1", 2→"2" and 3→"9". Any other
                // index, such as -1, leaves TipoFrete as it was, which is "" on first load.
                if (((ComboBox)fundo.Controls["gbCabecalho"].Controls["ctl_tipo_frete"]).SelectedIndex == 0)
                {
                    TipoFrete = "0";

                }
                if (((ComboBox)fundo.Controls["gbCabecalho"].Controls["ctl_tipo_frete"]).SelectedIndex == 1)
                {
                    TipoFrete = "1";

                }
                if (((ComboBox)fundo.Controls["gbCabecalho"].Controls["ctl_tipo_frete"]).SelectedIndex == 2)
                {
                    TipoFrete = "2";
                }
                if (((ComboBox)fundo.Controls["gbCabecalho"].Controls["ctl_tipo_frete"]).SelectedIndex == 3)
                {
                    TipoFrete = "9";
                }

                // Header totals are read from the MaskedNumber controls on the totals tab through
                // their Value property.
                this.BaseIcms = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_base_icms"]).Value;
                this.BaseIcmsSt = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_base_icms_st"]).Value;
                this.BaseCofins = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_base_cofins"]).Value;
                this.BasePis = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_base_pis"]).Value;
                this.Icms = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_base_pis"]).Value;
                this.IcmsSt = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_icms_st"]).Value;
                this.SubTotal = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_produtos"]).Value;
                this.Cofins = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_cofins"]).Value;
                this.Pis = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_pis"]).Value;
                this.Iss = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_iss"]).Value;
                this.Frete = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_frete"]).Value;
                this.Despesas = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_despesas"]).Value;
                this.Ipi = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_ipi"]).Value;
                this.Seguro = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_seguro"]).Value;
                this.Desconto = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_desconto"]).Value;
                this.TotalNota = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["ctl_valor_nf"]).Value;

                // The partilha totals sit one level deeper, inside the gbPartilha group box on the
                // totals tab.
                this.TOTvFCPUFDest = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["gbPartilha"].Controls["ctl_FCPUFDest"]).Value;
                this.TOTvICMSUFDest = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["gbPartilha"].Controls["ctl_ICMSUFDest"]).Value;
                this.TOTvICMSUFRemet = ((MaskedNumber.MaskedNumber)fundo.Controls["pgNotaSaida"].Controls["tabTotais"].Controls["gbPartilha"].Controls["ctl_ICMSUFRemet"]).Value;

                // Each parametrization checkbox becomes an "S"/"N" flag: checked gives "S",
                // unchecked gives "N".
                if (((CheckBox)fundo.Controls["pgNotaSaida"].Controls["tabParametrizacao"].Controls["ctl_ipi_naoincluso_baseicms"]).Checked == true)
                    this.IpiNaoBc = "S";
                else
                    this.IpiNaoBc = "N";

                if (((CheckBox)fundo.Controls["pgNotaSaida"].Controls["tabParametrizacao"].Controls["ctl_frete_naoincluso_baseicms"]).Checked == true)
                    this.FreteNaoBc = "S";
                else
                    this.FreteNaoBc = "N";

                if (((CheckBox)fundo.Controls["pgNotaSaida"].Controls["tabParametrizacao"].Controls["ctl_despesa_naoincluso_baseicms"]).Checked == true)
                    this.DespesaNaoBc = "S";
                else
                    this.DespesaNaoBc = "N";

                if (((CheckBox)fundo.Controls["pgNotaSaida"].Controls["tabParametrizacao"].Controls["ctl_seguro_naoincluso_baseicms"]).Checked == true)
                    SeguroNaoBC = "S";
                else
                    SeguroNaoBC = "N";
            }
        }
        /// <summary>
        /// Fills the stock location combo with the locations of the current company, then
        /// preselects the configured exit location.
        /// </summary>
        private void carregaLocalEstoque()
        {
            try
            {
                // The company id is joined into the SQL text, and the combo field is replaced by
                // the one the helper returns.
                txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), txtLocalEstoque, "local_estoque_id", "nome");

                // The configured exit location is the default; the user can still pick another
                // location from the combo.
                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoqueSaida;
            }
            catch (Exception ex)
            {
                // Unlike carregaCombo, this handler only shows the error and does not write it to
                // the log file.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Eventos de Tela

        /// <summary>
        /// Enter and F2 act the same; the search opens only while the EAN box is empty and stock
        /// consolidation is off.
        /// </summary>
        private void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return && ctl_ean.Text == "" && ConsolidaEstoque == "N")
            {
                carregaPesquisaProduto();
            }

            if (e.KeyCode == Keys.F2 && ctl_ean.Text == "" && ConsolidaEstoque == "N")
            {
                carregaPesquisaProduto();
            }

        }

        /// <summary>
        /// Builds the search criteria, the grid column layout and the SQL, shows the standard
        /// search dialog modally, and then copies the chosen code into txtCodProduto.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            // Maps each label shown in the search dialog to the SQL column it filters on; the P
            // and PC prefixes match the aliases used in the query below.
            Hashtable criterios;
            criterios = new Hashtable();
            criterios.Add("Código", "P.produto_id");
            criterios.Add("EAN", "P.ean_principal");
            criterios.Add("Descrição", "P.nome_produto");
            criterios.Add("NCM", "P.ncm");
            criterios.Add("Referência", "P.referencia");
            criterios.Add("Pr.Venda", "PC.preco_venda");

            // Each column is described by a fresh FormataColunaDataGrid with its name, width as
            // text, format, hide, lock and align settings, and the order of Add calls sets the
            // column order.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "60";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "EAN";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "NCM";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr.Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            // Formats the sale price column as "N2", a number with two decimal places.
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // ESTOQUE is the available stock, equal to quantity minus reserved quantity, so 10 on
            // hand with 3 reserved shows 7. The inner joins leave out any product with no stock
            // row at the configured exit location or no cost row for the current company, and
            // inactive products are filtered out too.
            String query = "SELECT P.produto_id , P.ean_principal,   P.nome_produto  , p.ncm ,  P.referencia  , pc.preco_venda ,"
           + "        e.quantidade - e.quantidade_reservada AS ESTOQUE "
           + "  FROM produto P(NOLOCK) "
           + "  INNER JOIN produto_estoque E (NOLOCK)ON(E.produto_id = P.produto_id)"
           + "  INNER JOIN produto_custo PC (NOLOCK) ON (pc.produto_id = P.produto_id)"
           + "  WHERE pc.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " and  P.inativo = 'N' AND E.local_estoqueid = " + ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();

            // The text already typed in txtProduto is passed as the starting search value.
            FORMSPADRAO.FrmPesquisaPadrao pesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaItens", "detalhe", criterios, txtProduto.Text, "Código Produto", "produto", al_colunasPesquisa, query, "Descrição", "nome_produto", 0, "R", "", true);
            // ShowDialog blocks until the search form closes, so the next line runs only after the
            // user has picked a product or left the dialog.
            pesquisa.ShowDialog();
            // The result comes back through the static ConfiguracaoSistema.CodigoSelecionado, so
            // txtCodProduto gets whatever value that holds once the dialog closes.
            this.txtCodProduto.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.txtProduto.Focus();
        }
        #endregion

    }
}
