/*
 * Runs a Windows Forms dialog where one item of an incoming invoice is entered or edited: its
 * product, quantities, ICMS, ICMS-ST, FCP and PIS/COFINS figures, costs and margins. The
 * constructor takes the invoice-wide insurance, expense, freight, discount and product totals. It
 * then builds the controls, attaches focus colouring and select-all on entry to every nested
 * control, and loads stock locations and the invoice header. The Load handler reads
 * ConfiguracaoSistema flags to show or hide panels and to lock fields, mainly for imported
 * invoices and consolidated stock. Choosing a product follows one path: Enter or F2 in the product
 * box opens a search dialog, the chosen code is written to txtCodProduto, and that control's
 * TextChanged handler loads the product. Fields Load reads, such as _NotaImportada and the NaoNf
 * flags, keep their initial values unless something called from the constructor sets them.
 */
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
using ESTOQUE.NotasEntrada;
using System.Drawing;
using GTINServices;
using RELATORIOS;
using ESTOQUE.Utilitarios.Lotes;

namespace ESTOQUE
{
    public partial class FrmNfEntradaItens : Form
    {
        #region Atributos Estaticos
        /// <summary>
        /// Static and public, so one value is shared by every instance of this form and by any code
        /// in the program that sets it.
        /// </summary>
        public static string EdicaoItem { get; set; } = "";
        #endregion

        #region Atributos

        private string _produtoAnvisa = "N";
        private string UnVenda = "";
        private string _DescontarICMSDesonerado = "N";
        public List<GradeMovimento> listaProdutosGrade = new List<GradeMovimento>();
        private string tipo_credito_pis_cofins = "";
        private string natureza_base_calculo_pis_cofins = "";
        /// <summary>
        /// Column layout handed to the product search dialog; carregaPesquisaProduto appends six
        /// entries to this list each time it runs.
        /// </summary>
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private readonly string _Operador = "";
        string NomeNaturezaOperacao = "";
        /// <summary>
        /// Holds "S" for an imported invoice. Load then disables the product and reference boxes
        /// and locks the tax base fields through BloqueiaBaseCalculo.
        /// </summary>
        string _NotaImportada = "";
        bool _produtoGrade;
        private readonly NfEntrada nfEntrada = new NfEntrada();
        private readonly NfEntradaItens nfEntradaItens = new NfEntradaItens();
        /// <summary>
        /// "S" makes Load lock the EAN and product boxes. Only "N" lets Enter or F2 in the product
        /// box open the search, and any other value does neither.
        /// </summary>
        private string ConsolidaEstoque = "N";
        private string MarcacaoPreco = "";
        string Estado = "";
        private readonly ProdutoBll produtoBll = new ProdutoBll();
        string NaoAtualizaPrecoCusto = "N";

        //Conexão de Inclusão do Item
        private ConexaoSql conexaoSQL_TRAN = null;
        private SqlConnection conn_TRAN = null;
        private SqlTransaction tran = null;

        // Variavel referente as Margens de Lucro
        decimal MargemNota = 0;
        decimal PrecoVendaAtual = 0;
        FormataColunaDataGrid formataColunaDataGridPesquisa;

        // Variaveis de Atribuição de Valores
        int IdNota = 0;
        int IdFornecedor = 0;
        string Serie = "";
        string SubSerie = "";
        int NumNota = 0;
        int IdNaturezaOperacao = 0;
        DateTime DataEntrada = DateTime.Now;
        DateTime DataEmissao = DateTime.Now;
        string Obs = "";
        string ChaveNfe = "";

        private readonly decimal base_fcp = 0;
        private readonly decimal base_fcp_ST = 0;

        private decimal valor_fcp_ST = 0;
        private decimal valor_fcp = 0;
        private decimal valor_icms_desonerado = 0;

        decimal BaseIcms = 0;
        decimal BaseIcmsSt = 0;
        decimal BaseCofins = 0;
        decimal BasePis = 0;
        decimal DespesaFinanceira = 0;
        decimal Inss = 0;
        decimal Icms = 0;
        decimal IcmsSt = 0;
        decimal IcmsStNI = 0;
        decimal DespesasNI = 0;
        decimal FreteNI = 0;
        decimal SeguroNI = 0;
        decimal Cofins = 0;
        decimal Pis = 0;
        decimal Bonificacao = 0;
        decimal Iss = 0;
        decimal Frete = 0;
        decimal Despesas = 0;
        decimal Ipi = 0;
        decimal Seguro = 0;
        decimal Desconto = 0;
        decimal TotalProduto = 0;
        decimal TotalNota = 0;
        decimal Diferenca = 0;
        decimal SubTotal = 0;
        /// <summary>
        /// Flags for freight, ST, expenses and insurance kept outside the invoice. When a new item
        /// is opened (txtCodigo is "0"), Load ticks the matching check box for each flag equal to
        /// "S".
        /// </summary>
        string FreteNaoNf;
        string SubNaoNf;
        string DespesasNaoNf;
        string SeguroNaoNf;
        string FreteNaoNf_ant;
        string SubNaoNf_ant;
        string DespesasNaoNf_ant;
        string SeguroNaoNf_ant;
        string PautaFiscal;
        string IpiNaoBc;
        string FreteNaoBc;
        string DespesasNaoBC;
        string DescontoNaoIncluso;
        string SeguroNaoBc;
        string Modelo;
        decimal SeguroDigitado = 0;
        decimal DespesasDigitado = 0;
        decimal ValorSTDigitado = 0;
        decimal FreteDigitado = 0;
        decimal DescontoDigitado = 0;
        /// <summary>
        /// Invoice-wide values fixed at construction; calculaRateio spreads insurance, expenses,
        /// freight and discount over the item using _TotalProduto as the base.
        /// </summary>
        private readonly string _Contribuiente = "";
        private readonly decimal _SeguroDigitado = 0;
        private readonly decimal _DespesaDigitado = 0;
        private readonly decimal _FreteDigitado = 0;
        private readonly decimal _DescontoDigitado = 0;
        private readonly decimal _TotalProduto = 0;
        private readonly int _IdNfEntradaItens = 0;

        decimal QuantidadeAnterior = 0;
        AuditoriaDAO rmAuditoriaDAO = new AuditoriaDAO();

        decimal PisCredito = 0;
        decimal CofinsCredito = 0;
        decimal PisDebito = 0;
        decimal CofinsDebito = 0;

        #endregion

        #region Componentes

        private System.ComponentModel.IContainer components = null;
        private Panel pnlDadosItens;
        private Panel panel1;
        private GroupBox gbProduto;
        private TextBox txtProduto;
        private TextBox txtCodProduto;
        private Label label23;
        private Label label1;
        private TextBox txtReferencia;
        private ComboBox txtLocalEstoque;
        private Label label7;
        private Label label3;
        private TextBox txtCst;
        private Label label2;
        private Label label6;
        private MaskedNumber.MaskedNumber txtSubTotal;
        private Label label9;
        private Panel pnlMVA;
        private GroupBox groupBox1;
        private MaskedNumber.MaskedNumber txtValorPautaFiscal;
        private Label label8;
        private GroupBox gbMVA;
        private Label label67;
        private MaskedNumber.MaskedNumber txtBaseCalcSt;
        private Label label92;
        private MaskedNumber.MaskedNumber txtValorSt;
        private Label label91;
        private MaskedNumber.MaskedNumber txtMva;
        private Label label90;
        private MaskedNumber.MaskedNumber txtIcmsDebMVA;
        private Label label89;
        private MaskedNumber.MaskedNumber txtIcmsCredMVA;
        private MaskedNumber.MaskedNumber txtBaseIcmsSt;
        private Label label10;
        private MaskedNumber.MaskedNumber txtValorDebitoSt;
        private Label label12;
        private MaskedNumber.MaskedNumber txtValorCreditoSt;
        private Label label11;
        private MaskedNumber.MaskedNumber txtCustoDesconto;
        private MaskedNumber.MaskedNumber txtPercentualDesconto;
        private Label label84;
        private Label label73;
        private Button button10;
        private MaskedNumber.MaskedNumber txtValorBonificacao;
        private MaskedNumber.MaskedNumber txtCustoLiquido;
        private MaskedNumber.MaskedNumber txtValorIcmsSt;
        private MaskedNumber.MaskedNumber txtValorSeguro;
        private MaskedNumber.MaskedNumber txtValorDespesas;
        private MaskedNumber.MaskedNumber txtValorIpi;
        private MaskedNumber.MaskedNumber txtValorFrete;
        private MaskedNumber.MaskedNumber txtSt;
        private MaskedNumber.MaskedNumber txtIpi;
        private MaskedNumber.MaskedNumber txtSeguro;
        private MaskedNumber.MaskedNumber txtValorAntecipacao;
        private MaskedNumber.MaskedNumber txtValorCofins;
        private MaskedNumber.MaskedNumber txtValorPis;
        private MaskedNumber.MaskedNumber txtDespesas;
        private MaskedNumber.MaskedNumber txtValorIcms;
        private MaskedNumber.MaskedNumber txtFrete;
        private MaskedNumber.MaskedNumber txtCofinsCredito;
        private MaskedNumber.MaskedNumber txtPisCredito;
        private MaskedNumber.MaskedNumber txtIcmsCredito;
        private MaskedNumber.MaskedNumber txtTotalDebitos;
        private Label label88;
        private MaskedNumber.MaskedNumber txtTotalCreditos;
        private Label label86;
        private Label label85;
        private Label label43;
        private Label label70;
        private Label label42;
        private Label label63;
        private Label label39;
        private Label label71;
        private Label label38;
        private Label label64;
        private Label label37;
        private Label label36;
        private Label label72;
        private MaskedNumber.MaskedNumber txtValorVenda;
        private MaskedNumber.MaskedNumber txtPrecoVendaSugerido;
        private Label label16;
        private Label label17;
        private MaskedNumber.MaskedNumber txtMargemNota;
        private MaskedNumber.MaskedNumber txtCustoFinal;
        private Label label13;
        private Label label15;
        private MaskedNumber.MaskedNumber txtPercentualCustoVenda;
        private Button button1;
        private Label label24;
        private Panel pnlCustoVenda;
        private GroupBox groupBox2;
        private MaskedNumber.MaskedNumber txtComissao;
        private Label label22;
        private MaskedNumber.MaskedNumber txtCsDebito;
        private Label label21;
        private MaskedNumber.MaskedNumber txtIrDebito;
        private Label label20;
        private MaskedNumber.MaskedNumber txtCofinsDebito;
        private MaskedNumber.MaskedNumber txtPisDebito;
        private MaskedNumber.MaskedNumber txtIcmsDebito;
        private Label label14;
        private Label label18;
        private Label label19;
        private MaskedNumber.MaskedNumber txtDespesaOperacional;
        private Label label27;
        private MaskedNumber.MaskedNumber txtBaseIcms;
        private MaskedNumber.MaskedNumber txtRedBaseCalculo;
        private Label label28;
        private Label label25;
        private TextBox txtEstoque;
        private MaskedNumber.MaskedNumber txtValorCusto;
        private TextBox txtDataUltimaCompra;
        private Label label31;
        private Label label30;
        private Label label29;
        private MaskedNumber.MaskedNumber txtMarkup;
        private Label label32;
        private MaskedNumber.MaskedNumber txtValorDesconto;
        private MaskedNumber.MaskedNumber txtCustoUnitario;
        private GroupBox gbEmbalagem;
        private MaskedNumber.MaskedNumber txtPrecoCusto;
        private Label label33;
        private MaskedNumber.MaskedNumber txtQtdeEmb;
        private MaskedNumber.MaskedNumber txtQuantidade;
        private Label label26;
        private MaskedNumber.MaskedNumber txtQtdeUnitaria;
        private Label label34;
        private MaskedNumber.MaskedNumber txtTotal;
        private Label label35;
        private GroupBox dbValidade;
        private Label label47;
        private Label label48;
        private TextBox txtLote;
        private MaskedNumber.MaskedNumber txtValorDespFinanceira;
        private MaskedNumber.MaskedNumber txtPerDespFinanceira;
        private Label label49;
        private MaskedNumber.MaskedNumber txtSimplesNacional;
        private Label label50;
        private MaskedNumber.MaskedNumber txtValorInss;
        private Panel pnlTribPisCofins;
        private GroupBox gbTriPisCofins;
        private Label label61;
        private Label label52;
        private Label label53;
        private MaskedNumber.MaskedNumber txtBaseCofins;
        private MaskedNumber.MaskedNumber txtBasePis;
        private TextBox txtCodigo;
        private Label label41;
        private Label label40;
        private MaskedNumber.MaskedNumber txtMargemPadrao;
        private MaskedNumber.MaskedNumber txtMargemLucro;
        private Label label45;
        private Label label44;
        private MaskedNumber.MaskedNumber txtMargemMinima;
        private MaskedNumber.MaskedNumber txtMargemMaxima;
        private GroupBox gbMargensLucro;
        private PictureBox pictureBox1;
        private TextBox txtCfop;
        private Button button3;
        private TextBox txtTipoPisCofins;
        private Label lblPisCofins;
        private Label txtCstPisCofins;
        private Label txtNaturezaReceita;
        private Panel pnlValidade;
        private TextBox ctl_sigla_saida;
        private TextBox ctl_sigla_entrada;
        private Label label4;
        private TextBox txtUnidade;
        private TextBox ctl_ean;
        private Label label5;
        private Panel panel2;
        private GroupBox groupBox4;
        private MaskedNumber.MaskedNumber ctl_valor_fcp_st;
        private Label label54;
        private MaskedNumber.MaskedNumber ctl_valor_fcp;
        private Label label55;
        private MaskedNumber.MaskedNumber ctl_base_fcp;
        private Label label56;
        private Label label57;
        private MaskedNumber.MaskedNumber ctl_base_fcp_st;
        private Label label60;
        private MaskedNumber.MaskedNumber ctl_aliquota_fcp_st;
        private Label label62;
        private MaskedNumber.MaskedNumber ctl_aliquota_fcp;
        private Panel panel3;
        private GroupBox gbICMSDesoneracao;
        private MaskedNumber.MaskedNumber ctl_valor_icms_desonerado;
        private GroupBox gbNaoNf;
        private CheckBox txtSeguroNaoNf;
        private CheckBox txtDespesasNaoNf;
        private CheckBox txtSubNaoNf;
        private CheckBox txtFreteNaoNf;
        private Panel panel4;
        private Button button2;
        private MaskedNumber.MaskedNumber txtTotalCreditos_unitario;
        private MaskedNumber.MaskedNumber txtTotalDebitos_unitario;
        private MaskedTextBox txtValidade;
        private GroupBox groupBox10;
        private MaskedNumber.MaskedNumber ctl_custo_medio;
        private Label lbl_custo_medio;
        private Panel panel5;
        private Label label51;
        private Label label46;
        private MaskedNumber.MaskedNumber ctl_margem_bruta_calculada;
        private Label lbl_margem_bruta_calculada;
        private MaskedNumber.MaskedNumber ctl_margem_bruta_padrao;
        private Label lbl_margem_bruta_padrao;
        private MaskedNumber.MaskedNumber lblMargem2;
        private MaskedNumber.MaskedNumber lblMargem1;
        private MaskedNumber.MaskedNumber ctl_valor_icms_estornado;
        private MaskedNumber.MaskedNumber ctl_aliquota_icms_estornado;
        private Label label58;

        #endregion

        #region Construtores
        public FrmNfEntradaItens(int IdNfEntradaItens, string Contribuiente, decimal SeguroDigitado, decimal DespesaDigitado, decimal FreteDigitado, decimal DescontoDigitado, decimal TotalProduto)
        {
            _Contribuiente = Contribuiente;
            _SeguroDigitado = SeguroDigitado;
            _DespesaDigitado = DespesaDigitado;
            _FreteDigitado = FreteDigitado;
            _DescontoDigitado = DescontoDigitado;
            _TotalProduto = TotalProduto;

            _IdNfEntradaItens = IdNfEntradaItens;

            // InitializeComponent must come first, because the recursive walks below only reach
            // controls that already exist in this.Controls.
            InitializeComponent();

            // Both walks add handlers, so each TextBox gets both the colouring and the select-all
            // on Enter. Running either walk a second time would attach its handlers twice.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
            carregaLocalEstoque();
            carregaDadosNf();
            // An id of 0 marks a new item; Load tests txtCodigo for "0" to clear the PIS/COFINS
            // labels and preset the outside-invoice check boxes.
            txtCodigo.Text = IdNfEntradaItens.ToString();

            // TipoEmpresa "2" captions the default gross margin as ML2, and every other value as
            // ML1.
            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            }
            else
            {
                lbl_margem_bruta_padrao.Text = "Margem Bruta (ML1)";
            }
        }
        #endregion

        #region Metodos Privados

        /// <summary>
        /// Writes the gross margin of the suggested sale price over the discounted cost into
        /// ctl_margem_bruta_calculada as text formatted with two decimals. TipoMargemLucro "1"
        /// measures the difference against cost; any other value measures it against price.
        /// </summary>
        private void CalcularMargemBruta()
        {
            if (txtPrecoVendaSugerido.Value > 0)
            {

                if (txtCustoDesconto.Value > 0)
                {
                    // Worked case: a price of 150 and a cost of 100 give a difference of 50. That
                    // 50 is taken against 100 when the margin is on cost, and against 150
                    // otherwise.
                    decimal result = txtPrecoVendaSugerido.Value - txtCustoDesconto.Value;

                    if (ConfiguracaoSistema.TipoMargemLucro == "1")
                    {
                        ctl_margem_bruta_calculada.Text = UteisForms.calculaPercentual_round(txtCustoDesconto.Value, result).ToString("##,##0.00");
                    }
                    else
                    {
                        ctl_margem_bruta_calculada.Text = UteisForms.calculaPercentual_round(txtPrecoVendaSugerido.Value, result).ToString("##,##0.00");
                    }
                }
                else
                {
                    // A cost of zero or less shows a fixed "100". A price of zero or less shows
                    // "0" whatever the cost is.
                    ctl_margem_bruta_calculada.Text = "100";
                }

            }
            else
            {
                ctl_margem_bruta_calculada.Text = "0";
            }
        }
        /// <summary>
        /// Sets ReadOnly together on the ICMS base and reduction, ICMS, PIS credit and value,
        /// freight, IPI, expenses, anticipation, insurance and ST fields. True locks them and false
        /// unlocks them; Load passes true for imported invoices so their tax figures can't be
        /// retyped.
        /// </summary>
        private void BloqueiaBaseCalculo(bool Bloqueio)
        {
            txtRedBaseCalculo.ReadOnly = Bloqueio;
            txtBaseIcms.ReadOnly = Bloqueio;
            txtIcmsCredito.ReadOnly = Bloqueio;
            txtValorIcms.ReadOnly = Bloqueio;

            txtPisCredito.ReadOnly = Bloqueio;
            txtValorPis.ReadOnly = Bloqueio;

            txtFrete.ReadOnly = Bloqueio;
            txtValorFrete.ReadOnly = Bloqueio;

            txtIpi.ReadOnly = Bloqueio;
            txtValorIpi.ReadOnly = Bloqueio;

            txtDespesas.ReadOnly = Bloqueio;
            txtValorDespesas.ReadOnly = Bloqueio;
            txtValorAntecipacao.ReadOnly = Bloqueio;

            txtSeguro.ReadOnly = Bloqueio;
            txtValorSeguro.ReadOnly = Bloqueio;

            txtSt.ReadOnly = Bloqueio;
            txtValorIcmsSt.ReadOnly = Bloqueio;

        }

        /// <summary>
        /// Walks the control tree depth-first, so controls inside panels and group boxes are
        /// reached too. It attaches the colour handlers to text boxes, rich text boxes, combo boxes
        /// and masked text boxes.
        /// </summary>
        private void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is TextBox || control is RichTextBox || control is ComboBox || control is MaskedTextBox)
                {
                    control.Enter += new EventHandler(controlFocus_Enter);
                    control.Leave += new EventHandler(controlFocus_Leave);
                }

                RegisterFocusEvents(control.Controls);
            }
        }

        /// <summary>
        /// Attaches select-all on entry to every TextBox in the tree and skips all other control
        /// types, which keeps the cast in Select valid.
        /// </summary>
        private void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {

                if (control is TextBox)
                {
                    control.Enter += new EventHandler(Select);
                }
                selecionaTexto(control.Controls);
            }
        }

        /// <summary>
        /// Selects the whole text so typing replaces the old value. The cast holds only because
        /// selecionaTexto attaches this handler to TextBox controls alone.
        /// </summary>
        void Select(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }


        /// <summary>
        /// Resets the background to white on leaving, whatever colour the control had before it was
        /// entered.
        /// </summary>
        void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Paints the focused control pale yellow; controlFocus_Leave turns it back to white.
        /// </summary>
        void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// Applies configuration and invoice state to the screen when the form loads. calculaMarkup
        /// runs only after the sale price and margin fields may have been locked.
        /// </summary>
        private void FrmNfEntradaItens_Load(object sender, EventArgs e)
        {
            if (ConfiguracaoSistema.TipoMargemLucro == "1")
            {
                // With TipoMargemLucro "1" the margin is taken over cost, so the cost caption and
                // group title change. The same flag picks the base in CalcularMargemBruta.
                label24.Text = "Custo s/ CLiq";
                groupBox2.Text = "Custo s/ CLiq";
            }

            if (_NotaImportada == "S")
            {
                txtProduto.Enabled = false;
                txtReferencia.Enabled = false;

                BloqueiaBaseCalculo(true);

                // CST and CFOP are locked only when the invoice is imported and
                // boquear_cst_cfop_nf_entrada is also "S".
                if (ConfiguracaoSistema.boquear_cst_cfop_nf_entrada == "S")
                {
                    txtCst.ReadOnly = true;
                    txtCfop.ReadOnly = true;
                }
            }

            ctl_ean.Focus();

            // Each display flag shows its panel only on "S"; any other value, empty included,
            // hides it.
            if (ConfiguracaoSistema.NfEntradaExibirCustos == "S")
            {
                pnlCustoVenda.Visible = true;
            }
            else
            {
                pnlCustoVenda.Visible = false;
            }

            if (ConfiguracaoSistema.NfEntradaExibirPisCofing == "S")
            {
                pnlTribPisCofins.Visible = true;
            }
            else
            {
                pnlTribPisCofins.Visible = false;
            }

            if (ConfiguracaoSistema.NfEntradaExibirMargens == "S")
            {
                gbMargensLucro.Visible = true;
            }
            else
            {
                gbMargensLucro.Visible = false;
            }

            if (ConfiguracaoSistema.ValidadeProduto == "S")
            {
                dbValidade.Visible = true;
            }
            else
            {
                dbValidade.Visible = false;
            }

            // Only a new item gets this setup. An existing item keeps whatever its loaded data put
            // in these labels and check boxes.
            if (txtCodigo.Text == "0")
            {
                lblPisCofins.Text = "";
                txtCstPisCofins.Text = "";
                txtNaturezaReceita.Text = "";

                if (DespesasNaoNf == "S")
                {
                    txtDespesasNaoNf.Checked = true;
                }
                if (FreteNaoNf == "S")
                {
                    txtFreteNaoNf.Checked = true;
                }
                if (SeguroNaoNf == "S")
                {
                    txtSeguroNaoNf.Checked = true;
                }
                if (SubNaoNf == "S")
                {
                    txtSubNaoNf.Checked = true;
                }
            }

            // Only "N" locks the suggested sale price and the margin; any other value leaves them
            // editable.
            if (ConfiguracaoSistema.NfEntradaAlterarPrecoVenda == "N")
            {
                txtPrecoVendaSugerido.ReadOnly = true;
                txtMargemNota.ReadOnly = true;
            }

            calculaMarkup();

            // Consolidated stock fixes the product, so both product entry boxes are made read-only
            // after the rest of Load has run.
            if (ConsolidaEstoque == "S")
            {
                ctl_ean.ReadOnly = true;
                txtProduto.ReadOnly = true;
            }

        }

        /// <summary>
        /// Turns each invoice-wide amount into the item's percentage field through
        /// UteisForms.calculaRateio. An amount of zero leaves its field as it was.
        /// </summary>
        private void calculaRateio()
        {
            if (_DescontoDigitado > 0)
            {
                // The discount is measured against products plus the discount itself, while the
                // other charges use the product total alone. For example, a discount of 10 with a
                // product total of 90 is passed as 10 over 100.
                txtPercentualDesconto.Text = UteisForms.calculaRateio(_DescontoDigitado, _TotalProduto + _DescontoDigitado).ToString();
            }

            if (_SeguroDigitado > 0)
            {
                txtSeguro.Text = UteisForms.calculaRateio(_SeguroDigitado, _TotalProduto).ToString();
            }

            if (_DespesaDigitado > 0)
            {
                txtDespesas.Text = UteisForms.calculaRateio(_DespesaDigitado, _TotalProduto).ToString();
            }

            if (_FreteDigitado > 0)
            {
                txtFrete.Text = UteisForms.calculaRateio(_FreteDigitado, _TotalProduto).ToString();
            }
        }

        /// <summary>
        /// Toggles the MVA panel only when the CST's second and third characters are 60 or 70 and
        /// the item total is above zero.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            // The length test stops Substring(1, 2) from throwing on short input. "060" yields
            // "60" and passes, while "00" fails the length test.
            if (txtCst.Text.Length >= 3 && (txtCst.Text.Substring(1, 2) == "60" || txtCst.Text.Substring(1, 2) == "70"))
            {
                if (txtTotal.Value > 0)
                {
                    // The ST base is overwritten with the item total on every press, whether the
                    // panel is opening or closing.
                    txtBaseIcmsSt.Text = txtTotal.Value.ToString();

                    if (pnlMVA.Visible == true)
                    {
                        pnlMVA.Visible = false;
                    }
                    else
                    {
                        if (pnlMVA.Visible == false)
                        {
                            pnlMVA.Visible = true;
                        }
                    }
                }

            }
        }

        // Carrega a tela de Custo
        private void button1_Click(object sender, EventArgs e)
        {
            // Flips the cost panel's visibility; Load sets its first state from
            // NfEntradaExibirCustos.
            if (pnlCustoVenda.Visible == true)
            {
                pnlCustoVenda.Visible = false;

            }
            else
            {
                if (pnlCustoVenda.Visible == false)
                {
                    pnlCustoVenda.Visible = true;
                }

            }
        }

        /// <summary>
        /// Enter and F2 both open the search, but only while the EAN box is empty and stock is not
        /// consolidated, so the search never opens over a typed barcode.
        /// </summary>
        private void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ctl_ean.Text == "")
            {
                if (ConsolidaEstoque == "N")
                    carregaPesquisaProduto();
            }

            if (e.KeyCode == Keys.F2 && ctl_ean.Text == "")
            {
                if (ConsolidaEstoque == "N")
                    carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Builds the caption-to-column map and column layout for FrmPesquisaPadrao, then lists
        /// active products with their supplier cost for the current company. After the modal dialog
        /// closes, it reads the chosen code back from ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        private void carregaPesquisaProduto()
        {

            Hashtable ht = new Hashtable();
            ht.Add("Código", "produto_id");
            ht.Add("Descrição", "nome_produto");
            ht.Add("EAN", "ean_principal");
            ht.Add("Referência", "referencia");
            ht.Add("NCM", "ncm");
            ht.Add("Pr.Venda", "preco_venda");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "60";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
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
            formataColunaDataGridPesquisa.NomeColuna = "EAN";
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
            formataColunaDataGridPesquisa.NomeColuna = "NCM";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr.Custo";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // The company id is joined into the query text, and only rows with inativo = 'N' are
            // listed. NOLOCK reads without waiting for locks, so rows other transactions are still
            // changing may appear.
            string comando = "SELECT a.produto_id , a.nome_produto , a.ean_principal , a.referencia , a.ncm, b.custo_fornecedor1 FROM  produto a (NOLOCK)  INNER JOIN produto_custo b (NOLOCK) on a.produto_id = b.produto_id WHERE b.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  a.inativo = 'N' ";

            var frm = new FrmPesquisaPadrao("FrmNfEntradaItens", "detalhe", ht, txtProduto.Text, "Código Produto", "produto", al_colunasPesquisa, comando, "Descrição",
                "nome_produto", 0, "R", "", true);
            // ShowDialog blocks until the search closes, so the selected code is ready on the next
            // line.
            frm.ShowDialog();

            // Setting the code raises txtCodProduto_TextChanged, which loads the product. If the
            // value equals the current text, no event fires and nothing is reloaded.
            txtCodProduto.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            txtProduto.Focus();

        }

        private void txtReferencia_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the product linked to this supplier and the typed reference. When one is found,
        /// its id goes to txtCodProduto so the TextChanged path loads it. No match leaves the code
        /// unchanged, and any exception is only shown in a message box.
        /// </summary>
        private void buscaReferencia(int IdFornecedor)
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection conexaoSQL = conn.Open())
                {
                    NfEntradaItensDAO nfEntradaItensDAO = new NfEntradaItensDAO(conexaoSQL);

                    NfEntradaItens nfEntradaItens2 = null;

                    nfEntradaItens2 = nfEntradaItensDAO.LocalizarReferencia(IdFornecedor, txtReferencia.Text);

                    if (nfEntradaItens2 != null)
                    {
                        txtCodProduto.Text = nfEntradaItens2.produto_id.ToString();
                    }

                    conn.Close();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(" Erro :: " + err.Message);
            }
        }

        /// <summary>
        /// Runs on every change of the code, including each keystroke when typed. A non-empty value
        /// loads the product with buscaProduto and then BuscaDadosProdutos, in that order; clearing
        /// the box does nothing here.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (txtCodProduto.Text != "")
            {
                buscaProduto(txtCodProduto.Text, "0");
                BuscaDadosProdutos();
            }
        }

        #endregion
    }
}
