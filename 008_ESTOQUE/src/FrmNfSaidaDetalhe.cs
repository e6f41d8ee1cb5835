/*
 * Holds the state and logic of a detail form for an outgoing fiscal note, built on the shared
 * FrmCadPadraoDetalhes base. Most fields are data-access objects, column layouts, tax amounts and
 * payment lists; the many designer controls are created in InitializeComponent. Both constructors
 * build the controls and then hook focus and text-selection behaviour onto them, and one also
 * preloads a note id. ValidacoesNota checks the header fields in a fixed order and stops at the
 * first failure. carregaPesquisaPessoa opens a modal person search and copies the chosen code back
 * into the person field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using System.Media;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using MercaFacil.Utils;
using MercaFacil.Interfaces;
using FORMSPADRAO;
using UTEIS.ldr;
using BLL;
using UTEIS.remessaBoleto;
using UTEIS;
using MaskedNumber;
using MERCAFACIL;
using Produto = POJOS.Produto;
using MercaFacil.Venda.Alertas;
using ACBrLib.Core.MDFe;
using ACBrLib.Core.DFe;
using ACBrFrameworkHelper;
using DAO;
using POJOS;
using DB;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Both model strings start empty, so any code comparing them sees "" until something
        /// assigns a value.
        /// </summary>
        private String ModeloImportado = "";
        private String ModeloOrigem = "";
        /// <summary>
        /// Each form instance gets its own NfSaidaBll and ProdutoBll. They are readonly, so the
        /// reference cannot be swapped after construction.
        /// </summary>
        readonly BLL.NfSaidaBll bll = new NfSaidaBll();
        NfSaidaDAO rmNfSaidaDAO;
        NfSaida nfSaida;
        readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        readonly List<FormataColunaDataGrid> al_colunasNfSaidaItens = new List<FormataColunaDataGrid>();
        readonly List<FormataColunaDataGrid> al_colunasNfTransportador = new List<FormataColunaDataGrid>();

        NfSaidaItensDAO rmNfSaidaItensDAO;
        NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;
        NfSaidaItens nfSaidaItens;
        /// <summary>
        /// These decimal fields start at zero and stay zero until some method assigns them, so
        /// reading them early yields 0 rather than failing.
        /// </summary>
        decimal vPercDIF;
        decimal vValorICMSDif;
        decimal vValorICMSRemet;
        decimal vValorICMSDest;
        decimal AliquotaFCP;
        decimal FundoCombatePobreza;
        FormataColunaDataGrid formataColunaDataGrid;
        FormataColunaDataGrid formataColunaDataGridPesquisa;
        int IdNfSaidaItens;
        /// <summary>
        /// IE is read by ValidacoesNota. An empty value or the literal "ISENTO" skips the
        /// registration check and forces the final-consumer combo to index 1; any other value must
        /// pass at least one of two validators.
        /// </summary>
        String CodigoUf = "";
        String CpfCnpj = "";
        String IE = "";

        String CodigoUfTransportador = "";
        String CpfCnpjTransportador = "";
        String IETransportador = "";
        String EstadoTransportador = "";

        /// <summary>
        /// Contribuinte defaults to "S" for every new form instance.
        /// </summary>
        String Contribuinte = "S";
        String Tipo = "";

        /// <summary>
        /// These three lists are public and created at field initialisation, so outside code can
        /// read or fill them as soon as the form exists, without a null check.
        /// </summary>
        public ArrayList listaNfe = new ArrayList();
        public ArrayList listaFatura = new ArrayList();
        public ArrayList listaCheque = new ArrayList();
        ArrayList listaSaidaPagamento = new ArrayList();
        readonly ArrayList ListaVendaCartao = new ArrayList();

        NfSaidaDocumentosReferenciadosDAO rmDocumentosReferenciadosDAO;
        int IdNota;
        readonly List<FormataColunaDataGrid> al_colunasDocRef = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Both action flags default to "S" when the form is created.
        /// </summary>
        String AcaoNfSaidaTransportador = "S";
        String AcaoNfSaidaDocRef = "S";
        Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        ControlePerdaDAO rmControlePerdaDAO;
        ProdutoValidadeDAO rmProdutoValidadeDAO;
        VendaCartaoDAO rmVendaCartaoDAO;
        FormaPagamentoDAO rmFormaPagamentoDAO;
        NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        CaixaMovimentoDAO rmCaixaMovimentoDAO;
        CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        UteisEstoque rmUteisEstoqueDAO;
        POJOS.FormaPagamento rmFormaPagamento = new POJOS.FormaPagamento();
        NfSaidaPagamento rmNfSaidaPagamento;
        readonly NfEntrada nfEntrada = new NfEntrada();
        readonly NfEntradaItens nfEntradaItens = new NfEntradaItens();
        readonly List<FormataColunaDataGrid> al_colunasFatura = new List<FormataColunaDataGrid>();
        readonly List<FormataColunaDataGrid> al_colunasNfEntradaPagamento = new List<FormataColunaDataGrid>();
        NfEntradaDAO rmNfEntradaDAO;
        NfEntradaItensDAO rmNfEntradaItensDAO;
        readonly List<FormataColunaDataGrid> al_colunasFaturaNova = new List<FormataColunaDataGrid>();
        private int IdNotaEntradaDevolucao;
        /// <summary>
        /// The transaction and its connection live in fields rather than locals, so any method of
        /// the form can reach the same SqlTransaction once it has been opened.
        /// </summary>
        private SqlTransaction tran;
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;

        int IdNfSaidaTransportador;
        int IdNNfSaidaDocRef;
        decimal AliquotaEstado;
        int tErro;
        readonly List<FormataColunaDataGrid> al_colunasCheque = new List<FormataColunaDataGrid>();
        readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        AuditoriaDAO rmAuditoriaDAO;
        Produto rmProduto;
        decimal AliquotaCofins;
        decimal AliquotaPis;
        decimal AliquotaIcmDebito;
        String MensagemErroProdutos = "";
        readonly ProdutoBll produtoBll = new ProdutoBll();
        int IdNotaSaida;
        int NumeroNotaSaida;

        /// <summary>
        /// The log path is built once per instance from the executable's startup folder plus a
        /// fixed file name, so the file sits beside the application rather than in the working
        /// directory.
        /// </summary>
        readonly String LogErroImportacaoNotaBalanco = Application.StartupPath + "\\" + "LogErroImportacaoNotaSaidaBalanco.txt";

        String cst_saida_pis_cofins = "";
        private String SerieNotaSaida = "";

        /// <summary>
        /// This field is static, so a value assigned by one instance of the form is seen by every
        /// other instance in the same process.
        /// </summary>
        private static ContaBancaria rmContaBancaria;

        private IContainer components;
        private GroupBox groupBox2;
        private DataGridView gridItensNota;
        private TabControl pgNotaSaida;
        private TabPage tabTotais;
        private MaskedNumber.MaskedNumber ctl_valor_despesas_digitado;
        private MaskedNumber.MaskedNumber ctl_valor_frete_digitado;
        private MaskedNumber.MaskedNumber ctl_valor_pis;
        private Label lbl_valor_pis;
        private MaskedNumber.MaskedNumber ctl_base_cofins;
        private Label lbl_base_cofins;
        private MaskedNumber.MaskedNumber ctl_base_pis;
        private Label lbl_base_pis;
        private MaskedNumber.MaskedNumber ctl_base_icms_st;
        private Label lbl_base_icms_st;
        private MaskedNumber.MaskedNumber ctl_base_icms;
        private Label lbl_base_icms;
        private MaskedNumber.MaskedNumber ctl_valor_desconto;
        private Label lbl_valor_desconto;
        private MaskedNumber.MaskedNumber ctl_valor_cofins;
        private Label lbl_valor_cofins;
        private MaskedNumber.MaskedNumber ctl_valor_iss;
        private Label lbl_valor_iss;
        private MaskedNumber.MaskedNumber ctl_valor_icms_st;
        private Label lbl_valor_icms_st;
        private MaskedNumber.MaskedNumber ctl_valor_icms;
        private Label lbl_valor_icms;
        private MaskedNumber.MaskedNumber ctl_valor_desconto_digitado;
        private Label label13;
        private MaskedNumber.MaskedNumber ctl_valor_seguro;
        private Label lbl_valor_seguro;
        private MaskedNumber.MaskedNumber ctl_valor_despesas;
        private Label lbl_valor_despesas;
        private MaskedNumber.MaskedNumber ctl_valor_ipi;
        private Label lbl_valor_ipi;
        private MaskedNumber.MaskedNumber ctl_valor_frete;
        private Label lbl_valor_frete;
        private MaskedNumber.MaskedNumber ctl_valor_nf;
        private Label lbl_valor_nf;
        private TabPage tabDadoPagamento;
        private TabPage tabTransportador;
        private PictureBox pictureBox2;
        private Label label47;
        private TextBox txtTransportador;
        private TextBox txtCodTransportador;
        private Label label31;
        private TabPage tabParametrizacao;
        private CheckBox ctl_frete_naoincluso_baseicms;
        private CheckBox ctl_ipi_naoincluso_baseicms;
        private CheckBox ctl_despesa_naoincluso_baseicms;
        private CheckBox ctl_seguro_naoincluso_baseicms;
        private TabPage taDocumentosRefer;
        private TabPage tabNfe;
        private MaskedNumber.MaskedNumber ctl_valor_produtos;
        private Label lbl_valor_produtos;
        private Button btnInserirItem;
        private OpenFileDialog openFileDialog1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmAssociarProduto;
        private ToolStripMenuItem tsmCadastrarProduto;
        private MaskedNumber.MaskedNumber ctl_valor_seguro_digitado;
        private Button btnExcluirItem;
        private GroupBox gbRetorno;
        private Label lbl_protocolo_sefaz;
        private TextBox ctl_protocolo_sefaz;
        private Label lbl_recibo_sefaz;
        private TextBox ctl_recibo_sefaz;
        private Label lbl_status_sefaz;
        private Label label38;
        private Label label39;
        private TextBox txtPlaca;
        private Label label41;
        private TextBox txtUfPlaca;
        private Label label40;
        private TextBox txtMarca;
        private DataGridView gridTransportador;
        private Button button1;
        private Button btnInsereTransportador;
        private ComboBox txtModDocRef;
        private Label label46;
        private Label lbl_status_nf_saida;
        private CheckBox txtImportada;
        private Label lblSituacaoNota;
        private Label label49;
        private TabPage tabInformacoes;
        private RichTextBox ctl_observacao;
        private GroupBox gbModelo55;
        private TextBox txtChaveNfeDocRef;
        private GroupBox gbModelo01;
        private TextBox txtAAMMDocRef;
        private Label label55;
        private TextBox txtSerieDocRef;
        private Label label54;
        private TextBox txtNumNotaDocRef;
        private Label label53;
        private TextBox txtCnpjDocRef;
        private Label label50;
        private Button btnExcluirDocRef;
        private Button btnInserirDocRef;
        private GroupBox gbCFDocRef;
        private TextBox txtCooDocRef;
        private Label label56;
        private TextBox txtEcfDocRef;
        private Label label57;
        private DataGridView gridDocRef;
        private Button btnAtualizarDocRef;
        private GroupBox gbChaveNfe;
        private GroupBox gbPartilha;
        private MaskedNumber.MaskedNumber ctl_ICMSUFRemet;
        private Label lbl_ICMSUFRemet;
        private MaskedNumber.MaskedNumber ctl_ICMSUFDest;
        private Label lbl_ICMSUFDest;
        private MaskedNumber.MaskedNumber ctl_FCPUFDest;
        private Label lbl_FCPUFDest;
        private Button button2;
        private TextBox txtUfDocRef;
        private Label label58;
        private TabControl FormaPagamento;
        private TabPage tabPage1;
        private Label label32;
        private Button btnConfirmarPagamento;
        private MaskedNumber.MaskedNumber txtValorPago;
        private ComboBox txtFormaPagamento;
        private Label lblForma1;
        private TabPage tabFatura;
        private MaskedNumber.MaskedNumber txtValorFatura;
        private DataGridView gridFatura;
        private Button btnGerar;
        private TextBox txtQuantidadeParcelas;
        private Label label33;
        private ComboBox txtCondicaoPagamento;
        private Label label60;
        private TabPage tabChequeProrio;
        private MaskedNumber.MaskedNumber txtValorCheque;
        private Button button3;
        private TextBox txtQuantidadeCheque;
        private Label label61;
        public ComboBox txtContaBancaria;
        private Label label62;
        public ComboBox txtDepartamento;
        private Label label63;
        private DataGridView gridCheque;
        private GroupBox gbEmitente;
        private PictureBox pictureBox3;
        private Label label67;
        private TextBox txtEmitente;
        private TextBox txtCodEmitente;
        private TextBox txtContaEmitente;
        private Label label70;
        private TextBox txtAgencia;
        private Label label71;
        public ComboBox txtBanco;
        private Label label72;
        private DataGridView gridSaidaPagamento;
        private GroupBox groupBox3;
        private MaskedNumber.MaskedNumber txtRestante;
        private MaskedNumber.MaskedNumber txtTotal;
        private MaskedNumber.MaskedNumber txtTotalPagar;
        private Label label75;
        private Label label74;
        private Label label73;
        private ComboBox txtCondicaoCheque;
        private Label label76;
        public ContextMenuStrip contextMenuStrip2;
        public ToolStripMenuItem incluirToolStripMenuItem;
        private Label label1;
        internal Label lblTroco;
        private TextBox ctl_serie;
        private TextBox ctl_numero_nota;
        private TextBox ctl_pessoa_id;
        private TextBox txtPessoa;
        private TextBox ctl_subserie;
        private TextBox txtCodProduto;
        private Label lbl_finNFe;
        private ComboBox ctl_finNFe;
        private Label lbl_tipo_frete;
        private Label label2;
        private TextBox txtEstado;
        private ComboBox ctl_tipo_frete;
        private TextBox txtCpfCnpj;
        private Label label6;
        private TextBox ctl_natureza_operacao_id;
        private Label lblNatureza;
        private Button button4;
        private Label label7;
        private Label lblModelo;
        private Button button5;
        private Label label9;
        private Label label8;
        private GroupBox gbCabecalho;
        private TextBox ctl_modelo;
        private Button button6;
        private Label label23;
        private Label label30;
        private Label label4;
        private Label label3;
        private Button button7;
        private Label label5;
        private TextBox txtVendedor;
        private TextBox ctl_vendedor_id;
        private TextBox ctl_nf_saida_id;
        private Label lbl_nf_saida_id;
        private ComboBox ctl_indFinal;
        private Label lbl_clt_indFinal;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem atualizarCabeçalhoToolStripMenuItem;
        private ToolStripMenuItem editarNotaToolStripMenuItem;
        private ToolStripMenuItem importarToolStripMenuItem;
        private Label lblTotalRegistro;
        private Label label51;
        private ToolStripMenuItem gerarNotaModelo55ToolStripMenuItem;
        private Label label10;
        private TextBox ctl_chavenfe;
        private Label ctl_baixar_estoque;
        private Button btnImprimir;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem exportarTXTToolStripMenuItem;
        private ToolStripMenuItem gerarNFePréVendaToolStripMenuItem;
        private Label ctl_prevenda_id;
        private Label label11;
        private ToolStripMenuItem gerarDevoluçãoDeVendaPARCIALToolStripMenuItem;
        private ToolStripMenuItem gerarDevoluçãoDeVendaTOTALToolStripMenuItem;
        private ToolStripMenuItem gerarNFeDeModelo01ToolStripMenuItem;
        private MaskedNumber.MaskedNumber txtBruto;
        private MaskedNumber.MaskedNumber txtLiquido;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem excluirRegistroToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem excluirRegistroToolStripMenuItem1;
        private ToolStripMenuItem importarXMLToolStripMenuItem;
        private TabPage tabCartaoCredito;
        private MaskedNumber.MaskedNumber txtValorCartaoCredito;
        private Label label12;
        private TextBox txtNsu;
        private Label label14;
        public ComboBox txtBandeira;
        private Label label15;
        private MaskedNumber.MaskedNumber txtQtdeVol;
        private Label label45;
        private TextBox txtEsp;
        private Label label44;
        private Label label42;
        public DateTimePicker ctl_data_saida;
        public DateTimePicker ctl_data_emissao;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem duplicarNotaToolStripMenuItem;
        private Label lblsubstituicaocupom;
        private Label ctl_status_sefaz;
        private DataGridView gridVendaCartao;
        private Button btnSalvarNSU;
        private Label ctl_forma_pagamento_cartao_id;
        private CheckBox ctl_operacao_presencial;
        private MaskedNumber.MaskedNumber ctl_valor_fcp_st;
        private Label label16;
        private Button btnCalcPeso;
        private Button btnEditar;
        private TabPage tabListaNfImportadas;
        private MaskedNumber.MaskedNumber ctl_valor_fcp;
        private Label label17;
        private ToolStripMenuItem gerarNFeDeSATToolStripMenuItem;
        private TextBox txtIEDocRef;
        private Label label18;
        private ToolStripMenuItem alterarRegistroToolStripMenuItem;
        private RichTextBox lbl_lista_notas_importadas;
        private Label ctl_saldo_vale_credito;
        private MaskedNumber.MaskedNumber ctl_valor_vale_credito;
        private ToolStripMenuItem importarDadosColetorToolStripMenuItem;
        private ToolStripMenuItem gerarNFeDePerdasToolStripMenuItem;

        /// <summary>
        /// InitializeComponent must run first, because RegisterFocusEvents and selecionaTexto walk
        /// the Controls collection, which is empty until the designer code has added the controls.
        /// </summary>
        public FrmNfSaidaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        /// <summary>
        /// The id is written only after InitializeComponent, because ctl_nf_saida_id does not exist
        /// before then. The same focus and selection hooks run as in the parameterless constructor,
        /// and the id is stored as plain text, e.g. 1234 becomes "1234".
        /// </summary>
        public FrmNfSaidaDetalhe(int idNota)
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
            ctl_nf_saida_id.Text = idNota.ToString();
        }

        /// <summary>
        /// Returns true only when every check passes. Each failing check shows one error box and
        /// returns false at once, so the user sees at most one message per call. It has a side
        /// effect: when IE is empty or "ISENTO", the final-consumer combo is set to index 1 before
        /// any required-field check runs. That change stays in place even if a later check fails.
        /// </summary>
        private Boolean ValidacoesNota()
        {
            //Validacao de IE
            if (IE != "" && IE != "ISENTO")
            {
                String ConvertIe = UteisForms.SoNumeros(IE);
                // The registration is rejected only if both validators refuse it. Acceptance by
                // either one is enough, and both are checked against the state typed in txtEstado.
                if (!ACBrFrameworValidador.ValidaInscricaoEstadual(Convert.ToDouble(ConvertIe).ToString(), txtEstado.Text)
                    && !UTEIS.ValidarIE.Campo.IE(ConvertIe, txtEstado.Text))
                {
                    MessageBox.Show("Inscrição Estadual : " + IE + " Inválida!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // This runs whether or not the registration check above was reached. Any caller that
            // saves after a successful validation therefore sees index 1 for a recipient without a
            // state registration.
            if (IE == "" || IE == "ISENTO")
            {
                ctl_indFinal.SelectedIndex = 1;
            }

            // The required header fields are checked in this order: person, model, series,
            // operation nature, exit date, issue date, NF-e purpose, final-consumer flag. The
            // first empty one decides the message shown.
            if (ctl_pessoa_id.Text == "")
            {
                MessageBox.Show("Pessoa é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_modelo.Text == "")
            {
                MessageBox.Show("Modelo é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_serie.Text == "")
            {
                MessageBox.Show("Série é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_natureza_operacao_id.Text == "")
            {
                MessageBox.Show("Natureza de Operação é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // IsDate checks the picker's text, not its Value property. The Convert.ToDateTime
            // calls further down depend on these two checks having passed first.
            if (!UteisForms.IsDate(ctl_data_saida.Text))
            {
                MessageBox.Show("Data de Saída é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!UteisForms.IsDate(ctl_data_emissao.Text))
            {
                MessageBox.Show("Data de emissão é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_finNFe.Text == "")
            {
                MessageBox.Show("Finalidade NF-e é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            if (ctl_indFinal.Text == "")
            {
                MessageBox.Show("Operação Consumidor Final é obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Data Servidor
            DateTime vData_Servidor = UteisForms.DataServidor();
            // The reference date comes from UteisForms.DataServidor rather than the local clock,
            // so a workstation with a wrong date neither blocks nor allows a future exit date on
            // its own.
            DateTime vData_Saida = Convert.ToDateTime(ctl_data_saida.Text);
            DateTime vData_Emissao = Convert.ToDateTime(ctl_data_emissao.Text);


            // The exit date may equal the server date but may not be later. For example, with a
            // server date of the 10th, an exit date of the 11th is refused.
            if (vData_Saida > vData_Servidor)
            {
                MessageBox.Show("Data de saída não pode ser maior que a data do dia!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The issue date may not be later than the exit date, but an equal date is allowed. An
            // issue date of the 10th with an exit date of the 9th is refused; the 10th with the
            // 10th passes.
            if (vData_Emissao > vData_Saida)
            {
                MessageBox.Show("Data de emissão não pode ser maior que a data de entrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //Fim Data servidor

            return true;

        }

        /// <summary>
        /// The search screen is configured entirely through its constructor arguments: a filter
        /// map, column layouts, a base SQL and the text already typed in txtPessoa. ShowDialog
        /// blocks until the screen closes, and only then is the selected code read back.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            // Maps each label the user can pick in the search screen to the SQL column it filters
            // on. The columns use the P and PD aliases defined in vSQL below, so the two must stay
            // in step.
            Hashtable ht_campo = new Hashtable();
            ht_campo.Add("Código", "P.pessoa_id");
            ht_campo.Add("Nome", "P.nome_pessoa");
            ht_campo.Add("Razão Social", "P.razao_social");
            ht_campo.Add("CPF|CNPJ", "PD.cpfcnpj");
            ht_campo.Add("IE", "PD.ie");

            // Each FormataColunaDataGrid entry describes one result column, in the same order as
            // the SELECT list. The widths are 90, 300, 300, 120 and 120, and every entry is
            // appended to the readonly al_colunasPesquisa list.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            // Only the code column sets AlinharColuna to "X"; the other four leave it empty.
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "ie";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // The INNER JOIN returns only people who have a matching pessoa_documento row, so a
            // person without a document record cannot be found here. NOLOCK is applied to the
            // pessoa table only, not to pessoa_documento.
            string vSQL = "SELECT P.pessoa_id " +
                " , P.nome_pessoa " +
                " , P.razao_social " +
                " , PD.cpfcnpj" +
                ", PD.ie " +
                " FROM pessoa P (NOLOCK) " +
                "  INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                "  ";

            // txtPessoa.Text is passed in as the starting search value. "Código" and "Nome" appear
            // both as column labels and as arguments, matching the keys in ht_campo and the names
            // in the column list.
            FrmPesquisaPadrao objTelaPesquisa = new FrmPesquisaPadrao("FrmNfSaidaDetalhe", "detalhe", ht_campo, txtPessoa.Text, "Código", "pessoa", al_colunasPesquisa, vSQL, "Nome", "P.nome_pessoa", 0, "R", "", true);
            objTelaPesquisa.ShowDialog();
            // The selection comes back through the shared ConfiguracaoSistema.CodigoSelecionado
            // rather than a return value. It is copied into ctl_pessoa_id only after the modal
            // dialog has closed, and focus then moves to that field.
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

    }
}
