/*
 * Shows a waiting screen for a TEF/PIX payment, optionally draws a QR code, and records the
 * transaction in the database. A 10 ms timer, started when the form is shown, copies
 * MensagemExibida into the message bar. While exibirQRCODE is set, each tick also reveals the QR
 * picture and the ESC hint and renders mensagemQRCODE through GerarQRCode. insereTransacao creates
 * a row with status T and keeps its id, date and time on the form. gravaTransacao later updates
 * that same row by IdTransacaoTef with status N and the values in UteisTef, so the insert must run
 * first. Key shortcuts close the form with a confirm or cancel flag, or raise
 * ConfigFrenteCaixa.SairFluxoTEF.
 */
using DAO;
using DB;
using MaskedNumber;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using UTEIS;
using ZXing;
using ZXing.Common;

namespace FORMSNFCE
{
    public partial class FrmPIX : Form
    {
        #region Variaveis globais

        /// <summary>
        /// Both start false. The Ctrl+F path sets this one and the Ctrl+S path sets _BotaoCancela,
        /// each just before Close, so one form instance sets at most one of them.
        /// </summary>
        public bool _BotaoConfirma;
        public bool _BotaoCancela;

        private string mensagemQRCODE = "";
        private bool exibirQRCODE;
        private string telefone_recarga = "";
        private string cupomFiscal_tef = "";
        private string data_tef = "";
        private string horario_tef = "";
        private string mensagemOriginal = "";
        private int operacao;

        private int _IdFormaPagamento = 0;
        /// <summary>
        /// These stay null until insereTransacao reads the inserted row back. IdTransacaoTef stays
        /// 0 until then.
        /// </summary>
        public TimeSpan? HoraTransacaoTef = null;
        public DateTime? DataTransacaoTef = null;
        public int IdTransacaoTef = 0;

        PermissaoNFEC rmPemissao = new PermissaoNFEC();
        PrintDocument oPrintDocument = new PrintDocument();

        public FrmPIX(int _Operacao, int IdFormaPagamento)
        {
            // InitializeComponent runs first, so the controls exist before any field is set.
            InitializeComponent();
            operacao = _Operacao;

            _IdFormaPagamento = IdFormaPagamento;
        }

        /// <summary>
        /// The log file is built from Application.StartupPath, so it sits beside the executable,
        /// and every log call in this form appends to it.
        /// </summary>
        string LogPIX = Application.StartupPath + "\\LogPIX.txt";
        string MensagemExibida = "";
        string retornoOperacaoTef = "";

        #endregion Variaveis globais

        #region Rotinas Auxiliares ...

        /// <summary>
        /// Switches the message bar from its OliveDrab designer color to red, keeping white text.
        /// </summary>
        private void MudaparaMensagemErro()
        {
            //Muda cor do painel de mensagens
            lblMensagens.BackColor = System.Drawing.Color.Red;
            lblMensagens.ForeColor = System.Drawing.Color.White;
        }

        private bool insereTransacao()
        {
            try
            {
                //instancia a classe de conexao dao
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection cn = rmConexao.Open())
                {
                    TransacaoTefDAO rmTransacaoDAO = new TransacaoTefDAO(cn);
                    TransacaoTef rmTransacao = new TransacaoTef();

                    // Status T marks a row that has just been opened. gravaTransacao later moves
                    // the same row to N.
                    rmTransacao.StatusTransacao = "T";
                    rmTransacao.IdTerminal = ConfigFrenteCaixa.IdTerminal;
                    rmTransacaoDAO.InserirStatus(rmTransacao);

                    // The id is read from the same object after InserirStatus, so the DAO has to
                    // fill it in during the insert. Otherwise 0 is stored here.
                    this.IdTransacaoTef = rmTransacao.IdTransacaoTef;

                    // The row is read back so that the date and time come from the stored record,
                    // not from the local clock.
                    rmTransacao = rmTransacaoDAO.LocalizarRegistro(rmTransacao.IdTransacaoTef);

                    if(rmTransacao != null)
                    {
                        this.HoraTransacaoTef = rmTransacao.HoraTransacao;
                        this.DataTransacaoTef = rmTransacao.DataTransacao;
                        UteisForms.ArquivoLog(LogPIX, "insereTransacao  - HoraTransacaoTef :" + this.HoraTransacaoTef.ToString());
                    }
                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, "FrmFechamentoCupom  - insereTransacao     " + ex.Message);
                // Any failure, including the connection failing to open, is logged and reported as
                // false, not thrown, so the caller must check the result.
                return false;
            }


            return true;
        }

        private void gravaTransacao(decimal Valor, int Cupom)
        {
            try
            {
                //instancia a classe de conexao dao
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection cn = rmConexao.Open())
                {
                    TransacaoTefDAO rmTransacaoDAO = new TransacaoTefDAO(cn);
                    TransacaoTef rmTransacao = new TransacaoTef();

                    rmTransacao.NumCupom = Cupom;
                    rmTransacao.Valor = Valor;
                    rmTransacao.StatusTransacao = "N";
                    rmTransacao.CodModalidade = UTEIS.UteisTef.CodModalidade;
                    rmTransacao.TipoModalidade = UTEIS.UteisTef.TipoModalidade;
                    rmTransacao.CodRede = UTEIS.UteisTef.CodRede;
                    // Null brand and authorization codes are stored as empty strings. Other
                    // UteisTef values are passed through as they are.
                    if (UTEIS.UteisTef.CodBandeira != null)
                    {
                        rmTransacao.CodBandeira = UTEIS.UteisTef.CodBandeira;
                    }
                    else
                    {
                        rmTransacao.CodBandeira = "";
                    }

                    // Converting to double and back removes leading zeros, so an NsuHost of
                    // "000123" is stored as "123". A non-numeric or null value makes Convert
                    // throw, which the catch below logs and rethrows.
                    rmTransacao.NsuHost = Convert.ToDouble(UTEIS.UteisTef.NsuHost).ToString();
                    rmTransacao.Nsu = UTEIS.UteisTef.Nsu;

                    if (UTEIS.UteisTef.CodAutorizacao != null)
                    {
                        rmTransacao.CodAutorizacao = UTEIS.UteisTef.CodAutorizacao;
                    }
                    else
                    {
                        rmTransacao.CodAutorizacao = "";
                    }

                    rmTransacao.NomeRede = UTEIS.UteisTef.NomeRede;
                    rmTransacao.DescontoCartao = UTEIS.UteisTef.DescontoCartao;
                    rmTransacao.ValorTransacao = UTEIS.UteisTef.ValorLiquido;
                    rmTransacao.IdFormaPagamento = this._IdFormaPagamento;
                    rmTransacao.ComprovanteCliente = UTEIS.UteisTef.ComprovanteCliente;
                    rmTransacao.ComprovanteEstabelecimento = UTEIS.UteisTef.ComprovanteEstabelecimento;
                    rmTransacao.IdTerminal = ConfigFrenteCaixa.IdTerminal;

                    // This picks the row to update. If insereTransacao has not succeeded and no
                    // caller has set this public field, it is still 0.
                    rmTransacao.IdTransacaoTef = this.IdTransacaoTef;

                    UteisForms.ArquivoLog(LogPIX, " gravaTransacao : IdTransacaoTef : " + this.IdTransacaoTef.ToString());

                    rmTransacaoDAO.AtualizarRegistro(rmTransacao);
                    UteisForms.ArquivoLog(LogPIX, " gravaTransacao : rmDAO.AtualizarRegistro - apos");
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, "FrmFechamentoCupom - gravaTransacao       " + ex.Message);
                // Unlike insereTransacao, failures here are logged and then passed on to the
                // caller.
                throw ex;
            }

        }

        #endregion Rotinas Auxiliares ...

        #region Eventos ...

        private void timerTEF_Tick(object sender, EventArgs e)
        {
            //Exibe mensagens Vindas da DLL do Tef
            lblMensagens.Text = MensagemExibida;
            lblMensagens.Refresh();

            // The bitmap is rebuilt on every 10 ms tick while the flag stays set. It is 400x400,
            // and the 450x450 StretchImage picture box scales it up.
            if (exibirQRCODE)
            {
                label2.Text = "";
                this.imageQrCode.Visible = true;
                lblMensagemCancelamento.Visible = true;
                this.imageQrCode.Image = (Image)GerarQRCode(400, 400, mensagemQRCODE);
            }
        }

        private void FrmTEFTransacao_Load(object sender, EventArgs e)
        {

        }

        private void FrmTEFTransacao_Shown(object sender, EventArgs e)
        {
            //Verifica estado da interrupção de rede
            UteisLocalDB.VerificaEstadoConexao();
            // The timer only starts here, so the message bar keeps its designer text until the
            // form is first shown.
            timerTEF.Enabled = true;

            // This sleep blocks the UI thread, so no timer tick or repaint is handled during that
            // second.
            Thread.Sleep(1000);         //aguarda 1 segundo - para ser exibido resultados da  rotina de sobrepor mensagens na tela

        }

        private void FrmTEFTransacao_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Control)
            {
                // KeyCode.ToString() gives the enum name, so this matches the S key while Ctrl is
                // held. The form's KeyPreview lets it see keys before the focused control does.
                if (e.KeyCode.ToString() == "S")
                {
                    if (MessageBox.Show("Deseja cancelar a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        ConfigFrenteCaixa.SairFluxoTEF = true;
                        botaoCancela();
                    }
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "F")
                {
                    if (MessageBox.Show("Deseja CONFIRMAR a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        botaoConfirma();
                    }
                }
            }
            // Escape only counts while the QR code is visible. It raises the exit flag but leaves
            // the form open and sets neither result flag.
            if (e.KeyCode == Keys.Escape)
            {
                if (imageQrCode.Visible)
                {
                    if (MessageBox.Show("Deseja cancelar a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        ConfigFrenteCaixa.SairFluxoTEF = true;
                    }
                }
            }
        }

        private void botaoCancela()
        {
            this._BotaoCancela = true;
            this.Close();
        }

        private void botaoConfirma(){

            this._BotaoConfirma = true;
            this.Close();

        }

        private void FrmTEFTransacao_Activated(object sender, EventArgs e)
        {
            this.Refresh();
        }

        #endregion Eventos ...

        // biblioteca ZXing.net

        public Bitmap GerarQRCode(int width, int height, string text)
        {

            try
            {
                var _BarcodeWriter = new BarcodeWriter()
                {
                    Options = new EncodingOptions
                    {
                        Width = width,
                        Height = height,
                        Margin = 0
                    },
                    Format = BarcodeFormat.QR_CODE
                };
                // Write already returns a Bitmap, and wrapping it in new Bitmap makes a separate
                // copy. With Margin 0 the QR code has no quiet border of its own.
                Bitmap bitmap = new Bitmap(_BarcodeWriter.Write(text));
                return bitmap;
            }
            catch
            {
                // The bare throw passes the original exception on unchanged, so callers such as
                // the timer tick get whatever ZXing raised, for example for text that is too long
                // for a QR code.
                throw;
            }
        }
    }
}
