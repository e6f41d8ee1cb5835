/*
 * A Windows Forms screen walks a cashier through a discount flow against a remote service:
 * validate the customer's CPF, optionally simulate the discount, build a basket, then finalize or
 * cancel it. Each button handler calls one method of a single shared service object and reports
 * the outcome through one status label. Two fields hold the flow's state. The phone returned by
 * CPF validation unlocks simulating and building, and the basket code returned by building unlocks
 * finalizing and cancelling. SetBotoes recomputes button availability from those two fields, and
 * ResetarEstadoBuyHelp clears them after a finalize or cancel, so the next sale starts again at
 * CPF validation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using INTEGRACOES.BuyHelp.Models;
using INTEGRACOES.BuyHelp.Services;

namespace INTEGRACOES
{
    /// <summary>
    /// The form owns every piece of state for one sale at a time; the handlers are async void and
    /// run on the UI thread, so field updates after each await need no locking.
    /// </summary>
    public class ExemploConsumoBuyHelp : Form
    {

        /// <summary>
        /// Created once in the constructor, used by every handler, and disposed in OnFormClosing;
        /// no call on it is valid after the form closes.
        /// </summary>
        private readonly BuyHelpService _buyHelpService;

        /// <summary>
        /// A non-empty value means a basket is open on the service. SetBotoes enables Finalizar and
        /// Cancelar, and disables MontarCesta, from this field alone. Both completion methods
        /// return immediately while it is null.
        /// </summary>
        private string _codigoCesta;
        /// <summary>
        /// Filled only by a successful CPF validation; MontarCesta refuses to run while it is
        /// empty, and SetBotoes keeps Simular and MontarCesta disabled until it is set.
        /// </summary>
        private string _telefoneCiente;
        /// <summary>
        /// The last basket response; btnFinalizar_Click reads its total as the payment amount, and
        /// the reset sets it back to null.
        /// </summary>
        private MontarCestaResponse _cestaAtual;
        /// <summary>
        /// Set once per form instance; ResetarEstadoBuyHelp does not touch it, so every basket
        /// built on this form sends the same order number.
        /// </summary>
        private int _numeroPedidoAtual;
        private Button btnCancelar;
        private Button btnFinalizar;
        private Button btnSimular;
        private Label lblNomeCliente;
        private Label lblTelefone;
        private Button btnMontarCesta;
        private Button btnValidarCpf;
        private TextBox txtCpf;
        private Label label2;
        private Label lblDesconto;
        private Label lblStatus;
        private PictureBox picVoucher;
        /// <summary>
        /// Passed unchanged to every service call (simulate, build, finalize, cancel).
        /// </summary>
        private List<ResponsavelBuyHelp> _responsaveis;
        // ================================================================
        // CONFIGURAÇÃO
        // ================================================================
        private string urlBaseApi = "https://sandbox.buyhelp.com.br/api/v1";


        private string tokenAcesso = "YOUR_API_TOKEN";

        /// <summary>
        /// Passed as the third argument of the BuyHelpService constructor.
        /// </summary>
        private int timeout = 10000;

        public ExemploConsumoBuyHelp()
        {
            // The service is created before InitializeComponent, so it exists before any Click
            // handler can be wired and fired.
            _buyHelpService = new BuyHelpService(urlBaseApi, tokenAcesso, timeout);
            // Must run before ResetarEstadoBuyHelp, which writes to labels and buttons that this
            // call creates.
            InitializeComponent();

            _responsaveis = new List<ResponsavelBuyHelp>
            {
                new ResponsavelBuyHelp
                {
                    NomeCompleto = "Carlos Mendes",
                    Cargo        = "Operador",
                    Identificador = "OP001"
                }
            };

            // Random.Next excludes its upper bound, so the value falls between 100000 and 999998
            // and always has six digits.
            _numeroPedidoAtual = new Random().Next(100000, 999999);
            // Starts the form with every action except CPF validation disabled.
            ResetarEstadoBuyHelp();
        }

        private async void btnCancelar_Click(object sender, EventArgs e)
        {
            await CancelarVendaBuyHelpAsync();
        }

        private async void btnFinalizar_Click(object sender, EventArgs e)
        {
            // The key comes from GerarChaveNfeSimulada, so every finalize on this form sends a
            // mocked key.
            string chaveNfe = GerarChaveNfeSimulada();

            // One payment line for the whole basket total. With no basket response the
            // null-conditional gives 0m, but FinalizarVendaBuyHelpAsync exits early in that case
            // anyway because _codigoCesta is also empty.
            var pagamentos = new List<TipoPagamentoBuyHelp>
            {
                new TipoPagamentoBuyHelp { Tipo = "04", Valor = _cestaAtual?.ValorTotalBuyHelp ?? 0m }
            };

            await FinalizarVendaBuyHelpAsync(chaveNfe, pagamentos);
        }

        private async void btnMontarCesta_Click(object sender, EventArgs e)
        {
            // The phone is the customer identifier MontarAsync needs, so building requires a prior
            // successful CPF validation.
            if (string.IsNullOrEmpty(_telefoneCiente))
            {
                MostrarStatus("Valide o CPF do cliente antes de montar a cesta.", Color.Orange);
                return;
            }

            var produtos = ObterProdutosDoGrid();
            if (produtos == null || produtos.Count == 0)
            {
                MostrarStatus("Adicione produtos antes de montar a cesta.", Color.Orange);
                return;
            }

            // Disabling first stops a second click from starting another build while the request
            // is pending.
            SetBotoes(false);
            MostrarStatus("Montando cesta BuyHelp...", Color.Gray);

            try
            {
                // The returned basket code is kept in _codigoCesta; from here on, Finalizar and
                // Cancelar act on that code.
                _cestaAtual  = await _buyHelpService.MontarAsync(_numeroPedidoAtual, _telefoneCiente, produtos, _responsaveis);
                _codigoCesta = _cestaAtual.CodigoCesta;

                // A basket with no price change is still open on the service, so it still has to
                // be finalized or cancelled.
                if (_cestaAtual.CestaSemAlteracao)
                {
                    MostrarStatus("Cesta montada — sem alteração de preços nesta compra.", Color.DarkOrange);
                }
                else
                {
                    AtualizarGridComPrecosBuyHelp(_cestaAtual.Produtos);
                    lblDesconto.Text = $"✓ Desconto BuyHelp aplicado: R$ {_cestaAtual.DiferencaEmReais:F2}  |  Fatura BuyHelp: R$ {_cestaAtual.ValorFaturaBuyHelp:F2}";
                    MostrarStatus($"✓ Cesta {_cestaAtual.CodigoCesta} montada! Desconto de R$ {_cestaAtual.DiferencaEmReais:F2} aplicado.", Color.Green);
                }

                // The finally block calls SetBotoes(true) right after this, and that call
                // recomputes these three states from _codigoCesta. If the response carried an
                // empty code, Finalizar and Cancelar end up disabled.
                btnFinalizar.Enabled = true;
                btnCancelar.Enabled  = true;
                btnMontarCesta.Enabled = false;
            }
            catch (Exception ex)
            {
                MostrarStatus($"Falha ao montar cesta BuyHelp: {ex.Message}", Color.Red);

                // Any exception, including a failed request, lets the operator choose between
                // stopping and continuing the sale without the discount.
                var resposta = MessageBox.Show(
                    $"Não foi possível aplicar o desconto BuyHelp.\n\n{ex.Message}\n\n" +
                    "Deseja continuar a venda sem o desconto BuyHelp?",
                    "BuyHelp — Atenção",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (resposta == DialogResult.No)
                {
                    SetBotoes(true);
                    return;
                }
                // Continuing without the discount leaves no basket code, so Finalizar and Cancelar
                // stay disabled and the completion methods become no-ops.
                _codigoCesta = null;
            }
            finally
            {
                // Runs on every path, including the early return after "No", so the buttons never
                // stay locked.
                SetBotoes(true);
            }
        }

        /// <summary>
        /// Unlike building, simulating has no try/catch. A null result is the only failure signal
        /// it handles.
        /// </summary>
        private async void btnSimular_Click(object sender, EventArgs e)
        {
            SetBotoes(false);
            MostrarStatus("Simulando desconto BuyHelp...", Color.Gray);

            var produtos = ObterProdutosDoGrid();
            if (produtos == null || produtos.Count == 0)
            {
                MostrarStatus("Adicione produtos antes de simular.", Color.Orange);
                SetBotoes(true);
                return;
            }

            // This call sends the raw CPF text, not the phone. Asking for "png" matters because
            // ExibirVoucher refuses SVG data.
            var simulacao = await _buyHelpService.SimularAsync(
                txtCpf.Text, _numeroPedidoAtual.ToString(), produtos, _responsaveis, "png");

            if (simulacao == null)
            {
                MostrarStatus("Simulação indisponível — continue a venda normalmente.", Color.DarkOrange);
            }
            else if (simulacao.CestaSemAlteracao)
            {
                MostrarStatus("Nenhum produto elegível para desconto BuyHelp nesta compra.", Color.DarkOrange);
            }
            else
            {
                lblDesconto.Text = $"Desconto previsto: R$ {simulacao.DiferencaEmReais:F2}  |  Total BuyHelp: R$ {simulacao.ValorTotalBuyHelp:F2}";
                MostrarStatus($"Simulação: economia de R$ {simulacao.DiferencaEmReais:F2} para {simulacao.Nome}", Color.Green);

                // A voucher image is only expected when a discount applies, so it is checked only
                // in this branch.
                if (!string.IsNullOrEmpty(simulacao.VoucherBase64))
                {
                    ExibirVoucher(simulacao.VoucherBase64);
                }
            }

            SetBotoes(true);
        }

        /// <summary>
        /// Success here is what unlocks the rest of the flow, because it sets _telefoneCiente.
        /// </summary>
        private async void btnValidarCpf_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCpf.Text))
            {
                MostrarStatus("Digite o CPF do cliente.", Color.Orange);
                return;
            }

            SetBotoes(false);
            MostrarStatus("Verificando cliente na BuyHelp...", Color.Gray);

            // A null result is treated as "customer not registered", and the sale continues
            // without the discount.
            var cpfData = await _buyHelpService.ValidarCpfAsync(txtCpf.Text);

            if (cpfData == null)
            {
                MostrarStatus("Cliente não cadastrado na BuyHelp — venda normal.", Color.DarkOrange);
                SetBotoes(true);
                return;
            }

            _telefoneCiente       = cpfData.Telefone;
            lblNomeCliente.Text   = $"Cliente: {cpfData.Nome}";
            lblTelefone.Text      = cpfData.Telefone;
            MostrarStatus($"✓ {cpfData.Nome} identificado na BuyHelp!", Color.Green);

            // SetBotoes(true) on the next lines gives the same result, since _telefoneCiente is
            // now set and no basket exists.
            btnSimular.Enabled      = true;
            btnMontarCesta.Enabled  = true;
            SetBotoes(true);
        }

        /// <summary>
        /// Public so code outside the form can cancel the open basket. With no basket code it
        /// returns before touching any UI.
        /// </summary>
        public async Task CancelarVendaBuyHelpAsync()
        {
            if (string.IsNullOrEmpty(_codigoCesta))
                return;

            SetBotoes(false);
            MostrarStatus("Cancelando cesta BuyHelp...", Color.Gray);

            // Mesmo comportamento no Delphi: cancela com retry e registra falha 
            // sem impedir o caixa de finalizar fiscalmente.
            bool ok = await _buyHelpService.CancelarComRetryAsync(_codigoCesta, _responsaveis);

            if (ok)
                MostrarStatus("✓ Cesta BuyHelp cancelada.", Color.Green);
            else
                MostrarStatus("⚠ Cancelamento BuyHelp pendente — registrado para reenvio.", Color.DarkOrange);

            // The state is reset whether or not the cancel succeeded, so the basket code is
            // dropped either way and CPF validation is needed again.
            ResetarEstadoBuyHelp();
            SetBotoes(true);
        }

        /// <summary>
        /// Public so the sale-closing code can call it with the real fiscal key and payments. The
        /// method does nothing without an open basket.
        /// </summary>
        public async Task FinalizarVendaBuyHelpAsync(string chaveNfe, List<TipoPagamentoBuyHelp> pagamentos)
        {
            if (string.IsNullOrEmpty(_codigoCesta))
                return;

            SetBotoes(false);
            MostrarStatus("Finalizando cesta BuyHelp...", Color.Gray);

            // Mesmo comportamento do Delphi: 
            // falha na finalização BuyHelp NÃO cancela a NFC-e já emitida — apenas registra pendência.
            bool ok = await _buyHelpService.FinalizarComRetryAsync(_codigoCesta, chaveNfe, pagamentos, _responsaveis);

            if (ok)
                MostrarStatus("✓ Cesta BuyHelp finalizada com sucesso!", Color.Green);
            else
                MostrarStatus("⚠ Finalização BuyHelp pendente — registrada para reenvio.", Color.DarkOrange);

            // As in cancellation, the state is cleared on both outcomes, so a failed finalize
            // cannot be retried from this form.
            ResetarEstadoBuyHelp();
            SetBotoes(true);
        }
        /// <summary>
        /// Builds the key from a two-digit prefix, four digits of the current year and month from
        /// "yyMM", and a fixed 38-digit tail. Only the middle part changes between calls.
        /// </summary>
        private static string GerarChaveNfeSimulada()
        {
            // Chave mockada de 44 dígitos apenas para exemplo
            return "35" +
                   DateTime.Now.ToString("yyMM") +
                   "12345678000195550010000000011000000010";
        }

        /// <summary>
        /// Returns a fixed list of four items and reads no controls, so both null/empty checks in
        /// the callers see a non-empty list.
        /// </summary>
        private List<ProdutoBuyHelp> ObterProdutosDoGrid()
        {
            // Formato espelha ItemVenda do Delphi
            return new List<ProdutoBuyHelp>
            {
                new ProdutoBuyHelp
                {
                    CodigoDeBarras        = "7891234560001",
                    DescricaoProduto      = "Arroz Tipo 1 5kg",
                    PrecoVendaTotal       = 52.90m,
                    PrecoCustoItem        = 10.00m,
                    Quantidade            = 2,
                    Icms                  = 12.00m,
                    Pis                   = 0.65m,
                    Cofins                = 3.00m,
                    Fcp                   = 0.00m,
                    ExcluirDoCalculo      = false,
                    DescontoCrm           = 0.00m,
                    CodigoDepartamento    = "001",
                    DescricaoDepartamento = "Mercearia",
                    Ncm                   = "1006.30.21",
                    Cest                  = "17.001.00",
                    Cfop                  = "5102",
                    Origem                = "0",
                    CstIcms               = "00",
                    CstPis                = "07",
                    CstCofins             = "07"
                },
                new ProdutoBuyHelp
                {
                    CodigoDeBarras        = "7891234560002",
                    DescricaoProduto      = "Feijão Carioca 1kg",
                    PrecoVendaTotal       = 18.99m,
                    PrecoCustoItem        = 1.20m,
                    Quantidade            = 3,
                    Icms                  = 12.00m,
                    Pis                   = 0.65m,
                    Cofins                = 3.00m,
                    Fcp                   = 0.00m,
                    ExcluirDoCalculo      = false,
                    DescontoCrm           = 0.00m,
                    CodigoDepartamento    = "001",
                    DescricaoDepartamento = "Mercearia",
                    Ncm                   = "0713.33.19",
                    Cest                  = "17.002.00",
                    Cfop                  = "5102",
                    Origem                = "0",
                    CstIcms               = "00",
                    CstPis                = "07",
                    CstCofins             = "07"
                },
                // Tomate — exemplo do manual BuyHelp (CST 40 — Isenção)
                new ProdutoBuyHelp
                {
                    CodigoDeBarras        = "0000000000001",
                    DescricaoProduto      = "Tomate",
                    PrecoVendaTotal       = 10.00m,
                    PrecoCustoItem        = 3.00m,
                    Quantidade            = 1,
                    Icms                  = 0.00m,
                    Pis                   = 0.00m,
                    Cofins                = 0.00m,
                    Fcp                   = 0.00m,
                    ExcluirDoCalculo      = false,
                    DescontoCrm           = 0.00m,
                    CodigoDepartamento    = "001",
                    DescricaoDepartamento = "Mercearia",
                    Ncm                   = "0713.33.19",
                    Cest                  = "17.002.00",
                    Cfop                  = "5102",
                    Origem                = "0",
                    CstIcms               = "40", // Isenção
                    CstPis                = "07", // Op. Isenta
                    CstCofins             = "07"  // Op. Isenta
                },
                // Cerveja — exemplo do manual BuyHelp (CST 60 — Substituição Tributária)
                new ProdutoBuyHelp
                {
                    CodigoDeBarras        = "0000000000002",
                    DescricaoProduto      = "cerveja",
                    PrecoVendaTotal       = 30.00m,
                    PrecoCustoItem        = 7.00m,
                    Quantidade            = 2,
                    Icms                  = 0.00m,
                    Pis                   = 0.00m,
                    Cofins                = 0.00m,
                    Fcp                   = 0.00m,
                    ExcluirDoCalculo      = false,
                    DescontoCrm           = 0.00m,
                    CodigoDepartamento    = "001",
                    DescricaoDepartamento = "Mercearia",
                    Ncm                   = "0713.33.19",
                    Cest                  = "17.002.00",
                    Cfop                  = "5102",
                    Origem                = "0",
                    CstIcms               = "60", // Substituição Tributária pelo Fornecedor
                    CstPis                = "07", // Op. Isenta
                    CstCofins             = "07"  // Op. Isenta
                }
            };
        }

        /// <summary>
        /// Called only when the basket changed prices, with the adjusted product list from the
        /// build response.
        /// </summary>
        private void AtualizarGridComPrecosBuyHelp(List<ProdutoMontadoBuyHelp> produtosAjustados)
        {
            foreach (var produto in produtosAjustados)
            {
            }
        }

        /// <summary>
        /// Exibe o voucher PNG (base64) que o BuyHelp retorna quando aplica desconto.
        /// </summary>
        private void ExibirVoucher(string voucherBase64)
        {
            // Three outcomes: invalid base64 and SVG data each show a warning and return, and
            // anything else is handed to the image decoder.
            byte[] bytes;
            try
            {
                // Convert.FromBase64String throws FormatException on malformed input, which the
                // catch turns into a status message.
                bytes = Convert.FromBase64String(voucherBase64);
            }
            catch
            {
                MostrarStatus("Voucher recebido em formato inválido (base64).", Color.DarkOrange);
                return;
            }

            // Um PNG começa com os bytes 89 50 4E 47. Se vier SVG, avisa e não tenta exibir.
            string inicioTexto = System.Text.Encoding.UTF8.GetString(bytes, 0, Math.Min(bytes.Length, 64))
                                                .TrimStart();
            // Only the first 64 bytes are decoded as text (fewer if the data is shorter), and
            // leading whitespace is trimmed, so SVG data is recognized by its opening tag without
            // decoding the whole payload.
            if (inicioTexto.StartsWith("<svg", StringComparison.OrdinalIgnoreCase) ||
                inicioTexto.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
            {
                MostrarStatus("Voucher veio em SVG — solicite formato PNG para exibir na tela.", Color.DarkOrange);
                return;
            }

            try
            {
                // Image.FromStream needs its stream for the image's whole life; both are disposed
                // when the using blocks end, which is why a copy is kept.
                using (var stream = new System.IO.MemoryStream(bytes))
                using (var img = Image.FromStream(stream))
                {
                    picVoucher.Image      = new Bitmap(img); // bitmap novo evita lock do stream descartado
                    picVoucher.SizeMode   = PictureBoxSizeMode.Zoom;
                }
            }
            catch
            {
                // Covers data that is neither SVG nor a format the decoder can read; the image
                // shown before stays in place.
                MostrarStatus("Não foi possível exibir o voucher do desconto.", Color.DarkOrange);
            }
        }

        // ================================================================
        // MÉTODOS AUXILIARES
        // ================================================================

        private void ResetarEstadoBuyHelp()
        {
            // Clearing both the basket code and the phone brings the flow back to its first step.
            _codigoCesta    = null;
            _telefoneCiente = null;
            _cestaAtual     = null;

            lblNomeCliente.Text = string.Empty;
            lblDesconto.Text    = string.Empty;

            // These flags match what SetBotoes(false) would set, but ValidarCpf is left as it was,
            // so a new CPF can be entered.
            btnSimular.Enabled      = false;
            btnMontarCesta.Enabled  = false;
            btnFinalizar.Enabled    = false;
            btnCancelar.Enabled     = false;
        }

        /// <summary>
        /// With habilitado false, every button is disabled (used while a request is pending). With
        /// true, each button follows the state fields. Example: phone set and no basket code
        /// enables ValidarCpf, Simular and MontarCesta. Once a basket code exists, MontarCesta
        /// turns off and Finalizar and Cancelar turn on.
        /// </summary>
        private void SetBotoes(bool habilitado)
        {
            btnValidarCpf.Enabled   = habilitado;
            btnSimular.Enabled      = habilitado && !string.IsNullOrEmpty(_telefoneCiente);
            btnMontarCesta.Enabled  = habilitado && !string.IsNullOrEmpty(_telefoneCiente) && string.IsNullOrEmpty(_codigoCesta);
            btnFinalizar.Enabled    = habilitado && !string.IsNullOrEmpty(_codigoCesta);
            btnCancelar.Enabled     = habilitado && !string.IsNullOrEmpty(_codigoCesta);
        }

        /// <summary>
        /// The one status line for the whole flow. The handlers use Gray while a request is
        /// pending, Green for success, Orange for missing input, DarkOrange for degraded paths and
        /// Red for a failed build.
        /// </summary>
        private void MostrarStatus(string mensagem, Color cor)
        {
            lblStatus.Text      = mensagem;
            lblStatus.ForeColor = cor;
        }

        /// <summary>
        /// The service is disposed before the base handler runs, so any later call on it from this
        /// form is invalid.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _buyHelpService.Dispose();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Creates and places every control and wires the five button Click handlers. BeginInit and
        /// SuspendLayout batch the setup until EndInit and ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new Button();
            this.btnFinalizar = new Button();
            this.btnSimular = new Button();
            this.lblNomeCliente = new Label();
            this.lblTelefone = new Label();
            this.btnMontarCesta = new Button();
            this.btnValidarCpf = new Button();
            this.txtCpf = new TextBox();
            this.label2 = new Label();
            this.lblDesconto = new Label();
            this.lblStatus = new Label();
            this.picVoucher = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.picVoucher).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(265, 175);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 0;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnFinalizar
            // 
            this.btnFinalizar.Location = new Point(346, 175);
            this.btnFinalizar.Name = "btnFinalizar";
            this.btnFinalizar.Size = new Size(75, 23);
            this.btnFinalizar.TabIndex = 1;
            this.btnFinalizar.Text = "Finalizar";
            this.btnFinalizar.UseVisualStyleBackColor = true;
            this.btnFinalizar.Click += new EventHandler(this.btnFinalizar_Click);
            // 
            // btnSimular
            // 
            this.btnSimular.Location = new Point(184, 175);
            this.btnSimular.Name = "btnSimular";
            this.btnSimular.Size = new Size(75, 23);
            this.btnSimular.TabIndex = 2;
            this.btnSimular.Text = "Simular";
            this.btnSimular.UseVisualStyleBackColor = true;
            this.btnSimular.Click += new EventHandler(this.btnSimular_Click);
            // 
            // lblNomeCliente
            // 
            this.lblNomeCliente.AutoSize = true;
            this.lblNomeCliente.Location = new Point(38, 9);
            this.lblNomeCliente.Name = "lblNomeCliente";
            this.lblNomeCliente.Size = new Size(77, 13);
            this.lblNomeCliente.TabIndex = 3;
            this.lblNomeCliente.Text = "lblNomeCliente";
            // 
            // lblTelefone
            // 
            this.lblTelefone.AutoSize = true;
            this.lblTelefone.Location = new Point(38, 33);
            this.lblTelefone.Name = "lblTelefone";
            this.lblTelefone.Size = new Size(59, 13);
            this.lblTelefone.TabIndex = 4;
            this.lblTelefone.Text = "lblTelefone";
            // 
            // btnMontarCesta
            // 
            this.btnMontarCesta.Location = new Point(103, 175);
            this.btnMontarCesta.Name = "btnMontarCesta";
            this.btnMontarCesta.Size = new Size(75, 23);
            this.btnMontarCesta.TabIndex = 5;
            this.btnMontarCesta.Text = "MontarCesta";
            this.btnMontarCesta.UseVisualStyleBackColor = true;
            this.btnMontarCesta.Click += new EventHandler(this.btnMontarCesta_Click);
            // 
            // btnValidarCpf
            // 
            this.btnValidarCpf.Location = new Point(22, 175);
            this.btnValidarCpf.Name = "btnValidarCpf";
            this.btnValidarCpf.Size = new Size(75, 23);
            this.btnValidarCpf.TabIndex = 6;
            this.btnValidarCpf.Text = "ValidarCpf";
            this.btnValidarCpf.UseVisualStyleBackColor = true;
            this.btnValidarCpf.Click += new EventHandler(this.btnValidarCpf_Click);
            // 
            // txtCpf
            // 
            this.txtCpf.Location = new Point(294, 51);
            this.txtCpf.Name = "txtCpf";
            this.txtCpf.Size = new Size(100, 20);
            this.txtCpf.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(261, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(27, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "CPF";
            // 
            // lblDesconto
            // 
            this.lblDesconto.AutoSize = true;
            this.lblDesconto.Location = new Point(38, 54);
            this.lblDesconto.Name = "lblDesconto";
            this.lblDesconto.Size = new Size(63, 13);
            this.lblDesconto.TabIndex = 9;
            this.lblDesconto.Text = "lblDesconto";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(38, 76);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(47, 13);
            this.lblStatus.TabIndex = 10;
            this.lblStatus.Text = "lblStatus";
            // 
            // picVoucher
            // 
            this.picVoucher.Location = new Point(534, 33);
            this.picVoucher.Name = "picVoucher";
            this.picVoucher.Size = new Size(292, 216);
            this.picVoucher.TabIndex = 11;
            this.picVoucher.TabStop = false;
            // 
            // ExemploConsumoBuyHelp
            // 
            this.ClientSize = new Size(857, 261);
            this.Controls.Add(this.picVoucher);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblDesconto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCpf);
            this.Controls.Add(this.btnValidarCpf);
            this.Controls.Add(this.btnMontarCesta);
            this.Controls.Add(this.lblTelefone);
            this.Controls.Add(this.lblNomeCliente);
            this.Controls.Add(this.btnSimular);
            this.Controls.Add(this.btnFinalizar);
            this.Controls.Add(this.btnCancelar);
            this.Name = "ExemploConsumoBuyHelp";
            ((System.ComponentModel.ISupportInitialize)this.picVoucher).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
