/*
 * Closes a table or delivery account and collects its payments. On load the form fills its combo
 * boxes from the database and reads the account record for the subtotal, couvert, tip, customer
 * and service or delivery fee. If the subtotal recalculated from the items differs from the shown
 * one, it logs the difference, refreshes the subtotal and rereads the account. It then loads
 * advances and computes the total to pay, and when TEF is enabled it configures the client and
 * resolves pending transactions. Each accepted payment is a ContaMesaPagamento added to
 * listaSaidaPagamento, which is bound to gridSaidaPagamento; TotalSaidaPagamento reads that grid
 * back to get the amount paid.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;
using DB;
using POJOS;
using BLL;
using DAO;
using UTEIS;
using ACBrLib.Core.NFe;
using MaskedNumber;
using ACBrLib.Core.NFCe;
using ACBrLib.Core.DFe;
using ACBrLib.Core.NFCe.Types;
using static UTEIS.Diversos;
using System.IO.Ports;
using static UTEIS.ImprimirTexto;
using System.Collections.Generic;
using System.Drawing.Printing;
using FORMSNFCE;

namespace RESTAURANTE
{
    public partial class FrmFechamentoConta : System.Windows.Forms.Form
    {
        private CliSitefAPI clisitef;

        /// <summary>
        /// Key of the account being closed. It is set once in the constructor and used by every
        /// database read in this form.
        /// </summary>
        private int _IdContaMesa;
        private string Impressao = "";
        private int _IdVendedor;
        private int _IdGuia;
        private decimal _valor_taxa_entrega = 0;
        
        private BLL.GerenciadorMesaBLL gerenciadorMesaBLL = new BLL.GerenciadorMesaBLL();

        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;

        private ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        
        /// <summary>
        /// ContaMesaPagamento is the payment record class; rmContaMesaPagamento holds the last one
        /// built, and each new payment replaces it before it is added to listaSaidaPagamento.
        /// </summary>
        private ContaMovimentacao rmContaMovimentacao;

        private Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        
        private PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO;

        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private FormaPagamento rmFormaPagamento = new FormaPagamento();

        private ContaPagarReceberDAO rmContaPagarReceberDAO;
        private ContaPagarReceber rmContaPagarReceber;
        private VendaCartaoDAO rmVendaCartaoDAO;
        private VendaCartao rmVendaCartao;

        private ContaMesaDAO rmContaMesaDAO;
        private MesaDAO rmMesaDAO;
        
        private ContaMesaPagamentoDAO rmContaMesaPagamentoDAO;
        private ContaMesaPagamento rmContaMesaPagamento;

        private BLL.NfSaidaBll bll = new BLL.NfSaidaBll();
        private NfSaida nfSaida = new NfSaida();                    //pojo
        private NfSaidaDAO rmNfSaidaDAO;
        private NfSaidaItens nfSaidaItens = new NfSaidaItens();     //pojo
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        private AuditoriaDAO rmAuditoriaDAO;
        private NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;
        private UTEIS.UteisEstoque rmUteisEstoque;
        
        private NfSaidaPagamento rmNfSaidaPagamento;
        private MovimentaEstoque rmMovimentaEstoque;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private CaixaMovimento rmCaixaMovimento;
        private int IdCaixaMovimento;
        private CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        private CaixaFormaPagamentos rmCaixaFormaPagamentos;

        System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();

        private int PaginaAtual = 0;
        private int NovaImpressao = 0;
        private int IdNota = 0;
        private Produto rmProduto;

        private string CstProduto = "";
        private decimal AliquotaCofins = 0;
        private decimal AliquotaPis = 0;
        private decimal AliquotaIcmDebito = 0;
        private decimal TotalTributos = 0;
        private decimal PorcentagemTributos = 0;
        private string CRT = "";
        private string ModeloNotaGerada = "";
        private string ModeloGerado = "";

        ProdutoBll produtoBll = new ProdutoBll();

        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Holds the ContaMesaPagamento entries shown in gridSaidaPagamento. An ArrayList raises no
        /// change events, so the grid is unbound and rebound each time an entry is added.
        /// </summary>
        ArrayList listaSaidaPagamento = new ArrayList();

        private int IdCliente = 0;
        private string MensagemInfAdicionais = "";
        List<FormataColunaDataGrid> al_colunasFaturaNova = new List<FormataColunaDataGrid>();

        List<FormataColunaDataGrid> al_colunasVendaCartao = new List<FormataColunaDataGrid>();
        public ArrayList listaFatura = new ArrayList();

        public ArrayList listaCheque = new ArrayList();
        private ArrayList ListaVendaCartao = new ArrayList();

        private int IdTransacaoTef = 0;
        private TimeSpan? HoraTransacaoTef = null;
        private DateTime? DataTransacaoTef = null;
        /// <summary>
        /// Card data from a TEF transaction. A non-empty _NSU makes LancamentoPagamento also run
        /// the card-sale button handler after adding the payment.
        /// </summary>
        private int _bandeiraCartaoID = 0;
        private string _NSU = "";
        private decimal _valorPagoNSU = 0;
        private int _formapagtoIdNSU = 0;
        /// <summary>
        /// Subtotal passed in by the previous screen. When it is above zero, SetaContaMesa shows it
        /// in place of the subtotal stored on the account.
        /// </summary>
        private decimal _SubTotalTelaAnterior = 0;
        /// <summary>
        /// Starts at 1 and is replaced by the account's people count. It multiplies the couvert
        /// when per-person couvert is configured.
        /// </summary>
        private int quantidadePessoas = 1;

        private string _NomeMesa = "";
        /// <summary>
        /// "M" for a table account, "D" for a delivery account. SetaContaMesa resets it to "M"
        /// before each read.
        /// </summary>
        private string _tipoMesa = "M";
        
        /// <summary>
        /// One log file per day: the name uses the first ten characters of the server date's text
        /// with the slashes removed. The value is computed once, when the form is created.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private string PastaLogDia = Application.StartupPath + "\\log_dia";

        private System.ComponentModel.IContainer components;
        private Button btnCancelar;
        private Button btnFechar;
        private MaskedNumber.MaskedNumber ctl_taxa_servico;
        private MaskedNumber.MaskedNumber ctl_percentual_servico;
        private MaskedNumber.MaskedNumber ctl_valor_couvert;
        private MaskedNumber.MaskedNumber ctl_valor_gorjeta;
        private MaskedNumber.MaskedNumber ctl_total;
        private MaskedNumber.MaskedNumber ctl_consumacao_minima;
        private MaskedNumber.MaskedNumber ctl_adiantamento;
        private MaskedNumber.MaskedNumber ctl_total_pagar;
        private TabControl Pagamento;
        private TabPage tabFormaPagamento;
        private TabPage tabFatura;
        private GroupBox groupBox4;
        private MaskedNumber.MaskedNumber txtRestante;
        private MaskedNumber.MaskedNumber txtTotal;
        private MaskedNumber.MaskedNumber txtTotalPagar;
        private Label label75;
        private Label label74;
        private Label label73;
        private ComboBox ctl_forma_pagamento;
        private DataGridView gridSaidaPagamento;
        private MaskedNumber.MaskedNumber txtValorPago;
        private MaskedNumber.MaskedNumber txtValorFatura;
        private DataGridView gridFatura;
        private Button btnGerar;
        private TextBox txtQuantidadeParcelas;
        private Label label33;
        private ComboBox txtCondicaoPagamento;
        private Label label60;
        private TabPage tabCheque;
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
        private MaskedNumber.MaskedNumber txtValorCheque;
        private Button button3;
        private TextBox txtQuantidadeCheque;
        private Label label61;
        public ComboBox txtContaBancaria;
        private Label label62;
        public ComboBox txtDepartamento;
        private Label label63;
        private DataGridView gridCheque;
        private Label label12;
        internal Label lblTroco;
        private Label lblFormaPagamento;
        private TabPage tabCartao;
        private DataGridView gridVendaCartao;
        private Label label13;
        private TextBox txtNsu;
        private Label label14;
        public ComboBox txtBandeira;
        private Label label15;
        private Button button1;
        private TextBox txtQtdeCartaoCredito;
        private Label label16;
        private MaskedNumber.MaskedNumber txtValorVendaCartao;
        private MaskedNumber.MaskedNumber txtValorCartaoCredito;
        private MaskedNumber.MaskedNumber ctl_percentual_desconto;
        private MaskedNumber.MaskedNumber ctl_valor_desconto;
        private MaskedNumber.MaskedNumber lblSubTotal;
        private Label lbl_pessoa_id;
        private Label lbl_nome_pessoa;
        private Label lbl_CfpCnpj;
        private DataGridView gridAdiantamento;
        private MaskedNumber.MaskedNumber ctl_valor_vale_credito;
        private MaskedNumber.MaskedNumber ctl_valor_cartao_fidelidade;

        /// <summary>
        /// Stores the account key, table name and incoming subtotal. Loading and calculation wait
        /// for the Load event.
        /// </summary>
        public FrmFechamentoConta(int IdContaMesa, string NomeMesa, decimal _SubTotal)
        {
            InitializeComponent();
            _IdContaMesa = IdContaMesa;
            _NomeMesa = NomeMesa;
            _SubTotalTelaAnterior = _SubTotal;
            // A failure to create the log folder is swallowed, so the form still opens; later log
            // writes may then fail on their own.
            try
            {
                UteisForms.CriarPasta(PastaLogDia);
            }
            catch (Exception _e){ }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keyboard handling for the whole form. Enter moves focus forward and Shift+Enter moves it
        /// backward, because the forward flag is the inverse of Shift.
        /// </summary>
        private void FrmFechamentoConta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.F2)
            {
                this.carregaPesquisaCliente();
            }
            // Letter keys are matched through the Keys enum name, so "P" means the P key held with
            // Ctrl. Ctrl+P returns at once and skips the other shortcut checks.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    this.chamaCpfCnpj();
                    return;
                }
            }
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "H")
                {
                    this.AcionaTeclaAtalho();
                }
            }
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "L")
                {
                    carregaPesquisaCliente();
                }
            }
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "O")
                {
                    // Both balance lookups use IdCliente, which starts at 0 and is only set after
                    // a customer is chosen through the CPF/CNPJ dialog.
                    ConsultarSaldoValeCredito(IdCliente);
                }
            }
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "G")
                {
                    ConsultarSaldoCartaoFidelidade(IdCliente);
                }
            }
        }

        private void AcionaTeclaAtalho()
        {
            var form = new FrmTeclasAtalho(1);
            form.ShowDialog();
        }

        /// <summary>
        /// Shows the CPF/CNPJ dialog and keeps its result only when a document was typed. The
        /// document and name go to the static ConfigFrenteCaixa, so they outlive this form.
        /// </summary>
        private void chamaCpfCnpj()
        {
            FORMSNFCE.FrmCpfCnpj f = new FORMSNFCE.FrmCpfCnpj();
            f.ShowDialog();
            if (f.txtCpfCnpj.Text != "")
            {
                ConfigFrenteCaixa.CpfCnpj = f.txtCpfCnpj.Text;
                ConfigFrenteCaixa.Cliente = f.txtCliente.Text;
                this.lbl_CfpCnpj.Text = ConfigFrenteCaixa.CpfCnpj;
                this.lbl_nome_pessoa.Text = ConfigFrenteCaixa.Cliente;
                // The person id is optional. IdCliente is set only when the dialog returns one,
                // and Convert.ToInt32 throws if that text is not numeric.
                if (f.ctl_pessoa_id.Text != "")
                {
                    this.lbl_pessoa_id.Text = f.ctl_pessoa_id.Text;
                    IdCliente = Convert.ToInt32(f.ctl_pessoa_id.Text);
                }
            }
        }

        /// <summary>
        /// The order matters here. The combos must exist before payment selection, the account must
        /// be read before its subtotal is compared, and advances must be loaded before CalculaTotal
        /// subtracts them.
        /// </summary>
        private void FrmFechamentoConta_Load(object sender, EventArgs e)
        {
            carregaCombo();
            SetaContaMesa();
            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] -  Load - iniciou fechamento -  IdConta = " + _IdContaMesa.ToString() + " Mesa: " + _NomeMesa);

            // The subtotal recalculated from the items is rounded to two places before the
            // comparison. For example, 10.005 becomes 10.00 or 10.01 by banker's rounding, so tiny
            // fractions do not count as a difference.
            decimal _valor = decimal.Round(RetornaSubTotal(_IdContaMesa), 2);
            if (_valor != System.Convert.ToDecimal(lblSubTotal.Text))
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] -  Load - Divergencia de SubTotal -  IdConta = " + _IdContaMesa.ToString() + " Mesa: " + _NomeMesa + " SubTotal Itens = " + _valor.ToString() + " subTotal Cab = " + lblSubTotal.Text);
                AtualizaSubTotal(_IdContaMesa.ToString());
                // The account is read again so that the refreshed subtotal, couvert and fee reach
                // the screen.
                SetaContaMesa();
            }
            CarregaAdiantamento(_IdContaMesa.ToString());
            CalculaTotal();
            ctl_percentual_desconto.Focus();
            // Maps TipoEmpresa to a CRT code: "0" or "1" gives "3", "2" gives "1" and "3" gives
            // "4". Any other value leaves CRT empty.
            if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "1")
            {
                CRT = "3";
            }
            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                CRT = "1";
            }
            if (ConfiguracaoSistema.TipoEmpresa == "3")
            {
                CRT = "4";
            }
            
            // TEF setup runs only when the front-desk setting is "S". With any other setting,
            // clisitef stays null.
            if (ConfigFrenteCaixa.Tef == "S")
            {
                clisitef = new CliSitefAPI();
                configuraTef();
                verificaTransacaoTef();
            }
        }

        private void configuraTef()
        {
            try
            {
                // The terminal id is padded to eight digits. For example, terminal 12 becomes
                // "00000012".
                clisitef.Configura(ConfiguracaoSistema.IpServidorTef, ConfiguracaoSistema.IdLoja, ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
            }
            catch (Exception exx)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "configuraTef", exx.Message);
                MessageBox.Show(exx.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Looks for TEF transactions left pending on this terminal. It first removes this
        /// terminal's record, then walks the pending list and builds a comma-separated list of
        /// their NSUs.
        /// </summary>
        private void verificaTransacaoTef()
        {
            UteisForms utErro = new UteisForms();
            string NSU = "", mensagem = "";
            int COO;
            int confirmacao = 1;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    TransacaoTefDAO rmTransacaoTefDAO = new TransacaoTefDAO(conn);
                    rmTransacaoTefDAO.ExcluirRegistro(ConfigFrenteCaixa.IdTerminal);

                    int contador = 0;
                    foreach (var item in rmTransacaoTefDAO.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        COO = item.NumCupom;
                        NSU = item.NsuHost;
                        contador += 1;
                        // Builds the NSU list without a leading comma. For example, pending NSUs
                        // 111 and 222 give "111, 222".
                        if (contador == 1)
                        {
                            mensagem += NSU;
                        }
                        else
                        {
                            mensagem += ", " + NSU;
                        }
                        confirmacao = 0;
                        // Only entries with a nonzero coupon number are acted on. Such an entry is
                        // finalized with code 0, the operator is told to keep the coupon, and the
                        // entry is marked "C".
                        if (COO != 0)
                        {
                            if (confirmacao == 0)
                            {
                                FinalizaTef(0);
                                MessageBox.Show("Última transação TEF não foi efetuada. Favor reter o Cupom !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                atualizaStatus("C", item.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            }
                            else
                            {
                                FinalizaTef(1);
                                MessageBox.Show("Transação TEF efetuada. Favor reimprimir último cupom. Caso Cielo utilizar apenas 6 últimos dígitos \n NSU: " + mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                atualizaStatus("F", item.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            }
                        }
                    }
                  conexaoSQL.Close(); 
                }                
            }
            catch (Exception exx)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "verificaTransacaoTef ", exx.Message);
                MessageBox.Show(exx.ToString());
            }
        }

        /// <summary>
        /// Reads the account and fills the header fields. The delivery fee and table type are reset
        /// first, so rereading after a subtotal refresh does not keep old values.
        /// </summary>
        private void SetaContaMesa()
        {
            _valor_taxa_entrega = 0;
            _tipoMesa = "M";
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ContaMesaDAO rmContaMesaDAO = new ContaMesaDAO(conn);
                    ContaMesa rmContaMesa = new ContaMesa();
                    rmContaMesa = rmContaMesaDAO.LocalizarRegistroContaMesaId(_IdContaMesa);
                    // When no account is found, the screen keeps its design-time values and no
                    // error is shown.
                    if (rmContaMesa != null)
                    {
                        _IdVendedor = rmContaMesa.vendedor_id;
                        _IdGuia = rmContaMesa.guia_id;
                        quantidadePessoas = rmContaMesa.quantidade_pessoas;

                        if (_SubTotalTelaAnterior > 0)
                        {
                            lblSubTotal.Text = _SubTotalTelaAnterior.ToString();
                        }
                        else
                        {
                            lblSubTotal.Text = rmContaMesa.subtotal.ToString();
                        }

                        ctl_valor_couvert.Text = rmContaMesa.valor_couvert.ToString();
                        ctl_valor_gorjeta.Text = rmContaMesa.valor_gorjeta.ToString();

                        lbl_pessoa_id.Text = rmContaMesa.pessoa_id.ToString();
                        lbl_nome_pessoa.Text = rmContaMesa.nome_pessoa;
                        // Delivery accounts put their delivery fee into the service field and skip
                        // the configured service percentage and couvert.
                        if (rmContaMesa.tipo_mesa == "D")
                        {
                            ctl_taxa_servico.Text = rmContaMesa.taxa_entrega.ToString();
                            _valor_taxa_entrega = rmContaMesa.taxa_entrega;
                            _tipoMesa = "D";
                        }
                        else
                        {
                            if (ConfiguracaoSistema.TaxaServico > 0)
                            {
                                ctl_percentual_servico.Text = ConfiguracaoSistema.TaxaServico.ToString();
                            }
                            // A configured couvert replaces the one stored on the account. Per
                            // person, 8.00 with 3 people gives 24.00, and with 0 people the count
                            // falls back to 1, giving 8.00.
                            if (Convert.ToDecimal(ConfiguracaoSistema.valor_couvert) > 0)
                            {
                                if (ConfiguracaoSistema.cobrar_couvert_por_pessoa == "S")
                                {
                                    int _valorPorPessoa = 1;
                                    if (this.quantidadePessoas > 0)
                                    {
                                        _valorPorPessoa = this.quantidadePessoas;
                                    }
                                    ctl_valor_couvert.Text = (Convert.ToDecimal(ConfiguracaoSistema.valor_couvert) * _valorPorPessoa).ToString("##,##0.00");   
                                }
                                else
                                {
                                    ctl_valor_couvert.Text = ConfiguracaoSistema.valor_couvert;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Computes total = subtotal + service fee + couvert + tip − discount, then total to pay =
        /// total + minimum consumption − advances. For example, 100 + 10 + 5 + 0 − 15 = 100, and
        /// with 30 in advances the amount to pay is 70.
        /// </summary>
        private void CalculaTotal()
        {
            ctl_total.Text = ((Convert.ToDecimal(lblSubTotal.Text) + ctl_taxa_servico.Value + ctl_valor_couvert.Value + ctl_valor_gorjeta.Value - ctl_valor_desconto.Value)).ToString();
            ctl_adiantamento.Text = CalculaAdiantamento(_IdContaMesa).ToString("##,###,##0.00");
            ctl_total_pagar.Text = (ctl_total.Value + ctl_consumacao_minima.Value - ctl_adiantamento.Value).ToString();
            // The payment tab mirrors the total to pay, shows what is already paid from the grid,
            // and pre-fills the next payment with the full amount due.
            this.txtTotalPagar.Text = ctl_total_pagar.Text;
            this.txtTotal.Text = TotalSaidaPagamento().ToString();
            this.txtValorPago.Text = txtTotalPagar.Text;
        }

        /// <summary>
        /// Sums this account's advances through its own connection. Any error is rethrown to the
        /// caller, so a failure here stops CalculaTotal and Load.
        /// </summary>
        public decimal CalculaAdiantamento(int IdContaMesa)
        {
            decimal retorno = 0;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ContaMesaAdiantamentoDAO contaMesaAdiantamentoDAO = new ContaMesaAdiantamentoDAO(conn);
                    retorno = contaMesaAdiantamentoDAO.CalculaAdiantamento(IdContaMesa);
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Each helper call returns the filled ComboBox, which replaces the field. SelectedIndex -1
        /// leaves every combo with no choice, and a single try means one failing query skips the
        /// combos after it.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // Payment methods exclude destino '3', ids at or below zero and inactive entries.
                ctl_forma_pagamento = UTEIS.UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) WHERE destino <> '3' AND forma_pagamento_id > 0 AND inativo = 'N' ", ctl_forma_pagamento, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento.SelectedIndex = -1;

                this.txtBanco = UTEIS.UteisForms.carregaCombo(" select banco_id , nome_banco from banco (NOLOCK) ", this.txtBanco, "banco_id", "nome_banco");
                this.txtBanco.SelectedIndex = -1;

                this.txtDepartamento = UTEIS.UteisForms.carregaCombo(" SELECT departamento_id , nome_departamento FROM departamento (NOLOCK) ", this.txtDepartamento, "departamento_id", "nome_departamento");
                this.txtDepartamento.SelectedIndex = -1;

                this.txtContaBancaria = UTEIS.UteisForms.carregaCombo(" SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK)", this.txtContaBancaria, "conta_bancaria_id", "numero_conta");
                this.txtContaBancaria.SelectedIndex = -1;

                this.txtCondicaoPagamento = UTEIS.UteisForms.carregaCombo("SELECT condicao_pagamento_id, nome_condicao_pagamento   FROM condicao_pagamento(NOLOCK) ", this.txtCondicaoPagamento, "condicao_pagamento_id", "nome_condicao_pagamento");
                this.txtCondicaoPagamento.SelectedIndex = -1;

                this.txtCondicaoCheque = UTEIS.UteisForms.carregaCombo(" SELECT condicao_pagamento_id , nome_condicao_pagamento   FROM condicao_pagamento (NOLOCK) ", this.txtCondicaoCheque, "condicao_pagamento_id", "nome_condicao_pagamento");
                this.txtCondicaoCheque.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        
        private void ctl_forma_pagamento_KeyDown(object sender, KeyEventArgs e)
        {
        }
        
        /// <summary>
        /// Validates the amount and method and adds one payment. When nothing remains to pay, it
        /// adds nothing and still returns true.
        /// </summary>
        private bool LancamentoPagamento()
        {
            if (this.txtRestante.Value > 0)
            {
                
                if (this.txtValorPago.Value <= 0)
                {
                    MessageBox.Show("Necessário existir valor para pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtValorPago.Focus();
                    return false;
                }

                if (this.ctl_forma_pagamento.Text == "")
                {
                    MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.ctl_forma_pagamento.Focus();
                    return false;
                }

                // SetValores receives the selected method and amount; the destino, troco and
                // nome_forma_pagamento checks below read rmFormaPagamento. When it returns false,
                // the amount is cleared.
                if (!SetValores((int)ctl_forma_pagamento.SelectedValue, this.txtValorPago.Value))
                {
                    this.txtValorPago.Text = "0";
                    this.ctl_forma_pagamento.Focus();
                    return false;
                }

                if (!ValidaSaidaPagamento((int)ctl_forma_pagamento.SelectedValue, rmFormaPagamento.destino))
                    return false;

                // Destino "2" needs at least one invoice row, and destino "4" needs at least one
                // cheque row. For cheques, the bank account, department and condition are
                // pre-filled before the cheque tab is shown.
                if (rmFormaPagamento.destino == "2" && gridFatura.RowCount == 0)
                {
                    MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Pagamento.SelectedTab = tabFatura;
                    return false;
                }

                if (rmFormaPagamento.destino == "4" && gridCheque.RowCount == 0)
                {
                    this.txtContaBancaria.SelectedValue = this.rmFormaPagamento.conta_bancaria_venda_Id;
                    this.txtDepartamento.SelectedValue = 1;
                    this.txtCondicaoCheque.SelectedValue = 0;
                    MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Pagamento.SelectedTab = tabCheque;
                    return false;
                }

                // Only methods whose names contain neither "DINHEIRO" nor "PIX" go through this
                // check. Of those, a method with troco "N" may not take the paid total above the
                // amount due: with 100 due, 60 paid and 50 more entered, 110 > 100 is rejected.
                if (!rmFormaPagamento.nome_forma_pagamento.Contains("DINHEIRO") && !rmFormaPagamento.nome_forma_pagamento.Contains("PIX"))
                {
                    decimal _total = 0;
                    _total = (txtTotal.Value + txtValorPago.Value);
                    if (rmFormaPagamento.troco == "N" && _total > Convert.ToDecimal(txtTotalPagar.Text))
                    {
                        MessageBox.Show("Forma de Pagamento não pode Gerar Troco", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                
                }
               
                // Unbinding first forces the grid to show the ArrayList again after the entry is
                // added.
                gridSaidaPagamento.DataSource = null;
                rmContaMesaPagamento = null;
                rmContaMesaPagamento = new ContaMesaPagamento();
                rmContaMesaPagamento.conta_mesa_pagamentos_id = 0;
                rmContaMesaPagamento.conta_mesa_id = _IdContaMesa;
                rmContaMesaPagamento.forma_pagamento_id = (int)ctl_forma_pagamento.SelectedValue;
                rmContaMesaPagamento.FormaPagamento = ctl_forma_pagamento.Text;
                rmContaMesaPagamento.valor = this.txtValorPago.Value;
                rmContaMesaPagamento.Destino = rmFormaPagamento.destino;
                rmContaMesaPagamento.Cartao = rmFormaPagamento.cartao;
                // Change is taken from lblTroco only when it is positive. TotalSaidaPagamento
                // subtracts it, so change handed back does not count as paid.
                if (decimal.Parse(lblTroco.Text) > 0)
                {
                    rmContaMesaPagamento.Troco = Convert.ToDecimal(lblTroco.Text);
                }
                else
                {
                    rmContaMesaPagamento.Troco = 0;
                }

                listaSaidaPagamento.Add(rmContaMesaPagamento);
                gridSaidaPagamento.DataSource = listaSaidaPagamento;
                formataNfSaidaPagamento();
                this.txtTotal.Text = "0";
                this.txtTotal.Text = TotalSaidaPagamento().ToString();
                LimpaDados();
                // After the reset, the next payment is pre-filled with the remaining balance.
                this.txtValorPago.Text = this.txtRestante.Text;
                // With a pending TEF NSU, the card-sale handler runs at once so the card details
                // are recorded along with this payment.
                if (_NSU != "")
                {
                    button1_Click(null, null);
                }
                btnFechar.Focus();
            }
            return true;
        }

        private void LimpaDados()
        {
            ctl_forma_pagamento.SelectedValue = -1;
            txtValorPago.Text = "0";
        }

        /// <summary>
        /// Sums the bound grid rather than the list, so the total depends on the column order of
        /// the bound properties. For example, rows of 50 and 100 with 20 change give 130; an empty
        /// grid gives 0.
        /// </summary>
        private decimal TotalSaidaPagamento()
        {
            decimal retorno = 0;
            decimal total = 0;
            decimal desconto = 0;
            if (gridSaidaPagamento.Rows.Count > 0)
            {
                for (int linha = 0; linha <= gridSaidaPagamento.Rows.Count - 1; linha++)
                {
                    total = total + Convert.ToDecimal(gridSaidaPagamento.Rows[linha].Cells[3].Value); //VALOR é o índice 3
                    desconto = desconto + Convert.ToDecimal(gridSaidaPagamento.Rows[linha].Cells[7].Value); //TROCO: o que volta ao cliente não fica pago
                }
                retorno = total - desconto;
            }
            return retorno;
        }

        /// <summary>
        /// Turns each advance row into a payment entry, unless the payment grid already has an
        /// entry with the same payment method. The match is by method id alone: an advance paid by
        /// PIX is skipped if any PIX payment exists, whatever the amounts.
        /// </summary>
        private void VerificaAdiantamento()
        {
            foreach (DataGridViewRow item in gridAdiantamento.Rows)
            {
                object forma_pagamento_id = item.Cells["forma_pagamento_id"].Value;
                object valor = item.Cells["valor"].Value;
                object nome_forma_pagamento = item.Cells["nome_forma_pagamento"].Value;
                object cartao = item.Cells["cartao"].Value;
                object destino = item.Cells["destino"].Value;
                decimal v_valor = Convert.ToDecimal(valor.ToString());
                bool existe = false;
                foreach (DataGridViewRow item1 in gridSaidaPagamento.Rows)
                {
                    if (item1.Cells["forma_pagamento_id"].Value.ToString() == forma_pagamento_id.ToString())
                    {
                        existe = true;
                        break;
                    }
                }
                if (!existe)
                {
                    gridSaidaPagamento.DataSource = null;
                    rmContaMesaPagamento = null;
                    rmContaMesaPagamento = new ContaMesaPagamento();
                    rmContaMesaPagamento.conta_mesa_pagamentos_id = 0;
                    // Entries from advances carry account id 0 and no change, and they are added
                    // to the same list and grid as manual payments.
                    rmContaMesaPagamento.conta_mesa_id = 0;
                    rmContaMesaPagamento.forma_pagamento_id = Convert.ToInt32(forma_pagamento_id.ToString());
                    rmContaMesaPagamento.FormaPagamento = nome_forma_pagamento.ToString();
                    rmContaMesaPagamento.valor = v_valor;
                    rmContaMesaPagamento.Destino = destino.ToString();
                    rmContaMesaPagamento.Cartao = cartao.ToString();
                    rmContaMesaPagamento.Troco = 0;
                    listaSaidaPagamento.Add(rmContaMesaPagamento);
                    gridSaidaPagamento.DataSource = listaSaidaPagamento;
                    formataNfSaidaPagamento();
                }
            }
        }
    }
}
