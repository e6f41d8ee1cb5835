/*
 * Runs one card or PIX payment through CliSiTef in a full-screen form and records it as a TEF
 * transaction row in the database. On Shown, a BackgroundWorker calls ChamaTEF, which calls Tef.
 * Tef inserts a pending row, calls clisitef.Venda and, if approved, updates the row with the
 * values held in UTEIS.UteisTef. Status text and QR data from CliSitefAPI go into fields, and
 * timerTEF copies them to the controls every 10 ms. RunWorkerCompleted sets
 * ConfigFrenteCaixa.TransacaoTefConfirmada and the DialogResult, then closes the form; ESC or
 * Cancelar can close it earlier unless the payment is already approved.
 */
using DAO;
using POJOS;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using FORMSNFCE;
using ZXing;
using ZXing.Common;

namespace FORMSSELFCHECKOUT
{
    public class FrmPagamentoCartao : Form
    {
        /// <summary>
        /// Guards DoWork so the TEF flow starts only once per worker run; RunWorkerCompleted sets
        /// it back to false.
        /// </summary>
        private bool PassouDowork = false;
        private bool PassouCompleted = false;
        /// <summary>
        /// Set true only after Venda returns 0 and the row is updated. Once true, cancelling is
        /// refused, the Cancelar button is disabled and the form closes with OK.
        /// </summary>
        private bool TransacaoEfetuadaComSuceso = false;
        private bool _BotaoConfirma = false;
        private bool _BotaoCancela = false;

        /// <summary>
        /// Set by SetarMensagem and cleared by timerTEF_Tick after it draws the QR code once.
        /// </summary>
        private bool exibirQRCODE = false;
        private string ComprovanteTef = "";
        private string mensagemQRCODE = "";

        /// <summary>
        /// Passed to clisitef.Venda as the function code.
        /// </summary>
        int operacao = 0;
        int _IdFormaPagamento = 0;
        /// <summary>
        /// Id of the row created by insereTransacao, also copied to
        /// ConfigFrenteCaixa.IdTransacaoTef. gravaTransacao updates that row by this id.
        /// </summary>
        int _IdTransacaoTef = 0;
        string _valor_transacao = "0,00";
        /// <summary>
        /// Last message written to the log by timerTEF_Tick, so each change is logged only once.
        /// </summary>
        string mensagemOriginal = "";
        /// <summary>
        /// Shared between the worker side, which writes it, and timerTEF_Tick, which copies it to
        /// lblMensagens.
        /// </summary>
        string MensagemExibida = "";
        /// <summary>
        /// Stays "" until Tef ends, then holds "Ok" or "Erro". RunWorkerCompleted treats "Ok" as a
        /// paid transaction.
        /// </summary>
        string retornoOperacaoTef = "";
        string _tipoCartao = "DEBITO";
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();

        public delegate void DelegateMensagem(string Mensagem, int TipoComando);


        // VARIÁVEL PARA ARQUIVO DE LOG
        string LogTEF = Application.StartupPath + "\\log_tef\\LogTef-" + Convert.ToString(UteisForms.DataServidor()).Substring(0, 10).Replace("/", "") + ".txt";

        //Integração CliSiTef
        private CliSitefAPI clisitef;

        // Flag de cancelamento iniciado pelo operador (ESC / botao Cancelar).
        private volatile bool _canceladoPeloUsuario = false;

        private IContainer components = null;
        private Timer timerTEF;
        private Panel panelTopo;
        private Label lblTipoCartao;
        private Label lblValorCartao;
        private Label lblInstrucao;
        public PictureBox imageQrCode;
        public Label lblMensagens;
        private BackgroundWorker backgroundWorker1;
        private Button btnCancelarCartao;
        private Panel progressBar;

        public FrmPagamentoCartao(int _Operacao, int IdFormaPagamento, string ValorTransacao, string tipoCartao)
        {
            InitializeComponent();
            operacao = _Operacao;
            // An operation code of 4 is replaced by 122 before it reaches Venda. Other codes pass
            // through unchanged.
            if (operacao == 4) { operacao = 122; }
            _IdFormaPagamento = IdFormaPagamento;
            _valor_transacao = ValorTransacao;
            _tipoCartao = tipoCartao;

            //  INICIO CONEXÃO LINQ
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                // Only connection type 2 changes the DB.ConexaoSql setting; any other type leaves
                // it as it is.
                DB.ConexaoSql.SetarConexao = "2";
            }
            //  FIM CONEXÃO LINQ
            if (tipoCartao == "CREDITO")
            {
                lblTipoCartao.Text = "CARTAO DE CREDITO";
                panelTopo.BackColor = System.Drawing.Color.FromArgb(140, 0, 180);
            }
            else if (tipoCartao == "PIX")
            {
                lblTipoCartao.Text = "PAGAMENTO PIX";
                panelTopo.BackColor = System.Drawing.Color.FromArgb(0, 180, 80);
            }
            else
            {
                // Any tipoCartao other than "CREDITO" or "PIX", null included, is shown as debit
                // with the blue header.
                lblTipoCartao.Text = "CARTAO DE DEBITO";
                panelTopo.BackColor = System.Drawing.Color.FromArgb(0, 120, 200);
            }

            // The value string is shown exactly as received, so "12,50" becomes "R$ 12,50". The
            // same string is later sent to Venda and converted with Convert.ToDecimal.
            lblValorCartao.Text = "R$ " + ValorTransacao;
            MensagemExibida = "Insira ou aproxime o cartao na maquina de pagamento";
        }



        // Método para atualizar a mensagem exibida
        private void SetarMensagem(string Mensagem, int tipoCampo)
        {
            // This method is handed to CliSitefAPI as its message callback. It only stores values,
            // and timerTEF_Tick puts them on screen. When tipoCampo is 584, the text is QR code
            // content, not a status message, so a fixed prompt is shown instead.
            if (tipoCampo == 584)
            {
                MensagemExibida = "Leia o QRCODE";
                mensagemQRCODE = Mensagem;
                exibirQRCODE = true;
            }
            else
            {
                MensagemExibida = Mensagem;
            }

            UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] SetarMensagem: " + MensagemExibida);
        }

        /// <summary>
        /// Returns true only when Venda returns 0 and the row update succeeds. Every failure path
        /// sets retornoOperacaoTef to "Erro" and requests worker cancellation, so
        /// RunWorkerCompleted sees e.Cancelled.
        /// </summary>
        bool Tef(string Valor, int funcao)
        {
            bool retorno = true;
            // Clears the ids from any earlier transaction before a new row is inserted.
            ConfigFrenteCaixa.IdTransacaoTef = 0;
            _IdTransacaoTef = 0;
            TransacaoEfetuadaComSuceso = false;
            UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] inicio - TransacaoEfetuadaComSuceso == false");

            try
            {
                retornoOperacaoTef = "";
                // The row must exist before Venda runs, because the fiscal date and time sent to
                // CliSiTef come from it.
                if (!insereTransacao())
                {
                    //Se erro retorna falso
                    MensagemExibida = "Erro ao criar nova transacao!\nTENTE NOVAMENTE!";
                    this.MostrarMensagemErro(MensagemExibida);
                    System.Threading.Thread.Sleep(1000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                    return false;
                }

                string DataTef = UteisForms.formataDataTef(ConfigFrenteCaixa.DataTransacaoTef.ToString());// YYYYMMDD 
                string HoraTef = UteisForms.formataHoraTef(ConfigFrenteCaixa.HoraTransacaoTef.ToString());//HHmmSS

                // Reads the next invoice number from the database, which is used as the coupon
                // number. Exceptions from this read reach the outer catch.
                int numcupom = this.RetornaNumeroNota();

                string valor = Valor;
                // UteisForms.getCodigo formats the number with width 6, and that text is sent to
                // Venda.
                string numeroCupom = UteisForms.getCodigo(numcupom, 6);
                string dataFiscal = DataTef;
                string hora = HoraTef;
                string Operador = ConfigFrenteCaixa.NomeOperador;
                string ParamAdic = "";
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] inicio - clisitef.Venda - valor: " + valor + " cupom: " + numeroCupom);

                // Blocks this worker thread while CliSiTef runs the whole interaction; progress
                // comes back through SetarMensagem.
                int retorno2 = clisitef.Venda(funcao, valor, numeroCupom, dataFiscal, hora, Operador, ParamAdic);
                string MensErro = "";
                if (retorno2 == 0)
                {
                    //Transação aprovada
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] retorno = 0 - antes grava transacao");
                    int contador = 0;
                    // Retries the row update until it works. The counter goes up once before each
                    // attempt and once more in the catch, so each failed pass adds two. After
                    // three failures it reaches 6, and from then on the operator is asked after
                    // every failure.
                    while (true)
                    {
                        try
                        {
                            contador++;
                            gravaTransacao(Convert.ToDecimal(valor), Convert.ToInt32(numeroCupom));
                            break;
                        }
                        catch (Exception ex)
                        {
                            contador++;
                            System.Threading.Thread.Sleep(1000);
                            UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] gravaTransacao tentativa=" + contador.ToString() + " ex=" + ex.Message);
                            if (contador > 5)
                            {
                                // A yes repeats the update. A no undoes the approved sale through
                                // FinalizaTransacao and ends with an error.
                                if (this.MostrarMensagemPergunta("A Transacao foi aprovada!\nPorem ocorreu um erro ao gravar no Banco.\nDeseja tentar novamente?", "Diamante"))
                                    continue;

                                else
                                {
                                    // FinalizaTransacao takes byte buffers, so each value is
                                    // ASCII-encoded with a trailing null character.
                                    byte[] CUPOM = System.Text.Encoding.ASCII.GetBytes(numeroCupom + "\0");//Numero do cupom fiscal da aplicação
                                    byte[] DATA = System.Text.Encoding.ASCII.GetBytes(dataFiscal + "\0");//Data fiscal da aplicação
                                    byte[] HORA = System.Text.Encoding.ASCII.GetBytes(hora + "\0");//Hora da aplicação                           

                                    clisitef.FinalizaTransacao(0, CUPOM, DATA, HORA);//desfaz a transacao
                                    MudaparaMensagemErro();
                                    MensErro = "Operacao Cancelada pelo Operador!";
                                    SetarMensagem(MensErro, 0);
                                    this.MostrarMensagemErro(MensErro);
                                    retorno = false;
                                    System.Threading.Thread.Sleep(2000);
                                    retornoOperacaoTef = "Erro";
                                    backgroundWorker1.CancelAsync();
                                    return retorno;
                                }
                            }
                        }
                    }
                    // Reached only after gravaTransacao returns without throwing.
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] retorno = 0 - apos grava transacao");                    
                    TransacaoEfetuadaComSuceso = true;

                    MensErro = "Transacao efetuada com sucesso!";
                    SetarMensagem(MensErro, 0);

                    retorno = true;
                    // The one-second pause lets timerTEF show the success message before the
                    // worker completes.
                    System.Threading.Thread.Sleep(1000);
                    retornoOperacaoTef = "Ok";
                    return retorno;
                }
                else
                {
                    //Erro na transação
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] retorno = " + retorno2.ToString());
                    // Turns the non-zero Venda code into the text to show.
                    MensErro = clisitef.RetornoErroSITEF(retorno2);
                    MensagemExibida = MensErro;
                    MudaparaMensagemErro();
                    SetarMensagem(MensagemExibida, 0);
                    retorno = false;
                    this.MostrarMensagemErro(MensagemExibida);
                    System.Threading.Thread.Sleep(2000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                    return retorno;

                }
            }
            catch (Exception ex)
            {
                // Exceptions from the database reads or from Venda end up here. retornoOperacaoTef
                // is set to "Erro", so RunWorkerCompleted closes the form with Cancel.
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] Tef Exception: " + ex.Message);
                MudaparaMensagemErro();
                SetarMensagem(ex.Message, 0);
                System.Threading.Thread.Sleep(1000);
                retornoOperacaoTef = "Erro";
                backgroundWorker1.CancelAsync();
            }
            return retorno;
        }

        /// <summary>
        /// Opens its own connection for the read. Errors are logged and rethrown to Tef.
        /// </summary>
        int RetornaNumeroNota()
        {
            int retorno = 0;
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    // Passes the company id, the configured NFC-e series, an empty string, "65"
                    // and no transaction.
                    retorno = new NfSaidaDAO(conexao).retornaNumeroNota(UteisEmpresa.IdEmpresa, ConfigFrenteCaixa.SerieNfce, "", "65", (SqlTransaction)null);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] RetornaNumeroNota: " + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Changes only the colors of lblMensagens; the text is still set through MensagemExibida.
        /// </summary>
        void MudaparaMensagemErro()
        {
            lblMensagens.BackColor = Color.FromArgb(140, 0, 0);
            lblMensagens.ForeColor = Color.FromArgb(255, 200, 200);
            
        }

        /// <summary>
        /// Creates the transaction row with status "T" and reads it back to fill
        /// ConfigFrenteCaixa.DataTransacaoTef and HoraTransacaoTef. If the lookup returns null,
        /// those keep their previous values. Any exception is logged and turned into false.
        /// </summary>
        bool insereTransacao()
        {
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    TransacaoTefDAO TransacaoTefDAO = new TransacaoTefDAO(conexao);
                    TransacaoTef tef = new TransacaoTef();
                    tef.StatusTransacao = "T";
                    tef.IdTerminal = ConfigFrenteCaixa.IdTerminal;
                    tef.empresa_id = UteisEmpresa.IdEmpresa;
                    TransacaoTef saida = TransacaoTefDAO.InserirStatus(tef);
                    ConfigFrenteCaixa.IdTransacaoTef = saida.IdTransacaoTef;
                    _IdTransacaoTef = saida.IdTransacaoTef;
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] insereTransacao: " + _IdTransacaoTef.ToString());
                    TransacaoTef retorno = TransacaoTefDAO.LocalizarRegistro(_IdTransacaoTef);
                    if (retorno != null)
                    {
                        ConfigFrenteCaixa.HoraTransacaoTef = retorno.HoraTransacao;
                        ConfigFrenteCaixa.DataTransacaoTef = retorno.DataTransacao;
                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] insereTransacao Exception: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Updates the row created by insereTransacao to status "N". It copies the values in
        /// UTEIS.UteisTef and sets the sale value, coupon and payment method. Exceptions are logged
        /// and rethrown so that the retry loop in Tef sees them.
        /// </summary>
        void gravaTransacao(decimal Valor, int Cupom)
        {
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    TransacaoTefDAO TransacaoTefDAO = new TransacaoTefDAO(conexao);
                    TransacaoTef tef = new TransacaoTef();
                    tef.NumCupom = Cupom;
                    tef.Valor = Valor;
                    tef.StatusTransacao = "N";

                    tef.CodModalidade = UTEIS.UteisTef.CodModalidade;
                    tef.TipoModalidade = UTEIS.UteisTef.TipoModalidade;

                    tef.CodRede = UTEIS.UteisTef.CodRede;
                    // A null brand code or authorization code is stored as an empty string.
                    tef.CodBandeira = UTEIS.UteisTef.CodBandeira == null ? "" : UTEIS.UteisTef.CodBandeira;
                    tef.NsuHost = Convert.ToDouble(UTEIS.UteisTef.NsuHost).ToString();
                    tef.Nsu = UTEIS.UteisTef.Nsu;
                    tef.CodAutorizacao = UTEIS.UteisTef.CodAutorizacao == null ? "" : UTEIS.UteisTef.CodAutorizacao;
                    tef.NomeRede = UTEIS.UteisTef.NomeRede;
                    tef.DescontoCartao = UTEIS.UteisTef.DescontoCartao;
                    // ValorTransacao gets UteisTef.ValorLiquido, while Valor holds the amount that
                    // was sent to Venda.
                    tef.ValorTransacao = UTEIS.UteisTef.ValorLiquido;
                    tef.IdFormaPagamento = _IdFormaPagamento;

                    tef.ComprovanteCliente = UTEIS.UteisTef.ComprovanteCliente;
                    tef.ComprovanteEstabelecimento = UTEIS.UteisTef.ComprovanteEstabelecimento;
                    tef.IdTerminal = ConfigFrenteCaixa.IdTerminal;
                    tef.IdTransacaoTef = _IdTransacaoTef;
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] gravaTransacao: " + _IdTransacaoTef.ToString());

                    TransacaoTefDAO.AtualizarRegistro(tef);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] gravaTransacao Exception: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Runs on the worker thread. It turns the result of Tef into
        /// ConfigFrenteCaixa.TransacaoTefConfirmada, and any exception leaves that flag false.
        /// </summary>
        private void ChamaTEF()
        {
            try
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] ChamaTEF - operacao: " + operacao.ToString());
                if (Tef(_valor_transacao, operacao))
                {
                    ConfigFrenteCaixa.TransacaoTefConfirmada = true;
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] ChamaTEF - TransacaoTefConfirmada = true");
                }
                else
                {
                    ConfigFrenteCaixa.TransacaoTefConfirmada = false;
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] ChamaTEF - TransacaoTefConfirmada = false");
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] ChamaTEF Exception: " + ex.Message);
                ConfigFrenteCaixa.TransacaoTefConfirmada = false;
            }
        }

        /// <summary>
        /// Uses ZXing to draw a QR code of the given pixel size with no quiet-zone margin, and
        /// returns it as a new Bitmap. Encoding errors are rethrown.
        /// </summary>
        public Bitmap GerarQRCode(int width, int height, string text)
        {
            try
            {

                BarcodeWriter barcodeWriter = new BarcodeWriter();

                EncodingOptions encodingOptions = new EncodingOptions() { Width = width, Height = height, Margin = 0 };
                barcodeWriter.Options = encodingOptions;
                barcodeWriter.Format = BarcodeFormat.QR_CODE;
                return new Bitmap(barcodeWriter.Write(text));
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Runs every 10 ms on the UI thread and is the only place that copies the worker-side
        /// state into the controls.
        /// </summary>
        private void timerTEF_Tick(object sender, EventArgs e)
        {
            lblMensagens.Text = MensagemExibida;
            lblMensagens.Refresh();

            // Desabilita o botao Cancelar quando a transacao ja foi autorizada.
            if (TransacaoEfetuadaComSuceso && btnCancelarCartao.Enabled)
            {
                btnCancelarCartao.Enabled = false;
            }
            if (mensagemOriginal != MensagemExibida )
            {
                 UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] timerTEF_Tick: " + MensagemExibida);

                mensagemOriginal = MensagemExibida;
            }
            
            // The layout is rebuilt only when SetarMensagem has raised the flag. With a 1024-wide
            // client area, qrX = (1024 - 380) / 2 = 322, so the 380-pixel code and the button
            // below it are centered.
            if (exibirQRCODE)
            {
                lblValorCartao.Visible = false;
                lblInstrucao.Visible = true;
                lblInstrucao.Text = "Leia o QR Code com o aplicativo do banco";
                lblInstrucao.Location = new Point(0, 90);
                lblInstrucao.Size = new Size(this.ClientSize.Width, 60);
                int qrSize = 380;
                int qrX = (ClientSize.Width - qrSize) / 2;

                imageQrCode.Visible = true;
                imageQrCode.Location = new Point(qrX, 160);
                imageQrCode.Size = new Size(qrSize, qrSize);
                // Builds the bitmap at the same 380×380 size as the PictureBox, so StretchImage
                // does not scale it.
                imageQrCode.Image = GerarQRCode(qrSize, qrSize, mensagemQRCODE);
                imageQrCode.BringToFront();

                // Posiciona Cancelar abaixo do QR code
                int btnCancelarY = 560;
                btnCancelarCartao.Location = new Point(qrX, btnCancelarY);
                btnCancelarCartao.Size = new Size(qrSize, 70);
                btnCancelarCartao.BringToFront();

                // Clearing the flag stops the bitmap from being rebuilt on every tick.
                exibirQRCODE = false;                
            }
        }

        /// <summary>
        /// Resets the global exit flag before the worker starts, so the new flow is not stopped at
        /// once.
        /// </summary>
        private void FrmPagamentoCartao_Load(object sender, EventArgs e)
        {
            // Clear any stale flag from prior session.
            ConfigFrenteCaixa.SairFluxoTEF = false;
            UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] Load - Formulario carregado");
            CentralizarElementos();
        }

        /// <summary>
        /// Centers the amount and the button from the current client size. With an 80-pixel header
        /// and a width of 1024, the button lands at x = 312 and y = 80 + 30 + 100 + 60 = 270.
        /// </summary>
        private void CentralizarElementos()
        {
            int formWidth = this.ClientSize.Width;
            int formHeight = this.ClientSize.Height;
            int topoHeight = panelTopo.Height;
            int rodapeHeight = lblMensagens.Height;

            // Centraliza valor do cartao
            lblValorCartao.Location = new Point(0, topoHeight + 30);
            lblValorCartao.Size = new Size(formWidth, 100);

            // Centraliza botao cancelar
            int btnWidth = 400;
            int btnX = (formWidth - btnWidth) / 2;           
            int btnY = topoHeight + 30 + 100 + 60;
            btnCancelarCartao.Location = new Point(btnX, btnY);
            btnCancelarCartao.Size = new Size(btnWidth, 70);

        }

        /// <summary>
        /// Checks the connection and starts the timer before the worker, so the first status
        /// messages are shown. The one-second pause runs on the UI thread before RunWorkerAsync.
        /// </summary>
        private void FrmPagamentoCartao_Shown(object sender, EventArgs e)
        {
            UteisLocalDB.VerificaEstadoConexao();
            timerTEF.Enabled = true;
            System.Threading.Thread.Sleep(1000);
            PassouCompleted = false;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Creates a new CliSitefAPI for each run, linked to this form and to SetarMensagem, and
        /// resets its counters before ChamaTEF. Errors are shown through Invoke because this runs
        /// off the UI thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] DoWork PassouDowork=" + PassouDowork.ToString());
                if (!PassouDowork)
                {
                    clisitef = new CliSitefAPI();
                    clisitef.OwnerForm = this;
                    clisitef.SetarMensagem = new CliSitefAPI.DelegateMensagem(this.SetarMensagem);
                    ConfigFrenteCaixa.SairFluxoTEF = false;
                    PassouDowork = true;
                    CliSitefAPI.ResetContadores(); 
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] DoWork - contadores resetados, iniciando TEF");
                    ChamaTEF();
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] DoWork - apos ChamaTEF()");
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] DoWork Exception: " + ex.Message);
                this.MostrarMensagemErro(ex.Message, "Aviso");
            }

            // Tef calls CancelAsync on every failure, so setting e.Cancel here makes
            // RunWorkerCompleted see e.Cancelled.
            if (backgroundWorker1.CancellationPending)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] CancellationPending");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. An approved transaction is checked first, so it closes with OK
        /// even when cancellation was requested. Every other outcome, exceptions included, closes
        /// with Cancel and leaves TransacaoTefConfirmada false.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                PassouDowork = false;
                timerTEF.Enabled = false;

                if (TransacaoEfetuadaComSuceso || retornoOperacaoTef == "Ok")
                {
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] RunWorkerCompleted - transacao efetivada (confirma como paga)");
                    ConfigFrenteCaixa.TransacaoTefConfirmada = true;
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                if (_canceladoPeloUsuario || e.Cancelled)
                {
                    UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] RunWorkerCompleted - Cancelado (sem transacao efetivada)");
                    ConfigFrenteCaixa.TransacaoTefConfirmada = false;
                    DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] RunWorkerCompleted - retorno: " + retornoOperacaoTef);
                ConfigFrenteCaixa.TransacaoTefConfirmada = false;
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] RunWorkerCompleted Exception: " + ex.Message);
                ConfigFrenteCaixa.TransacaoTefConfirmada = false;
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Forces a repaint whenever the form is activated.
        /// </summary>
        private void FrmPagamentoCartao_Activated(object sender, EventArgs e)
        {
            this.Refresh();
        }

        // Cancela a operação TEF: sinaliza a saida do fluxo, dispara
        // backgroundWorker1.CancelAsync() e fecha o form.
        private void CancelarOperacaoTef()
        {
            // Transacao ja autorizada: o cancelamento e ignorado.
            if (TransacaoEfetuadaComSuceso)
            {
                // Refused after approval, because by then the sale is done and its row has been
                // updated.
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] CancelarOperacaoTef IGNORADO - transacao ja autorizada");
                this.MostrarMensagemErro("Pagamento ja autorizado. Aguarde a conclusao.");
                return;
            }
            _canceladoPeloUsuario = true;
            // SairFluxoTEF is the global signal to leave the TEF flow; it is set before
            // CancelAsync and before the form closes.
            ConfigFrenteCaixa.SairFluxoTEF = true;
            ConfigFrenteCaixa.TransacaoTefConfirmada = false;
            retornoOperacaoTef = "Erro";
            backgroundWorker1.CancelAsync();
            timerTEF.Enabled = false;
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so ESC reaches the form even when a child control has focus.
        /// Cancelling always needs a confirmation first.
        /// </summary>
        private void FrmPagamentoCartao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && this.MostrarMensagemPergunta("Deseja cancelar a operacao?"))
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] KeyDown ESC - Cancelado");
                CancelarOperacaoTef();
            }
        }

        private void btnCancelarCartao_Click(object sender, EventArgs e)
        {
            if (this.MostrarMensagemPergunta("Deseja cancelar o pagamento?"))
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmPagamentoCartao] btnCancelarCartao_Click - Cancelado");
                CancelarOperacaoTef();
            }
        }

        /// <summary>
        /// The worker thread calls this too, so the dialog is marshalled to the UI thread when
        /// required.
        /// </summary>
        private void MostrarMensagemErro(string mensagem, string titulo = "Atencao")
        {
            if (this.InvokeRequired)
            {
                this.Invoke((System.Windows.Forms.MethodInvoker)delegate { FrmMensagem.Erro(mensagem, titulo); });
                return;
            }
            FrmMensagem.Erro(mensagem, titulo);
        }

        /// <summary>
        /// Invoke blocks until the dialog is closed, so the captured answer is set before it is
        /// returned to the worker.
        /// </summary>
        private bool MostrarMensagemPergunta(string mensagem, string titulo = "Atencao")
        {
            if (this.InvokeRequired)
            {
                bool retorno = false;
                this.Invoke((System.Windows.Forms.MethodInvoker)delegate
                {
                    retorno = FrmMensagem.Pergunta(mensagem, titulo);
                });
                return retorno;
            }
            return FrmMensagem.Pergunta(mensagem, titulo);
        }

        /// <summary>
        /// Disposes the container, which owns timerTEF.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless, maximized 1024×768 layout with no control box and a 10 ms timer.
        /// The progressBar panel is 1×1 and hidden. Cancellation is enabled on the worker, which
        /// DoWork relies on through CancellationPending.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerTEF = new System.Windows.Forms.Timer(this.components);
            this.panelTopo = new System.Windows.Forms.Panel();
            this.lblTipoCartao = new System.Windows.Forms.Label();
            this.lblValorCartao = new System.Windows.Forms.Label();
            this.lblInstrucao = new System.Windows.Forms.Label();
            this.imageQrCode = new System.Windows.Forms.PictureBox();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnCancelarCartao = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.Panel();
            this.panelTopo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // timerTEF
            // 
            this.timerTEF.Interval = 10;
            this.timerTEF.Tick += new System.EventHandler(this.timerTEF_Tick);
            // 
            // panelTopo
            // 
            this.panelTopo.BackColor = System.Drawing.Color.FromArgb(0, 120, 200);
            this.panelTopo.Controls.Add(this.lblTipoCartao);
            this.panelTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopo.Location = new System.Drawing.Point(0, 0);
            this.panelTopo.Name = "panelTopo";
            this.panelTopo.Size = new System.Drawing.Size(1024, 80);
            this.panelTopo.TabIndex = 0;
            // 
            // lblTipoCartao
            // 
            this.lblTipoCartao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTipoCartao.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold);
            this.lblTipoCartao.ForeColor = System.Drawing.Color.White;
            this.lblTipoCartao.Location = new System.Drawing.Point(0, 0);
            this.lblTipoCartao.Name = "lblTipoCartao";
            this.lblTipoCartao.Size = new System.Drawing.Size(1024, 80);
            this.lblTipoCartao.TabIndex = 0;
            this.lblTipoCartao.Text = "CARTAO DE DEBITO";
            this.lblTipoCartao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblValorCartao
            // 
            this.lblValorCartao.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblValorCartao.Font = new System.Drawing.Font("Segoe UI", 52F, System.Drawing.FontStyle.Bold);
            this.lblValorCartao.ForeColor = System.Drawing.Color.FromArgb(0, 255, 100);
            this.lblValorCartao.Location = new System.Drawing.Point(0, 110);
            this.lblValorCartao.Name = "lblValorCartao";
            this.lblValorCartao.Size = new System.Drawing.Size(1024, 100);
            this.lblValorCartao.TabIndex = 1;
            this.lblValorCartao.Text = "R$ 0,00";
            this.lblValorCartao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInstrucao
            // 
            this.lblInstrucao.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.lblInstrucao.ForeColor = System.Drawing.Color.White;
            this.lblInstrucao.Location = new System.Drawing.Point(50, 230);
            this.lblInstrucao.Name = "lblInstrucao";
            this.lblInstrucao.Size = new System.Drawing.Size(924, 60);
            this.lblInstrucao.TabIndex = 2;
            this.lblInstrucao.Text = "";
            this.lblInstrucao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInstrucao.Visible = false;
            // 
            // imageQrCode
            // 
            this.imageQrCode.BackColor = System.Drawing.Color.White;
            this.imageQrCode.Location = new System.Drawing.Point(312, 240);
            this.imageQrCode.Name = "imageQrCode";
            this.imageQrCode.Size = new System.Drawing.Size(400, 400);
            this.imageQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageQrCode.TabIndex = 3;
            this.imageQrCode.TabStop = false;
            this.imageQrCode.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1, 1);
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.lblMensagens.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMensagens.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMensagens.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblMensagens.ForeColor = System.Drawing.Color.FromArgb(0, 220, 255);
            this.lblMensagens.Location = new System.Drawing.Point(0, 648);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(1024, 120);
            this.lblMensagens.TabIndex = 5;
            this.lblMensagens.Text = "Aguardando...";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnCancelarCartao
            // 
            this.btnCancelarCartao.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancelarCartao.BackColor = System.Drawing.Color.FromArgb(160, 20, 20);
            this.btnCancelarCartao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelarCartao.FlatAppearance.BorderSize = 0;
            this.btnCancelarCartao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelarCartao.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnCancelarCartao.ForeColor = System.Drawing.Color.White;
            this.btnCancelarCartao.Location = new System.Drawing.Point(312, 480);
            this.btnCancelarCartao.Name = "btnCancelarCartao";
            this.btnCancelarCartao.Size = new System.Drawing.Size(400, 70);
            this.btnCancelarCartao.TabIndex = 6;
            this.btnCancelarCartao.Text = "CANCELAR";
            this.btnCancelarCartao.UseVisualStyleBackColor = false;
            this.btnCancelarCartao.Click += new System.EventHandler(this.btnCancelarCartao_Click);
            // 
            // FrmPagamentoCartao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelarCartao);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblInstrucao);
            this.Controls.Add(this.imageQrCode);
            this.Controls.Add(this.lblValorCartao);
            this.Controls.Add(this.lblMensagens);
            this.Controls.Add(this.panelTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPagamentoCartao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FrmPagamentoCartao_Activated);
            this.Load += new System.EventHandler(this.FrmPagamentoCartao_Load);
            this.Shown += new System.EventHandler(this.FrmPagamentoCartao_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPagamentoCartao_KeyDown);
            this.panelTopo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
