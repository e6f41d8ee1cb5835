/*
 * Runs a full-screen PIX payment for the checkout: when the form is shown it clears the static
 * state on PagamentoPixController, requests a token and starts ChamaPix, which creates the charge,
 * records it and then waits for its status. A 10 ms timer polls the controller's static message,
 * QR code text and expiry time, and the ConfigFrenteCaixa flags, then redraws the screen. It
 * closes the form through botaoConfirma when TransacaoPixConfirmada is set, or through
 * botaoCancela when SairFluxoPIX is set. Ctrl+S, Esc, the cancel button and the countdown all set
 * SairFluxoPIX. All of this goes through static fields, so only one payment flow can run at a
 * time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UTEIS;
using ZXing;
using POJOS;
using DAO;
using PixGateway;

namespace FORMSSELFCHECKOUT
{
    public class FrmPagamentoPIX : Form
    {
        #region Variáveis
        /// <summary>
        /// Overwritten in ChamaPix with the supervisor check result; null means access was refused,
        /// and the status loop then continues without confirming.
        /// </summary>
        private static PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Static because the static ChamaPix reads it; every constructor call with arguments
        /// overwrites it, so a second form built with arguments changes the amount used by the next
        /// charge.
        /// </summary>
        private static decimal valor_transacao = 0;
        private static int id_nota = 0;
        private static int opercao = 0;

        /// <summary>
        /// Set just before Dispose so the two public flags record which path closed the form.
        /// </summary>
        public bool _BotaoConfirma;
        public bool _BotaoCancela;
        private bool exibirQRCODE;
        private int operacao;
        private int _IdFormaPagamento;
        private string mensagemQRCODE = "";

        public TimeSpan? HoraTransacaoTef;
        public DateTime? DataTransacaoTef;
        public int IdTransacaoPix;

        private string PastaLogPix = Application.StartupPath + @"\log_PIX";
        /// <summary>
        /// Built from the first ten characters of the server date text with slashes removed, giving
        /// one log file per calendar date when the culture prints the date first; the initializer
        /// runs for every instance, including the parameterless ones.
        /// </summary>
        private string LogPIX = Application.StartupPath + @"\log_PIX\" + @"LogPix_" + (UteisForms.DataServidor().ToString()).Substring(0, 10).Replace(@"/", "") + ".txt";
        private string MensagemExibida = "";
        private string retornoOperacaoTef = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerPIX;
        private System.Windows.Forms.Panel panelTopo;
        private System.Windows.Forms.Label lblTituloPIX;
        public System.Windows.Forms.Label lblTempoRestante;
        private System.Windows.Forms.Label lblValor;
        public System.Windows.Forms.PictureBox imageQrCode;
        private System.Windows.Forms.Label lblAguardando;
        public System.Windows.Forms.Label lblMensagens;
        private System.Windows.Forms.Label lblCancelar;
        private System.Windows.Forms.Button btnCancelarPIX;
        #endregion


        /// <summary>
        /// Clears SairFluxoPIX so a flag left over from an earlier payment does not close this form
        /// on the first timer tick.
        /// </summary>
        public FrmPagamentoPIX(int _opercao, int IdFormaPagamento, decimal _valor_operacao, int _id_nota)
        {
            InitializeComponent();
            valor_transacao = _valor_operacao;
            _IdFormaPagamento = IdFormaPagamento;
            id_nota = _id_nota;
            operacao = _opercao;
            UteisForms.CriarPasta(PastaLogPix);
            ConfigFrenteCaixa.SairFluxoPIX = false;
            // Atualiza label de valor
            lblValor.Text = "R$ " + _valor_operacao.ToString("N2");
        }

        /// <summary>
        /// Skips InitializeComponent, so the instance has no controls; ChamaPix builds one only to
        /// read the LogPIX path.
        /// </summary>
        public FrmPagamentoPIX() {

        }

        private void FrmPagamentoPIX_Load(object sender, EventArgs e) {
        }
        /// <summary>
        /// The timer is enabled before the controller state is reset, and Thread.Sleep blocks the
        /// UI thread for one second, so no tick runs until this handler returns.
        /// </summary>
        private void FrmPagamentoPIX_Shown(object sender, EventArgs e) {
            UteisLocalDB.VerificaEstadoConexao();
            timerPIX.Enabled = true;
            Thread.Sleep(1000);

            // Clears stop flag, message, QR code and expiry so nothing from an earlier transaction
            // shows up on this screen.
            PixGateway.Controller.PagamentoPixController.criterioParadaExterna = false;
            PixGateway.Controller.PagamentoPixController.StatusAPI = null;
            PixGateway.Controller.PagamentoPixController.MensagemAPI = null;
            PixGateway.Controller.PagamentoPixController.QrCodeAPI = null;
            PixGateway.Controller.PagamentoPixController.TempoFinalQrGerado = DateTime.MinValue;

            PixGateway.Controller.PagamentoPixController.geraTokenPix();

            // Not awaited: ChamaPix runs on the UI thread up to its first await and then resumes
            // through the WinForms synchronization context, and exceptions it rethrows end up in
            // the returned Task.
            ChamaPix();
        }

        /// <summary>
        /// Each tick shows the controller's message and countdown and, while QrCodeAPI is non-null,
        /// builds a new 400x400 bitmap from it; the first non-null value swaps the waiting label
        /// for the QR code and the Esc hint.
        /// </summary>
        private void timerPIX_Tick(object sender, EventArgs e) {
            // Atualizar mensagens
            lblMensagens.Text = PixGateway.Controller.PagamentoPixController.MensagemAPI;
            lblMensagens.Refresh();

            TimeSpan tempoRestante = PixGateway.Controller.PagamentoPixController.TempoFinalQrGerado - DateTime.Now;
            // Only the Minutes and Seconds parts are used, so 2 min 5 s left shows "02:05", and 1
            // h 2 min 5 s also shows "02:05".
            lblTempoRestante.Text = string.Format("{0:00}:{1:00}", tempoRestante.Minutes, tempoRestante.Seconds);
            lblTempoRestante.Refresh();

            // Both parts are zero or negative once the expiry has passed, so any past expiry ends
            // the flow and clears the confirmation flag.
            if (tempoRestante.Minutes <= 0 && tempoRestante.Seconds <= 0) {
                ConfigFrenteCaixa.SairFluxoPIX = true;
                ConfigFrenteCaixa.TransacaoPixConfirmada = false;
            }

            if (PixGateway.Controller.PagamentoPixController.QrCodeAPI != null) {
                lblAguardando.Text = "";
                imageQrCode.Visible = true;
                lblCancelar.Visible = true;
                imageQrCode.Image = GerarQRCode(400, 400, PixGateway.Controller.PagamentoPixController.QrCodeAPI);
            }

            // Confirmation is checked before the exit flag. botaoConfirma disposes the form, which
            // also disposes the timer through components, so no further ticks follow.
            if (ConfigFrenteCaixa.TransacaoPixConfirmada) {
                botaoConfirma("Confirmacao pelo timerPIX_Tick() dentro da interacao");
            }

            if (ConfigFrenteCaixa.SairFluxoPIX) {
                botaoCancela("SairFluxoPIX");
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form gets these keys before any focused control; the key name
        /// is compared as text.
        /// </summary>
        private void FrmPagamentoPIX_KeyDown(object sender, KeyEventArgs e) {
            if (e.Control) {
                if (e.KeyCode.ToString() == "S") {
                    if (FrmMensagem.Pergunta("Deseja cancelar a operacao?", "Atencao")) {
                        UteisForms.ArquivoLog(LogPIX, "[FrmPagamentoPIX] - KeyDown() --<CTRL + S>-- (Confirmado)");
                        ConfigFrenteCaixa.SairFluxoPIX = true;
                        botaoCancela("Cancelamento da transacao com o CTRL + S");
                    }
                }
            }
            if (e.KeyCode == Keys.Escape) {
                // Esc only cancels once the QR code is visible; the button has no such check.
                if (imageQrCode.Visible && FrmMensagem.Pergunta("Deseja cancelar a operacao?", "Atencao")) {
                    UteisForms.ArquivoLog(LogPIX, "[FrmPagamentoPIX] - KeyDown() --<Esc>-- (Confirmado)");
                    PixGateway.Controller.PagamentoPixController.criterioParadaExterna = true;
                    ConfigFrenteCaixa.SairFluxoPIX = true;
                    botaoCancela("Cancelamento da transacao com o ESC");
                }
            }
        }

        private void btnCancelarPIX_Click(object sender, EventArgs e) {
            if (FrmMensagem.Pergunta("Deseja cancelar o pagamento PIX?", "Atencao")) {
                UteisForms.ArquivoLog(LogPIX, "[FrmPagamentoPIX] - btnCancelarPIX_Click() -- Cancelado pelo botao");
                PixGateway.Controller.PagamentoPixController.criterioParadaExterna = true;
                ConfigFrenteCaixa.SairFluxoPIX = true;
                botaoCancela("Cancelamento pelo botao touch");
            }
        }

        /// <summary>
        /// Sets the controller's stop flag, which ChamaPix reads after AguardaStatus returns to
        /// record the final status. It then blocks the UI for three seconds before disposing.
        /// </summary>
        private void botaoCancela(string motivo) {
            _BotaoCancela = true;
            PixGateway.Controller.PagamentoPixController.criterioParadaExterna = true;
            UteisForms.ArquivoLog(LogPIX, "[FrmPagamentoPIX] - botaoCancela() --<Motivo: " + motivo + ">-- Finalizando Formulario...");
            Thread.Sleep(3000);
            this.Dispose();
        }

        /// <summary>
        /// Needs response_tran_pix, which ChamaPix stores after a successful CriarPagamento,
        /// because its uuid is the key for the date/status update.
        /// </summary>
        private void botaoConfirma(string motivo) {
            _BotaoConfirma = true;
            PixGateway.Controller.PagamentoPixController.AtualizaDataStatusPix(PixGateway.Controller.PagamentoPixController.response_tran_pix.uuid, ConfigFrenteCaixa.IdTerminal);
            UteisForms.ArquivoLog(LogPIX, "[FrmPagamentoPIX] - botaoConfirma() --<Transacao Confirmada>-- Finalizando Formulario...");
            Thread.Sleep(2000);
            this.Dispose();
        }

        private void FrmPagamentoPIX_Activated(object sender, EventArgs e) {
            this.Refresh();
        }

        public Bitmap GerarQRCode(int width, int height, string text) {
            try {
                var qrCodeWriter = new BarcodeWriter {
                    Options = new ZXing.Common.EncodingOptions {
                        Width = width,
                        Height = height,
                        Margin = 0
                    },
                    Format = ZXing.BarcodeFormat.QR_CODE
                };
                // The ZXing output is copied into a new Bitmap at the requested size with no
                // quiet-zone margin.
                return new Bitmap(qrCodeWriter.Write(text));
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Two retry loops share the two-slot arrays: index 0 is for creating the charge and index
        /// 1 for waiting on its status. The whole method does nothing when preparaCampos reports
        /// the fields as invalid.
        /// </summary>
        public async static Task ChamaPix() {
            PixGateway.Entity.Params params_ = new PixGateway.Entity.Params();
            PixGateway.Entity.Response response_pix = new PixGateway.Entity.Response();

            params_ = PixGateway.Controller.PagamentoPixController.preparaCampos();
            // The amount from preparaCampos is replaced by the value given to the constructor.
            params_.transaction_amount = valor_transacao;

            bool[] tentar = { true, true };
            int[] nTentativa = { 0, 0 };

            if (params_.campos_validados) {
                if (ConfigFrenteCaixa.Token_pix == null)
                    PixGateway.Controller.PagamentoPixController.geraTokenPix();

                // On success the response becomes the controller's shared response_tran_pix, gets
                // the amount and integradora from the params, and is saved with insereTransacao
                // before the loop stops.
                while (tentar[0]) {
                    try {
                        nTentativa[0]++;
                        response_pix = await PixGateway.Controller.PagamentoPixController.CriarPagamento(params_);

                        PixGateway.Controller.PagamentoPixController.response_tran_pix = response_pix;
                        PixGateway.Controller.PagamentoPixController.response_tran_pix.transaction_amount = params_.transaction_amount;
                        PixGateway.Controller.PagamentoPixController.response_tran_pix.integradora = params_.integradora;
                        PixGateway.Controller.PagamentoPixController.insereTransacao(PixGateway.Controller.PagamentoPixController.response_tran_pix);
                        tentar[0] = false;

                        
                    }
                    catch (Exception ex) {                        
                        // Without internet the error is shown and rethrown, which ends ChamaPix
                        // with no retry prompt.
                        if (!PixGateway.Controller.PagamentoPixController.VerificarConexaoInternet()) {
                            FrmMensagem.Erro("Ocorreu um erro ao se conectar com a Internet\nFavor verificar conexao.", "PIX");
                            throw;
                        }

                        bool InvalidToken = false;
                        // On this exact message a new token is requested; InvalidToken stays
                        // false, so the retry prompt below still appears.
                        if (ex.Message == "401 - Unauthorized") {
                            try {
                                PixGateway.Controller.PagamentoPixController.geraTokenPix();
                                tentar[0] = true;
                            }
                            catch (Exception) {
                                throw;
                            }
                        }

                        if (!InvalidToken) {
                            FrmPagamentoPIX frmPagamentoPIX = new FrmPagamentoPIX();
                            // Yes loops again with a higher attempt count. No sets SairFluxoPIX,
                            // and the timer then closes the form.
                            if (FrmMensagem.Pergunta("Ocorreu um erro ao gerar o QrCode. \n\n" + ex.Message + " \n\nDeseja tentar novamente?", "ERRO")) {
                                tentar[0] = true;
                                UteisForms.ArquivoLog(frmPagamentoPIX.LogPIX, string.Format("[FrmPagamentoPIX] - ChamaPix() - CriarPagamento() [Tentativa: {0}] --<catch>-- Ex: {1}", nTentativa[0], ex.Message));
                                continue;
                            }
                            else {
                                tentar[0] = false;
                                ConfigFrenteCaixa.SairFluxoPIX = true;
                                UteisForms.ArquivoLog(frmPagamentoPIX.LogPIX, string.Format("[FrmPagamentoPIX] - ChamaPix() - CriarPagamento() [Tentativa: {0}] --<catch>-- Ex: {1}", nTentativa[0], ex.Message));
                            }
                        }
                    }
                }

                while (tentar[1]) {
                    try {
                        nTentativa[1]++;

                        // If creation never succeeded, response_pix is still the fresh Response
                        // built at the start, so this uuid decides whether a status wait is tried
                        // at all.
                        params_.id = response_pix.uuid;
  
                        if (params_.id != null) {
                            // A new token is requested before each status wait.
                            PixGateway.Controller.PagamentoPixController.geraTokenPix();
                            response_pix = await PixGateway.Controller.PagamentoPixController.AguardaStatus(params_);
                            PixGateway.Controller.PagamentoPixController.response_tran_pix.date_approved = response_pix.date_approved;
                            PixGateway.Controller.PagamentoPixController.response_tran_pix.status = response_pix.status;

                            // Status codes are written as given: "T" when confirmation is already
                            // flagged, "F" plus a date update when the stop flag was raised.
                            if (ConfigFrenteCaixa.TransacaoPixConfirmada)
                                PixGateway.Controller.PagamentoPixController.atualizaStatusTransacaoPix("T", params_.id, ConfigFrenteCaixa.IdTerminal);

                            if (PixGateway.Controller.PagamentoPixController.criterioParadaExterna) {
                                PixGateway.Controller.PagamentoPixController.AtualizaDataStatusPix(params_.id, ConfigFrenteCaixa.IdTerminal);
                                PixGateway.Controller.PagamentoPixController.atualizaStatusTransacaoPix("F", params_.id, ConfigFrenteCaixa.IdTerminal);
                            }
                        }

                        // Reached only when the wait and the updates did not throw.
                        tentar[1] = false;
                    }
                    catch (Exception ex) {
                        DialogResult dialogResult = DialogResult.None;
                        FrmPagamentoPIX frmPagamentoPIX = new FrmPagamentoPIX();
                        // Yes keeps the loop for another attempt. No marks the transaction "P",
                        // sets the exit flag and ends the loop.
                        dialogResult = FrmMensagem.Pergunta("Ocorreu um erro ao consultar pagamento. \n\n" + ex.Message + " \n\nDeseja tentar novamente?", "ERRO") ? DialogResult.Yes : DialogResult.No;

                        if (dialogResult == DialogResult.Yes) {
                            tentar[1] = true;
                            UteisForms.ArquivoLog(frmPagamentoPIX.LogPIX, string.Format("[FrmPagamentoPIX] - ChamaPix() - AguardaStatus() [Tentativa: {0}] --<catch>-- Ex: {1}", nTentativa[1], ex.Message));
                        }
                        else if (dialogResult == DialogResult.No) {
                            ConfigFrenteCaixa.TransacaoPixConfirmada = false;
                            ConfigFrenteCaixa.SairFluxoPIX = true;
                            PixGateway.Controller.PagamentoPixController.atualizaStatusTransacaoPix("P", PixGateway.Controller.PagamentoPixController.response_tran_pix.uuid, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(frmPagamentoPIX.LogPIX, "[FrmPagamentoPIX] - ChamaPix() - AguardaStatus() --<catch>-- Ex: " + ex.Message);
                            tentar[1] = false;
                        }

                        // Checked after every failure from the third attempt on, whatever the
                        // answer above. For example, on the third failure with the supervisor
                        // prompt answered Yes and access granted, the transaction is marked "A"
                        // and flagged as confirmed, even if "P" was just written.
                        if (nTentativa[1] >= 3) {
                            if (FrmMensagem.Pergunta("Deseja verificar o comprovante com o cliente e auxilio do supervisor?", "ERRO")) {
                                rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Cancelar Venda em Aberto", 1, ConfigFrenteCaixa.Modulo);

                                // Refused access leaves tentar[1] as the previous prompt set it,
                                // so the loop retries after a Yes and ends after a No.
                                if (rmPemissao == null)
                                    continue;

                                ConfigFrenteCaixa.TransacaoPixConfirmada = true;
                                PixGateway.Controller.PagamentoPixController.atualizaStatusTransacaoPix("A", PixGateway.Controller.PagamentoPixController.response_tran_pix.uuid, ConfigFrenteCaixa.IdTerminal);
                                tentar[1] = false;
                                continue;
                            }
                            else {
                                // Declining supervisor review marks the transaction "P" and sets
                                // the exit flag for the timer.
                                ConfigFrenteCaixa.TransacaoPixConfirmada = false;
                                ConfigFrenteCaixa.SairFluxoPIX = true;
                                PixGateway.Controller.PagamentoPixController.atualizaStatusTransacaoPix("P", PixGateway.Controller.PagamentoPixController.response_tran_pix.uuid, ConfigFrenteCaixa.IdTerminal);
                                tentar[1] = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposing components also disposes timerPIX, which stops the polling.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless, maximized 1024x768 layout with KeyPreview on and a 10 ms timer;
        /// the QR code picture and the Esc hint start hidden until QrCodeAPI is set.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timerPIX = new System.Windows.Forms.Timer(this.components);

            // Layout componentes
            this.panelTopo = new System.Windows.Forms.Panel();
            this.lblTituloPIX = new System.Windows.Forms.Label();
            this.lblTempoRestante = new System.Windows.Forms.Label();
            this.lblValor = new System.Windows.Forms.Label();
            this.imageQrCode = new System.Windows.Forms.PictureBox();
            this.lblAguardando = new System.Windows.Forms.Label();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.lblCancelar = new System.Windows.Forms.Label();
            this.btnCancelarPIX = new System.Windows.Forms.Button();

            this.panelTopo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).BeginInit();
            this.SuspendLayout();

            // 
            // timerPIX
            // 
            this.timerPIX.Interval = 10;
            this.timerPIX.Tick += new System.EventHandler(this.timerPIX_Tick);

            // 
            // panelTopo
            // 
            this.panelTopo.BackColor = System.Drawing.Color.FromArgb(0, 160, 160);
            this.panelTopo.Controls.Add(this.lblTituloPIX);
            this.panelTopo.Controls.Add(this.lblTempoRestante);
            this.panelTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopo.Location = new System.Drawing.Point(0, 0);
            this.panelTopo.Name = "panelTopo";
            this.panelTopo.Size = new System.Drawing.Size(1024, 80);
            this.panelTopo.TabIndex = 0;

            // 
            // lblTituloPIX
            // 
            this.lblTituloPIX.Font = new System.Drawing.Font("Segoe UI", 36F, System.Drawing.FontStyle.Bold);
            this.lblTituloPIX.ForeColor = System.Drawing.Color.White;
            this.lblTituloPIX.Location = new System.Drawing.Point(0, 0);
            this.lblTituloPIX.Name = "lblTituloPIX";
            this.lblTituloPIX.Size = new System.Drawing.Size(700, 80);
            this.lblTituloPIX.TabIndex = 0;
            this.lblTituloPIX.Text = "PAGAMENTO PIX";
            this.lblTituloPIX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lblTempoRestante
            // 
            this.lblTempoRestante.BackColor = System.Drawing.Color.FromArgb(0, 130, 130);
            this.lblTempoRestante.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblTempoRestante.ForeColor = System.Drawing.Color.White;
            this.lblTempoRestante.Location = new System.Drawing.Point(750, 10);
            this.lblTempoRestante.Name = "lblTempoRestante";
            this.lblTempoRestante.Size = new System.Drawing.Size(250, 60);
            this.lblTempoRestante.TabIndex = 1;
            this.lblTempoRestante.Text = "00:00";
            this.lblTempoRestante.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lblValor
            // 
            this.lblValor.Font = new System.Drawing.Font("Segoe UI", 32F, System.Drawing.FontStyle.Bold);
            this.lblValor.ForeColor = System.Drawing.Color.FromArgb(0, 255, 100);
            this.lblValor.Location = new System.Drawing.Point(0, 90);
            this.lblValor.Name = "lblValor";
            this.lblValor.Size = new System.Drawing.Size(1024, 60);
            this.lblValor.TabIndex = 1;
            this.lblValor.Text = "R$ 0,00";
            this.lblValor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // imageQrCode
            // 
            this.imageQrCode.BackColor = System.Drawing.Color.White;
            this.imageQrCode.Location = new System.Drawing.Point(262, 160);
            this.imageQrCode.Name = "imageQrCode";
            this.imageQrCode.Size = new System.Drawing.Size(500, 500);
            this.imageQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageQrCode.TabIndex = 2;
            this.imageQrCode.TabStop = false;
            this.imageQrCode.Visible = false;

            // 
            // lblAguardando
            // 
            this.lblAguardando.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblAguardando.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.lblAguardando.Location = new System.Drawing.Point(100, 350);
            this.lblAguardando.Name = "lblAguardando";
            this.lblAguardando.Size = new System.Drawing.Size(824, 80);
            this.lblAguardando.TabIndex = 3;
            this.lblAguardando.Text = "Gerando QR Code...";
            this.lblAguardando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.FromArgb(0, 130, 130);
            this.lblMensagens.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMensagens.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.lblMensagens.ForeColor = System.Drawing.Color.White;
            this.lblMensagens.Location = new System.Drawing.Point(0, 718);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(1024, 50);
            this.lblMensagens.TabIndex = 4;
            this.lblMensagens.Text = "Aguardando Pagamento...";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // lblCancelar
            // 
            this.lblCancelar.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblCancelar.ForeColor = System.Drawing.Color.LightGray;
            this.lblCancelar.Location = new System.Drawing.Point(200, 670);
            this.lblCancelar.Name = "lblCancelar";
            this.lblCancelar.Size = new System.Drawing.Size(400, 30);
            this.lblCancelar.TabIndex = 5;
            this.lblCancelar.Text = "Pressione <ESC> para cancelar";
            this.lblCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCancelar.Visible = false;

            // 
            // btnCancelarPIX
            // 
            this.btnCancelarPIX.BackColor = System.Drawing.Color.FromArgb(180, 0, 0);
            this.btnCancelarPIX.FlatAppearance.BorderSize = 0;
            this.btnCancelarPIX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelarPIX.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnCancelarPIX.ForeColor = System.Drawing.Color.White;
            this.btnCancelarPIX.Location = new System.Drawing.Point(650, 660);
            this.btnCancelarPIX.Name = "btnCancelarPIX";
            this.btnCancelarPIX.Size = new System.Drawing.Size(350, 50);
            this.btnCancelarPIX.TabIndex = 6;
            this.btnCancelarPIX.Text = "CANCELAR";
            this.btnCancelarPIX.UseVisualStyleBackColor = false;
            this.btnCancelarPIX.Click += new System.EventHandler(this.btnCancelarPIX_Click);

            // 
            // FrmPagamentoPIX (TELA CHEIA)
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelarPIX);
            this.Controls.Add(this.lblCancelar);
            this.Controls.Add(this.lblMensagens);
            this.Controls.Add(this.lblAguardando);
            this.Controls.Add(this.imageQrCode);
            this.Controls.Add(this.lblValor);
            this.Controls.Add(this.panelTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPagamentoPIX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FrmPagamentoPIX_Activated);
            this.Load += new System.EventHandler(this.FrmPagamentoPIX_Load);
            this.Shown += new System.EventHandler(this.FrmPagamentoPIX_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPagamentoPIX_KeyDown);
            this.panelTopo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
