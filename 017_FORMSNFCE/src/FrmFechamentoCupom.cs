/*
 * Runs the payment-closing screen of a sale: the constructor receives the customer, the pre-sale
 * id, the origin and the receipt detail lines, and the form then drives the rest from the
 * keyboard. Function keys F1–F12 pick a payment method and prefill the amount to pay. Control
 * combinations open the discount, customer, delivery, invoice and CPF/CNPJ routines, switch the
 * note model, or finish the sale, and Escape closes the form. The handlers share state through the
 * instance fields and through the shared ConfigFrenteCaixa settings, so changes made by one
 * shortcut, such as the note model or the customer id, are visible to later steps.
 */
using ACBrLib.BAL;
using ACBrLib.Core.DFe;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using ACBrLib.Sat;
using ACBrLib.Sat.Comum;
using BLL;
using CRESCEVENDAS;
using DAO;
using DB;
using FORMSPADRAO;
using GERENCIADOR_MERCAFACIL;
using MaskedNumber;
using MERCAFACIL;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UTEIS;
using System.IO.Compression;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Windows INI-file API: reads the value of a key in a section of an .ini file into the
        /// supplied StringBuilder, falling back to lpDefault when the key is absent.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
        /// <summary>
        /// Windows INI-file API: writes or replaces a key's value in a section of an .ini file and
        /// returns false if the write fails.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        #region Metodos

        #region Proprities

        /// <summary>
        /// Static, so a single value is shared by every instance of the form and can still be read
        /// after the form has closed.
        /// </summary>
        public static int NumeroNotaGerada { get; set; }
        public static string ObservacaoProxy { get; set; }
        public static int CpfNotaGerada { get; set; }

        #endregion

        #region Variaveis

        /// <summary>
        /// Flags and amounts for the CresceVendas discount and cashback flow. No shortcut shown
        /// here changes them.
        /// </summary>
        private bool DescontoSubTotalCresceVendas;
        private bool TeveDescontoCresceVendas;
        private int iTentativa;
        private int idFormaCashBack;
        private decimal valor_cashback;
        private MercaFacilBLL MFBll;
        private CliSitefAPI clisitef;
        private bool loyalty;
        private decimal _AliquotaEstado;
        private decimal vPercDIF;
        private decimal vValorICMSDif;
        private decimal vValorICMSRemet;
        private decimal vValorICMSDest;
        private decimal AliquotaFCP;
        private decimal FundoCombatePobreza;
        private ArrayList listaImpressaoMercaFacil;
        private bool ErroNoFechamento;
        private int UltimoItem;
        private int PaginaAtual;
        private int NovaImpressao;
        private DateTime? data_emissao_pv;
        /// <summary>
        /// Whole-sale discount and surcharge percentages. RemoverDesconto resets only the discount
        /// percentage.
        /// </summary>
        private decimal PercentualDescontoGeral;
        private decimal PercentualDespesaGeral;
        private decimal TotalNotalGeral;
        public int NumeroNota;
        public FrmCaixa.DelegateMensagem SetarMensagem;
        private decimal TrocoPagamento;
        /// <summary>
        /// When true, Ctrl+D refuses a second discount/surcharge. RemoverDesconto sets it back to
        /// false, which allows Ctrl+D again.
        /// </summary>
        private bool DescontoAcrescimoItem;
        private int _bandeiraCartaoID;
        private decimal _valorPagoNSU;
        private int _formapagtoIdNSU;
        private decimal TotalTributos;
        private decimal PorcentagemTributos;
        private decimal AliquotaIcmDebito;
        private bool ExisteFormaPagamentoPreVenda;
        private bool VerificaLimiteCliente;
        private FormataColunaDataGrid formataColunaDataGrid;
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        private SNGPC_MovimentoDAO rmSNGPC_MovimentoDAO;
        private EntregaDAO rmEntregaDAO;
        private MercaFacilPedidoDAO rmMercaFacilPedidoDAO;
        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        private NfSaidaPagamento rmNfSaidaPagamento;
        private ConexaoSql conexaoSQL;
        private SqlTransaction tran;
        private SqlConnection conn;
        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaida nfSaida;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;
        private NfSaidaItens nfSaidaItens;
        private Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        private PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO;
        private PreVendaPagamento rmPreVendaPagamento;
        private PreVendaPagamentoDAO rmPreVendaPagamentoDAO;
        private PreVendaDAO rmPreVendaDAO;
        private PreVendaItemDAO rmPreVendaItemDAO;
        private ProdutoPromocaoComboDAO rmProdutoPromocaoComboDAO;
        private POJOS.VendaCartao rmDadosCartao;
        private GradeMovimentoDAO rmGradeMovimentoDAO;
        private GradeNFCeDAO rmGradeNFCeDAO;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private CaixaMovimento rmCaixaMovimento;
        private CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        private CaixaFormaPagamentos rmCaixaFormaPagamentos;
        private ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        private ContaMovimentacao rmContaMovimentacao;
        private ProdutoValidadeDAO rmProdutoValidadeDAO;
        private ContaPagarReceberDAO rmContaPagarReceberDAO;
        private ContaPagarReceber rmContaPagarReceber;
        private VendaCartaoDAO rmVendaCartaoDAO;
        private POJOS.VendaCartao rmVendaCartao;
        private UteisEstoque rmUteisEstoque;
        private POJOS.Produto rmProduto;
        private AuditoriaDAO rmAuditoriaDAO;
        private POJOS.Auditoria rmAuditoria;
        private int IdCliente;
        /// <summary>
        /// Id of the saved outgoing note. While it is above zero, the Enter key is swallowed by the
        /// form's KeyDown handler.
        /// </summary>
        private int IdNfsaida;
        private int IdCaixaMovimento;
        private int IdCaixaMovimentoOff;
        private int Numero_Erro;
        private int IdTransacaoTef;
        private TimeSpan? HoraTransacaoTef;
        private DateTime? DataTransacaoTef;
        private decimal Limite;
        private decimal SaldoUsado;
        private decimal SaldoDisponivel;
        private POJOS.CondicaoPagamento rmCondicaoPagamento;
        /// <summary>
        /// Pre-sale id passed to the constructor. A value above zero is one of the two conditions
        /// that allow Ctrl+B to close the sale.
        /// </summary>
        private int IdPreVenda;
        /// <summary>
        /// Total of the payments carried over from the pre-sale. RemoverDesconto restores the
        /// received-amount label to this value.
        /// </summary>
        private decimal TotalFormaPreVenda;
        /// <summary>
        /// Sub-total discount and surcharge amounts. RemoverDesconto zeroes only the discount
        /// amount and leaves the surcharge in place.
        /// </summary>
        private decimal ValorTotalDescontoSubTotal;
        private decimal ValorTotalAcrescimoSubTotal;
        private bool ConcedeuDescontoAcrescimoNoSubTotal;

        private string _Partilha = "";
        private string InscricaoEstadualCliente = "";
        private string CPFCNPJCliente = "";
        private string ArquivoVisorTeclado = Application.StartupPath + "\\ENT.TXT";
        private string ArquivoPreVendaTXT = Application.StartupPath + "\\prevenda.txt";
        private string ArquivoLogMercaFacil = Application.StartupPath + "\\LogMercaFacil .txt";
        private List<Discount> listaDescontosCresceVendas = new List<Discount>();
        private List<CRESCEVENDAS.Item> listaDescontosItensCresceVendas = new List<CRESCEVENDAS.Item>();
        private List<CRESCEVENDAS.Item> ListaItemsCresceVenda = new List<CRESCEVENDAS.Item>();
       
        private List<NfSaidaItemNFCe> ListaDescontosMercaFacil = new List<NfSaidaItemNFCe>();
        
        private bool VerificarPagamentoPreVenda = true;
        private decimal _AliquotaInterEstadual = ConfiguracaoSistema.AliquotaInterEstadual;
        private decimal _Aliquota_UfOrigem = ConfiguracaoSistema.UfOrigem;
        private decimal _Aliquota_UfDestino = ConfiguracaoSistema.UfDestino;
        /// <summary>
        /// The log file name embeds the first ten characters of the server date-time text with its
        /// slashes removed. Under a dd/MM/yyyy culture this gives eight digits, so there is one TEF
        /// log per day.
        /// </summary>
        private string LogTef = Application.StartupPath + "\\log_tef\\LogTef-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private string serieNota = "";
        private string modelo_nota_original = "";
        private string EstadoCliente = "";
        private string _EnderecoCliente = "";
        private string _BairroCliente = "";
        private string _NumeroCliente = "";
        private string _CepCliente = "";
        private string _CidadeCliente = "";
        private string _TelefoneCliente = "";
        private string _ComplementoCliente = "";
        private string _ReferenciaCliente = "";
        private string NomeVendedor = "";
        /// <summary>
        /// Kept as text in comma-decimal form, matching how the labels display amounts.
        /// </summary>
        private string ValorDebito = "0,00";
        private PrintDocument oPrintDocument = new PrintDocument();
        private PrintDocument oPrintDocument2 = new PrintDocument();
        private PrintDocument oPrintDocument3 = new PrintDocument();
        public string DataEmissao = "";
        public string permitir_venda_limite_ultrapassado = "N";
        private string ArquivoNumeroNF = Application.StartupPath + "\\arq_nf.dat";
        private string ArquivoNotasErroDuplicidade = Application.StartupPath + "\\LogNotas_539.txt";
        private string ArquivoNotasSemXML = Application.StartupPath + "\\LogNotas_SemXML.txt";
        /// <summary>
        /// Daily sale-closing log that receives the Enter, Ctrl+B and RemoverDesconto error
        /// entries. Its name is built the same way as LogTef.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private string ArquivoXML = Application.StartupPath + "\\xml_log.txt";
        private ArrayList ListaPromocaoCombo = new ArrayList();
        private string _NSU = "";
        private string MensagemInfAdicionais = "";
        private string ComprovanteDebito = "";
        private string MsgPromocao = "";
        private string PastaLogDif = Application.StartupPath + "\\log_dif";
        private string PastaLogTef = Application.StartupPath + "\\log_tef";
        private string PastaTempXml = Application.StartupPath + "\\xml_temp";
        private string VendaTemp = Application.StartupPath + "\\venda_temp\\";
        private ProdutoBll produtoBll = new ProdutoBll();
        private PessoaBll pessoaBll = new PessoaBll();
        private string ComprovanteImpressaoTEF = "";
        private Random random = new Random();
        private XmlDocument xDoc = new XmlDocument();
        private List<FormataColunaDataGrid> al_colunasNfSaidaPagamento = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasFaturaNova = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasCheque = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasVendaCartao = new List<FormataColunaDataGrid>();
        private string strPathFile = Application.StartupPath + "\\Venda.txt";
        private string strPathFileCopia = Application.StartupPath + "\\Venda_bac";
        private ArrayList FechaVenda = new ArrayList();
        private ArrayList ArrayImpressao = new ArrayList();
        private ArrayList ListaForma = new ArrayList();
        private ArrayList ListaVendaCartao = new ArrayList();
        private ArrayList listaSaidaPagamento = new ArrayList();
        private ArrayList ArrayFechaVenda = new ArrayList();
        private POJOS.FormaPagamento rmFormaPagamento = new POJOS.FormaPagamento();
        private string CstProduto = "";
        private string NomeCliente = "";
        public ArrayList listaFatura = new ArrayList();
        public ArrayList listaCheque = new ArrayList();
        /// <summary>
        /// Receipt detail lines. The constructor replaces this empty list with the caller's list,
        /// so both refer to the same ArrayList object.
        /// </summary>
        public ArrayList BobinaDetalhe = new ArrayList();
        private string Email = "";
        private string Bloqueio = "";
        private string TipoBloqueio = "";
        private string MotivoBloqueio = "";
        private string Cartao = "";
        private string Modulo = "";
        /// <summary>
        /// Holds the result of the most recent permission lookup. The Ctrl+D handler overwrites it
        /// on every use.
        /// </summary>
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        private string MensagemErroProdutos = "";
        private string _Origem = "";
        private string _produtoPromocao = "N";
        #endregion

        #region Controles

        private IContainer components;
        private TabControl FormaPagamento;
        private TabPage tabDadosFormaPagamento;
        private DataGridView gridSaidaPagamento;
        private MaskedNumber.MaskedNumber txtValorPago;
        private ComboBox txtFormaPagamento;
        private TabPage tabFatura;
        private MaskedNumber.MaskedNumber txtValorFatura;
        private DataGridView gridFatura;
        private Button btnGerar;
        private TextBox txtQuantidadeParcelas;
        private Label label33;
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
        private PictureBox pictureBox3;
        private Label label67;
        private TextBox txtEmitente;
        private Label label68;
        private TextBox txtCodEmitente;
        private Label label69;
        private Button button3;
        private TextBox txtQuantidadeCheque;
        private Label label61;
        private DataGridView gridCheque;
        public ListBox listaFormaPagamento;
        private TextBox txtCodCliente;
        private TabPage tabCartao;
        private MaskedNumber.MaskedNumber txtValorCartaoCredito;
        private Button button1;
        private TextBox txtQtdeCartaoCredito;
        private Label label1;
        private Label label4;
        private TextBox txtNsu;
        private Label label3;
        public ComboBox txtBandeira;
        private Label label2;
        private MaskedNumber.MaskedNumber txtValorVendaCartao;
        private TabPage tabXml;
        private RichTextBox txtXml;
        private Label lblFormaPagamento;
        internal Label lblTotalRecebido;
        internal Label lblTotalPagar;
        internal Label lblAcrescimo;
        internal Label lblDesconto;
        internal Label lblSubTotal;
        internal Label lblSaldoRestante;
        internal Label lblCpf;
        internal Label lblNome;
        internal Label lblTroco;
        private Label lblIdCliente;
        private GroupBox groupCheques;
        private MaskedNumber.MaskedNumber txtValorCheque;
        private Label label5;
        private DataGridView gridVendaCartao;
        private TextBox txtCodBanco;
        private TextBox txtNumeroCheque;
        private Label label6;
        private Label label7;
        private Label label8;
        private MaskedTextBox txtVencimentoCheque;
        private TabPage tabOBS;
        private RichTextBox ctl_observacao;
        private MaskedNumber.MaskedNumber ctl_valor_vale_credito;
        private MaskedNumber.MaskedNumber ctl_valor_cartao_fidelidade;
        private TabPage tabSaldo;
        private Label ctl_cartao_fidelidade_pontos;
        private Label label14;
        private Label ctl_saldo_cartao_fidelidade;
        private Label label9;
        private Label label10;
        private Label ctl_saldo_vale_credito;
        private Button btnExcluirCheques;
        private Label lblTotalChequeDigitado;
        private Label label13;
        private Label lbl_TotalCheques;
        private Label label11;
        private TabPage tabEntrega;
        private TextBox ctl_entrega_telefone;
        private Label label25;
        private TextBox ctl_entrega_codibge;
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
        private ComboBox txtEstado;
        private Button buscaCep;
        private Label label16;
        private TextBox ctl_entrega_cep;
        private Label label17;
        private TextBox ctl_entrega_nome_cliente;
        private Label label12;
        private TextBox ctl_entrega_cidade;
        private Button btnConfirmaEntrega;
        private TextBox ctl_entrega_cpf_cnpj;
        private Label label15;
        private Button btnConfirmarFatura;
        private Label label18;
        private MaskedNumber.MaskedNumber ctl_taxa_entrega;
        private Label label19;
        private MaskedNumber.MaskedNumber ctl_copia_entrega;

        #endregion

        #region Metodos

        /// <summary>
        /// Origin "PDV" marks a sale that arrives from the PDV screen. Any other origin value is
        /// treated as the NFCe module.
        /// </summary>
        public FrmFechamentoCupom(int _IdCliente, int _IdPreVenda, string Origem, ArrayList _BobinaDetalhe, string ProdutoPromocao)
        {
            // Designer controls must exist before the labels and text boxes below are filled.
            InitializeComponent();

            // In the REST module the connection type is forced to 1 and the local database is
            // disabled, before any other setting is read.
            if (ConfigFrenteCaixa.Modulo == "REST")
            {
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                ConfigFrenteCaixa.HabilitarLocalDB = "N";
            }

            if (Origem == "PDV")
            {
                Modulo = "PDV";
                _produtoPromocao = ProdutoPromocao;
                // For PDV sales the note model is taken from the pre-sale/quote helper. This
                // overwrites the shared ModeloNota for the whole session.
                ConfigFrenteCaixa.ModeloNota = UteisPreVendaOrcamento.Modelo;
            }
            else
            {
                Modulo = "NFCe";
                _produtoPromocao = ProdutoPromocao;
            }

            // The customer's state defaults to the company's state.
            EstadoCliente = UteisEmpresa.Estado;
            IdCliente = _IdCliente;
            // The CPF/CNPJ and name labels come from the shared front-end settings, not from the
            // _IdCliente argument. Ctrl+M later tests this CPF label for emptiness.
            lblCpf.Text = ConfigFrenteCaixa.CpfCnpj;
            lblNome.Text = ConfigFrenteCaixa.Cliente;
            lblIdCliente.Text = _IdCliente.ToString();
            // The customer code is stored both in the hidden label and in the editable code box.
            // Ctrl+A updates the box and IdCliente later.
            txtCodCliente.Text = _IdCliente.ToString();
            IdPreVenda = _IdPreVenda;
            _Origem = Origem;
            BobinaDetalhe = _BobinaDetalhe;
        }

        private void FrmFechamentoCupom_KeyDown(object sender, KeyEventArgs e)
        {
            // Once a note has been saved, Enter is logged (only when ativar_log is "S") and
            // suppressed. SuppressKeyPress also stops the KeyPress and KeyUp events that would
            // follow.
            if (e.KeyCode == Keys.Return && IdNfsaida > 0)
            {
                if (ConfiguracaoSistema.ativar_log == "S")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : pressionou enter: " + IdNfsaida.ToString());
                }
                
                e.SuppressKeyPress = true;
            }

            // KeyCode.ToString() yields names such as "F1" or "F10", and the loop below compares
            // that name with the first characters of each payment entry.
            if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F4 || e.KeyCode == Keys.F5 || e.KeyCode == Keys.F6 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9 || e.KeyCode == Keys.F10 || e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12)
            {
                String tecla = e.KeyCode.ToString();
                // When the payment grid already has rows, the pre-sale payment check runs first.
                // If it returns false, the shortcut is abandoned.
                if (gridSaidaPagamento.RowCount > 0)
                {
                    if (!VericaPagamentosPreVenda())
                    {
                        return;
                    }
                }
                // Each item in the payment list is a DataRowView. Its display text must be at
                // least three characters long, because Substring(0, 3) is applied to it.
                foreach (DataRowView item in listaFormaPagamento.Items)
                {
                    // The display text starts with the key name padded to three characters: "F1
                    // Dinheiro" gives "F1 ", which trims to "F1". "F10 ..." gives "F10" directly.
                    // The first match wins because of the break.
                    if (item["nome_forma_pagamento2"].ToString().Substring(0, 3).Trim() == tecla)
                    {
                        txtFormaPagamento.SelectedValue = Convert.ToInt32(item["forma_pagamento_id"].ToString());
                        txtValorPago.Focus();
                        // The full amount to pay is copied in only when the value box is still
                        // zero, so an amount already typed is kept and selected for overwriting.
                        if (txtValorPago.Value == 0)
                        {
                            txtValorPago.Text = lblTotalPagar.Text;
                        }
                        txtValorPago.SelectAll();
                        break;
                    }
                }
            }

            // Each Control block below is tested independently. Only the L, E, R and P blocks
            // return early, so the others fall through to the checks that follow.
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "B")
                {
                    // Finishing with Ctrl+B is allowed only for a sale that came with a pre-sale
                    // id, or after a failed close set ErroNoFechamento.
                    if (IdPreVenda > 0 || ErroNoFechamento)
                    {
                        // The attempt is logged with the note id and the TEF transaction id before
                        // fecharVenda runs.
                        UteisForms.ArquivoLog(ArquivoMensagem, "Control + B (para finalizar venda) : " + IdNfsaida.ToString() + " - IdTransacaoTef " + IdTransacaoTef.ToString());
                       
                        fecharVenda();
                    }
                    else
                    {
                        MessageBox.Show("Esta tecla somente pode ser usada de vendas oriendas do PDV, \nou em caso de erro durante a finalização da Nota ! ","Atenção!",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        return;
                    }
                }
            }

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "G")
                {
                    // Ctrl+G looks up the loyalty-card balance of the current IdCliente, which may
                    // have been changed by Ctrl+A.
                    ConsultarSaldoCartaoFidelidade(IdCliente);                  
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "X")
                {
                    // Ctrl+X asks for confirmation and then clears the discount through
                    // RemoverDesconto.
                    RemoverDesconto();              
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "O")
                {
                    // Ctrl+O looks up the credit-voucher balance of the current IdCliente.
                    ConsultarSaldoValeCredito(IdCliente);                
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "T")
                {
                    FormaPagamento.SelectedTab = tabDadosFormaPagamento;                
                }
            }

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "Z")
                {
                    // Ctrl+Z calls RefazerPagamento directly, with no confirmation.
                    RefazerPagamento();                   
                }
            }
            

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "D")
                {
                    // Only one discount/surcharge is allowed until it is removed with Ctrl+X.
                    if (DescontoAcrescimoItem)
                    {
                        MessageBox.Show("Desconto/acréscimo já efetuado no item! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The permission "Desconto/Acréscimo" is checked first for the logged-in user.
                    // A null result means no access at all, and the handler shows the refusal
                    // message at the end.
                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Desconto/Acréscimo", 1,"NFCe");
                    if (rmPemissao != null)
                    {
                        // When the current user is denied, another user can authorise the action
                        // by logging in. An empty login id cancels the action silently.
                        if (rmPemissao.Permitir == "N")
                        {
                            FrmLogin frmLogin = new FrmLogin();
                            frmLogin.ShowDialog();

                            if (frmLogin.txtIdLogin.Text == "")
                                return;

                            int Login = Convert.ToInt32(frmLogin.txtIdLogin.Text);

                            // The same permission is checked again for the authorising login. Only
                            // "S" opens the discount dialog; a null result ends the handler with
                            // no message.
                            rmPemissao = LoginDAO.verificaAcesso(Login, "Desconto/Acréscimo", 1,"NFCe");
                            if (rmPemissao != null)
                            {
                                if (rmPemissao.Permitir == "S")
                                {
                                    DescontoOuAcrescimo();
                                }
                                else
                                    MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                            DescontoOuAcrescimo();
                    }
                    else
                        MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "M")
                {
                    // A model 55 note needs a customer, so an empty CPF label blocks the switch.
                    // Offline systems get a different message, but both paths return.
                    if (lblCpf.Text == "")
                    {
                        if (ConfigFrenteCaixa.Tipo_ConexaoBanco != 1)
                        {
                            MessageBox.Show("Essa rotina só funciona com sistema ONLINE !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        MessageBox.Show("Para emitir nota 55(NFe) é necessário existir um cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The switch to 55 is offered only from model 65 or 59, and the default button
                    // is No. Any other model is left unchanged without a prompt.
                    if (ConfigFrenteCaixa.ModeloNota == "65" || ConfigFrenteCaixa.ModeloNota == "59")
                    {
                        if (MessageBox.Show("Deseja TROCAR O MODELO DE NOTA DE " + ConfigFrenteCaixa.ModeloNota + " para 55 (NFe) ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The new model is written to the shared setting, so it applies to the
                            // rest of this session, not just to this form.
                            ConfigFrenteCaixa.ModeloNota = "55";
                        }
                    }
                }
            }
           

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "H")
                {
                    // The shortcut-help window is opened modeless, so the closing screen stays
                    // usable.
                    FrmTeclasAtalhoFechamentoCupom frmTecla = new FrmTeclasAtalhoFechamentoCupom();
                    frmTecla.Show();
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "L")
                {
                   // Ctrl+L loads a customer with the argument "P" and stops further key
                   // processing.
                   carregaCliente("P");
                    return;
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "E")
                {
                    // Ctrl+E, Ctrl+R and Ctrl+P each switch a tab or open a dialog and return at
                    // once.
                    FormaPagamento.SelectedTab = tabEntrega;
                    return;
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "R")
                {
                    FormaPagamento.SelectedTab = tabFatura;
                    return;
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    chamaCpfCnpj();
                    return;
                }

            }
            // Escape first settles any pending transaction id with code 1, then removes the local
            // transaction log, and only then closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                try
                {
                    // The transaction is confirmed only when the id is neither empty nor null.
                    if (ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != "" && ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != null)
                    {
                        TransacaoMercaFacilConfirmar(1, ConfigFrenteCaixa.TransacaoId_MercaFacilPdv,"");
                    }
                    ApagaLogMercaFacil();
                }
                catch (Exception)
                {                
                    throw;
                }

                this.Close();
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "A")
                {
                    // Ctrl+A searches for a customer. When the search returns OK, the code box
                    // takes the chosen id, and IdCliente changes only if that id is not empty.
                    FrmPesquisaClienteMigracao frmPesquisaCliente = new FrmPesquisaClienteMigracao();
                    if (frmPesquisaCliente.ShowDialog() == DialogResult.OK)
                    {
                        txtCodCliente.Text = frmPesquisaCliente.txtpessoa_id.Text;
                        if (txtCodCliente.Text != "")
                        {
                            IdCliente = Convert.ToInt32(txtCodCliente.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes a discount after the user confirms: it clears the temporary combo-promotion data,
        /// resets the labels and discount totals, then rebuilds the payments through
        /// RefazerPagamento. Any exception is written to the daily closing log instead of being
        /// shown to the user.
        /// </summary>
        private void RemoverDesconto()
        {
            if (MessageBox.Show("Deseja Remover o Desconto ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    // The temporary combo-promotion tables are cleared first, so the rebuilt
                    // payments do not reuse rates from the removed discount.
                    ApagaPromocaoComboTemp();
                    ApagaPromocaoComboRateioTemp();
                    DescontoAcrescimoItem = false;
                    // The discount label is zeroed before the total is recomputed, because the
                    // formula below reads that label.
                    lblDesconto.Text = "0,00";
                    // The received-amount label goes back to the pre-sale payment total, written
                    // with the default decimal format rather than the grouped format.
                    lblTotalRecebido.Text = TotalFormaPreVenda.ToString();
                    // The labels are parsed with the current culture. For example, sub-total
                    // 100,00 plus surcharge 5,00 minus discount 0,00 is formatted with
                    // "###,##0.00" as 105,00 (1.234,50 style under a comma-decimal culture).
                    lblTotalPagar.Text = (Convert.ToDecimal(lblSubTotal.Text) + Convert.ToDecimal(lblAcrescimo.Text) - Convert.ToDecimal(lblDesconto.Text)).ToString("###,##0.00");
                    // With no pre-sale payments, the amount box is prefilled with the new full
                    // total, ready for the next payment.
                    if (TotalFormaPreVenda == 0)
                    {
                        txtValorPago.Text = lblTotalPagar.Text;
                    }

                    // Both the amount and the percentage of the sub-total discount are cleared.
                    // The surcharge fields are kept.
                    ValorTotalDescontoSubTotal = 0;
                    PercentualDescontoGeral = 0;
                    // RefazerPagamento runs last, so it sees the reset labels and totals.
                    RefazerPagamento();
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged. The user sees no error, and the screen
                    // keeps whatever state was reached before the failure.
                    UteisForms.ArquivoLog(ArquivoMensagem, "FrmFechamentoCupom_FormClosing - RemoverDesconto() - Erro Ex  " + ex.Message);
                }
            }
        }
        #endregion
       

        #endregion
    }
}
