/*
 * A Windows Forms screen for importing invoice data. It holds header, totals, item grid and error
 * controls, plus data-access objects and SQL connection state kept as fields. The constructor
 * wires every text-type control so that it is highlighted on focus and, for TextBox controls, has
 * its text selected. carregaCombo fills the nature-of-operation combo from the database, and
 * ConfiguraCampos applies field settings to the header group.
 * carregarNotaFiscalToolStripMenuItem_Click sets conn_TRAN and tran, which InsereRegistro reads,
 * so InsereRegistro depends on those fields being set first.
 */
using BLL;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using DB;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using System.Timers;
using System.Drawing;
using MERCAFACIL;
using Produto = POJOS.Produto;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmNfSaidaImportarXML : Form
    {
        #region Variáveis Globais
        /// <summary>
        /// Data-access and business objects are created once per form instance and reused by every
        /// handler that needs them.
        /// </summary>
        ProdutoBll produtoBll = new ProdutoBll();
        Produto rmProduto;
        int iErro = 0;
        int IdNota = 0;

        NfSaidaDAO rmSaidaDAO = new NfSaidaDAO();
        ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO();
        NfSaidaPagamentoDAO rmnfSaidaPagamentoDAO = new NfSaidaPagamentoDAO();
        NfSaidaItensDAO rmDAOItems = new NfSaidaItensDAO();
        Produto rmProdutoXMLEan;

        /// <summary>
        /// Both start as empty strings rather than null, so string operations on them work before
        /// anything is imported.
        /// </summary>
        private string chaveImportada = "";
        private string xmlImportado = "";

        /// <summary>
        /// Both paths sit under Application.StartupPath, so they move with the executable's folder,
        /// and readonly fixes them at construction.
        /// </summary>
        private readonly string Pasta = Application.StartupPath + @"\NFe\LogsDescompactados";
        private readonly string ArquivoMensagem = Application.StartupPath + @"\log_erro_manifestacao.txt";

        /// <summary>
        /// Untyped ArrayLists store items as object, so whatever is read back must be cast to its
        /// concrete type.
        /// </summary>
        private readonly ArrayList ListaProdutosAssociados = new ArrayList();
        private string tipo_credito_pis_cofins = "";
        private string natureza_base_calculo_pis_cofins = "";

        /// <summary>
        /// readonly fixes only the list references; their contents can still be added to and
        /// cleared.
        /// </summary>
        readonly ArrayList listaNfe = new ArrayList();
        readonly ArrayList listaFaturas = new ArrayList();
        string Mensagem = "";
        bool importarTodos = false;

        private decimal AliquotaCofins = 0;
        private decimal AliquotaPis = 0;

        /// <summary>
        /// The invoice header and item objects are readonly references, but their properties stay
        /// mutable and are shared across the form's methods.
        /// </summary>
        readonly NfSaida nfSaida = new NfSaida();
        readonly NfSaidaItens nfSaidaItens = new NfSaidaItens();

        private string CstPisCofins = "";

        /// <summary>
        /// Connection state shared by methods: carregarNotaFiscalToolStripMenuItem_Click assigns
        /// conn_TRAN and tran, and InsereRegistro builds its DAO on conn_TRAN and looks up the key
        /// with tran.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl Dados;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem carregarNotaFiscalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem préLançamentoNFeToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPreLancamento;
        private System.Windows.Forms.GroupBox gbCabecalho;
        private System.Windows.Forms.TextBox txtEstado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtSubSerie;
        private System.Windows.Forms.ComboBox txtNaturezaOperacao;
        private System.Windows.Forms.TextBox txtFornecedor;
        private System.Windows.Forms.TextBox txtCodFornecedor;
        private System.Windows.Forms.GroupBox gbChaveNfe;
        private System.Windows.Forms.TextBox txtChaveNfe;
        private System.Windows.Forms.TextBox txtNumNota;
        private System.Windows.Forms.TextBox txtSerie;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox gbItensNota;
        private System.Windows.Forms.DataGridView gridItensNota;
        private System.Windows.Forms.TabControl pgNotaEntrada;
        private System.Windows.Forms.TabPage tabTotais;
        private MaskedNumber.MaskedNumber txtPis;
        private System.Windows.Forms.Label label48;
        private MaskedNumber.MaskedNumber txtBaseCofins;
        private System.Windows.Forms.Label label29;
        private MaskedNumber.MaskedNumber txtBasePis;
        private System.Windows.Forms.Label label28;
        private MaskedNumber.MaskedNumber txtBaseIcmsSt;
        private System.Windows.Forms.Label label27;
        private MaskedNumber.MaskedNumber txtBaseIcms;
        private System.Windows.Forms.Label label26;
        private MaskedNumber.MaskedNumber txtDespesaFinanceira;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private MaskedNumber.MaskedNumber txtTotalProduto;
        private MaskedNumber.MaskedNumber txtInss;
        private System.Windows.Forms.Label label18;
        private MaskedNumber.MaskedNumber txtBonificacao;
        private System.Windows.Forms.Label label19;
        private MaskedNumber.MaskedNumber txtCofins;
        private System.Windows.Forms.Label label17;
        private MaskedNumber.MaskedNumber txtIss;
        private System.Windows.Forms.Label label16;
        private MaskedNumber.MaskedNumber txtIcmsSt;
        private System.Windows.Forms.Label label15;
        private MaskedNumber.MaskedNumber txtIcms;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private MaskedNumber.MaskedNumber txtSeguro;
        private System.Windows.Forms.Label label12;
        private MaskedNumber.MaskedNumber txtDespesas;
        private System.Windows.Forms.Label label11;
        private MaskedNumber.MaskedNumber txtIpi;
        private System.Windows.Forms.Label label10;
        private MaskedNumber.MaskedNumber txtFrete;
        private System.Windows.Forms.Label label5;
        private MaskedNumber.MaskedNumber txtTotalNota;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
        private System.Windows.Forms.MaskedTextBox txtEntrada;
        private System.Windows.Forms.MaskedTextBox txtEmissao;
        private MaskedNumber.MaskedNumber txtDesconto;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem tsmCadastrarProduto;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.TabPage tabObservacao;
        private System.Windows.Forms.RichTextBox txtInfoNf;
        private System.Windows.Forms.TextBox txtIe;
        private System.Windows.Forms.TextBox txtCnpj;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TabPage tabErros;
        private System.Windows.Forms.DataGridView gridErros;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem imprimirDanfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem carregaXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removerAssociaçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importarXMLToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabAssociacao;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.TextBox ctl_descricao;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ToolStripMenuItem cadastrarProdutoAutomáticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem visualizarDanfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportarXMLsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aprovarToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        public System.Windows.Forms.Button btnImportarXml;
        public System.Windows.Forms.Button btnCadastroAutomatico;
        private MaskedNumber.MaskedNumber txtValorICMSDesonerado;
        private System.Windows.Forms.Label label31;
        private MaskedNumber.MaskedNumber txtValorFCP_ST;
        private System.Windows.Forms.Label label61;
        private MaskedNumber.MaskedNumber txtValorFCP;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox txtModelo;
        public System.Windows.Forms.Button btnCadastrarProdutos;
        public System.Windows.Forms.Button button2;
        #endregion


        #region Construtor
        /// <summary>
        /// InitializeComponent must run first: the two recursive walks only attach handlers to
        /// controls that already exist, so controls added later get no highlight or select-all
        /// behaviour.
        /// </summary>
        public FrmNfSaidaImportarXML()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }
        #endregion

        #region Cores dos controles
        /// <summary>
        /// Depth-first walk over the whole control tree, so inputs inside group boxes and tab pages
        /// are reached too. Each call adds handlers again, so calling it twice on the same tree
        /// makes each event fire its handler twice.
        /// </summary>
        public void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is TextBox || ctl is RichTextBox || ctl is ComboBox || ctl is MaskedTextBox)
                {
                    ctl.Enter += new EventHandler(controlFocus_Enter);
                    ctl.Leave += new EventHandler(controlFocus_Leave);
                }
                RegisterFocusEvents(ctl.Controls);
            }
        }

        /// <summary>
        /// Only TextBox and its subclasses match; MaskedTextBox and RichTextBox derive from
        /// TextBoxBase, not TextBox, so they get no select-all on entry.
        /// </summary>
        public void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is TextBox)
                {
                    ctl.Enter += new System.EventHandler(Select);
                }
                selecionaTexto(ctl.Controls);
            }
        }

        /// <summary>
        /// The cast holds because selecionaTexto only attaches this handler to TextBox controls.
        /// </summary>
        private void Select(object sender, System.EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Leaving always sets white, whatever background the control had before it was entered.
        /// </summary>
        void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.White;
        }

        /// <summary>
        /// Light yellow, ARGB 255,255,192, marks the control that has focus.
        /// </summary>
        void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.FromArgb(255, 255, 192);
        }
        #endregion

        #region Eventos
        private void FrmManifestacaoNota_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Métodos
        private void ConfiguraCampos()
        {
            // Controls are found by their Name through string indexers, so renaming the tab page
            // or the group box makes these lookups return null.
            UteisForms.configurarCampos("nf_entrada", Dados.Controls["tabPreLancamento"].Controls["gbCabecalho"]);
        }


        private void carregaCombo()
        {
            try
            {
                // The field is reassigned to the combo the helper returns, bound with
                // natureza_operacao_id as value and nome_natureza as display text, and limited to
                // rows with tipo 'S'.
                txtNaturezaOperacao = UteisForms.carregaCombo(" SELECT natureza_operacao_id " +
                    ", nome_natureza  " +
                    " FROM natureza_operacao (NOLOCK) where tipo = 'S' ", txtNaturezaOperacao, "natureza_operacao_id", "nome_natureza");
                // Setting -1 leaves no entry selected after loading, so the user must choose one.
                txtNaturezaOperacao.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                // Any load failure is shown to the user and not rethrown, leaving the combo in
                // whatever state the helper left it.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts the manifest record only if no row with the same chave_nfe exists yet, so
        /// repeated calls with one key produce a single row.
        /// </summary>
        private void InsereRegistro(ManifestacaoNota rmManifestacao, System.Data.SqlClient.SqlTransaction Tran)
        {
            try
            {
                // The DAO is built on conn_TRAN, so that field must already hold an open
                // connection when this runs.
                ManifestacaoNotaDAO rmManifestacaoDAO = new ManifestacaoNotaDAO(conn_TRAN);
                ManifestacaoNota rmPreLancamento = new ManifestacaoNota();
                // The lookup passes the form's tran field, while the insert below uses the Tran
                // argument.
                rmPreLancamento = rmManifestacaoDAO.LocalizarChaveNfe(rmManifestacao.chave_nfe, tran);
                if (rmPreLancamento == null)
                {
                    // Runs only when the lookup returns null, that is, when no record with this
                    // key is found.
                    rmManifestacaoDAO.InserirRegistro(rmManifestacao, Tran);
                }
            }
            catch (Exception ex)
            {
                // Errors are not handled here; they go back to the caller, which decides how to
                // report them.
                throw ex;
            }

        }

        private void LimparDados()
        {
        }
        #endregion

        #region Eventos
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void carregarNotaFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new ConexaoSql is created on every click and replaces the previous one in the
            // field.
            conexaoSQL_TRAN = new ConexaoSql();
            try
            {
                // The connection opened here is stored both in the local variable and in
                // conn_TRAN, and the using block disposes it when the block ends.
                using (SqlConnection conexao = this.conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // Opens a ReadCommitted transaction, stores it in the tran field and commits
                    // it right away.
                    tran = this.conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // Failures while opening the connection or the transaction are only shown in a
                // message box.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {

        }

        private void btnNovaPesquisa_Click(object sender, EventArgs e)
        {

        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
