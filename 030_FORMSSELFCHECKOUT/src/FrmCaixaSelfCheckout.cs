/*
 * Runs a touch self-checkout screen that turns scanned or typed codes into NFCe sale lines, shows
 * them in a grid, keeps them in the BobinaDetalhe list and hands that list to a payment form. Each
 * entry goes through processarCodigo, then buscaProduto (price and promotion), processarBalanca
 * (scale labels or a live reading), VendeItem (checks, grid row, list entry, a line appended to
 * Venda.txt) and conferenciaPesoItem (bagging-area weight check). Venda.txt is the recovery
 * record: carregaDados rebuilds an interrupted sale from it at load, and verificaTransacaoTef uses
 * its presence to decide whether pending TEF transactions are confirmed or cancelled. Item state
 * is shared through fields (rmProduto, vendaDetalhe, ValorDesconto, ProdutoPromocao, the weight
 * flags) and the static ConfigFrenteCaixa, so that call order must hold; limpaDados, cancelaVenda
 * and a finished sale reset it between customers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Text;
using System.IO;
using DB;
using DAO;
using POJOS;
using UTEIS;
using System.Threading.Tasks;
using System.Threading;
using ACBrLib.BAL;
using ACBrLib.Core.BAL;
using System.Configuration;
using ACBrLib.Core;
using System.Globalization;
using FORMSNFCE;

namespace FORMSSELFCHECKOUT
{
    public class FrmCaixaSelfCheckout : Form
    {
        ConexaoSql conexaoSQL = new ConexaoSql();
        SqlTransaction tran;
        SqlConnection conn;
        /// <summary>
        /// Last sale line built by VendeItem; the same object is added to BobinaDetalhe and written
        /// to Venda.txt.
        /// </summary>
        NfSaidaItemNFCe rmNfSaidaItem;
        /// <summary>
        /// Product most recently loaded by buscaProduto. processarBalanca, VendeItem and
        /// conferenciaPesoItem all read it afterwards, so they must run after a successful
        /// buscaProduto for the same entry; a failed lookup can leave it null.
        /// </summary>
        Produto rmProduto;

        /// <summary>
        /// "S" when buscaProduto applied a promotion to the current product, otherwise "N".
        /// processarCodigo and processarBalanca read it to rescale the discount and choose a
        /// divisor, Arquivo writes it into field 10 of the recovery line, and VendeItem resets it
        /// to "N" only after that write, so that order must stay.
        /// </summary>
        string ProdutoPromocao = "N";

        /// <summary>
        /// Sale type pushed into ConfigFrenteCaixa.TipoVendaId by the constructor; with the value 1
        /// the discount-club checks, which all require a type below 2, are allowed to run.
        /// </summary>
        int TipoVendaId = 1;
        string TipoPreco = "1";
        CliSitefAPI clisitef;

        /// <summary>
        /// Quantity, unit price and total of the item being entered. buscaProduto replaces it with
        /// a new instance, processarBalanca may overwrite quantity and total, VendeItem copies it
        /// into the sale line and conferenciaPesoItem reads its quantity.
        /// </summary>
        public VendaDetalhe vendaDetalhe = new VendaDetalhe();

        /// <summary>
        /// Sale lines (NfSaidaItemNFCe) in entry order. VendeItem appends to it and to the grid
        /// together, and cancelaItem removes by grid row index, so both must stay aligned; the list
        /// itself is what FechaVenda passes to FrmFechamentoCupom.
        /// </summary>
        ArrayList BobinaDetalhe = new ArrayList();

        PermissaoNFEC rmPemissao = new PermissaoNFEC();

        /// <summary>
        /// Running item number of the current sale; 0 means no sale in progress. Escape, the
        /// payment button, Cancelar Compra and Conferir Peso only act when it is above 0, and
        /// VendeItem uses the incremented value as the number of each new line.
        /// </summary>
        int ItemCupom = 0;

        /// <summary>
        /// Promotion discount in currency for the item being entered, set by buscaProduto and
        /// possibly scaled by processarCodigo; VendeItem stores it on the line, then zeroes it
        /// together with ValorAcrescimo and PercentualDesconto so it cannot reach the next entry.
        /// </summary>
        decimal ValorDesconto = 0;
        decimal ValorAcrescimo = 0;
        decimal PercentualDesconto = 0;

        /// <summary>
        /// Id of the promotion applied to the current product, 0 when none; copied to the sale line
        /// and to field 14 of the recovery file, and reset by VendeItem.
        /// </summary>
        int promocao_id = 0;

        /// <summary>
        /// Promotional unit price of the current product, 0 when none; when promotions are given as
        /// a discount, processarBalanca divides value labels by it instead of the full price.
        /// </summary>
        decimal PrecoPromocao = 0;

        bool _alterouPreco = false;

        /// <summary>
        /// Customer id taken from the CPF/CNPJ dialogs when they return a registered person; passed
        /// to FrmFechamentoCupom.
        /// </summary>
        int IdCliente = 0;

        /// <summary>
        /// Running value of cancelled items: cancelaItem adds the net grid total of the removed row
        /// and carregaDados adds price × quantity for recovered cancellation lines; cancelaVenda
        /// and a finished sale set it back to 0.
        /// </summary>
        decimal TotalCancelamentos = 0;

        /// <summary>
        /// Daily log file under log_dia, named from the first ten characters of the server date
        /// text with slashes removed. Field initializers run once per form instance, so the name is
        /// fixed when the form is created and stays the same while it is open.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + "\\log_dia\\LogSelfCheckout-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        /// <summary>
        /// TEF log built the same way under log_tef; verificaTransacaoTef and FinalizaTef write
        /// their step-by-step trace here.
        /// </summary>
        string LogTef = Application.StartupPath + "\\log_tef\\LogTef-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        /// <summary>
        /// Recovery file of the sale in progress: VendeItem appends one line per item, carregaDados
        /// reloads it at startup, and cancelaVenda and FinalizaNota delete it. Its presence at
        /// startup is also what tells verificaTransacaoTef that the last sale was not completed.
        /// </summary>
        string strPathFile = Application.StartupPath + "\\Venda.txt";
        string CaminhoLogo = Application.StartupPath + "\\logo";
        string PastaLogTef = Application.StartupPath + "\\log_tef";
        string PastaLogDia = Application.StartupPath + "\\log_dia";
        string PastavendasTxt = Application.StartupPath + "\\vendasTxt";

        /// <summary>
        /// ACBr scale handle created in the constructor. It stays null if creation throws; then
        /// Ativar fails on every call and the weight routines end in their catch blocks instead of
        /// reading.
        /// </summary>
        ACBrLib.BAL.ACBrBAL bal;
        public static string CodigoProduto { get; set; }
        /// <summary>
        /// TextBox never added to the form; LepesoF2Conferencia writes the verification reading
        /// into it as text and processarBalanca parses it back with Convert.ToDecimal.
        /// </summary>
        TextBox txtQuantidadeConferencia = new TextBox();

        // Conferência de peso da balança

        decimal PesoEsperadoAcumulado = 0m;
        /// <summary>
        /// True only when App.config has ConferenciaPeso=S and a scale model other than "0" is set
        /// (see inicializarBalancaConferencia). It gates conferenciaPesoItem, the no-weight product
        /// block in VendeItem, the weight adjustment in cancelaItem and the visibility of the
        /// Conferir Peso button. PesoEsperadoAcumulado just above sums produto.peso × quantity of
        /// the items checked by conferenciaPesoItem, and every scale reading is compared with that
        /// sum.
        /// </summary>
        bool ConferenciaPesoAtiva = false;
        /// <summary>
        /// Set when a weight check fails after all retries. FechaVenda refuses to open payment
        /// while it is true unless the bypass is active; a later passing check, an operator
        /// authorization or limpaDados clears it.
        /// </summary>
        bool PesoBloqueado = false;
        // Bypass de conferência de peso autorizado pelo operador. Quando true,
        // ignora o bloqueio de produto sem peso em VendeItem e a conferência em
        // conferenciaPesoItem (retorna early). Reset em limpaDados() na
        // próxima venda.
        bool PesoBypassAutorizado = false;

        // Tolerância máxima aceita pela conferência de peso em KG. Lida de
        // ConfigurationManager.AppSettings["ToleranciaPeso"] (default 0,050).
        decimal ToleranciaConferenciaPeso = 0.050m;

        // Sinaleiro
        LedIndicator ledStatus;

        /// <summary>
        /// Draws the last-resort logo: a four-point diamond filled with a vertical blue gradient,
        /// overlaid with a smaller white diamond at alpha 80 as a highlight. For 36×36 the outer
        /// points are (18,2), (34,12), (18,34), (2,12) and the highlight spans x 12..24 and y
        /// 6..18. The returned Bitmap belongs to the caller; here it becomes picLogo.Image.
        /// </summary>
        private static Bitmap criarIconeDiamante(int largura, int altura)
        {
            Bitmap bmp = new Bitmap(largura, altura);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Clearing to transparent leaves only the diamond visible when the bitmap is drawn
                // over the header background.
                g.Clear(Color.Transparent);
                System.Drawing.Point[] pts = new System.Drawing.Point[]
                {
                    new System.Drawing.Point(largura / 2, 2),
                    new System.Drawing.Point(largura - 2, altura / 3),
                    new System.Drawing.Point(largura / 2, altura - 2),
                    new System.Drawing.Point(2, altura / 3)
                };
                using (System.Drawing.Drawing2D.LinearGradientBrush lg = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new System.Drawing.Rectangle(0, 0, largura, altura),
                    Color.FromArgb(80, 160, 255), Color.FromArgb(30, 80, 180),
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                {
                    g.FillPolygon(lg, pts);
                }
                System.Drawing.Point[] shine = new System.Drawing.Point[]
                {
                    new System.Drawing.Point(largura / 2, 6),
                    new System.Drawing.Point(largura / 2 + 6, altura / 3),
                    new System.Drawing.Point(largura / 2, altura / 2),
                    new System.Drawing.Point(largura / 2 - 6, altura / 3)
                };
                using (System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                {
                    g.FillPolygon(br, shine);
                }
            }
            return bmp;
        }

        /// <summary>
        /// Loads background and logo from files beside the executable. Background:
        /// skin\fundo_selfcheckout.png, else skin\fundo_selfcheckout.jpg, else the panel keeps its
        /// color. Logo: logo\logo_selfcheckout.png, then logo.png in the startup folder, then the
        /// embedded resource, then the drawn diamond. Any exception is only logged, so a broken
        /// image file leaves the remaining defaults in place.
        /// </summary>
        private void carregarSkin()
        {
            try
            {
                string pastaSkin = Application.StartupPath + "\\skin";
                string arquivoFundo = pastaSkin + "\\fundo_selfcheckout.png";

                if (!Directory.Exists(pastaSkin))
                    Directory.CreateDirectory(pastaSkin);

                if (File.Exists(arquivoFundo))
                {
                    // Image.FromFile keeps the file open for as long as the image is in use, so
                    // the skin file stays locked while the form shows it.
                    pnlFundo.BackgroundImage = Image.FromFile(arquivoFundo);
                    pnlFundo.BackgroundImageLayout = ImageLayout.Stretch;
                }
                else
                {
                    string arquivoFundoJpg = pastaSkin + "\\fundo_selfcheckout.jpg";
                    if (File.Exists(arquivoFundoJpg))
                    {
                        pnlFundo.BackgroundImage = Image.FromFile(arquivoFundoJpg);
                        pnlFundo.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }

                string arquivoLogo = CaminhoLogo + "\\logo_selfcheckout.png";
                string arquivoLogoPadrao = Application.StartupPath + "\\logo.png";

                if (File.Exists(arquivoLogo))
                    picLogo.Image = Image.FromFile(arquivoLogo);
                else if (File.Exists(arquivoLogoPadrao))
                    picLogo.Image = Image.FromFile(arquivoLogoPadrao);
                else if (Properties.Resources.logo != null)
                    picLogo.Image = Properties.Resources.logo;
                else
                    picLogo.Image = criarIconeDiamante(36, 36);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(this.ArquivoMensagem, "[FrmCaixaSelfCheckout] - carregarSkin - " + ex.Message);
            }
        }

        private void verificaDiretorios()
        { //Verifica se as pastas de log e vendas existem, se não existirem cria
            // Creates log_tef, log_dia and vendasTxt under the startup folder, leaving existing
            // ones untouched; it runs in the constructor, before the Load event and its log and
            // recovery writes.
            try
            {
                if (!Directory.Exists(PastaLogTef))
                {
                    Directory.CreateDirectory(PastaLogTef);
                }

                if (!Directory.Exists(PastaLogDia))
                {
                    Directory.CreateDirectory(PastaLogDia);
                }

                if (!Directory.Exists(PastavendasTxt))
                {
                    Directory.CreateDirectory(PastavendasTxt);
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - verificaDiretorios - " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the station, terminal and operator labels from the machine name and
        /// ConfigFrenteCaixa; these labels are created with Visible=false, so nothing appears on
        /// screen.
        /// </summary>
        private void verificaEstacao()
        {
            try
            {
                lblEstacao.Text = Environment.MachineName;
                lblTerminal.Text = Convert.ToString(ConfigFrenteCaixa.IdTerminal);
                lblOperador.Text = ConfigFrenteCaixa.NomeOperador;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - verificaEstacao - " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the status LED, registers it with SinaleiroManager and connects the external
        /// device only when App.config has a non-blank PortaSinaleiro. The LED and btnOperacoes are
        /// placed from ClientSize at the time the constructor runs (1280 wide gives x 1000 and 910)
        /// and anchored top-right so they follow the right edge when the window grows. Failures,
        /// including a missing key, are only logged.
        /// </summary>
        private void inicializarSinaleiro()
        {
            try
            {
                ledStatus = new LedIndicator();
                ledStatus.Size = new Size(20, 20);
                ledStatus.Location = new Point(this.ClientSize.Width - 280, 22);
                ledStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                ledStatus.LedColor = System.Drawing.Color.DimGray;
                ledStatus.Glow = false;
                this.Controls.Add(ledStatus);
                ledStatus.BringToFront();
                SinaleiroManager.RegistrarIndicadorVisual(ledStatus);
                btnOperacoes.Location = new Point(this.ClientSize.Width - 370, 10);
                btnOperacoes.BringToFront();
                string portaSinaleiro = "";
                try
                {
                    portaSinaleiro = System.Configuration.ConfigurationManager.AppSettings["PortaSinaleiro"] ?? "";
                }
                catch { }
                // Without a port SinaleiroManager.Inicializar is never called, yet the later state
                // calls (Pagamento, Sucesso, Erro, EmAtendimento) are still made; the log line
                // records Conectado so the resulting state can be checked.
                if (!string.IsNullOrWhiteSpace(portaSinaleiro))
                {
                    SinaleiroManager.Inicializar(portaSinaleiro);
                }
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - inicializarSinaleiro - Porta: " + portaSinaleiro + " Conectado: " + SinaleiroManager.Conectado.ToString());
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - inicializarSinaleiro - " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the saved theme, builds the controls, forces model 65 and the sale type into
        /// ConfigFrenteCaixa and creates the scale handle, then runs the steps that only need
        /// controls to exist: skin, folders, station labels and status LED. Database reads, dialogs
        /// and TEF work wait for the Load event.
        /// </summary>
        public FrmCaixaSelfCheckout()
        {
            TemaVisual.CarregarTemaSalvo();
            InitializeComponent();

            ConfigFrenteCaixa.TipoVendaId = TipoVendaId;
            ConfigFrenteCaixa.ModeloNota = "65"; // NFCe Fixa

            try
            {
                // If the ACBr object cannot be created, bal stays null and the error goes to a
                // fixed, undated file name instead of the dated ArquivoMensagem.
                bal = new ACBrLib.BAL.ACBrBAL("", "");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(Application.StartupPath + "\\log_dia\\LogSelfCheckout.txt", "[FrmCaixaSelfCheckout] - ACBrBAL init - " + ex.Message);
            }
            carregarSkin();
            verificaDiretorios();
            verificaEstacao();
            inicializarSinaleiro();
        }

        /// <summary>
        /// True when either discount-club token is configured and the sale type is below 2;
        /// iniciarFluxoAtendimento uses it to decide whether to ask for CPF/CNPJ at the start of
        /// each customer.
        /// </summary>
        private bool clubeDescontosHabilitado()
        {
            if (!string.IsNullOrEmpty(ConfiguracaoSistema.token_integracao_pdv_mercafacil) && ConfigFrenteCaixa.TipoVendaId < 2)
                return true;
            if (!string.IsNullOrEmpty(ConfiguracaoSistema.token_cresce_vendas) && ConfigFrenteCaixa.TipoVendaId < 2)
                return true;
            return false;
        }

        /// <summary>
        /// Starts each customer: shows the idle screen modally and, unless it returns Cancel, asks
        /// for CPF/CNPJ when a club is enabled. A non-empty document is stored trimmed in
        /// ConfigFrenteCaixa; when the dialog also found a registered person, its id goes to
        /// IdCliente and its name onto lblCliente. verificaClubeDescontos then runs the club
        /// exchanges for that document.
        /// </summary>
        private void iniciarFluxoAtendimento()
        {
            FrmTelaCaixaLivre frmTelaCaixaLivre = new FrmTelaCaixaLivre();
            DialogResult resultTelaCaixa = frmTelaCaixaLivre.ShowDialog();

            if (resultTelaCaixa == DialogResult.Cancel)
                return;

            if (clubeDescontosHabilitado())
            {
                FrmCpfCnpjTouch frmCpfCnpj = new FrmCpfCnpjTouch();
                DialogResult result = frmCpfCnpj.ShowDialog();

                if (result == DialogResult.OK && frmCpfCnpj.txtCpfCnpj.Text.Trim() != "")
                {
                    ConfigFrenteCaixa.CpfCnpj = frmCpfCnpj.txtCpfCnpj.Text.Trim();
                    if (frmCpfCnpj.ctl_pessoa_id.Text != "")
                    {
                        IdCliente = Convert.ToInt32(frmCpfCnpj.ctl_pessoa_id.Text);
                        lblCliente.Text = "CPF: " + ConfigFrenteCaixa.CpfCnpj + " - " + frmCpfCnpj.txtCliente.Text;
                    }
                    else
                    {
                        lblCliente.Text = "CPF: " + ConfigFrenteCaixa.CpfCnpj;
                    }
                    verificaClubeDescontos();
                }
            }

            txtCodigo.Focus();
        }

        /// <summary>
        /// Clears the screen and per-customer fields before showing the idle screen, so the next
        /// customer starts with an empty grid, quantity 1 and no CPF/CNPJ.
        /// </summary>
        private void reiniciarFluxoAtendimento()
        {
            limpaDados();
            iniciarFluxoAtendimento();
        }

        /// <summary>
        /// Copies the TemaVisual palette onto the controls and, on screens more than 10% taller
        /// than 720 px, enlarges grid fonts and row heights. It runs at Load and again after the
        /// operations menu, so it must be repeatable; it also resets the Conferir Peso button
        /// colors, including the red set by a failed weight check.
        /// </summary>
        private void AplicarTemaVisual()
        {
            // Fundo
            pnlFundo.BackColor = TemaVisual.FundoPrincipal;
            this.BackColor = TemaVisual.FundoPrincipal;

            // Header
            lblEmpresa.ForeColor = TemaVisual.TextoPrimario;
            lblEmpresaSub.ForeColor = TemaVisual.AcentoPrimario;
            lblDataHora.ForeColor = TemaVisual.TextoSecundario;

            // Grid de itens
            panelItens.BackColor = TemaVisual.FundoCard;
            dgvItens.BackgroundColor = TemaVisual.FundoCard;
            dgvItens.GridColor = TemaVisual.BordaSutil;
            dgvItens.DefaultCellStyle.BackColor = TemaVisual.FundoCard;
            dgvItens.DefaultCellStyle.ForeColor = TemaVisual.TextoPrimario;
            // Selection color is the card color lightened by 20 per channel and capped at 255; for
            // example (30, 35, 250) becomes (50, 55, 255).
            dgvItens.DefaultCellStyle.SelectionBackColor = Color.FromArgb(
                Math.Min(255, TemaVisual.FundoCard.R + 20),
                Math.Min(255, TemaVisual.FundoCard.G + 20),
                Math.Min(255, TemaVisual.FundoCard.B + 20));
            dgvItens.DefaultCellStyle.SelectionForeColor = TemaVisual.TextoPrimario;
            dgvItens.ColumnHeadersDefaultCellStyle.BackColor = TemaVisual.FundoHeader;
            dgvItens.ColumnHeadersDefaultCellStyle.ForeColor = TemaVisual.TextoSecundario;
            dgvItens.ColumnHeadersDefaultCellStyle.SelectionBackColor = TemaVisual.FundoHeader;

            // Painel lateral direito
            panelLateral.BackColor = TemaVisual.FundoHeader;
            lblTotalLabel.ForeColor = TemaVisual.TextoPrimario;
            lblTotalValor.ForeColor = TemaVisual.AcentoValor;
            lblTotalValor.BackColor = TemaVisual.FundoPrincipal;
            btnFinalizarVenda.BackColor = TemaVisual.AcentoSucesso;
            btnFinalizarVenda.ForeColor = System.Drawing.Color.White;
            var bgBtn = TemaVisual.FundoInput;
            var borBtn = TemaVisual.BordaSutil;
            var txtBtn = TemaVisual.TextoSecundario;
            btnPesquisar.BackColor = bgBtn;
            btnPesquisar.ForeColor = txtBtn;
            btnPesquisar.FlatAppearance.BorderColor = borBtn;
            btnCancelaItem.BackColor = bgBtn;
            btnCancelaItem.ForeColor = txtBtn;
            btnCancelaItem.FlatAppearance.BorderColor = borBtn;
            btnCancelarVenda.BackColor = bgBtn;
            btnCancelarVenda.ForeColor = Color.FromArgb(200, 140, 140);
            btnCancelarVenda.FlatAppearance.BorderColor = Color.FromArgb(80, 50, 50);
            btnConferirPeso.BackColor = bgBtn;
            btnConferirPeso.ForeColor = TemaVisual.AcentoPrimario;
            btnConferirPeso.FlatAppearance.BorderColor = borBtn;
            btnOperacoes.ForeColor = TemaVisual.TextoSecundario;
            btnOperacoes.FlatAppearance.MouseOverBackColor = TemaVisual.FundoInput;

            // Painel mensagem
            panelMensagem.BackColor = TemaVisual.FundoHeader;
            lblMensagem.ForeColor = TemaVisual.TextoPrimario;

            // Ajustar fontes para resoluções altas (monitor touch)
            try
            {
                // The factor is screen height over the 720 px layout height. At 1080 px it is 1.5,
                // so item text becomes 24 pt, headers 19.5 pt, rows 72 px and the header row 78
                // px; 768 px gives about 1.07 and keeps the defaults; anything above 1440 px is
                // capped at factor 2.
                float escalaFonte = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 720f;
                if (escalaFonte > 1.1f)
                {
                    float fonteItens = 16f * Math.Min(escalaFonte, 2f);
                    float fonteHeader = 13f * Math.Min(escalaFonte, 2f);
                    int rowH = (int)(48 * Math.Min(escalaFonte, 2f));
                    int headerH = (int)(52 * Math.Min(escalaFonte, 2f));
                    dgvItens.DefaultCellStyle.Font = new Font("Segoe UI", fonteItens);
                    dgvItens.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", fonteHeader, FontStyle.Bold);
                    dgvItens.RowTemplate.Height = rowH;
                    dgvItens.ColumnHeadersHeight = headerH;
                    colTotal.DefaultCellStyle.Font = new Font("Segoe UI", fonteItens, FontStyle.Bold);
                }
            }
            catch { }
        }

        /// <summary>
        /// Order matters: theme and an empty screen first, then the open cash session and shift
        /// from the database (a missing one only warns; FechaVenda later refuses to sell), then the
        /// weight tolerance and scale setup, the customer flow with its modal dialogs, TEF setup
        /// with the review of transactions left open, and last the recovery of an interrupted sale
        /// from Venda.txt.
        /// </summary>
        private void FrmCaixaSelfCheckout_Load(object sender, EventArgs e)
        {
            AplicarTemaVisual();
            limpaDados();
            txtCodigo.Focus();

            buscaAberturaCaixa();
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                FrmMensagem.Atencao("Movimento Fechado. E necessario abrir o caixa!", "Atencao");
            }
            else
            {
                buscaIdTurno();
            }

            // GerouNota is cleared here and again before each payment; FechaVenda counts only an
            // "S" seen after the payment form as a completed sale.
            ConfigFrenteCaixa.GerouNota = "N";

            // Ler tolerância da conferência de peso de App.config.
            // Default 0,050 kg se a chave estiver ausente ou inválida.
            try
            {
                string strTolerancia = ConfigurationManager.AppSettings["ToleranciaPeso"];
                if (!string.IsNullOrEmpty(strTolerancia))
                {
                    decimal tmp;
                    // Both separators are accepted by turning '.' into ',' before parsing with the
                    // current culture: "0.030" becomes "0,030" and then 0.030 kg where the culture
                    // uses a comma decimal. Zero, negative or unparsable values keep the 0.050
                    // default.
                    if (decimal.TryParse(strTolerancia.Replace(".", ","), out tmp) && tmp > 0)
                        ToleranciaConferenciaPeso = tmp;
                }
            }
            catch { }

            // Inicializar balança para conferência de peso
            inicializarBalancaConferencia();

            // Mostrar botão de conferência de peso apenas se balança ativa
            btnConferirPeso.Visible = ConferenciaPesoAtiva;

            // Iniciar fluxo de identificação (NFCe CPF)
            iniciarFluxoAtendimento();

            // With TEF enabled, the TEF client is configured with the terminal's server address
            // (the terminal setting wins over the system one), the store id and the terminal id
            // padded to eight digits, e.g. terminal 3 gives "00000003". The return code is only
            // logged. verificaTransacaoTef then settles transactions left open by a previous run,
            // before carregaDados reloads any interrupted sale.
            if (ConfigFrenteCaixa.Tef == "S")
            {
                // Configurar TEF no startup do form
                try
                {
                    string ipTef = "";
                    if (ConfigFrenteCaixa.IpSevidorTef != "")
                        ipTef = ConfigFrenteCaixa.IpSevidorTef;
                    else
                        ipTef = ConfiguracaoSistema.IpServidorTef;

                    CliSitefAPI tefApi = new CliSitefAPI();
                    int cfgRet = tefApi.Configura(ipTef,
                        ConfiguracaoSistema.IdLoja,
                        ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - TEF configurado no startup - retorno=" + cfgRet.ToString());
                }
                catch (Exception exTef)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - ERRO ao configurar TEF no startup: " + exTef.Message);
                }

                try { verificaTransacaoTef(); } catch (Exception exTefVerifica) { UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - ERRO verificaTransacaoTef: " + exTefVerifica.Message); }
            }

            // Recovery errors are logged here as well as inside carregaDados, so a bad recovery
            // file cannot stop the form from loading.
            try { carregaDados(); } catch (Exception exCarrega) { UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - ERRO carregaDados: " + exCarrega.Message); }

            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FrmCaixaSelfCheckout_Load - IdCaixaAberturaFechamento=" + ConfigFrenteCaixa.IdCaixaAberturaFechamento + " IdCaixaTurnos=" + ConfigFrenteCaixa.IdCaixaTurnos);
        }

        private void FrmCaixaSelfCheckout_Activated(object sender, EventArgs e)
        {
            // Garantir foco no campo de código de barras quando o form é ativado
            // (sempre acontece ao voltar do FrmOperacoes)
            if (txtCodigo != null && txtCodigo.IsHandleCreated && !txtCodigo.IsDisposed)
            {
                // Usar BeginInvoke pra rodar DEPOIS do evento Activated completar
                // e garantir que o foco vai mesmo pro txtCodigo (que é um TextBox)
                this.BeginInvoke((Action)(() =>
                {
                    txtCodigo.Focus();
                }));
            }
        }

        /// <summary>
        /// Looks up the open cash session for this terminal and stores its id and movement date in
        /// ConfigFrenteCaixa; with none the id becomes 0, which Load and FechaVenda read as closed.
        /// A database error is logged and shown and leaves the previous id untouched.
        /// </summary>
        public void buscaAberturaCaixa()
        {
            //----------------------------------
            // LOCALIZA O MOVIMENTO DE CAIXA ABERTO
            //----------------------------------
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    CaixaAberturaFechamentoDAO caixaAberturaFechamentoDAO = new CaixaAberturaFechamentoDAO(conn);
                    CaixaAberturaFechamento caixaAbertura = caixaAberturaFechamentoDAO.getCaixaAbertura(null, ConfigFrenteCaixa.IdTerminal);
                    if (caixaAbertura != null)
                    {
                        ConfigFrenteCaixa.IdCaixaAberturaFechamento = caixaAbertura.IdCaixaAberturaFechamento;
                        ConfigFrenteCaixa.DataMovimento = caixaAbertura.DataMovimento;
                    }
                    else
                    {
                        ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - buscaAberturaCaixa() ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Reads the shift id of the current session; 0 means no open shift and only produces a
        /// warning. With a shift it loads the details through buscaTurno, which opens its own
        /// connection while this one is still open.
        /// </summary>
        public void buscaIdTurno()
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ConfigFrenteCaixa.IdCaixaTurnos = new CaixaTurnosDAO(conn).getCaixaTurno(ConfigFrenteCaixa.IdCaixaAberturaFechamento);
                    if (ConfigFrenteCaixa.IdCaixaTurnos == 0)
                    {
                        FrmMensagem.Atencao("Turno nao foi aberto.", "Atencao");
                    }
                    else
                    {
                        buscaTurno();
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - buscaIdTurno() ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Copies shift number, shift operator and opening time into ConfigFrenteCaixa; a missing
        /// record leaves the previous values, and errors are only logged, not shown.
        /// </summary>
        public void buscaTurno()
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    CaixaTurnos caixaTurno = new CaixaTurnosDAO(conn).LocalizarRegistro(ConfigFrenteCaixa.IdCaixaTurnos);
                    if (caixaTurno != null)
                    {
                        ConfigFrenteCaixa.Turno = Convert.ToString(caixaTurno.Turno);
                        ConfigFrenteCaixa.IdOperadorTurno = caixaTurno.IdOperador;
                        ConfigFrenteCaixa.NomeOperadorTurno = caixaTurno.NomeOperador;
                        ConfigFrenteCaixa.HoraAbertura = caixaTurno.HoraAbertura;
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - buscaTurno() ERRO: " + ex.Message);
            }
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts work while the hidden code box has focus: Escape
        /// cancels the sale after confirmation (only with items), F1 search, F2 CPF/CNPJ, F3 cancel
        /// item, F12 payment. PerformClick routes them through the same handlers as the touch
        /// buttons.
        /// </summary>
        private void FrmCaixaSelfCheckout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && ItemCupom > 0)
            {
                if (FrmMensagem.Pergunta("Deseja cancelar a venda atual?", "Confirmacao"))
                {
                    cancelaVenda();
                }
            }
            if (e.KeyCode == Keys.F1)
            {
                btnPesquisar.PerformClick();
            }
            if (e.KeyCode == Keys.F2)
            {
                btnCpfCnpj.PerformClick();
            }
            if (e.KeyCode == Keys.F3)
            {
                btnCancelaItem.PerformClick();
            }
            if (e.KeyCode == Keys.F12)
            {
                btnFinalizarVenda.PerformClick();
            }
        }

        /// <summary>
        /// Enter with a non-blank code processes it; Enter on a blank box does nothing, so empty
        /// scans are ignored.
        /// </summary>
        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtCodigo.Text.Trim() != "")
            {
                processarCodigo(txtCodigo.Text.Trim());
            }
        }

        /// <summary>
        /// '*' turns the digits typed so far into the quantity of the next item: typing 3 then '*'
        /// sets txtQuantidade to 3 and clears the code box, so the next entry sells 3 units. The
        /// '*' itself is suppressed; zero, negative or non-numeric text (an empty box throws and is
        /// caught) resets the quantity to 1.
        /// </summary>
        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '*')
            {
                e.Handled = true;
                try
                {
                    decimal qtd = Convert.ToDecimal(txtCodigo.Text);
                    if (qtd <= 0)
                    {
                        FrmMensagem.Erro("Quantidade invalida.", "Erro");
                        txtCodigo.Text = "";
                        txtQuantidade.Text = "1";
                        return;
                    }
                    txtQuantidade.Text = qtd.ToString();
                    txtCodigo.Text = "";
                }
                catch (Exception)
                {
                    txtCodigo.Text = "";
                    txtQuantidade.Text = "1";
                }
            }
        }

        /// <summary>
        /// Resolves one entry into a product and sells it. Numeric 13-digit codes starting with 2
        /// are tried as a full barcode and then as a scale label; other numeric codes are plain
        /// barcodes; anything else opens the touch search. Every branch that finds a product runs
        /// buscaProduto, processarBalanca, the discount rescale, VendeItem and conferenciaPesoItem
        /// in that order, then clears the code box and sets the quantity back to 1.
        /// </summary>
        private void processarCodigo(string codigo)
        {
            try
            {
                int IdProduto = 0;

                if (UteisForms.IsNumeric(codigo))
                {
                    if (codigo.Length == 13 && codigo.Substring(0, 1) == "2")
                    {
                        // The code is padded to 14 digits through a double, e.g. "2001200001257"
                        // becomes "02001200001257", and looked up first as an ordinary barcode; a
                        // result of -1 from RetornaProdutoId is treated as not found.
                        string codigoProdutoBalanca = Convert.ToDouble(codigo).ToString("00000000000000");
                        IdProduto = UteisForms.RetornaProdutoId(codigoProdutoBalanca);
                        if (IdProduto == -1)
                        {
                            // Label layout: digit 0 is the prefix 2 and the next
                            // EtiquetaTamanhoCodigo digits are the product code. With size 4 and
                            // "2001200001257", digits 1 to 4 are "0012", which gives id 12 and the
                            // lookup key "00000000000012".
                            int tamEtiqueta = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);
                            double id = Convert.ToDouble(codigo.Substring(1, tamEtiqueta));
                            codigoProdutoBalanca = id.ToString("00000000000000");
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - processarCodigo - Etiqueta balanca: codigo=" + codigo + " TamanhoEtiqueta=" + tamEtiqueta + " IdProdutoEtiqueta=" + id);

                            // Se balanca_ler_produto_id == "S", buscar por produto_id (etiqueta tem o ID interno do produto)
                            // Senao, buscar por codigo de barras interno da balanca (formato original)
                            if (ConfiguracaoSistema.balanca_ler_produto_id == "S")
                            {
                                // The label number is used as produto_id as it stands; in the
                                // example above that is 12, with no database lookup for the code.
                                IdProduto = Convert.ToInt32(id);
                            }
                            else
                            {
                                IdProduto = UteisForms.RetornaProdutoId(codigoProdutoBalanca);
                            }

                            // Fallback: tentar como codigo de barras normal (EAN) com PadLeft(14)
                            if (IdProduto == -1)
                            {
                                IdProduto = UteisForms.RetornaProdutoId(codigo.PadLeft(14, '0'));
                            }

                            if (IdProduto == -1)
                            {
                                FrmMensagemProduto frmMsg = new FrmMensagemProduto("Produto da etiqueta nao encontrado!", "");
                                frmMsg.ShowDialog();
                                txtCodigo.Text = "";
                                txtCodigo.Focus();
                                return;
                            }
                        }
                        // The id passed here is always a numeric produto_id, which is why the
                        // lookup type is "C".
                        if (buscaProduto(IdProduto.ToString(), "C"))
                        {
                            // processarBalanca returns false when the label cannot be parsed or
                            // the verification weight is off; the entry is then dropped without
                            // selling anything.
                            if (processarBalanca(codigo) == false)
                            {
                                txtCodigo.Text = "";
                                txtQuantidade.Text = "1";
                                txtCodigo.Focus();
                                return;
                            }
                            // Recalcular desconto de promocao se veio da balanca (total/peso)
                            // buscaProduto calcula ValorDesconto = precoCheio - precoPromo (por unidade)
                            // Depois processarBalanca altera a quantidade, invalidando o desconto.
                            // Recalcular: ValorDesconto = (precoCheio - precoPromo) * novaQuantidade
                            if (ProdutoPromocao == "S" && ValorDesconto > 0 && ConfiguracaoSistema.preco_promocao_direto != "S")
                            {
                                // Example: price 10.00, promotion 8.00 and quantity 1 at lookup
                                // give ValorDesconto 2.00; a label weight of 0.750 kg then turns
                                // it into 2.00 × 0.750 = 1.50.
                                ValorDesconto = decimal.Round(ValorDesconto * vendaDetalhe.QuantidadeComercial.Value, 2);
                            }

                            VendeItem();
                            // Apos bipar o produto, verificar peso na balanca (conferencia pos-pesagem)
                            conferenciaPesoItem();
                        }
                    }
                    else
                    {
                        // Codigo normal numerico - verificar se existe no banco
                        string codigoNormal = Convert.ToDouble(codigo).ToString("00000000000000");
                        // A plain code is padded to 14 digits before lookup, e.g. "1234567890128"
                        // becomes "01234567890128".
                        IdProduto = UteisForms.RetornaProdutoId(codigoNormal);
                        if (IdProduto == -1)
                        {
                            FrmMensagemProduto frmMsg = new FrmMensagemProduto("Produto nao encontrado!", "");
                            frmMsg.ShowDialog();
                            txtCodigo.Text = "";
                            txtCodigo.Focus();
                            return;
                        }
                        if (buscaProduto(IdProduto.ToString(), "C"))
                        {
                            if (processarBalanca(codigo) == false)
                            {
                                txtCodigo.Text = "";
                                txtQuantidade.Text = "1";
                                txtCodigo.Focus();
                                return;
                            }
                            // Recalcular desconto de promocao se a quantidade foi alterada
                            if (ProdutoPromocao == "S" && ValorDesconto > 0 && ConfiguracaoSistema.preco_promocao_direto != "S")
                            {
                                // Here the rescale only runs when the final quantity differs from
                                // 1, so a single unit keeps the value computed by buscaProduto.
                                if (vendaDetalhe.QuantidadeComercial.HasValue && vendaDetalhe.QuantidadeComercial.Value != 1)
                                {
                                    ValorDesconto = decimal.Round(ValorDesconto * vendaDetalhe.QuantidadeComercial.Value, 2);
                                }
                            }

                            VendeItem();
                            // Apos bipar o produto, verificar peso na balanca (conferencia pos-pesagem)
                            conferenciaPesoItem();
                        }
                    }
                }
                else
                {
                    // Busca por descricao
                    FrmPesquisaProdutoTouch frmPesq = new FrmPesquisaProdutoTouch();
                    // The chosen product comes back through the static
                    // FrmPesquisaProdutoTouch.CodigoProdutoSelecionado; an empty value means the
                    // search was closed without a choice and nothing is sold.
                    frmPesq.ShowDialog();

                    if (FrmPesquisaProdutoTouch.CodigoProdutoSelecionado != "")
                    {
                        if (buscaProduto(FrmPesquisaProdutoTouch.CodigoProdutoSelecionado, "C"))
                        {
                            // An empty code skips label decoding, so only the live scale reading
                            // in processarBalanca can change the quantity on this path.
                            if (processarBalanca("") == false)
                            {
                                txtCodigo.Text = "";
                                txtQuantidade.Text = "1";
                                txtCodigo.Focus();
                                return;
                            }
                            // Recalcular desconto de promocao se veio da balanca (total/peso)
                            if (ProdutoPromocao == "S" && ValorDesconto > 0 && ConfiguracaoSistema.preco_promocao_direto != "S")
                            {
                                if (vendaDetalhe.QuantidadeComercial.HasValue && vendaDetalhe.QuantidadeComercial.Value != 1)
                                {
                                    ValorDesconto = decimal.Round(ValorDesconto * vendaDetalhe.QuantidadeComercial.Value, 2);
                                }
                            }
                            VendeItem();
                            // Apos bipar o produto, verificar peso na balanca (conferencia pos-pesagem)
                            conferenciaPesoItem();
                        }
                    }
                }

                // Reached only by paths that did not return early; resetting the quantity here
                // makes a '*' quantity apply to a single entry.
                txtCodigo.Text = "";
                txtQuantidade.Text = "1";
                txtCodigo.Focus();
            }
            catch (Exception ex)
            {
                // Any exception, including a malformed label that makes Substring or Convert
                // throw, is logged and shown and the entry is dropped.
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - processarCodigo - " + ex.Message);
                FrmMensagem.Erro("Erro ao processar codigo: " + ex.Message, "Erro");
                txtCodigo.Text = "";
                txtCodigo.Focus();
            }
        }

        /// <summary>
        /// Loads the product into rmProduto, works out unit price and promotion, and rebuilds
        /// vendaDetalhe with the quantity in txtQuantidade. Tipo "C" searches by produto_id and "E"
        /// by ean_principal. Returns false when the product is missing, is marked produto_anvisa =
        /// "S", or the lookup throws. The promotion fields are reset before the promotion check, so
        /// on success they describe this product only.
        /// </summary>
        private bool buscaProduto(string IdProduto, string Tipo)
        {
            bool ret = true;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);

                    rmProduto = new Produto();

                    if (Tipo == "C")
                    {
                        rmProduto = produtoDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);
                    }
                    if (Tipo == "E")
                    {
                        rmProduto = produtoDAO.LocalizarRegistro(IdProduto, "ean_principal", null, UteisEmpresa.IdEmpresa, true);
                    }

                    if (rmProduto != null)
                    {
                        if (rmProduto.produto_anvisa == "S")
                        {
                            FrmMensagem.Erro("Medicamento Controlado nao pode ser vendido no Self-Checkout!", "Erro");
                            // Returning inside the using still disposes the connection; rmProduto
                            // keeps the rejected product.
                            return false;
                        }

                        lblDescricaoProduto.Text = rmProduto.nome_produto;
                        decimal precoFinal = rmProduto.ProdutoCusto.preco_venda;

                        promocao_id = 0;
                        ProdutoPromocao = "N";
                        ValorDesconto = 0;
                        PrecoPromocao = 0;

                        // A promotion counts only when its price is below the regular price. With
                        // preco_promocao_direto = "S" the item is sold at the promotional price;
                        // otherwise it keeps the full price and the difference goes into
                        // ValorDesconto.
                        Promocao produtoPromocao = UteisNFCe.produtoPromocao(rmProduto.produto_id, 0);
                        if (produtoPromocao != null)
                        {
                            if (produtoPromocao.Preco < rmProduto.ProdutoCusto.preco_venda)
                            {
                                promocao_id = produtoPromocao.promocao_id;

                                // With a quantity cap, units already in the sale
                                // (RetornaQuantidade) count toward it. Example: price 10.00,
                                // promotion 8.00, cap 5, 4 units already sold and 3 requested: 7
                                // exceeds 5, so in discount mode only the remaining 1 unit is
                                // discounted (2.00 × 1 = 2.00), while in direct mode the whole
                                // entry goes at 10.00 with no promotion flags.
                                if (produtoPromocao.quantidade_maxima > 0)
                                {
                                    decimal quantidadeNoCupom = RetornaQuantidade(rmProduto.produto_id);
                                    decimal quantidadeTotal = Convert.ToDecimal(txtQuantidade.Text) + quantidadeNoCupom;

                                    // Within the cap, e.g. 2 already sold plus 3 requested = 5,
                                    // the whole entry gets the promotion: 8.00 each in direct
                                    // mode, or 10.00 each with ValorDesconto = 2.00 × 3 = 6.00.
                                    if (quantidadeTotal <= produtoPromocao.quantidade_maxima)
                                    {
                                        if (ConfiguracaoSistema.preco_promocao_direto == "S")
                                        {
                                            precoFinal = produtoPromocao.Preco;
                                        }
                                        else
                                        {
                                            decimal diferenca = rmProduto.ProdutoCusto.preco_venda - produtoPromocao.Preco;
                                            precoFinal = rmProduto.ProdutoCusto.preco_venda;
                                            ValorDesconto = decimal.Round(diferenca * Convert.ToDecimal(txtQuantidade.Text), 2);
                                        }
                                        PrecoPromocao = produtoPromocao.Preco;
                                        ProdutoPromocao = "S";
                                    }
                                    else if (ConfiguracaoSistema.preco_promocao_direto == "S")
                                    {
                                        precoFinal = rmProduto.ProdutoCusto.preco_venda;
                                    }
                                    else
                                    {
                                        // When the cap is already used up, restantePromocao is 0
                                        // or less and the item goes at full price with no
                                        // promotion flags.
                                        decimal restantePromocao = produtoPromocao.quantidade_maxima - quantidadeNoCupom;
                                        if (restantePromocao > 0)
                                        {
                                            decimal diferenca = rmProduto.ProdutoCusto.preco_venda - produtoPromocao.Preco;
                                            precoFinal = rmProduto.ProdutoCusto.preco_venda;
                                            ValorDesconto = decimal.Round(diferenca * restantePromocao, 2);
                                            PrecoPromocao = produtoPromocao.Preco;
                                            ProdutoPromocao = "S";
                                        }
                                    }
                                }
                                else
                                {
                                    // No cap: every unit gets the promotion, with the same
                                    // direct-or-discount split as above.
                                    if (ConfiguracaoSistema.preco_promocao_direto == "S")
                                    {
                                        precoFinal = produtoPromocao.Preco;
                                    }
                                    else
                                    {
                                        decimal diferenca = rmProduto.ProdutoCusto.preco_venda - produtoPromocao.Preco;
                                        precoFinal = rmProduto.ProdutoCusto.preco_venda;
                                        ValorDesconto = decimal.Round(diferenca * Convert.ToDecimal(txtQuantidade.Text), 2);
                                    }
                                    PrecoPromocao = produtoPromocao.Preco;
                                    ProdutoPromocao = "S";
                                }

                                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - buscaProduto - PromocaoID: " + promocao_id + " QtdMax: " + produtoPromocao.quantidade_maxima + " ProdutoPromocao: " + ProdutoPromocao);
                            }
                        }

                        // The hidden text boxes get formatted text while vendaDetalhe keeps the
                        // decimal values, e.g. 10.00 × 3 = 30.00 before any discount.
                        txtUnitario.Text = precoFinal.ToString("###,##0.00");

                        decimal qtd = Convert.ToDecimal(txtQuantidade.Text);
                        decimal totalItem = precoFinal * qtd;
                        txtTotalItem.Text = totalItem.ToString("###,##0.00");

                        vendaDetalhe = new VendaDetalhe();
                        vendaDetalhe.QuantidadeComercial = qtd;
                        vendaDetalhe.ValorUnitarioComercial = precoFinal;
                        vendaDetalhe.ValorTotal = totalItem;

                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - buscaProduto - ProdId: " + rmProduto.produto_id + " Preco: " + precoFinal.ToString("N2") + " Promocao: " + ProdutoPromocao);
                    }
                    else
                    {
                        FrmMensagemProduto frmMsg = new FrmMensagemProduto("Produto nao encontrado!", "");
                        frmMsg.ShowDialog();
                        ret = false;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - buscaProduto - " + ex.Message);
                FrmMensagem.Erro(ex.Message, "Erro");
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Sums the quantities of one product already in BobinaDetalhe, subtracting entries whose
        /// ValorTotal is negative; entries of 2 and 1 units give 3. buscaProduto uses the sum to
        /// apply promotion caps across separate entries of the same product.
        /// </summary>
        private decimal RetornaQuantidade(int ProdutoId)
        {
            decimal soma = 0;
            foreach (NfSaidaItemNFCe nfsaidaitem in BobinaDetalhe)
            {
                if (nfsaidaitem.IdProduto == ProdutoId)
                {
                    if (nfsaidaitem.ValorTotal < 0)
                        soma = soma - nfsaidaitem.Quantidade;
                    else
                        soma = soma + nfsaidaitem.Quantidade;
                }
            }
            return soma;
        }

        /// <summary>
        /// Commits the current item to the sale. It rejects a quantity or price at or below zero
        /// and, with weight checking active and no bypass, products with neither a registered
        /// weight nor the scale flag. Otherwise it numbers the item, adds the grid row, builds the
        /// sale line, appends it to BobinaDetalhe and Venda.txt, refreshes the total and clears the
        /// per-item discount and promotion state. Returns false on rejection or exception.
        /// </summary>
        private bool VendeItem()
        {
            bool ret = true;
            try
            {
                // A quantity of -1, written by LepesoF2 after a scale read error, stops here, so a
                // failed reading never becomes a sale line.
                if (!vendaDetalhe.QuantidadeComercial.HasValue || vendaDetalhe.QuantidadeComercial.Value <= 0)
                {
                    FrmMensagem.Atencao("Quantidade inválida!\nNão é permitido vender com quantidade zero ou negativa.", "Atencao");
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - VendeItem - BLOQUEADO quantidade <= 0 ProdId=" + rmProduto.produto_id + " Qtd=" + vendaDetalhe.QuantidadeComercial.Value.ToString("N4"));
                    return false;
                }

                if (!vendaDetalhe.ValorUnitarioComercial.HasValue || vendaDetalhe.ValorUnitarioComercial.Value <= 0)
                {
                    FrmMensagem.Atencao("Preço de venda inválido!\nNão é permitido vender produto com preço zero ou negativo.\n" + rmProduto.nome_produto, "Atencao");
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - VendeItem - BLOQUEADO preco <= 0 ProdId=" + rmProduto.produto_id + " Preco=" + vendaDetalhe.ValorUnitarioComercial.Value.ToString("N2"));
                    return false;
                }

                // Bloqueio: com conferência de peso ativa, qualquer produto sem peso
                // cadastrado (produto.peso=0 e produto_balanca != 'S') deve ser rejeitado.
                // Evita venda "silenciosa" que depois dispara "PESO NÃO CONFERE" sem o
                // operador entender a causa.
                // PesoBypassAutorizado: bypass explícito autorizado pelo operador - permitir passagem.
                if (ConferenciaPesoAtiva && !PesoBypassAutorizado
                    && rmProduto != null && rmProduto.peso <= 0
                    && rmProduto.produto_balanca != "S")
                {
                    FrmMensagem.Atencao("Produto sem peso cadastrado!\n" + rmProduto.nome_produto + "\nNão é possível vender este produto no self-checkout com conferência de peso ativa.", "Atencao");
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - VendeItem - BLOQUEADO produto sem peso cadastrado ProdId=" + rmProduto.produto_id + " Desc=" + rmProduto.nome_produto);
                    return false;
                }

                string Quantidade = vendaDetalhe.QuantidadeComercial.Value.ToString("###,##0.0000");
                string Unitario = vendaDetalhe.ValorUnitarioComercial.Value.ToString("###,##0.00");
                string ValorTotal = vendaDetalhe.ValorTotal.Value.ToString("###,##0.00");
                string Descricao = rmProduto.nome_produto;
                string Unidade = rmProduto.UnidadeMedida;
                string EAN = rmProduto.ean_principal;

                // ItemCupom still 0 before the increment marks the first item of a new sale in the
                // log.
                if (ItemCupom == 0)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - VendeItem - NOVA VENDA");
                }

                ItemCupom = ItemCupom + 1;

                // Grid and list grow together so that row i of dgvItens matches BobinaDetalhe[i],
                // which cancelaItem relies on; the grid itself shows the total minus the promotion
                // discount.
                adicionaItemGrid(ItemCupom, Descricao, vendaDetalhe.QuantidadeComercial.Value, vendaDetalhe.ValorUnitarioComercial.Value, vendaDetalhe.ValorTotal.Value, ProdutoPromocao == "S", ValorDesconto);

                rmNfSaidaItem = new NfSaidaItemNFCe();
                rmNfSaidaItem.Item = ItemCupom;
                rmNfSaidaItem.IdProduto = rmProduto.produto_id;
                rmNfSaidaItem.EAN = EAN;
                rmNfSaidaItem.NomeProduto = Descricao;
                rmNfSaidaItem.Quantidade = vendaDetalhe.QuantidadeComercial.Value;
                rmNfSaidaItem.Unidade = Unidade;
                rmNfSaidaItem.PrecoVenda = vendaDetalhe.ValorUnitarioComercial.Value;
                // A negative discount is clamped to 0 before it is stored on the line.
                if (ValorDesconto < 0)
                    ValorDesconto = 0;
                rmNfSaidaItem.ValorDesconto = ValorDesconto;
                rmNfSaidaItem.ValorAcrescimo = ValorAcrescimo;
                rmNfSaidaItem.ValorTotal = vendaDetalhe.ValorTotal.Value;
                rmNfSaidaItem.PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda;
                rmNfSaidaItem.promocao_id = promocao_id;
                rmNfSaidaItem.LocalEstoqueId = Convert.ToString(ConfiguracaoSistema.IdLocalEstoqueSaida);

                // The line is written to Venda.txt right after it joins the list and before
                // ProdutoPromocao is reset further down, because Arquivo reads that field into the
                // line.
                BobinaDetalhe.Add(rmNfSaidaItem);

                // Gravar arquivo temporário da venda em andamento
                Arquivo(strPathFile, rmNfSaidaItem, 1);

                // The total is recomputed from the grid rather than from the list.
                atualizaTotalGeral();

                // Clearing these here keeps a discount from carrying over to the next entry.
                ValorDesconto = 0;
                ValorAcrescimo = 0;
                PercentualDesconto = 0;

                // Feedback visual se o item tem desconto de promoção
                if (ProdutoPromocao == "S")
                {
                    lblMensagem.Text = "★ PRODUTO EM PROMOÇÃO ★";
                    lblMensagem.ForeColor = Color.Red;
                }
                else
                {
                    lblMensagem.Text = "Item adicionado com sucesso";
                    lblMensagem.ForeColor = Color.FromArgb(0, 100, 0);
                }

                ProdutoPromocao = "N";
                promocao_id = 0;
                lblDescricaoProduto.Text = Descricao;

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - VendeItem - Item: " + ItemCupom + " Prod: " + rmProduto.produto_id + " " + Descricao + " Qtd: " + Quantidade + " Unit: " + Unitario + " Total: " + ValorTotal);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - VendeItem - " + ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Adds one display row in the column order item, description, quantity with 3 decimals,
        /// unit price, discount, total. The total cell shows total minus discount, e.g. 30.00 with
        /// a 6.00 discount shows 24.00, and an empty discount cell means none. Promotion rows get a
        /// star suffix and bold red text on a dark red background. The grid scrolls to keep the
        /// newest row visible.
        /// </summary>
        private void adicionaItemGrid(int item, string descricao, decimal quantidade, decimal unitario, decimal total, bool emPromocao = false, decimal desconto = 0)
        {
            string descricaoExibida = emPromocao ? descricao + "  ★ PROMOÇÃO" : descricao;
            string descontoExibido = desconto > 0 ? desconto.ToString("###,##0.00") : "";
            decimal totalComDesconto = total - desconto;
            int rowIndex = dgvItens.Rows.Add(
                item.ToString(),
                descricaoExibida,
                quantidade.ToString("###,##0.000"),
                unitario.ToString("###,##0.00"),
                descontoExibido,
                totalComDesconto.ToString("###,##0.00")
            );

            if (emPromocao)
            {
                // The row font falls back to the grid font when no cell font is set, and the bold
                // copy keeps the size chosen in AplicarTemaVisual.
                var fonteAtual = dgvItens.DefaultCellStyle.Font ?? dgvItens.Font;
                dgvItens.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.FromArgb(255, 80, 80);
                dgvItens.Rows[rowIndex].DefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 80, 80);
                dgvItens.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(60, 20, 20);
                dgvItens.Rows[rowIndex].DefaultCellStyle.SelectionBackColor = Color.FromArgb(80, 30, 30);
                dgvItens.Rows[rowIndex].DefaultCellStyle.Font = new Font(fonteAtual.FontFamily, fonteAtual.Size, FontStyle.Bold);
            }

            if (dgvItens.Rows.Count > 0)
                dgvItens.FirstDisplayedScrollingRowIndex = dgvItens.Rows.Count - 1;
        }

        /// <summary>
        /// Recomputes the sale total from the formatted colTotal cells, parsing them back with the
        /// current culture, so the label is the sum of net line totals: rows 24.00 and 5.50 give
        /// 29.50. FechaVenda later reads the sale total back from this label.
        /// </summary>
        private void atualizaTotalGeral()
        {
            decimal total = 0;
            foreach (DataGridViewRow row in dgvItens.Rows)
            {
                if (row.Cells["colTotal"].Value != null)
                {
                    total += Convert.ToDecimal(row.Cells["colTotal"].Value);
                }
            }
            lblTotalValor.Text = total.ToString("###,##0.00");
        }

        /// <summary>
        /// Settles TEF transactions left by a previous run of this terminal. It deletes the
        /// terminal's old records, then for each pending transaction with a coupon number either
        /// cancels it through FinalizaTef(0) when Venda.txt still exists (the sale was not
        /// completed) or confirms it through FinalizaTef(1) and asks for a reprint. Approved
        /// transactions left in status 'A' are then shown one by one for the operator to keep as
        /// paid ('F') or mark cancelled ('C').
        /// </summary>
        private void verificaTransacaoTef()
        {
            string NsuHost = "";
            string NsuHosts = "";
            int VerificarCupom = 1;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TransacaoTefDAO transacaoTefDAO = new TransacaoTefDAO(conn);

                    // Excluir registros antigos do terminal
                    transacaoTefDAO.ExcluirRegistro(ConfigFrenteCaixa.IdTerminal);

                    int qtdPendentes = 0;

                    //----------------------------------
                    // TRANSACOES PENDENTES
                    //----------------------------------
                    foreach (TransacaoTef tra in transacaoTefDAO.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        int NumCupom = tra.NumCupom;
                        NsuHost = tra.NsuHost;

                        // NsuHosts collects every NSU met so far, comma separated: "111", then
                        // "111, 222", so the reprint message lists all of them.
                        qtdPendentes++;
                        if (qtdPendentes == 1)
                            NsuHosts += NsuHost;
                        else
                            NsuHosts += ", " + NsuHost;

                        // Once Venda.txt has been seen, VerificarCupom stays 0 for the rest of the
                        // loop.
                        if (System.IO.File.Exists(strPathFile))
                            VerificarCupom = 0;

                        // Pending transactions with NumCupom 0 are listed in NsuHosts but not
                        // settled here.
                        if (NumCupom != 0)
                        {
                            if (VerificarCupom == 0)
                            {
                                // FinalizaTef walks all pending transactions of the terminal by
                                // itself, not only tra, and sets their status; the status update
                                // that follows writes the same letter again for tra.
                                FinalizaTef(0);
                                FrmMensagem.Erro("Ultima transacao TEF nao foi efetuada. Favor reter o Cupom!", "Erro");
                                atualizaStatusTef("C", tra.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                                UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] verificaTransacaoTef - Transacao CANCELADA (abertura do sistema) - IdTransacaoTef=" + tra.IdTransacaoTef);
                            }
                            else
                            {
                                FinalizaTef(1);
                                FrmMensagem.Erro("Transacao TEF efetuada. Favor reimprimir ultimo cupom.\nCaso Cielo utilizar apenas 6 ultimos digitos\nNSU: " + NsuHosts, "Erro");
                                atualizaStatusTef("F", tra.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                                UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] verificaTransacaoTef - Transacao FINALIZADA (abertura do sistema) - IdTransacaoTef=" + tra.IdTransacaoTef);
                            }
                        }
                    }

                    //------------------------------------------------------
                    // TRANSACOES APROVADAS ORFAS (status 'A')
                    //------------------------------------------------------
                    // Transacao autorizada que nao foi concluida porque o self-checkout foi
                    // encerrado durante a venda. O operador decide:
                    //  - manter como paga ('F') ou marcar como cancelada ('C')
                    //------------------------------------------------------
                    foreach (TransacaoTef trav in transacaoTefDAO.TransacaoAprovadaOrfa(ConfigFrenteCaixa.IdTerminal))
                    {
                        UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] verificaTransacaoTef - APROVADA-ORFA 'A' - IdTransacaoTef=" + trav.IdTransacaoTef + " autorizacao=" + trav.CodAutorizacao);

                        bool confirmada = FrmMensagem.Pergunta(
                            "ATENCAO: transacao TEF/PIX AUTORIZADA que nao foi concluida (o self-checkout foi encerrado durante a venda).\n\n" +
                            "Autorizacao: " + trav.CodAutorizacao + "\n" +
                            "NSU: " + trav.NsuHost + "\n\n" +
                            "Confira no gerenciador do SiTef. Deseja MANTER como paga (Sim) ou marcar como cancelada (Nao)?"
                            , "Transacao TEF Aprovada - Conferencia");

                        if (confirmada)
                        {
                            atualizaStatusTef("F", trav.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] verificaTransacaoTef - 'A' mantida -> 'F' IdTransacaoTef=" + trav.IdTransacaoTef);
                        }
                        else
                        {
                            atualizaStatusTef("C", trav.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] verificaTransacaoTef - 'A' descartada -> 'C' IdTransacaoTef=" + trav.IdTransacaoTef);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - verificaTransacaoTef() ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao verificar transacoes TEF pendentes: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Sends the final confirm (1) or undo (0) to the TEF client for each pending transaction
        /// of this terminal and records status 'F' or 'C'. Coupon number, date and time are
        /// formatted by the UteisForms helpers (getCodigo with 6, formataDataTef, formataHoraTef)
        /// and passed to FinalizaTransacao as ASCII byte arrays ending in a NUL byte. Errors stop
        /// the loop and are logged to the TEF log and shown.
        /// </summary>
        private void FinalizaTef(int Confirma)
        {
            int NumCupom = 0;
            TimeSpan? HoraTransacao = null;
            DateTime? DataTransacao = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] FinalizaTef - Confirma=" + Confirma);

                    foreach (TransacaoTef tra in new TransacaoTefDAO(conn).TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        NumCupom = tra.NumCupom;
                        HoraTransacao = tra.HoraTransacao;
                        DataTransacao = tra.DataTransacao;

                        string DataFiscal = UteisForms.formataDataTef(DataTransacao.ToString());
                        string HoraFiscal = UteisForms.formataHoraTef(HoraTransacao.ToString());
                        string CodigoCupom = UteisForms.getCodigo(NumCupom, 6);

                        byte[] CODIGO = Encoding.ASCII.GetBytes(CodigoCupom + "\0");
                        byte[] DATA = Encoding.ASCII.GetBytes(DataFiscal + "\0");
                        byte[] HORA = Encoding.ASCII.GetBytes(HoraFiscal + "\0");

                        UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] FinalizaTef - Antes FinalizaTransacao: Confirma=" + Confirma + " IdTransacaoTef=" + tra.IdTransacaoTef + " NumCupom=" + NumCupom);

                        CliSitefAPI clisitef = new CliSitefAPI();
                        clisitef.FinalizaTransacao(Confirma, CODIGO, DATA, HORA);

                        if (Confirma == 0)
                        {
                            atualizaStatusTef("C", tra.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] FinalizaTef - Status=C (cancelada)");
                        }
                        else
                        {
                            atualizaStatusTef("F", tra.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] FinalizaTef - Status=F (finalizada)");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTef, "[FrmCaixaSelfCheckout] FinalizaTef ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao finalizar transacao TEF: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Writes one status letter for a transaction of the given terminal through its own
        /// connection; the letters used in this form are 'F' finalized and 'C' cancelled. Errors
        /// are logged and shown but not rethrown, so callers carry on.
        /// </summary>
        private void atualizaStatusTef(string StatusTransacao, int IdTransacaoTef, int IdTerminal)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TransacaoTefDAO transacaoTefDAO = new TransacaoTefDAO(conn);
                    TransacaoTef tra = new TransacaoTef();
                    tra.StatusTransacao = StatusTransacao;
                    tra.IdTransacaoTef = IdTransacaoTef;
                    tra.IdTerminal = IdTerminal;
                    transacaoTefDAO.AtualizarStatus(tra);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - atualizaStatusTef() ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao atualizar status TEF: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Rebuilds an interrupted sale from Venda.txt as written by Arquivo. Lines with a positive
        /// total become grid rows and list entries; other lines stay in BobinaDetalhe with
        /// ValorTotal 0, off the grid, and add to TotalCancelamentos. ItemCupom counts only the
        /// positive lines, and the total label is the sum of field 6 over all lines read. Without
        /// the file the current state is left untouched.
        /// </summary>
        private void carregaDados()
        {
            //carregar dados do arquivo caso tenha dados na venda
            if (!File.Exists(strPathFile))
                return;

            try
            {
                BobinaDetalhe.Clear();
                ItemCupom = 0;
                dgvItens.Rows.Clear();

                using (StreamReader objReader = new StreamReader(strPathFile, Encoding.Default))
                {
                    string sLine;
                    decimal total = 0;

                    while ((sLine = objReader.ReadLine()) != null)
                    {
                        if (string.IsNullOrEmpty(sLine.Trim()))
                            continue;

                        // A full line from Arquivo ends with ';', so Split yields 16 parts with
                        // the last one empty; lines with fewer than 13 parts are skipped silently.
                        string[] values = sLine.Split(';');

                        if (values.Length >= 13)
                        {
                            string item = values[0].ToString();
                            string produtoId = values[1].ToString();
                            string quantidade = values[2].ToString();
                            string preco = values[3].ToString();
                            string desconto = values[4].ToString();
                            string acrescimo = values[5].ToString();
                            string valorProduto = values[6].ToString();
                            string ean = values[7].ToString();
                            string nomeProd = values[8].ToString();
                            string unidade = values[9].ToString();
                            string promocao = values[10].ToString();
                            // Indice 11: CFOP (ignorado no self-checkout)
                            // Indice 12: local_estoque
                            // Indice 13: PrecoVendaPadrao (preco cheio, sem promocao)
                            // Indice 14: promocao_id (ID da promocao vigente)

                            string localEstoque = values[12].ToString();
                            string precoVendaPadrao = preco; // fallback se nao houver campo
                            string promocaoId = "0";
                            try
                            {
                                if (values.Length > 13 && !string.IsNullOrEmpty(values[13]))
                                    precoVendaPadrao = values[13].ToString();
                            }
                            catch { precoVendaPadrao = preco; }
                            try
                            {
                                if (values.Length > 14 && !string.IsNullOrEmpty(values[14]))
                                    promocaoId = values[14].ToString();
                            }
                            catch { promocaoId = "0"; }

                            // Numbers are parsed with the current culture, matching how Arquivo
                            // wrote them with decimal.ToString().
                            decimal valTotal = Convert.ToDecimal(valorProduto);

                            if (valTotal > 0)
                            {
                                ItemCupom++;
                                bool emPromo = (promocao == "S");
                                // The stored item number is shown as it was, while ItemCupom
                                // restarts from the count of positive lines, so the next new item
                                // continues from that count.
                                adicionaItemGrid(Convert.ToInt32(item), nomeProd, Convert.ToDecimal(quantidade), Convert.ToDecimal(preco), valTotal, emPromo, Convert.ToDecimal(desconto));

                                NfSaidaItemNFCe nfsaidaitem = new NfSaidaItemNFCe();
                                nfsaidaitem.Item = Convert.ToInt32(item);
                                nfsaidaitem.IdProduto = Convert.ToInt32(produtoId);
                                nfsaidaitem.EAN = ean;
                                nfsaidaitem.NomeProduto = nomeProd;
                                nfsaidaitem.Quantidade = Convert.ToDecimal(quantidade);
                                nfsaidaitem.Unidade = unidade;
                                nfsaidaitem.PrecoVenda = Convert.ToDecimal(preco);
                                nfsaidaitem.ValorDesconto = Convert.ToDecimal(desconto);
                                nfsaidaitem.ValorAcrescimo = Convert.ToDecimal(acrescimo);
                                nfsaidaitem.ValorTotal = valTotal;
                                nfsaidaitem.PrecoVendaPadrao = Convert.ToDecimal(precoVendaPadrao);
                                nfsaidaitem.promocao_id = Convert.ToInt32(promocaoId);
                                nfsaidaitem.LocalEstoqueId = localEstoque;

                                BobinaDetalhe.Add(nfsaidaitem);
                            }
                            else
                            {
                                // Cancelamento - mantém na lista com valor zero, fora do grid
                                NfSaidaItemNFCe nfsaidaitem = new NfSaidaItemNFCe();
                                nfsaidaitem.Item = Convert.ToInt32(item);
                                nfsaidaitem.IdProduto = Convert.ToInt32(produtoId);
                                nfsaidaitem.EAN = ean;
                                nfsaidaitem.NomeProduto = nomeProd;
                                nfsaidaitem.Quantidade = Convert.ToDecimal(quantidade);
                                nfsaidaitem.Unidade = unidade;
                                nfsaidaitem.PrecoVenda = Convert.ToDecimal(preco);
                                nfsaidaitem.ValorDesconto = Convert.ToDecimal(desconto);
                                nfsaidaitem.ValorAcrescimo = Convert.ToDecimal(acrescimo);
                                nfsaidaitem.ValorTotal = 0;
                                nfsaidaitem.PrecoVendaPadrao = Convert.ToDecimal(precoVendaPadrao);
                                nfsaidaitem.promocao_id = Convert.ToInt32(promocaoId);
                                nfsaidaitem.LocalEstoqueId = localEstoque;

                                BobinaDetalhe.Add(nfsaidaitem);
                                // For a cancellation line the value is rebuilt as price ×
                                // quantity, e.g. 4.50 × 2 = 9.00.
                                TotalCancelamentos += Convert.ToDecimal(preco) * Convert.ToDecimal(quantidade);
                            }

                            total += valTotal;
                        }
                    }

                    lblTotalValor.Text = total.ToString("###,##0.00");

                    if (ItemCupom > 0)
                    {
                        lblMensagem.Text = "Venda em andamento recuperada";
                        lblMensagem.ForeColor = Color.Yellow;
                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - carregaDados - Venda recuperada com " + ItemCupom + " itens, Total=" + total.ToString("N2"));
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - carregaDados() ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao recuperar venda em andamento: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Appends one ';'-terminated line per item to the recovery file, creating it if needed.
        /// Field order: item, product id, quantity, unit price, discount, surcharge, total, EAN,
        /// name (through removeCaracteresEspeciais), unit, the ProdutoPromocao flag, a fixed 0 in
        /// the CFOP slot, stock location, standard price, promotion id. Money fields are multiplied
        /// by Valor, which is 1 at the shown call. Numbers use decimal.ToString() in the current
        /// culture. Failures are only logged, so the sale goes on without that line.
        /// </summary>
        private void Arquivo(string Caminho, NfSaidaItemNFCe item, decimal Valor)
        {
            try
            {
                decimal ValorTotal = item.ValorTotal * Valor;
                decimal valorDesconto = item.ValorDesconto * Valor;
                decimal valorAcrescimo = item.ValorAcrescimo * Valor;

                string LocalEstoque = Convert.ToString(ConfiguracaoSistema.IdLocalEstoqueSaida);
                string dados;

                dados = item.Item + ";" + item.IdProduto + ";" + item.Quantidade + ";" + item.PrecoVenda +
                    ";" + valorDesconto + ";" + valorAcrescimo + ";" + ValorTotal + ";" + item.EAN + ";" +
                    UteisForms.removeCaracteresEspeciais(item.NomeProduto) + ";" + item.Unidade + ";" +
                    ProdutoPromocao + ";0;" + LocalEstoque + ";" + item.PrecoVendaPadrao.ToString() + ";" + item.promocao_id + ";";

                if (!File.Exists(Caminho))
                {
                    using (FileStream fs = File.Create(Caminho))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(dados);
                            sw.Close();
                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(Caminho))
                    {
                        sw.WriteLine(dados);
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - Arquivo - " + ex.Message);
            }
        }

        /// <summary>
        /// After confirmation, removes the selected grid row and the BobinaDetalhe entry at the
        /// same index. The row's net total goes into TotalCancelamentos, and with weight checking
        /// active the product's registered weight × quantity comes off PesoEsperadoAcumulado,
        /// floored at 0: 1.200 kg expected minus 0.500 × 2 leaves 0.200 kg. Removing the last row
        /// resets ItemCupom and clears the screen.
        /// </summary>
        private void cancelaItem()
        {
            try
            {
                if (dgvItens.CurrentRow == null || dgvItens.Rows.Count == 0)
                {
                    FrmMensagem.Info("Nenhum item para cancelar!", "Informacao");
                    return;
                }

                int index = dgvItens.CurrentRow.Index;

                if (FrmMensagem.Pergunta("Deseja cancelar o item selecionado?", "Confirmacao"))
                {
                    // colTotal holds the net value shown, so a 30.00 line with a 6.00 discount
                    // adds 24.00.
                    decimal itemCancelado = Convert.ToDecimal(dgvItens.Rows[index].Cells["colTotal"].Value);
                    TotalCancelamentos += itemCancelado;

                    // Ajustar peso esperado: o item cancelado não será pesado, portanto
                    // o peso esperado acumulado deve refletir apenas os itens restantes
                    if (ConferenciaPesoAtiva && index < BobinaDetalhe.Count)
                    {
                        NfSaidaItemNFCe itemCanc = (NfSaidaItemNFCe)BobinaDetalhe[index];
                        try
                        {
                            // The product is read again from the database for its registered
                            // weight, because the sale line stores no weight.
                            using (SqlConnection conn = new ConexaoSql().Open())
                            {
                                ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                                Produto rmProd = produtoDAO.LocalizarRegistro(
                                    itemCanc.IdProduto.ToString(), "produto_id",
                                    null, UteisEmpresa.IdEmpresa, true);
                                if (rmProd != null && rmProd.peso > 0)
                                {
                                    decimal pesoRemovido = rmProd.peso * itemCanc.Quantidade;
                                    decimal pesoAntesStr = PesoEsperadoAcumulado;
                                    PesoEsperadoAcumulado -= pesoRemovido;
                                    if (PesoEsperadoAcumulado < 0) PesoEsperadoAcumulado = 0;
                                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - cancelaItem - " +
                                        "PESO REMOVIDO ProdId=" + rmProd.produto_id +
                                        " PesoUnit=" + rmProd.peso.ToString("N3") + "kg" +
                                        " Qtd=" + itemCanc.Quantidade.ToString("N3") +
                                        " PesoRemovido=" + pesoRemovido.ToString("N3") + "kg" +
                                        " PesoAcumuladoAnterior=" + pesoAntesStr.ToString("N3") + "kg" +
                                        " PesoAcumuladoNovo=" + PesoEsperadoAcumulado.ToString("N3") + "kg");
                                }
                            }
                        }
                        catch (Exception exPeso)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem,
                                "[FrmCaixaSelfCheckout] - cancelaItem - Erro ao ajustar peso: " + exPeso.Message);
                        }
                    }

                    dgvItens.Rows.RemoveAt(index);

                    if (index < BobinaDetalhe.Count)
                        BobinaDetalhe.RemoveAt(index);

                    atualizaTotalGeral();
                    lblMensagem.Text = "Item cancelado";
                    lblMensagem.ForeColor = Color.White;
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - cancelaItem - Index: " + index + " Valor: " + itemCancelado.ToString("N2"));

                    // An empty grid counts as no sale: ItemCupom goes back to 0 and limpaDados
                    // also lifts the weight block and the bypass.
                    if (dgvItens.Rows.Count == 0)
                    {
                        ItemCupom = 0;
                        limpaDados();
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - cancelaItem - " + ex.Message);
                FrmMensagem.Erro("Erro ao cancelar item: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Drops the whole sale: item counter, line list, cancelled total and expected weight go
        /// back to zero, Venda.txt is deleted so a restart neither reloads it nor cancels TEF for
        /// it, and the customer flow restarts with the idle screen. Errors are only logged.
        /// </summary>
        private void cancelaVenda()
        {
            try
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - cancelaVenda - Inicio");

                ItemCupom = 0;
                BobinaDetalhe.Clear();
                TotalCancelamentos = 0;
                PesoEsperadoAcumulado = 0; // reset peso esperado

                if (File.Exists(strPathFile))
                    File.Delete(strPathFile);

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - cancelaVenda - Venda cancelada");
                lblMensagem.Text = "Venda cancelada";

                reiniciarFluxoAtendimento();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - cancelaVenda - " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the screen and per-customer state: hidden item fields, total label, message,
        /// grid, CPF/CNPJ and customer name in ConfigFrenteCaixa, weight block, bypass and the
        /// Conferir Peso colors. It leaves BobinaDetalhe, ItemCupom and PesoEsperadoAcumulado
        /// alone; the callers that end a sale reset those themselves.
        /// </summary>
        private void limpaDados()
        {
            txtCodigo.Text = "";
            txtQuantidade.Text = "1";
            txtUnitario.Text = "";
            txtTotalItem.Text = "";
            lblDescricaoProduto.Text = "";
            lblTotalValor.Text = "0,00";
            lblMensagem.Text = "Passe o produto no leitor ou digite o codigo";
            lblMensagem.ForeColor = Color.White;
            dgvItens.Rows.Clear();
            ConfigFrenteCaixa.CpfCnpj = "";
            ConfigFrenteCaixa.Cliente = "";
            lblCliente.Text = "Cliente: Consumidor Final";
            PesoBloqueado = false;
            // Reset do bypass autorização de peso - cada venda nova começa
            // protegida pela conferência padrão até operador autorizar novamente.
            PesoBypassAutorizado = false;
            if (btnConferirPeso != null)
            {
                // Same colors the button gets after a passing weight check, undoing the red of a
                // block.
                btnConferirPeso.BackColor = Color.FromArgb(35,40,70);
                btnConferirPeso.ForeColor = Color.FromArgb(140, 180, 230);
            }
            txtCodigo.Focus();
        }

        /// <summary>
        /// Sends the customer to payment after checks: an open session and shift, no pending weight
        /// block unless bypassed, a positive total, and a CPF/CNPJ when the total exceeds
        /// ValorVendaSemCpf. The sale counts as finished only when FrmFechamentoCupom returns OK
        /// and GerouNota is "S"; then the recovery file is deleted, a closing screen shows the
        /// total and the next customer starts. Any other outcome leaves the sale open for more
        /// entries.
        /// </summary>
        private void FechaVenda()
        {
            try
            {
                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0 || ConfigFrenteCaixa.IdCaixaTurnos == 0)
                {
                    FrmMensagem.Atencao("E necessario abrir o turno antes de realizar uma venda!", "Atencao");
                    return;
                }

                // A failed check blocks payment until Conferir Peso passes or an operator
                // authorizes; the bypass flag alone also lets the sale through.
                if (ConferenciaPesoAtiva && PesoBloqueado && !PesoBypassAutorizado)
                {
                    FrmMensagem.Atencao("Conferência de peso pendente!\nColoque todos os produtos na área de ensacamento e clique em 'Conferir Peso'.", "Atencao");
                    return;
                }

                decimal ValorTotalVenda = 0;
                // The total is read back from the label text in the current culture, e.g.
                // "1.234,56" gives 1234.56 where the culture uses comma decimals.
                if (lblTotalValor.Text != "")
                    ValorTotalVenda = Convert.ToDecimal(lblTotalValor.Text);

                if (ValorTotalVenda <= 0)
                {
                    FrmMensagem.Info("Nenhum item na venda!", "Informacao");
                    return;
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FechaVenda - Total: " + ValorTotalVenda.ToString("N2"));

                // Verificar valor limite para CPF
                if (ValorTotalVenda > ConfiguracaoSistema.ValorVendaSemCpf)
                {
                    // With a limit of 200.00, a 250.00 sale without a document opens the CPF/CNPJ
                    // dialog once; if it still comes back empty the method returns and the sale
                    // stays open.
                    if (ConfigFrenteCaixa.CpfCnpj == "" || ConfigFrenteCaixa.CpfCnpj == null)
                    {
                        FrmMensagem.Atencao("Necessario informar o CPF para compras acima de R$ " + ConfiguracaoSistema.ValorVendaSemCpf.ToString("###,##0.00"), "Atencao");
                        chamaCpfCnpj();
                        if (ConfigFrenteCaixa.CpfCnpj == "" || ConfigFrenteCaixa.CpfCnpj == null)
                            return;
                    }
                }

                lblMensagem.Text = "Selecione a forma de pagamento";
                lblMensagem.ForeColor = Color.White;
                SinaleiroManager.Pagamento();
                // Both flags are cleared before the payment form, so values left from an earlier
                // sale cannot count as this sale's result.
                UteisTef.TransacaoTefCancelado = "N";
                ConfigFrenteCaixa.GerouNota = "N";

                // Abrir tela de forma de pagamento
                FrmFechamentoCupom frmFechamento = new FrmFechamentoCupom(
                    IdCliente,
                    0,
                    "NFCE",
                    BobinaDetalhe,
                    ProdutoPromocao,
                    "",
                    0,
                    ValorTotalVenda
                );
                frmFechamento.ShowDialog();

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FechaVenda - Apos FrmFechamentoCupom DialogResult=" + frmFechamento.DialogResult + " GerouNota=" + ConfigFrenteCaixa.GerouNota);

                if (frmFechamento.DialogResult == System.Windows.Forms.DialogResult.OK && ConfigFrenteCaixa.GerouNota == "S")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FechaVenda - GerouNota = S");
                    SinaleiroManager.Sucesso();
                    FinalizaNota();

                    // If the payment form reports no total, the label total is shown on the
                    // closing screen instead.
                    decimal totalNota = frmFechamento.ValorTotalNota;
                    if (totalNota <= 0)
                        decimal.TryParse(lblTotalValor.Text, out totalNota);

                    FrmFinalizacaoVenda frmFinalizacao = new FrmFinalizacaoVenda(totalNota);
                    frmFinalizacao.ShowDialog();

                    // Sale state is cleared here because limpaDados, reached through
                    // reiniciarFluxoAtendimento, leaves the line list and counters alone.
                    ItemCupom = 0;
                    BobinaDetalhe.Clear();
                    TotalCancelamentos = 0;
                    PesoEsperadoAcumulado = 0; // reset peso esperado

                    reiniciarFluxoAtendimento();
                }
                else
                {
                    SinaleiroManager.EmAtendimento();
                    lblMensagem.Text = "Pagamento nao finalizado";
                    lblMensagem.ForeColor = Color.White;
                    txtCodigo.Focus();
                }
            }
            catch (Exception ex)
            {
                SinaleiroManager.Erro();
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FechaVenda - " + ex.Message);
                FrmMensagem.Erro("Erro ao fechar venda: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Deletes Venda.txt after a completed sale, so the next start neither reloads the sale nor
        /// treats its TEF transaction as unfinished in verificaTransacaoTef. Errors are only
        /// logged.
        /// </summary>
        private void FinalizaNota()
        {
            try
            {
                if (File.Exists(strPathFile))
                    File.Delete(strPathFile);
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FinalizaNota - OK");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FinalizaNota - " + ex.Message);
            }
        }

        /// <summary>
        /// Asks for CPF/CNPJ on demand, from F2 or the limit check in FechaVenda. Unlike
        /// iniciarFluxoAtendimento it also stores the customer name and uses the text untrimmed;
        /// cancelling or leaving the field empty keeps the previous values.
        /// </summary>
        private void chamaCpfCnpj()
        {
            FrmCpfCnpjTouch frmCpfCnpj = new FrmCpfCnpjTouch();
            frmCpfCnpj.ShowDialog();
            if (frmCpfCnpj.DialogResult == DialogResult.OK && frmCpfCnpj.txtCpfCnpj.Text != "")
            {
                ConfigFrenteCaixa.CpfCnpj = frmCpfCnpj.txtCpfCnpj.Text;
                ConfigFrenteCaixa.Cliente = frmCpfCnpj.txtCliente.Text;
                lblCliente.Text = "Cliente: " + ConfigFrenteCaixa.Cliente;
                if (frmCpfCnpj.ctl_pessoa_id.Text != "")
                    IdCliente = Convert.ToInt32(frmCpfCnpj.ctl_pessoa_id.Text);
            }
        }

        /// <summary>
        /// Asks the PIN pad for the customer's CPF and, when one comes back, stores it in
        /// ConfigFrenteCaixa and shows it. Errors are logged and the returned string is then empty.
        /// </summary>
        private async Task<string> DadosPinPad()
        {
            string strCPF = "";
            try
            {
                CapturaDadosPinPad capturaDados = new CapturaDadosPinPad();
                strCPF = await capturaDados.CapturarCpf_PinPad();
                if (!string.IsNullOrEmpty(strCPF))
                {
                    ConfigFrenteCaixa.CpfCnpj = strCPF;
                    lblCliente.Text = "CPF: " + strCPF;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - DadosPinPad - " + ex.Message);
            }
            return strCPF;
        }

        /// <summary>
        /// Turns weight checking on only when App.config has ConferenciaPeso=S and
        /// ConfigFrenteCaixa.BalancaModelo is neither null nor "0", zeroing the expected weight.
        /// Any other value, a missing key or an exception leaves it off. The scale is not opened
        /// here; Ativar opens it around each reading.
        /// </summary>
        private void inicializarBalancaConferencia()
        {
            try
            {
                // Verificar se a conferência de peso está habilitada em App.config
                string conferenciaHabilitada = "N";
                try
                {
                    conferenciaHabilitada = System.Configuration.ConfigurationManager.AppSettings["ConferenciaPeso"] ?? "N";
                }
                catch { }

                if (conferenciaHabilitada != "S")
                {
                    ConferenciaPesoAtiva = false;
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - inicializarBalancaConferencia - Conferência de peso desativada por parametro (ConferenciaPeso=" + conferenciaHabilitada + ")");
                    return;
                }

                if (ConfigFrenteCaixa.BalancaModelo != "0" && ConfigFrenteCaixa.BalancaModelo != null)
                {
                    ConferenciaPesoAtiva = true;
                    PesoEsperadoAcumulado = 0;
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - inicializarBalancaConferencia - Modelo=" + ConfigFrenteCaixa.BalancaModelo +
                        " Porta=" + ConfigFrenteCaixa.BalancaPorta + " Velocidade=" + ConfigFrenteCaixa.BalancaVelocidade);
                }
                else
                {
                    ConferenciaPesoAtiva = false;
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - inicializarBalancaConferencia - Balança desativada (modelo=0)");
                }
            }
            catch (Exception ex)
            {
                ConferenciaPesoAtiva = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - inicializarBalancaConferencia - " + ex.Message);
            }
        }

        /// <summary>
        /// Bagging-area check after each sold item. It adds the product's registered weight ×
        /// quantity to PesoEsperadoAcumulado and reads the scale up to 3 times, 1.5 s apart,
        /// passing when a reading is within ToleranciaConferenciaPeso of the sum. Example: 1.000 kg
        /// expected plus a 0.250 kg item gives 1.250; a reading of 1.280 differs by 0.030, within
        /// 0.050, and passes, while a steady 1.320 fails all three. Skipped when checking is off,
        /// bypassed, or the product has no weight.
        /// </summary>
        private void conferenciaPesoItem()
        {
            try
            {
                if (!ConferenciaPesoAtiva) return;
                // PesoBypassAutorizado: operador aprovou passar sem conferência de peso.
                if (PesoBypassAutorizado) return;
                if (rmProduto == null) return;

                decimal pesoProduto = rmProduto.peso;
                if (pesoProduto <= 0)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - conferenciaPesoItem - Produto sem peso cadastrado ProdId=" + rmProduto.produto_id + " Desc=" + rmProduto.nome_produto);
                    return;
                }

                // vendaDetalhe still holds the quantity just sold, so this must run right after
                // VendeItem and before the next buscaProduto replaces it.
                decimal qtdFinal = vendaDetalhe.QuantidadeComercial.Value;

                // Somar peso do item ao acumulado esperado
                PesoEsperadoAcumulado += (pesoProduto * qtdFinal);
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - conferenciaPesoItem - ProdId=" + rmProduto.produto_id +
                    " Desc=" + rmProduto.nome_produto + " PesoProduto=" + pesoProduto.ToString("N3") + "kg" +
                    " Qtd=" + qtdFinal.ToString("N3") + " PesoItemTotal=" + (pesoProduto * qtdFinal).ToString("N3") + "kg" +
                    " PesoAcumuladoAnterior=" + (PesoEsperadoAcumulado - (pesoProduto * qtdFinal)).ToString("N3") + "kg" +
                    " PesoAcumuladoNovo=" + PesoEsperadoAcumulado.ToString("N3") + "kg" +
                    " Tolerancia=" + ToleranciaConferenciaPeso.ToString("N3") + "kg" +
                    " ItensNaVenda=" + BobinaDetalhe.Count);

                lblMensagem.Text = "Coloque o produto na área de ensacamento";

                // Tentar ler peso com retries (às vezes balança precisa de tempo para estabilizar)
                int maxTentativas = 3;
                int tentativas = 0;
                bool pesoOk = false;
                decimal pesoLidoAtual = 0;

                while (!pesoOk && tentativas < maxTentativas)
                {
                    try
                    {
                        // Thread.Sleep runs on the UI thread, so the screen is frozen for each
                        // wait and the read that follows.
                        System.Threading.Thread.Sleep(1500); // Aguardar estabilização
                        Ativar();
                        decimal pesoLido = bal.LePeso(1000);
                        Desativar();

                        // The reading is printed with a '.' decimal point, switched to ',' and
                        // parsed in the current culture: 1.28 gives "1,28" and then 1.28 where the
                        // culture uses comma decimals.
                        decimal pesoCorrigido = Convert.ToDecimal(pesoLido.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", ","));
                        pesoLidoAtual = pesoCorrigido;

                        decimal diferenca = Math.Abs(pesoCorrigido - PesoEsperadoAcumulado);
                        string resultado = diferenca <= ToleranciaConferenciaPeso ? "OK" : "FALHA";
                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - conferenciaPesoItem - LEITURA BALANCA" +
                            " PesoLido=" + pesoCorrigido.ToString("N3") + "kg" +
                            " PesoEsperado=" + PesoEsperadoAcumulado.ToString("N3") + "kg" +
                            " Diferenca=" + diferenca.ToString("N3") + "kg" +
                            " Tolerancia=" + ToleranciaConferenciaPeso.ToString("N3") + "kg" +
                            " Resultado=" + resultado +
                            " Tentativa=" + (tentativas + 1) + "/" + maxTentativas);

                        if (diferenca <= ToleranciaConferenciaPeso)
                        {
                            pesoOk = true;
                            lblMensagem.Text = "Peso conferido - Passe o próximo produto";
                        }
                        else
                        {
                            tentativas++;
                            if (tentativas < maxTentativas)
                            {
                                lblMensagem.Text = "Peso incorreto! Coloque o produto na área de ensacamento";
                            }
                        }
                    }
                    catch (Exception exRetry)
                    {
                        tentativas++;
                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - conferenciaPesoItem - Erro leitura tentativa " + tentativas + ": " + exRetry.Message);
                        try { Desativar(); } catch { }
                    }
                }

                if (!pesoOk)
                {
                    // The block only affects FechaVenda; scanning can go on, and each later item
                    // repeats the check against the larger total.
                    PesoBloqueado = true;
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - conferenciaPesoItem - *** BLOQUEIO PESO *** FALHA conferencia apos " + maxTentativas + " tentativas PesoEsperado=" + PesoEsperadoAcumulado.ToString("N3") + "kg");
                    lblMensagem.Text = "PESO NÃO CONFERE! Clique em Conferir Peso ou solicite autorização";
                    lblMensagem.ForeColor = Color.FromArgb(255, 100, 100);
                    btnConferirPeso.BackColor = Color.FromArgb(180, 60, 60);
                    btnConferirPeso.ForeColor = Color.White;

                    // Modal bloqueante - o usuario precisa TOCAR EM OK para continuar.
                    FrmMensagemProduto frmMsgPeso = new FrmMensagemProduto(
                        "Peso não confere!\n\n" +
                        "Peso esperado: " + PesoEsperadoAcumulado.ToString("N3") + " kg\n" +
                        "Peso na balança: " + pesoLidoAtual.ToString("N3") + " kg\n\n" +
                        "Coloque todos os produtos na área de ensacamento.\n" +
                        "Clique em 'Conferir Peso' para tentar novamente\n" +
                        "ou solicite autorização de um operador.", "");
                    frmMsgPeso.ShowDialog();
                }
                else
                {
                    // A later pass clears an earlier block, because each check compares the scale
                    // with the whole expected total.
                    PesoBloqueado = false;
                    lblMensagem.ForeColor = Color.White;
                    btnConferirPeso.BackColor = Color.FromArgb(35, 40, 70);
                    btnConferirPeso.ForeColor =Color.FromArgb(140, 180, 230);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - conferenciaPesoItem - " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the item quantity from a scale label or from the scale itself. For a 13-digit code
        /// starting with 2 and a product with produto_balanca = "S", the label is decoded as a
        /// total value or as a weight/count, optionally verified on the scale, and vendaDetalhe
        /// becomes quantity × unit price. Other codes of a KG scale product are weighed live when
        /// ativar_balanca_F2 is "N" and the model is valid. Returns false on a refused weight or an
        /// exception, true otherwise.
        /// </summary>
        private bool processarBalanca(string codigoDigitado)
        {
            try
            {
                if (rmProduto == null)
                    return true;

                decimal codigoBalanca = 0;

                if (codigoDigitado.Length == 13 && codigoDigitado.Substring(0, 1) == "2")
                {
                    if (rmProduto.produto_balanca == "S")
                    {
                        int tamanhoEtiqueta = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);

                        // Value label: the amount follows the product code, with the integer part
                        // ending at digit 9 and the cents in digits 10 and 11. With code size 4
                        // and "2001200001257", digits 5 to 9 are "00001" and 10 to 11 are "25",
                        // giving 1,25. Quantity is that amount divided by the full price, the
                        // promotion price or the current unit price, depending on the settings
                        // below: 1.25 / 5.00 = 0.25.
                        if (ConfigFrenteCaixa.EtiquetaTotalPeso == "Total")
                        {
                            // Etiqueta de valor total - calcular quantidade pelo valor
                            codigoBalanca = Convert.ToDecimal(codigoDigitado.Substring(tamanhoEtiqueta + 1, 9 - tamanhoEtiqueta) + "," + codigoDigitado.Substring(10, 2));
                            decimal valorDividir;
                            if (ConfiguracaoSistema.carga_balanca_enviar_preco_cheio == "S")
                                valorDividir = rmProduto.ProdutoCusto.preco_venda;
                            else if (ProdutoPromocao == "S" && PrecoPromocao > 0 && ConfiguracaoSistema.preco_promocao_direto != "S")
                                valorDividir = PrecoPromocao;
                            else
                                valorDividir = vendaDetalhe.ValorUnitarioComercial.Value;

                            // A zero divisor falls back to the unit price text in the hidden
                            // txtUnitario box.
                            if (valorDividir > 0)
                                txtQuantidade.Text = (codigoBalanca / valorDividir).ToString();
                            else
                                txtQuantidade.Text = (codigoBalanca / Convert.ToDecimal(txtUnitario.Text)).ToString();
                        }
                        else
                        {
                            // Etiqueta de peso unitario
                            if (rmProduto.UnidadeMedida.ToUpper() != "KG")
                            {
                                // Produto UN/FD/PC/CX com balanca: valor inteiro (5 digitos)
                                codigoBalanca = Convert.ToDecimal(
                                    codigoDigitado.Substring(7, 2) +
                                    codigoDigitado.Substring(9, 3));
                            }
                            else
                            {
                                // Produto KG: peso em kg (2 digitos inteiros, 3 decimais)
                                codigoBalanca = Convert.ToDecimal(
                                    codigoDigitado.Substring(7, 2) + "," +
                                    codigoDigitado.Substring(9, 3));
                            }
                            // Weight/count labels always read digits 7 to 11, whatever the code
                            // size: in "2001200001257" these are "00" and "125", so a KG product
                            // gets 0,125 kg and any other unit 125 pieces.
                            txtQuantidade.Text = codigoBalanca.ToString();
                        }

                        // Conferencia de peso pos-pesagem
                        if (ConfiguracaoSistema.conferencia_peso == "S" && ConfigFrenteCaixa.BalancaModelo != "0" && rmProduto.UnidadeMedida.ToUpper() == "KG")
                        {
                            // This verification is separate from conferenciaPesoItem: it needs the
                            // system setting conferencia_peso = "S" and a KG product, and compares
                            // a fresh scale reading with the label weight using a fixed ±0.015
                            // instead of ToleranciaConferenciaPeso. Label 0.125 with a reading of
                            // 0.145 differs by 0.020 and the item is refused.
                            FrmMensagemProduto frmMensagem = new FrmMensagemProduto("Coloque o Produto na Balança para conferência do peso!", "");
                            frmMensagem.ShowDialog();

                            if (ModeloBalancaValido)
                            {
                                LepesoF2Conferencia();
                                decimal dif = Convert.ToDecimal(txtQuantidadeConferencia.Text) - Convert.ToDecimal(txtQuantidade.Text);
                                if (dif > Convert.ToDecimal(0.015) || dif < Convert.ToDecimal(-0.015))
                                {
                                    FrmMensagemProduto frmPesoDif = new FrmMensagemProduto("Diferença no peso : " + dif.ToString("###0.000"), "");
                                    frmPesoDif.ShowDialog();
                                    return false;
                                }
                            }
                        }

                        // Quantity × unit price replaces the total buscaProduto computed from
                        // txtQuantidade, e.g. 0.125 kg × 40.00 = 5.00.
                        decimal qtdFinal = Convert.ToDecimal(txtQuantidade.Text);
                        decimal unitarioFinal = vendaDetalhe.ValorUnitarioComercial.Value;
                        vendaDetalhe.QuantidadeComercial = qtdFinal;
                        vendaDetalhe.ValorTotal = qtdFinal * unitarioFinal;

                        txtQuantidade.Text = qtdFinal.ToString("###,##0.000");
                        txtTotalItem.Text = vendaDetalhe.ValorTotal.Value.ToString("###,##0.00");
                    }
                }
                else
                {
                    // Live weighing for a KG scale product entered without a label; LepesoF2
                    // writes -1 on failure, which VendeItem later rejects.
                    if (rmProduto.produto_balanca == "S" && ConfigFrenteCaixa.BalancaModelo != "0" &&
                        ConfigFrenteCaixa.ativar_balanca_F2 == "N" && codigoBalanca == 0 &&
                        rmProduto.UnidadeMedida.ToUpper() == "KG" && ModeloBalancaValido)
                    {
                        LepesoF2();

                        decimal qtdFinal = Convert.ToDecimal(txtQuantidade.Text);
                        decimal unitarioFinal = vendaDetalhe.ValorUnitarioComercial.Value;
                        vendaDetalhe.QuantidadeComercial = qtdFinal;
                        vendaDetalhe.ValorTotal = qtdFinal * unitarioFinal;
                        txtTotalItem.Text = vendaDetalhe.ValorTotal.Value.ToString("###,##0.00");
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - processarBalanca - " + ex.Message);
                FrmMensagem.Erro("Erro na balanca: " + ex.Message, "Erro");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the configured ACBr model and reports whether it is anything other than 0; every
        /// read activates and deactivates the device. Any exception, including a null bal, counts
        /// as not valid.
        /// </summary>
        private bool ModeloBalancaValido
        {
            get
            {
                try
                {
                    Ativar();
                    bool b = (bal.ConfigLerValor<ACBrBALModelo>(ACBrSessao.BAL, "Modelo") != 0);
                    Desativar();
                    return b;
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - ModeloBalancaValido - " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Reloads the scale settings and opens the device; every reading in this form is wrapped
        /// in Ativar and Desativar. Errors are logged and rethrown so the caller's retry loop or
        /// catch decides what happens.
        /// </summary>
        private void Ativar()
        {
            try
            {
                bal.ConfigLer("");
                bal.Ativar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - Ativar() - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Closes the device after a reading; errors are logged and rethrown, and the callers that
        /// call it inside their own catch blocks swallow them.
        /// </summary>
        private void Desativar()
        {
            try
            {
                bal.Desativar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - Desativar() - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reads the live weight into txtQuantidade with a comma decimal, e.g. 0.734 gives "0,734".
        /// On any failure it writes "-1", which VendeItem rejects as an invalid quantity, and tries
        /// to close the device.
        /// </summary>
        private void LepesoF2()
        {
            try
            {
                this.Ativar();
                decimal peso = bal.LePeso(1000);
                this.txtQuantidade.Text = peso.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", ",");
                if (rmProduto != null)
                    UteisForms.ArquivoLog(ArquivoMensagem, "LerPeso - ProdId = " + rmProduto.produto_id + " - peso " + txtQuantidade.Text);
                this.Desativar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - LepesoF2 - " + ex.Message);
                this.txtQuantidade.Text = "-1";
                try { Desativar(); } catch { }
            }
        }

        /// <summary>
        /// Reads a verification weight into txtQuantidadeConferencia in the same comma format. On
        /// failure it shows the error and leaves the previous text in the box.
        /// </summary>
        private void LepesoF2Conferencia()
        {
            try
            {
                this.Ativar();
                decimal peso = bal.LePeso(1000);
                this.txtQuantidadeConferencia.Text = peso.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", ",");
                this.Desativar();
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - LepesoF2Conferencia - " + ex.Message);
            }
        }

        /// <summary>
        /// Runs each configured discount-club exchange for the customer, each only for sale types
        /// below 2; with both tokens set, TransacaoMercaFacil runs first and TransacaoCresceVendas
        /// second.
        /// </summary>
        private void verificaClubeDescontos()
        {
            try
            {
                // Validar se o cliente pertence ao Mercafácil
                if (!string.IsNullOrEmpty(ConfiguracaoSistema.token_integracao_pdv_mercafacil))
                {
                    if (ConfigFrenteCaixa.TipoVendaId < 2)
                        TransacaoMercaFacil();
                }

                // Validar se o cliente pertence ao Clube de Vendas Cresce
                if (!string.IsNullOrEmpty(ConfiguracaoSistema.token_cresce_vendas))
                {
                    if (ConfigFrenteCaixa.TipoVendaId < 2)
                        TransacaoCresceVendas();
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - verificaClubeDescontos - " + ex.Message);
            }
        }

        /// <summary>
        /// Opens a club transaction for the customer and follows the club's message flow. The
        /// document sent is the one in ConfigFrenteCaixa, replaced by a PIN pad capture when
        /// ativar_pinpad_cpf is "S". The transaction id is stored in
        /// ConfigFrenteCaixa.TransacaoId_MercaFacilPdv, and ClinteId_MercaFacilPdv turns true once
        /// the customer types anything. Errors are logged and shown as a warning, and the sale goes
        /// on.
        /// </summary>
        private void TransacaoMercaFacil()
        {
            try
            {
                string teste_strCpf = "";
                if (ConfiguracaoSistema.ativar_pinpad_cpf == "S")
                {
                    teste_strCpf = DadosPinPad().ToString();
                }

                var psdk = new SolveVio.SolveVioClient(ConfiguracaoSistema.token_integracao_pdv_mercafacil, ConfiguracaoSistema.url_mercafacil_pdv);
                psdk.api.SetPdvVersion(ConfiguracaoSistema.versao_sistema);

                // CPF confirmado pelo operador no frm anterior é passado diretamente para o Mercafácil
                string strCpf = "";
                if (ConfigFrenteCaixa.CpfCnpj != null && ConfigFrenteCaixa.CpfCnpj.Length > 0)
                {
                    strCpf = ConfigFrenteCaixa.CpfCnpj;
                }
                if (teste_strCpf != "" && teste_strCpf.Length > 0)
                {
                    strCpf = teste_strCpf;
                }

                var initialData = psdk.transactions.Start(strCpf, "", "");
                ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = initialData.TransactionId;
                ConfigFrenteCaixa.ClinteId_MercaFacilPdv = false;

                #region Tratar resposta inicial do clube de desconto
                bool continuar = initialData.ShouldDisplayMessage;
                var message = initialData.Message.Text;

                lblMensagem.Text = message;

                // The code reads the first two response entries of each message, so a message with
                // fewer than two ends the exchange through the catch.
                var resposta_tag = initialData.Message.Responses[0].Tag;
                var resposta_tag2 = initialData.Message.Responses[1].Tag;
                var entradadados = initialData.Message.Input;
                var resposta_EndMessageFlow = initialData.Message.Responses[0].EndMessageFlow;
                var EndMessageFlow = initialData.Message.Responses[1].EndMessageFlow;
                var campo = initialData.Message.InputFieldIdentifier;
#endregion

                // Each round shows the message, sends the typed value with the first response tag
                // and continues while the club asks to show another message. An empty entry ends
                // the loop, the literal "Ok" is sent as an empty value, and BarCodeInput is 1 when
                // the message asks for no typed input.
                while (continuar == true)
                {
                    string value = "";

                    int BarCodeInput = 0;
                    if (entradadados == false)
                    {
                        BarCodeInput = 1;
                    }

                    FrmClubeDescontos frmClubeDescontos = new FrmClubeDescontos(message, BarCodeInput, "");
                    frmClubeDescontos.ShowDialog();

                    if (frmClubeDescontos.txtCpfTelefone.Text != "")
                    {
                        value = frmClubeDescontos.txtCpfTelefone.Text.TrimStart(new Char[] { });
                        ConfigFrenteCaixa.ClinteId_MercaFacilPdv = true;
                        if (campo.Contains("document_no"))
                        {
                            // Only a valid CPF typed into a document_no field becomes the sale's
                            // document.
                            if (UteisNFCe.ValidarCPF(value))
                            {
                                // CPF do cliente capturado via Mercafácil - exibir no PDV
                                ConfigFrenteCaixa.CpfCnpj = value;
                                lblCliente.Text = "CPF: " + value;
                            }
                        }
                    }

                    if (value != "")
                    {
                        if (value == "Ok")
                        {
                            value = "";
                        }

                        var response = psdk.transactions.Message(initialData.TransactionId, resposta_tag, value);

                        continuar = response.ShouldDisplayMessage;

                        if (continuar)
                        {
                            message = response.Message.Text;
                            resposta_tag = response.Message.Responses[0].Tag;
                            resposta_tag2 = response.Message.Responses[1].Tag;
                            entradadados = response.Message.Input;
                            campo = response.Message.InputFieldIdentifier;
                        }
                    }
                    else
                    {
                        continuar = false;
                    }
                }

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - TransacaoMercaFacil - TransacaoId=" + Convert.ToString(ConfigFrenteCaixa.TransacaoId_MercaFacilPdv));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - TransacaoMercaFacil - " + ex.Message);
                FrmMensagem.Atencao(ex.Message, "Atencao");
            }
        }

        /// <summary>
        /// Asks for CPF/CNPJ, validates it, stores it as the sale's document and looks the customer
        /// up in the club. The loop repeats only after an exception (an invalid CPF or a client
        /// error), showing the message and asking again; an empty entry, an unknown customer or a
        /// found customer all end it, the last greeting the customer by name on the message bar.
        /// </summary>
        private void TransacaoCresceVendas()
        {
            bool continuar = false;
            string teste_strCpf = "";

            while (continuar == false)
            {
                try
                {
                    if (ConfiguracaoSistema.ativar_pinpad_cpf == "S")
                    {
                        teste_strCpf = DadosPinPad().ToString();
                    }

                    FrmClubeDescontos frmClubeDescontos = new FrmClubeDescontos("Digite o CPF\\CNPJ:", 0, teste_strCpf);
                    frmClubeDescontos.ShowDialog();

                    if (frmClubeDescontos.txtCpfTelefone.Text != "")
                    {
                        var value = frmClubeDescontos.txtCpfTelefone.Text.TrimStart(new Char[] { });
                        bool cpfOk = UteisForms.validaCpf(value);
                        // A failed validaCpf throws, which the catch turns into a warning and
                        // another prompt.
                        if (cpfOk == false)
                            throw new Exception("CPF inválido !");

                        // CPF do cliente confirmado - exibir no PDV
                        ConfigFrenteCaixa.CpfCnpj = value;
                        lblCliente.Text = "CPF: " + value;

                        var psdk = new CRESCEVENDAS.CresceVendasClient(ConfiguracaoSistema.email_cresce_vendas, ConfiguracaoSistema.token_cresce_vendas, ConfiguracaoSistema.url_base_cresce_vendas);
                        var clienteCresce = psdk.usuarios.BuscarUsuario(value);

                        if (clienteCresce.User == null)
                        {
                            FrmMensagem.Atencao("CPF/CNPJ nao cadastrado!", "Atencao");
                            continuar = true;
                        }
                        else
                        {
                            lblMensagem.Text = "Olá " + clienteCresce.User.Name;
                            continuar = true;
                        }
                    }
                    else
                    {
                        continuar = true;
                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - TransacaoCresceVendas - " + ex.Message);
                    FrmMensagem.Atencao(ex.Message, "Atencao");
                    continuar = false;
                }
            }
        }

        /// <summary>
        /// Touch search that sells the chosen product straight through buscaProduto and VendeItem,
        /// so this path has no label decoding, live weighing, promotion rescale or bagging-area
        /// check; the quantity comes from txtQuantidade.
        /// </summary>
        private void btnPesquisarProduto_Click(object sender, EventArgs e)
        {
            FrmPesquisaProdutoTouch frmPesq = new FrmPesquisaProdutoTouch();
            frmPesq.ShowDialog();

            if (FrmPesquisaProdutoTouch.CodigoProdutoSelecionado != "")
            {
                if (buscaProduto(FrmPesquisaProdutoTouch.CodigoProdutoSelecionado, "C"))
                {
                    VendeItem();
                }
            }
            txtCodigo.Text = "";
            txtQuantidade.Text = "1";
            txtCodigo.Focus();
        }

        private void btnCpfCnpj_Click(object sender, EventArgs e)
        {
            chamaCpfCnpj();
            txtCodigo.Focus();
        }

        private void btnCancelarItem_Click(object sender, EventArgs e)
        {
            cancelaItem();
            txtCodigo.Focus();
        }

        /// <summary>
        /// Payment needs at least one item counted in ItemCupom; FechaVenda repeats its own checks
        /// on the total.
        /// </summary>
        private void btnFinalizarVenda_Click(object sender, EventArgs e)
        {
            if (ItemCupom > 0)
            {
                FechaVenda();
            }
            else
            {
                FrmMensagem.Info("Nenhum item na venda!", "Informacao");
            }
            txtCodigo.Focus();
        }

        /// <summary>
        /// Asks for confirmation only when a sale is in progress; otherwise the button just returns
        /// focus to the scanner box.
        /// </summary>
        private void btnCancelarVenda_Click(object sender, EventArgs e)
        {
            if (ItemCupom > 0)
            {
                if (FrmMensagem.Pergunta("Deseja cancelar toda a venda?", "Confirmacao"))
                {
                    cancelaVenda();
                }
            }
            txtCodigo.Focus();
        }

        /// <summary>
        /// Re-checks the bagging area against the whole expected weight with the same three tries,
        /// 1.5 s waits and tolerance as conferenciaPesoItem; Application.DoEvents repaints the
        /// message before the UI thread blocks. A pass clears the block. A failure offers operator
        /// authorization through FrmAutorizacaoOperador; approval clears the block and sets
        /// PesoBypassAutorizado, which turns off all weight checks until limpaDados. Without
        /// approval the block and the red button stay.
        /// </summary>
        private void btnConferirPeso_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ConferenciaPesoAtiva)
                {
                    FrmMensagem.Info("Conferência de peso não está ativa.", "Informacao");
                    txtCodigo.Focus();
                    return;
                }

                if (ItemCupom == 0)
                {
                    FrmMensagem.Info("Nenhum item na venda para conferir.", "Informacao");
                    txtCodigo.Focus();
                    return;
                }

                // Mostrar feedback visual imediato
                lblMensagem.Text = "Conferindo peso... Aguarde";
                lblMensagem.ForeColor = Color.White;
                System.Windows.Forms.Application.DoEvents();

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - btnConferirPeso_Click - Iniciando reconfêrencia PesoEsperado=" + PesoEsperadoAcumulado.ToString("N3") + "kg Tolerancia=" + ToleranciaConferenciaPeso.ToString("N3") + "kg");

                int tentativas = 0;
                int maxTentativas = 3;
                bool pesoOk = false;
                decimal pesoLidoAtual = 0;

                while (!pesoOk && tentativas < maxTentativas)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1500);
                        Ativar();
                        decimal pesoLido = bal.LePeso(1000);
                        Desativar();

                        decimal pesoCorrigido = Convert.ToDecimal(pesoLido.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", ","));
                        pesoLidoAtual = pesoCorrigido;
                        decimal diferenca = Math.Abs(pesoCorrigido - PesoEsperadoAcumulado);
                        string resultado = diferenca <= ToleranciaConferenciaPeso ? "OK" : "FALHA";

                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - btnConferirPeso_Click - LEITURA PesoLido=" + pesoCorrigido.ToString("N3") + "kg PesoEsperado=" + PesoEsperadoAcumulado.ToString("N3") + "kg Diferenca=" + diferenca.ToString("N3") + "kg Resultado=" + resultado + " Tentativa=" + (tentativas + 1) + "/" + maxTentativas);

                        if (diferenca <= ToleranciaConferenciaPeso)
                        {
                            pesoOk = true;
                        }
                        else
                        {
                            tentativas++;
                            if (tentativas < maxTentativas)
                            {
                                lblMensagem.Text = "Peso incorreto! Ajuste os produtos e aguarde...";
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                    catch (Exception exRetry)
                    {
                        tentativas++;
                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - btnConferirPeso_Click - Erro leitura tentativa " + tentativas + ": " + exRetry.Message);
                        try { Desativar(); } catch { }
                    }
                }

                if (pesoOk)
                {
                    PesoBloqueado = false;
                    lblMensagem.Text = "Peso conferido com sucesso!";
                    lblMensagem.ForeColor = Color.FromArgb(100, 255, 100);
                    btnConferirPeso.BackColor = Color.FromArgb(35, 40, 70);
                    btnConferirPeso.ForeColor = Color.FromArgb(140, 180, 230);

                    FrmMensagem.Info("Peso conferido com sucesso!\nVocê pode prosseguir com o pagamento.", "Informacao");
                }
                else
                {
                    bool autorizado = false;
                    bool solicitarAutorizacao = FrmMensagem.Pergunta(
                        "Peso ainda não confere!\n\nPeso esperado: " + PesoEsperadoAcumulado.ToString("N3") + " kg\n" +
                        "Peso na balança: " + pesoLidoAtual.ToString("N3") + " kg\n\n" +
                        "Deseja solicitar autorização de um operador\npara liberar a venda?", "Confirmacao");

                    if (solicitarAutorizacao)
                    {
                        FrmAutorizacaoOperador frmAut = new FrmAutorizacaoOperador();
                        frmAut.ShowDialog();

                        if (frmAut.Autorizado)
                        {
                            autorizado = true;
                            PesoBloqueado = false;
                            // Marcar bypass: o restante desta venda dispensa a conferência
                            // de peso. Reset em limpaDados() na próxima venda.
                            PesoBypassAutorizado = true;
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - btnConferirPeso_Click - *** AUTORIZACAO CONCEDIDA *** Operador=" + frmAut.IdLoginAutorizado + " PesoEsperado=" + PesoEsperadoAcumulado.ToString("N3") + "kg Bloqueio removido por autorizacao - Bypass peso ativo para esta venda");
                            lblMensagem.Text = "Venda autorizada pelo operador - Prossiga com o pagamento";
                            lblMensagem.ForeColor = Color.FromArgb(255, 200, 50);
                            btnConferirPeso.BackColor = Color.FromArgb(35, 40, 70);
                            btnConferirPeso.ForeColor = Color.FromArgb(140, 180, 230);

                            FrmMensagem.Info("Venda autorizada pelo operador.\nVocê pode prosseguir com o pagamento.", "Informacao");
                        }
                    }

                    if (!autorizado)
                    {
                        PesoBloqueado = true;
                        lblMensagem.Text = "PESO NÃO CONFERE! Solicite ajuda";
                        lblMensagem.ForeColor = Color.FromArgb(255, 100, 100);
                        btnConferirPeso.BackColor = Color.FromArgb(180, 60, 60);
                        btnConferirPeso.ForeColor = Color.White;
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - btnConferirPeso_Click - " + ex.Message);
                FrmMensagem.Erro("Erro ao conferir peso: " + ex.Message, "Erro");
            }
            txtCodigo.Focus();
        }

        /// <summary>
        /// Opens the operations menu only after operator authorization; SinaleiroManager shows the
        /// error state while waiting and returns to the attending state if refused. FrmOperacoes
        /// requests shutdown through its static FecharAplicacao flag, which is reset before
        /// Application.Exit. Otherwise theme, system configuration and terminal configuration are
        /// reloaded and the current session and shift ids are logged.
        /// </summary>
        private void btnOperacoes_Click(object sender, EventArgs e)
        {
            // Aguarda autorizacao antes de abrir o menu de operacoes
            SinaleiroManager.Erro(); // acende vermelho para indicar atencao operador
            FrmAutorizacaoOperador frmAut = new FrmAutorizacaoOperador();
            frmAut.ShowDialog();

            if (!frmAut.Autorizado)
            {
                SinaleiroManager.EmAtendimento();
                txtCodigo.Focus();
                return;
            }

            // Autorizado: abre menu de operacoes
            FrmOperacoes frm = new FrmOperacoes();
            frm.ShowDialog();

            // The static flag is cleared before exiting so its value is not left set in the static
            // field.
            if (FrmOperacoes.FecharAplicacao)
            {
                FrmOperacoes.FecharAplicacao = false;
                Application.Exit();
            }
            else
            {
                // Atualiza tema visual e recarrega configuracoes do sistema e do terminal
                TemaVisual.CarregarTemaSalvo();
                AplicarTemaVisual();
                try
                {
                    UteisForms.ConfiguracoesSistema();
                    UteisNFCe.carregaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - Retorno admin - Configs recarregadas (Sistema + Terminal) IdCaixaTurnos=" + ConfigFrenteCaixa.IdCaixaTurnos + " Turno=" + ConfigFrenteCaixa.Turno + " IdCaixaAberturaFechamento=" + ConfigFrenteCaixa.IdCaixaAberturaFechamento);
                }
                catch (Exception exCfg)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - Retorno admin - Erro ao recarregar configs: " + exCfg.Message);
                }
                SinaleiroManager.EmAtendimento();
                txtCodigo.Focus();
            }
        }

        /// <summary>
        /// The grid is display-only; any focus it receives is sent back to the hidden code box
        /// after the Enter event finishes, so scanner input keeps reaching txtCodigo.
        /// </summary>
        private void dgvItens_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke((Action)(() => { txtCodigo.Focus(); }));
        }

        /// <summary>
        /// Ticks every second and shows the local clock, not the server date used in the log file
        /// names.
        /// </summary>
        private void timerRelogio_Tick(object sender, EventArgs e)
        {
            lblDataHora.Text = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        }

        /// <summary>
        /// Releases SinaleiroManager and the scale handle, each in its own try so one failure does
        /// not skip the other; bal is set to null after disposal.
        /// </summary>
        private void FrmCaixaSelfCheckout_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SinaleiroManager.Finalizar();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmCaixaSelfCheckout] - FormClosing - SinaleiroManager.Finalizar - " + ex.Message);
            }
            try
            {
                if (bal != null)
                {
                    bal.Dispose();
                    bal = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Disposes the component container, which owns timerRelogio, before the base form
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 1280×720 layout: header with logo and clock, item grid on the left, total and
        /// action buttons on the right, message bar at the bottom, in a borderless maximized window
        /// with KeyPreview on. The scanner box, quantity, unit price, total, description, client
        /// label and CPF button are 1×1 or hidden, so the screen stays touch-only while the code
        /// still uses them. The grid column order must match the value order in adicionaItemGrid,
        /// and colTotal is the column atualizaTotalGeral and cancelaItem read.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFundo = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.lblEmpresaSub = new System.Windows.Forms.Label();
            this.panelItens = new System.Windows.Forms.Panel();
            this.dgvItens = new System.Windows.Forms.DataGridView();
            this.colItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescricao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQtd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesconto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLateral = new System.Windows.Forms.Panel();
            this.lblTotalLabel = new System.Windows.Forms.Label();
            this.lblTotalValor = new System.Windows.Forms.Label();
            this.btnFinalizarVenda = new System.Windows.Forms.Button();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.btnCancelaItem = new System.Windows.Forms.Button();
            this.btnCancelarVenda = new System.Windows.Forms.Button();
            this.btnConferirPeso = new System.Windows.Forms.Button();
            this.btnOperacoes = new System.Windows.Forms.Button();
            this.panelMensagem = new System.Windows.Forms.Panel();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.timerRelogio = new System.Windows.Forms.Timer(this.components);
            this.lblEstacao = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblOperador = new System.Windows.Forms.Label();
            this.lblDataHora = new System.Windows.Forms.Label();
            this.txtQuantidade = new System.Windows.Forms.TextBox();
            this.txtUnitario = new System.Windows.Forms.TextBox();
            this.txtTotalItem = new System.Windows.Forms.TextBox();
            this.lblDescricaoProduto = new System.Windows.Forms.Label();
            this.lblCliente = new System.Windows.Forms.Label();
            this.btnCpfCnpj = new System.Windows.Forms.Button();
            this.pnlFundo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.panelItens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItens)).BeginInit();
            this.panelLateral.SuspendLayout();
            this.panelMensagem.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlFundo
            //
            this.pnlFundo.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.pnlFundo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFundo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFundo.Location = new System.Drawing.Point(0, 0);
            this.pnlFundo.Name = "pnlFundo";
            this.pnlFundo.Size = new System.Drawing.Size(1280, 720);
            this.pnlFundo.Controls.Add(this.btnOperacoes);
            this.pnlFundo.Controls.Add(this.picLogo);
            this.pnlFundo.Controls.Add(this.lblEmpresa);
            this.pnlFundo.Controls.Add(this.lblEmpresaSub);
            this.pnlFundo.Controls.Add(this.lblDataHora);
            this.pnlFundo.Controls.Add(this.lblEstacao);
            this.pnlFundo.Controls.Add(this.lblTerminal);
            this.pnlFundo.Controls.Add(this.lblOperador);
            this.pnlFundo.Controls.Add(this.panelItens);
            this.pnlFundo.Controls.Add(this.panelLateral);
            this.pnlFundo.Controls.Add(this.panelMensagem);
            this.pnlFundo.Controls.Add(this.txtCodigo);
            this.pnlFundo.Controls.Add(this.txtQuantidade);
            this.pnlFundo.Controls.Add(this.txtUnitario);
            this.pnlFundo.Controls.Add(this.txtTotalItem);
            this.pnlFundo.Controls.Add(this.lblDescricaoProduto);
            this.pnlFundo.Controls.Add(this.lblCliente);
            //
            // picLogo
            //
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.Location = new System.Drawing.Point(16, 8);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(36, 36);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // lblEmpresa
            //
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.BackColor = System.Drawing.Color.Transparent;
            this.lblEmpresa.Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Bold);
            this.lblEmpresa.ForeColor = System.Drawing.Color.White;
            this.lblEmpresa.Location = new System.Drawing.Point(56, 5);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(130, 25);
            this.lblEmpresa.Text = "ORQUIDEA";
            //
            // lblEmpresaSub
            //
            this.lblEmpresaSub.AutoSize = true;
            this.lblEmpresaSub.BackColor = System.Drawing.Color.Transparent;
            this.lblEmpresaSub.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
            this.lblEmpresaSub.ForeColor = System.Drawing.Color.FromArgb(120, 160, 220);
            this.lblEmpresaSub.Location = new System.Drawing.Point(58, 28);
            this.lblEmpresaSub.Name = "lblEmpresaSub";
            this.lblEmpresaSub.Padding = new System.Windows.Forms.Padding(0);
            this.lblEmpresaSub.Size = new System.Drawing.Size(40, 15);
            this.lblEmpresaSub.Text = "SELF";
            //
            // lblDataHora
            //
            this.lblDataHora.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblDataHora.BackColor = System.Drawing.Color.Transparent;
            this.lblDataHora.Font = new System.Drawing.Font("Segoe UI", 11f);
            this.lblDataHora.ForeColor = System.Drawing.Color.FromArgb(180, 180, 200);
            this.lblDataHora.Location = new System.Drawing.Point(1050, 20);
            this.lblDataHora.Name = "lblDataHora";
            this.lblDataHora.Size = new System.Drawing.Size(220, 25);
            this.lblDataHora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataHora.Text = "";
            //
            // lblEstacao
            //
            this.lblEstacao.AutoSize = true;
            this.lblEstacao.BackColor = System.Drawing.Color.Transparent;
            this.lblEstacao.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.lblEstacao.ForeColor = System.Drawing.Color.FromArgb(120, 120, 150);
            this.lblEstacao.Location = new System.Drawing.Point(200, 15);
            this.lblEstacao.Name = "lblEstacao";
            this.lblEstacao.Size = new System.Drawing.Size(1, 15);
            this.lblEstacao.Text = "";
            this.lblEstacao.Visible = false;
            //
            // lblTerminal
            //
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminal.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.lblTerminal.ForeColor = System.Drawing.Color.FromArgb(120, 120, 150);
            this.lblTerminal.Location = new System.Drawing.Point(200, 32);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(1, 15);
            this.lblTerminal.Text = "";
            this.lblTerminal.Visible = false;
            //
            // lblOperador
            //
            this.lblOperador.AutoSize = true;
            this.lblOperador.BackColor = System.Drawing.Color.Transparent;
            this.lblOperador.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.lblOperador.ForeColor = System.Drawing.Color.FromArgb(120, 120, 150);
            this.lblOperador.Location = new System.Drawing.Point(300, 20);
            this.lblOperador.Name = "lblOperador";
            this.lblOperador.Size = new System.Drawing.Size(1, 15);
            this.lblOperador.Text = "";
            this.lblOperador.Visible = false;
            //
            // panelItens
            //
            this.panelItens.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelItens.BackColor = System.Drawing.Color.FromArgb(255, 255, 240);
            this.panelItens.Padding = new System.Windows.Forms.Padding(3);
            this.panelItens.Location = new System.Drawing.Point(20, 55);
            this.panelItens.Name = "panelItens";
            this.panelItens.Size = new System.Drawing.Size(880, 560);
            this.panelItens.Controls.Add(this.dgvItens);
            //
            // dgvItens
            //
            this.dgvItens.AllowUserToAddRows = false;
            this.dgvItens.AllowUserToDeleteRows = false;
            this.dgvItens.AllowUserToResizeRows = false;
            this.dgvItens.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 240);
            this.dgvItens.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItens.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItens.ColumnHeadersHeight = 52;
            this.dgvItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colItem,
                this.colDescricao,
                this.colQtd,
                this.colUnitario,
                this.colDesconto,
                this.colTotal});
            this.dgvItens.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 240);
            this.dgvItens.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(30, 30, 60);
            this.dgvItens.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 16f);
            this.dgvItens.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(200, 220, 255);
            this.dgvItens.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(30, 30, 60);
            this.dgvItens.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 220);
            this.dgvItens.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(60, 60, 90);
            this.dgvItens.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 13f, System.Drawing.FontStyle.Bold);
            this.dgvItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItens.EnableHeadersVisualStyles = false;
            this.dgvItens.GridColor = System.Drawing.Color.FromArgb(220, 220, 200);
            this.dgvItens.Location = new System.Drawing.Point(3, 3);
            this.dgvItens.Name = "dgvItens";
            this.dgvItens.ReadOnly = true;
            this.dgvItens.RowHeadersVisible = false;
            this.dgvItens.RowTemplate.Height = 48;
            this.dgvItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItens.Size = new System.Drawing.Size(874, 554);
            this.dgvItens.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvItens.TabStop = false;
            this.dgvItens.StandardTab = false;
            this.dgvItens.Enter += new System.EventHandler(this.dgvItens_Enter);
            //
            // colItem
            //
            this.colItem.HeaderText = "#";
            this.colItem.Name = "colItem";
            this.colItem.Width = 55;
            //
            // colDescricao
            //
            this.colDescricao.HeaderText = "PRODUTO";
            this.colDescricao.Name = "colDescricao";
            this.colDescricao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            //
            // colQtd
            //
            this.colQtd.HeaderText = "QTD";
            this.colQtd.Name = "colQtd";
            this.colQtd.Width = 100;
            this.colQtd.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            //
            // colUnitario
            //
            this.colUnitario.HeaderText = "UNIT.";
            this.colUnitario.Name = "colUnitario";
            this.colUnitario.Width = 120;
            this.colUnitario.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            //
            // colDesconto
            //
            this.colDesconto.HeaderText = "DESC.";
            this.colDesconto.Name = "colDesconto";
            this.colDesconto.Width = 100;
            this.colDesconto.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDesconto.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(255, 100, 100);
            //
            // colTotal
            //
            this.colTotal.HeaderText = "TOTAL";
            this.colTotal.Name = "colTotal";
            this.colTotal.Width = 130;
            this.colTotal.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTotal.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 16f, System.Drawing.FontStyle.Bold);
            //
            // panelLateral
            //
            this.panelLateral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panelLateral.BackColor = System.Drawing.Color.FromArgb(12, 16, 48);
            this.panelLateral.Location = new System.Drawing.Point(910, 55);
            this.panelLateral.Name = "panelLateral";
            this.panelLateral.Size = new System.Drawing.Size(360, 640);
            this.panelLateral.Controls.Add(this.lblTotalLabel);
            this.panelLateral.Controls.Add(this.lblTotalValor);
            this.panelLateral.Controls.Add(this.btnFinalizarVenda);
            this.panelLateral.Controls.Add(this.btnPesquisar);
            this.panelLateral.Controls.Add(this.btnCancelaItem);
            this.panelLateral.Controls.Add(this.btnCancelarVenda);
            this.panelLateral.Controls.Add(this.btnConferirPeso);
            this.panelLateral.Controls.Add(this.btnCpfCnpj);
            //
            // lblTotalLabel
            //
            this.lblTotalLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalLabel.Font = new System.Drawing.Font("Segoe UI", 36f, System.Drawing.FontStyle.Bold);
            this.lblTotalLabel.ForeColor = System.Drawing.Color.White;
            this.lblTotalLabel.Location = new System.Drawing.Point(0, 10);
            this.lblTotalLabel.Name = "lblTotalLabel";
            this.lblTotalLabel.Size = new System.Drawing.Size(360, 65);
            this.lblTotalLabel.Text = "TOTAL";
            this.lblTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblTotalValor
            //
            this.lblTotalValor.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.lblTotalValor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalValor.Font = new System.Drawing.Font("Segoe UI", 32f, System.Drawing.FontStyle.Bold);
            this.lblTotalValor.ForeColor = System.Drawing.Color.White;
            this.lblTotalValor.Location = new System.Drawing.Point(15, 80);
            this.lblTotalValor.Name = "lblTotalValor";
            this.lblTotalValor.Size = new System.Drawing.Size(330, 70);
            this.lblTotalValor.Text = "0,00";
            this.lblTotalValor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnFinalizarVenda
            //
            this.btnFinalizarVenda.BackColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.btnFinalizarVenda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinalizarVenda.FlatAppearance.BorderSize = 0;
            this.btnFinalizarVenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinalizarVenda.Font = new System.Drawing.Font("Segoe UI", 15f, System.Drawing.FontStyle.Bold);
            this.btnFinalizarVenda.ForeColor = System.Drawing.Color.White;
            this.btnFinalizarVenda.Location = new System.Drawing.Point(15, 175);
            this.btnFinalizarVenda.Name = "btnFinalizarVenda";
            this.btnFinalizarVenda.Size = new System.Drawing.Size(330, 90);
            this.btnFinalizarVenda.TabStop = false;
            this.btnFinalizarVenda.Text = "IR PARA PAGAMENTO  $";
            this.btnFinalizarVenda.UseVisualStyleBackColor = false;
            this.btnFinalizarVenda.Click += new System.EventHandler(this.btnFinalizarVenda_Click);
            //
            // btnPesquisar
            //
            this.btnPesquisar.BackColor = System.Drawing.Color.FromArgb(35, 40, 70);
            this.btnPesquisar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPesquisar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 65, 95);
            this.btnPesquisar.FlatAppearance.BorderSize = 1;
            this.btnPesquisar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisar.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular);
            this.btnPesquisar.ForeColor = System.Drawing.Color.FromArgb(180, 185, 210);
            this.btnPesquisar.Location = new System.Drawing.Point(15, 420);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(330, 42);
            this.btnPesquisar.TabStop = false;
            this.btnPesquisar.Text = "Digitar Código do Produto";
            this.btnPesquisar.UseVisualStyleBackColor = false;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisarProduto_Click);
            //
            // btnCpfCnpj
            //
            this.btnCpfCnpj.BackColor = System.Drawing.Color.Transparent;
            this.btnCpfCnpj.FlatAppearance.BorderSize = 0;
            this.btnCpfCnpj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCpfCnpj.Location = new System.Drawing.Point(0, 0);
            this.btnCpfCnpj.Name = "btnCpfCnpj";
            this.btnCpfCnpj.Size = new System.Drawing.Size(1, 1);
            this.btnCpfCnpj.TabStop = false;
            this.btnCpfCnpj.Visible = false;
            this.btnCpfCnpj.Click += new System.EventHandler(this.btnCpfCnpj_Click);
            //
            // btnCancelaItem
            //
            this.btnCancelaItem.BackColor = System.Drawing.Color.FromArgb(35, 40, 70);
            this.btnCancelaItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelaItem.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 65, 95);
            this.btnCancelaItem.FlatAppearance.BorderSize = 1;
            this.btnCancelaItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelaItem.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular);
            this.btnCancelaItem.ForeColor = System.Drawing.Color.FromArgb(180, 185, 210);
            this.btnCancelaItem.Location = new System.Drawing.Point(15, 470);
            this.btnCancelaItem.Name = "btnCancelaItem";
            this.btnCancelaItem.Size = new System.Drawing.Size(330, 42);
            this.btnCancelaItem.TabStop = false;
            this.btnCancelaItem.Text = "Cancelar Item";
            this.btnCancelaItem.UseVisualStyleBackColor = false;
            this.btnCancelaItem.Click += new System.EventHandler(this.btnCancelarItem_Click);
            //
            // btnCancelarVenda
            //
            this.btnCancelarVenda.BackColor = System.Drawing.Color.FromArgb(35, 40, 70);
            this.btnCancelarVenda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelarVenda.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(80, 50, 50);
            this.btnCancelarVenda.FlatAppearance.BorderSize = 1;
            this.btnCancelarVenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelarVenda.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular);
            this.btnCancelarVenda.ForeColor = System.Drawing.Color.FromArgb(200, 140, 140);
            this.btnCancelarVenda.Location = new System.Drawing.Point(15, 520);
            this.btnCancelarVenda.Name = "btnCancelarVenda";
            this.btnCancelarVenda.Size = new System.Drawing.Size(330, 42);
            this.btnCancelarVenda.TabStop = false;
            this.btnCancelarVenda.Text = "Cancelar Compra";
            this.btnCancelarVenda.UseVisualStyleBackColor = false;
            this.btnCancelarVenda.Click += new System.EventHandler(this.btnCancelarVenda_Click);
            //
            // btnConferirPeso
            //
            this.btnConferirPeso.BackColor = System.Drawing.Color.FromArgb(35, 40, 70);
            this.btnConferirPeso.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConferirPeso.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(50, 80, 120);
            this.btnConferirPeso.FlatAppearance.BorderSize = 1;
            this.btnConferirPeso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConferirPeso.Font = new System.Drawing.Font("Segoe UI", 10f, System.Drawing.FontStyle.Regular);
            this.btnConferirPeso.ForeColor = System.Drawing.Color.FromArgb(140, 180, 230);
            this.btnConferirPeso.Location = new System.Drawing.Point(15, 570);
            this.btnConferirPeso.Name = "btnConferirPeso";
            this.btnConferirPeso.Size = new System.Drawing.Size(330, 42);
            this.btnConferirPeso.TabStop = false;
            this.btnConferirPeso.Text = "⚖ Conferir Peso";
            this.btnConferirPeso.UseVisualStyleBackColor = false;
            this.btnConferirPeso.Visible = false;
            this.btnConferirPeso.Click += new System.EventHandler(this.btnConferirPeso_Click);
            //
            // btnOperacoes
            //
            this.btnOperacoes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOperacoes.BackColor = System.Drawing.Color.Transparent;
            this.btnOperacoes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOperacoes.FlatAppearance.BorderSize = 0;
            this.btnOperacoes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(40, 45, 80);
            this.btnOperacoes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOperacoes.Font = new System.Drawing.Font("Segoe UI", 16f);
            this.btnOperacoes.ForeColor = System.Drawing.Color.FromArgb(100, 110, 140);
            this.btnOperacoes.Location = new System.Drawing.Point(900, 8);
            this.btnOperacoes.Name = "btnOperacoes";
            this.btnOperacoes.Size = new System.Drawing.Size(40, 40);
            this.btnOperacoes.TabStop = false;
            this.btnOperacoes.Text = "⚙";
            this.btnOperacoes.UseVisualStyleBackColor = false;
            this.btnOperacoes.Click += new System.EventHandler(this.btnOperacoes_Click);
            //
            // panelMensagem
            //
            this.panelMensagem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelMensagem.BackColor = System.Drawing.Color.FromArgb(25, 30, 60);
            this.panelMensagem.Location = new System.Drawing.Point(20, 630);
            this.panelMensagem.Name = "panelMensagem";
            this.panelMensagem.Size = new System.Drawing.Size(880, 60);
            this.panelMensagem.Controls.Add(this.lblMensagem);
            //
            // lblMensagem
            //
            this.lblMensagem.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMensagem.Font = new System.Drawing.Font("Segoe UI", 18f, System.Drawing.FontStyle.Bold);
            this.lblMensagem.ForeColor = System.Drawing.Color.White;
            this.lblMensagem.Location = new System.Drawing.Point(0, 0);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.lblMensagem.Size = new System.Drawing.Size(880, 50);
            this.lblMensagem.Text = "MENSAGENS:";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtCodigo
            //
            this.txtCodigo.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.txtCodigo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCodigo.Font = new System.Drawing.Font("Segoe UI", 1f);
            this.txtCodigo.ForeColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.txtCodigo.Location = new System.Drawing.Point(10, 700);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(1, 1);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
            //
            // timerRelogio
            //
            this.timerRelogio.Enabled = true;
            this.timerRelogio.Interval = 1000;
            this.timerRelogio.Tick += new System.EventHandler(this.timerRelogio_Tick);
            //
            // txtQuantidade
            //
            this.txtQuantidade.Location = new System.Drawing.Point(0, 0);
            this.txtQuantidade.Name = "txtQuantidade";
            this.txtQuantidade.Size = new System.Drawing.Size(1, 1);
            this.txtQuantidade.TabStop = false;
            this.txtQuantidade.Text = "1";
            this.txtQuantidade.Visible = false;
            //
            // txtUnitario
            //
            this.txtUnitario.Location = new System.Drawing.Point(0, 0);
            this.txtUnitario.Name = "txtUnitario";
            this.txtUnitario.Size = new System.Drawing.Size(1, 1);
            this.txtUnitario.TabStop = false;
            this.txtUnitario.Text = "";
            this.txtUnitario.Visible = false;
            //
            // txtTotalItem
            //
            this.txtTotalItem.Location = new System.Drawing.Point(0, 0);
            this.txtTotalItem.Name = "txtTotalItem";
            this.txtTotalItem.Size = new System.Drawing.Size(1, 1);
            this.txtTotalItem.TabStop = false;
            this.txtTotalItem.Text = "";
            this.txtTotalItem.Visible = false;
            //
            // lblDescricaoProduto
            //
            this.lblDescricaoProduto.Location = new System.Drawing.Point(0, 0);
            this.lblDescricaoProduto.Name = "lblDescricaoProduto";
            this.lblDescricaoProduto.Size = new System.Drawing.Size(1, 1);
            this.lblDescricaoProduto.Text = "";
            this.lblDescricaoProduto.Visible = false;
            //
            // lblCliente
            //
            this.lblCliente.Location = new System.Drawing.Point(0, 0);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(1, 1);
            this.lblCliente.Text = "Cliente: Consumidor Final";
            this.lblCliente.Visible = false;
            //
            // Controles ocultos
            //
            this.panelUltimoProduto = new System.Windows.Forms.Panel();
            this.panelUltimoProduto.Name = "panelUltimoProduto";
            this.panelUltimoProduto.Size = new System.Drawing.Size(1, 1);
            this.panelUltimoProduto.Visible = false;
            this.lblUltimoProduto = new System.Windows.Forms.Label();
            this.lblUltimoProduto.Name = "lblUltimoProduto";
            this.lblUltimoProduto.Visible = false;
            this.lblUltimoProdutoValor = new System.Windows.Forms.Label();
            this.lblUltimoProdutoValor.Name = "lblUltimoProdutoValor";
            this.lblUltimoProdutoValor.Visible = false;
            this.panelTotal = new System.Windows.Forms.Panel();
            this.panelTotal.Name = "panelTotal";
            this.panelTotal.Visible = false;
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Visible = false;
            this.lblSubtotalLabel = new System.Windows.Forms.Label();
            this.lblSubtotalLabel.Visible = false;
            this.lblSubtotalValor = new System.Windows.Forms.Label();
            this.lblSubtotalValor.Name = "lblSubtotalValor";
            this.lblSubtotalValor.Visible = false;
            this.lblQtdItensLabel = new System.Windows.Forms.Label();
            this.lblQtdItensLabel.Visible = false;
            this.lblQtdItens = new System.Windows.Forms.Label();
            this.lblQtdItens.Name = "lblQtdItens";
            this.lblQtdItens.Visible = false;
            //
            // FrmCaixaSelfCheckout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(18, 22, 60);
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add(this.pnlFundo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCaixaSelfCheckout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Orquidea Self-Checkout";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCaixaSelfCheckout_Load);
            this.Activated += new System.EventHandler(this.FrmCaixaSelfCheckout_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCaixaSelfCheckout_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCaixaSelfCheckout_KeyDown);
            this.pnlFundo.ResumeLayout(false);
            this.pnlFundo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.panelItens.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItens)).EndInit();
            this.panelLateral.ResumeLayout(false);
            this.panelMensagem.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Component container that owns the clock timer; Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlFundo;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lblEmpresa;
        private System.Windows.Forms.Label lblEmpresaSub;
        private System.Windows.Forms.Label lblDataHora;
        private System.Windows.Forms.Label lblEstacao;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.Label lblOperador;
        private System.Windows.Forms.Panel panelItens;
        public System.Windows.Forms.DataGridView dgvItens;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescricao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQtd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnitario;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesconto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
        private System.Windows.Forms.Panel panelLateral;
        private System.Windows.Forms.Label lblTotalLabel;
        public System.Windows.Forms.Label lblTotalValor;
        private System.Windows.Forms.Button btnFinalizarVenda;
        private System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.Button btnCpfCnpj;
        private System.Windows.Forms.Button btnCancelaItem;
        private System.Windows.Forms.Button btnCancelarVenda;
        private System.Windows.Forms.Button btnConferirPeso;
        private System.Windows.Forms.Button btnOperacoes;
        private System.Windows.Forms.Panel panelMensagem;
        private System.Windows.Forms.Label lblMensagem;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Timer timerRelogio;
        private System.Windows.Forms.TextBox txtQuantidade;
        private System.Windows.Forms.TextBox txtUnitario;
        private System.Windows.Forms.TextBox txtTotalItem;
        private System.Windows.Forms.Label lblDescricaoProduto;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.Label lblSubtotalLabel;
        public System.Windows.Forms.Label lblSubtotalValor;
        private System.Windows.Forms.Label lblQtdItensLabel;
        public System.Windows.Forms.Label lblQtdItens;
        public System.Windows.Forms.Label lblUltimoProduto;
        public System.Windows.Forms.Label lblUltimoProdutoValor;
        private System.Windows.Forms.Panel panelUltimoProduto;
        private System.Windows.Forms.Panel panelTotal;
        private System.Windows.Forms.Panel panelBotoes;

    }
}
