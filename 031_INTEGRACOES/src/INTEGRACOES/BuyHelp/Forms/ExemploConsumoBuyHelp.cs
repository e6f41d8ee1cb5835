/*
 * Walks a sale through the BuyHelp discount flow on one form: validate the customer's CPF,
 * optionally simulate the discount, assemble the basket, then finalize it against an NFC-e key or
 * cancel it. The handlers share three pieces of state: the customer phone, the basket code and the
 * last basket response. Each step reads state left by an earlier one, so the order is validate,
 * then assemble, then finalize or cancel. SetBotoes derives which buttons are enabled from that
 * state. ResetarEstadoBuyHelp clears it after finalize or cancel so a new sale can start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using INTEGRACOES.BuyHelp.Models;
using INTEGRACOES.BuyHelp.Services;
using INTEGRACOES.BuyHelp.Utils;

namespace INTEGRACOES.BuyHelp.Forms
{
    /// <summary>
    /// Formulário de exemplo demonstrando a integração completa BuyHelp no fluxo de venda.
    /// Este exemplo mostra:
    /// - Validação de CPF
    /// - Simulação de desconto
    /// - Montagem de cesta
    /// - Exibição do voucher
    /// - Finalização da venda
    /// - Cancelamento da venda
    ///
    /// NOTA: Este é um exemplo didático. Adapte para integrar no seu frmTelaVenda.cs real.
    /// </summary>
    public class ExemploConsumoBuyHelp : Form
    {
        #region Campos

        /// <summary>
        /// Created in the constructor and disposed in OnFormClosing; every network call on this
        /// form goes through it.
        /// </summary>
        private readonly BuyHelpService _buyHelpService;
        /// <summary>
        /// Set only by a successful assembly and cleared on reset or when the operator continues
        /// without BuyHelp; finalize and cancel do nothing while it is null or empty.
        /// </summary>
        private string _codigoCesta;
        /// <summary>
        /// Filled from the CPF validation response; assembly refuses to run without it, and
        /// SetBotoes uses it to enable Simular and MontarCesta.
        /// </summary>
        private string _telefoneCiente;
        /// <summary>
        /// Kept so that finalizing can send the basket's BuyHelp total as the payment value.
        /// </summary>
        private MontarCestaResponse _cestaAtual;
        /// <summary>
        /// Order number sent to simulate (as text) and to assemble (as int); Random.Next has an
        /// exclusive upper bound, so it is a six-digit value from 100000 to 999998.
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
        // Cache de responsáveis (operador logado)
        private List<ResponsavelBuyHelp> _responsaveis;

        #endregion

        #region Construtor

        /// <summary>
        /// The service constructor throws InvalidOperationException when the URL or token is blank,
        /// so the form cannot be built without both.
        /// </summary>
        public ExemploConsumoBuyHelp(string urlBaseApi, string tokenAcesso, int timeout)
        {
            // Must run first, because ResetarEstadoBuyHelp writes to labels and buttons that only
            // exist after this call.
            InitializeComponent();

            // Inicializa o serviço (em produção, use Dependency Injection)
            _buyHelpService = new BuyHelpService(urlBaseApi, tokenAcesso, timeout);

            // Configura responsáveis (operador logado)
            _responsaveis = new List<ResponsavelBuyHelp>
            {
                new ResponsavelBuyHelp
                {
                    // This single fixed entry is sent as the responsible list with every simulate,
                    // assemble, finalize and cancel call.
                    NomeCompleto = "João Silva",
                    Cargo = "Operador",
                    Identificador = "OP001"
                }
            };

            // Gera número de pedido único para esta venda
            _numeroPedidoAtual = new Random().Next(100000, 999999);

            // Reseta o estado
            ResetarEstadoBuyHelp();
        }

        #endregion

        #region Eventos de Clique

        /// <summary>
        /// Valida o CPF do cliente na BuyHelp.
        /// </summary>
        private async void btnValidarCpf_Click(object sender, EventArgs e)
        {
            // Checked before the buttons are disabled, so this early return needs no SetBotoes
            // call.
            if (string.IsNullOrWhiteSpace(txtCpf.Text))
            {
                MostrarStatus("Digite o CPF do cliente.", Color.Orange);
                return;
            }

            // Disables all buttons while the request is pending so the operator cannot start a
            // second call on the same state.
            SetBotoes(false);
            MostrarStatus("Verificando cliente na BuyHelp...", Color.Gray);

            // The service catches every exception and returns null instead, so this await does not
            // throw for API errors.
            var resultado = await _buyHelpService.ValidarCpfAsync(txtCpf.Text);

            // Null covers both an unregistered customer and an unreachable API; the sale continues
            // without a stored phone, so assembly stays blocked.
            if (resultado == null)
            {
                MostrarStatus("Cliente não cadastrado na BuyHelp — venda normal.", Color.DarkOrange);
                SetBotoes(true);
                return;
            }

            // Storing the phone is what unlocks assembly, because SetBotoes and
            // btnMontarCesta_Click both test this field.
            _telefoneCiente = resultado.Telefone;
            lblNomeCliente.Text = $"Cliente: {resultado.Nome}";
            lblTelefone.Text = resultado.Telefone;
            MostrarStatus($"✓ {resultado.Nome} identificado na BuyHelp!", Color.Green);

            btnSimular.Enabled = true;
            btnMontarCesta.Enabled = true;
            SetBotoes(true);
        }

        /// <summary>
        /// Simula o desconto BuyHelp para os produtos do carrinho.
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

            // Not gated on a validated phone; it sends the raw CPF text, and the service returns
            // null on any failure.
            var resultado = await _buyHelpService.SimularAsync(
                txtCpf.Text,
                _numeroPedidoAtual.ToString(),
                produtos,
                _responsaveis);

            if (resultado == null)
            {
                // Fail-safe conforme manual: se a simulação falhar, loja deve continuar venda normal.
                MostrarStatus("Simulação indisponível — continue a venda normalmente.", Color.DarkOrange);
                SetBotoes(true);
                return;
            }

            // When nothing changed, the discount label is left as it was and no voucher is shown.
            if (resultado.CestaSemAlteracao)
            {
                MostrarStatus("Nenhum produto elegível para desconto BuyHelp nesta compra.", Color.DarkOrange);
            }
            else
            {
                // Values are formatted with two decimals, e.g. a difference of 12.5 shows as
                // "12.50".
                lblDesconto.Text = $"Desconto previsto: R$ {resultado.DiferencaEmReais:F2}" +
                    $"  |  Total BuyHelp: R$ {resultado.ValorTotalBuyHelp:F2}";
                MostrarStatus($"Simulação: economia de R$ {resultado.DiferencaEmReais:F2} para {resultado.Nome}",
                    Color.Green);

                // Exibe o voucher
                if (!string.IsNullOrEmpty(resultado.Svg))
                {
                    // ExibirVoucher expects this string to be Base64 and swallows any decoding or
                    // image error.
                    ExibirVoucher(resultado.Svg);
                }
            }

            SetBotoes(true);
        }

        /// <summary>
        /// Monta a cesta BuyHelp aplicando os descontos aos produtos.
        /// </summary>
        private async void btnMontarCesta_Click(object sender, EventArgs e)
        {
            // Requires a prior successful CPF validation; like the product check below, it returns
            // before the buttons are disabled.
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

            SetBotoes(false);
            MostrarStatus("Montando cesta BuyHelp...", Color.Gray);

            try
            {
                // Unlike validate and simulate, the service does not catch errors here, so any
                // failure lands in the catch below.
                _cestaAtual = await _buyHelpService.MontarAsync(
                    _numeroPedidoAtual,
                    _telefoneCiente,
                    produtos,
                    _responsaveis);

                // Once the code is set, SetBotoes enables Finalizar and Cancelar and disables
                // MontarCesta.
                _codigoCesta = _cestaAtual.CodigoCesta;

                if (_cestaAtual.CestaSemAlteracao)
                {
                    MostrarStatus("Cesta montada — sem alteração de preços nesta compra.", Color.DarkOrange);
                }
                else
                {
                    // Atualiza o grid com os preços BuyHelp
                    AtualizarGridComPrecosBuyHelp(_cestaAtual.Produtos);

                    lblDesconto.Text = $"✓ Desconto BuyHelp aplicado: R$ {_cestaAtual.DiferencaEmReais:F2}" +
                        $"  |  Fatura BuyHelp: R$ {_cestaAtual.ValorFaturaBuyHelp:F2}";
                    MostrarStatus($"✓ Cesta {_cestaAtual.CodigoCesta} montada! Desconto de R$ {_cestaAtual.DiferencaEmReais:F2} aplicado.",
                        Color.Green);
                }

                btnFinalizar.Enabled = true;
                btnCancelar.Enabled = true;
                btnMontarCesta.Enabled = false;
            }
            catch (Exception ex)
            {
                MostrarStatus($"Falha ao montar cesta BuyHelp: {ex.Message}", Color.Red);

                // The operator chooses between keeping the sale waiting and continuing without the
                // discount.
                var resMsg = MessageBox.Show(
                    $"Não foi possível aplicar o desconto BuyHelp.\n\n{ex.Message}\n\nDeseja continuar a venda sem o desconto BuyHelp?",
                    "BuyHelp — Atenção",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                // The finally block still runs after this return and recomputes the buttons again.
                if (resMsg == DialogResult.No)
                {
                    SetBotoes(true);
                    return;
                }

                // Usuário vai continuar sem BuyHelp — limpa o código da cesta
                _codigoCesta = null;
            }
            finally
            {
                // Runs on every path, so the final button state always follows the current phone
                // and basket code.
                SetBotoes(true);
            }
        }

        /// <summary>
        /// Finaliza a cesta BuyHelp após a finalização da NFC-e.
        /// </summary>
        private async void btnFinalizar_Click(object sender, EventArgs e)
        {
            // Uses a generated key because this form has no real NFC-e step.
            var chaveNfe = GerarChaveNfeSimulada();
            // Sends a single payment entry covering the whole basket.
            var pagamentos = new List<TipoPagamentoBuyHelp>
            {
                new TipoPagamentoBuyHelp
                {
                    // The value falls back to 0 when no basket response is stored.
                    Tipo = "04",
                    Valor = _cestaAtual?.ValorTotalBuyHelp ?? 0m
                }
            };

            await FinalizarVendaBuyHelpAsync(chaveNfe, pagamentos);
        }

        /// <summary>
        /// Finaliza a cesta BuyHelp com a chave da NFe.
        /// </summary>
        public async Task FinalizarVendaBuyHelpAsync(string chaveNfe, List<TipoPagamentoBuyHelp> pagamentos)
        {
            // Silent no-op when no basket exists, for example when the operator chose to continue
            // without BuyHelp after a failed assembly.
            if (string.IsNullOrEmpty(_codigoCesta))
                return;

            SetBotoes(false);
            MostrarStatus("Finalizando cesta BuyHelp...", Color.Gray);

            // The service tries up to 3 times, waiting 5 s and then 15 s between attempts. If all
            // fail, it appends a line to fila_reenvio.txt and returns false, so the buttons may
            // stay disabled for at least 20 s.
            var sucesso = await _buyHelpService.FinalizarComRetryAsync(_codigoCesta, chaveNfe, pagamentos, _responsaveis);

            if (sucesso)
            {
                MostrarStatus("✓ Cesta BuyHelp finalizada com sucesso!", Color.Green);
            }
            else
            {
                MostrarStatus("⚠ Finalização BuyHelp pendente — registrada para reenvio.", Color.DarkOrange);
            }

            // State is reset whether or not the call succeeded, since a failure has already been
            // queued for resending.
            ResetarEstadoBuyHelp();
            // After the reset, phone and code are null, so only ValidarCpf becomes enabled.
            SetBotoes(true);
        }

        /// <summary>
        /// Cancela a cesta BuyHelp antes da finalização da NFC-e.
        /// </summary>
        private async void btnCancelar_Click(object sender, EventArgs e)
        {
            await CancelarVendaBuyHelpAsync();
        }

        /// <summary>
        /// Cancela a cesta BuyHelp (usar com status ANTES ou ERRADO).
        /// </summary>
        public async Task CancelarVendaBuyHelpAsync()
        {
            // Same guard as finalizing: without a basket code there is nothing to cancel on the
            // BuyHelp side.
            if (string.IsNullOrEmpty(_codigoCesta))
                return;

            SetBotoes(false);
            MostrarStatus("Cancelando cesta BuyHelp...", Color.Gray);

            // Uses the same three-attempt retry and queue as finalizing, with an empty NFe key
            // field in the queue line.
            var sucesso = await _buyHelpService.CancelarComRetryAsync(_codigoCesta, _responsaveis);

            if (sucesso)
            {
                MostrarStatus("✓ Cesta BuyHelp cancelada.", Color.Green);
            }
            else
            {
                MostrarStatus("⚠ Cancelamento BuyHelp pendente — registrado para reenvio.", Color.DarkOrange);
            }

            // Resets on both outcomes, so the form is ready for a new sale either way.
            ResetarEstadoBuyHelp();
            SetBotoes(true);
        }

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Obtém os produtos do grid de venda.
        /// ATENÇÃO: Adapte para obter os produtos do seu grid real de venda.
        /// </summary>
        private List<ProdutoBuyHelp> ObterProdutosDoGrid()
        {
            // ═══════════════════════════════════════════════════════════
            // EXEMPLO: Produtos fictícios para teste
            // Em produção, isso virá do seu grid de venda real
            // ═══════════════════════════════════════════════════════════
            return new List<ProdutoBuyHelp>
            {
                new ProdutoBuyHelp
                {
                    // Every call returns these same two items, so the empty-list checks in the
                    // click handlers are not reached with this implementation.
                    CodigoDeBarras = "7891234560001",
                    DescricaoProduto = "Arroz Tipo 1 5kg",
                    PrecoVendaTotal = 32.90m,
                    PrecoCustoItem = 18.50m,
                    Quantidade = 2,
                    Icms = 12.00m,
                    Pis = 0.65m,
                    Cofins = 3.00m,
                    Fcp = 0.00m,
                    ExcluirDoCalculo = false,
                    DescontoCrm = 0.00m,
                    CodigoDepartamento = "001",
                    DescricaoDepartamento = "Mercearia",
                    Ncm = "1006.30.21",
                    Cest = "17.001.00",
                    Cfop = "5102",
                    Origem = "0",
                    CstIcms = "00",
                    CstPis = "07",
                    CstCofins = "07"
                },
                new ProdutoBuyHelp
                {
                    CodigoDeBarras = "7891234560002",
                    DescricaoProduto = "Feijão Carioca 1kg",
                    PrecoVendaTotal = 8.99m,
                    PrecoCustoItem = 5.20m,
                    Quantidade = 3,
                    Icms = 12.00m,
                    Pis = 0.65m,
                    Cofins = 3.00m,
                    Fcp = 0.00m,
                    ExcluirDoCalculo = false,
                    DescontoCrm = 0.00m,
                    CodigoDepartamento = "001",
                    DescricaoDepartamento = "Mercearia",
                    Ncm = "0713.33.19",
                    Cest = "17.002.00",
                    Cfop = "5102",
                    Origem = "0",
                    CstIcms = "00",
                    CstPis = "07",
                    CstCofins = "07"
                }
            };
        }

        /// <summary>
        /// Atualiza o grid de venda com os preços retornados pela BuyHelp.
        /// ATENÇÃO: Adapte para atualizar o grid real do frmTelaVenda.cs.
        /// </summary>
        private void AtualizarGridComPrecosBuyHelp(List<ProdutoMontadoBuyHelp> produtosAjustados)
        {
            foreach (var produto in produtosAjustados)
            {
            }
        }

        /// <summary>
        /// Exibe o voucher BuyHelp em um PictureBox (Base64 → Image).
        /// </summary>
        private void ExibirVoucher(string svgBase64)
        {
            // Any failure is swallowed, and the picture box keeps whatever image it already
            // showed.
            try
            {
                // Throws FormatException for text that is not valid Base64, which the catch
                // absorbs.
                var bytes = Convert.FromBase64String(svgBase64);
                using (var ms = new MemoryStream(bytes))
                {
                    picVoucher.Image = Image.FromStream(ms);
                    // Zoom scales the voucher to fit the 292×216 box while keeping its aspect
                    // ratio.
                    picVoucher.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
            catch
            {
                // Voucher é opcional — falha silenciosa
            }
        }

        /// <summary>
        /// Gera uma chave de NFe simulada para testes.
        /// </summary>
        private static string GerarChaveNfeSimulada()
        {
            // Formato padrão da chave NFe (44 dígitos)
            return "35" + DateTime.Now.ToString("yyMM") + "12345678000195550010000000011000000010";
        }

        /// <summary>
        /// Reseta o estado da integração BuyHelp para uma nova venda.
        /// </summary>
        private void ResetarEstadoBuyHelp()
        {
            // Clearing the basket code and phone makes SetBotoes keep Simular, MontarCesta,
            // Finalizar and Cancelar disabled until a new validation.
            _codigoCesta = null;
            _telefoneCiente = null;
            _cestaAtual = null;
            lblNomeCliente.Text = string.Empty;
            lblDesconto.Text = string.Empty;
            btnSimular.Enabled = false;
            btnMontarCesta.Enabled = false;
            btnFinalizar.Enabled = false;
            btnCancelar.Enabled = false;
        }

        /// <summary>
        /// Habilita/desabilita todos os botões de uma vez.
        /// </summary>
        private void SetBotoes(bool habilitado)
        {
            // Trace: after validation the phone is set and the code is null, so Simular and
            // MontarCesta are on and Finalizar and Cancelar are off. After assembly the code is
            // set, so MontarCesta turns off and Finalizar and Cancelar turn on. Passing false
            // turns everything off regardless of state.
            btnValidarCpf.Enabled = habilitado;
            btnSimular.Enabled = habilitado && !string.IsNullOrEmpty(_telefoneCiente);
            btnMontarCesta.Enabled = habilitado && !string.IsNullOrEmpty(_telefoneCiente) && string.IsNullOrEmpty(_codigoCesta);
            btnFinalizar.Enabled = habilitado && !string.IsNullOrEmpty(_codigoCesta);
            btnCancelar.Enabled = habilitado && !string.IsNullOrEmpty(_codigoCesta);
        }

        /// <summary>
        /// Exibe uma mensagem de status na tela.
        /// </summary>
        private void MostrarStatus(string mensagem, Color cor)
        {
            // Each step reports through this single label, and the colour signals the outcome:
            // gray while pending, orange for warnings, green for success, red for errors.
            lblStatus.Text = mensagem;
            lblStatus.ForeColor = cor;
        }

        #endregion

        #region Designer (Botões criados para exemplo)

        /// <summary>
        /// Releases the service and its client when the form closes; the service's Dispose checks a
        /// flag, so repeated calls do nothing.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _buyHelpService.Dispose();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Lays out the five action buttons in one row at y = 175, from left to right: ValidarCpf,
        /// MontarCesta, Simular, Cancelar, Finalizar.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnFinalizar = new System.Windows.Forms.Button();
            this.btnSimular = new System.Windows.Forms.Button();
            this.lblNomeCliente = new System.Windows.Forms.Label();
            this.lblTelefone = new System.Windows.Forms.Label();
            this.btnMontarCesta = new System.Windows.Forms.Button();
            this.btnValidarCpf = new System.Windows.Forms.Button();
            this.txtCpf = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDesconto = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.picVoucher = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picVoucher)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(265, 175);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 0;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnFinalizar
            // 
            this.btnFinalizar.Location = new System.Drawing.Point(346, 175);
            this.btnFinalizar.Name = "btnFinalizar";
            this.btnFinalizar.Size = new System.Drawing.Size(75, 23);
            this.btnFinalizar.TabIndex = 1;
            this.btnFinalizar.Text = "Finalizar";
            this.btnFinalizar.UseVisualStyleBackColor = true;
            this.btnFinalizar.Click += new System.EventHandler(this.btnFinalizar_Click);
            // 
            // btnSimular
            // 
            this.btnSimular.Location = new System.Drawing.Point(184, 175);
            this.btnSimular.Name = "btnSimular";
            this.btnSimular.Size = new System.Drawing.Size(75, 23);
            this.btnSimular.TabIndex = 2;
            this.btnSimular.Text = "Simular";
            this.btnSimular.UseVisualStyleBackColor = true;
            this.btnSimular.Click += new System.EventHandler(this.btnSimular_Click);
            // 
            // lblNomeCliente
            // 
            this.lblNomeCliente.AutoSize = true;
            this.lblNomeCliente.Location = new System.Drawing.Point(38, 9);
            this.lblNomeCliente.Name = "lblNomeCliente";
            this.lblNomeCliente.Size = new System.Drawing.Size(77, 13);
            this.lblNomeCliente.TabIndex = 3;
            this.lblNomeCliente.Text = "lblNomeCliente";
            // 
            // lblTelefone
            // 
            this.lblTelefone.AutoSize = true;
            this.lblTelefone.Location = new System.Drawing.Point(38, 33);
            this.lblTelefone.Name = "lblTelefone";
            this.lblTelefone.Size = new System.Drawing.Size(59, 13);
            this.lblTelefone.TabIndex = 4;
            this.lblTelefone.Text = "lblTelefone";
            // 
            // btnMontarCesta
            // 
            this.btnMontarCesta.Location = new System.Drawing.Point(103, 175);
            this.btnMontarCesta.Name = "btnMontarCesta";
            this.btnMontarCesta.Size = new System.Drawing.Size(75, 23);
            this.btnMontarCesta.TabIndex = 5;
            this.btnMontarCesta.Text = "MontarCesta";
            this.btnMontarCesta.UseVisualStyleBackColor = true;
            this.btnMontarCesta.Click += new System.EventHandler(this.btnMontarCesta_Click);
            // 
            // btnValidarCpf
            // 
            this.btnValidarCpf.Location = new System.Drawing.Point(22, 175);
            this.btnValidarCpf.Name = "btnValidarCpf";
            this.btnValidarCpf.Size = new System.Drawing.Size(75, 23);
            this.btnValidarCpf.TabIndex = 6;
            this.btnValidarCpf.Text = "ValidarCpf";
            this.btnValidarCpf.UseVisualStyleBackColor = true;
            this.btnValidarCpf.Click += new System.EventHandler(this.btnValidarCpf_Click);
            // 
            // txtCpf
            // 
            this.txtCpf.Location = new System.Drawing.Point(294, 51);
            this.txtCpf.Name = "txtCpf";
            this.txtCpf.Size = new System.Drawing.Size(100, 20);
            this.txtCpf.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "CPF";
            // 
            // lblDesconto
            // 
            this.lblDesconto.AutoSize = true;
            this.lblDesconto.Location = new System.Drawing.Point(38, 54);
            this.lblDesconto.Name = "lblDesconto";
            this.lblDesconto.Size = new System.Drawing.Size(63, 13);
            this.lblDesconto.TabIndex = 9;
            this.lblDesconto.Text = "lblDesconto";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(38, 76);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(47, 13);
            this.lblStatus.TabIndex = 10;
            this.lblStatus.Text = "lblStatus";
            // 
            // picVoucher
            // 
            this.picVoucher.Location = new System.Drawing.Point(534, 33);
            this.picVoucher.Name = "picVoucher";
            this.picVoucher.Size = new System.Drawing.Size(292, 216);
            this.picVoucher.TabIndex = 11;
            this.picVoucher.TabStop = false;
            // 
            // ExemploConsumoBuyHelp
            // 
            this.ClientSize = new System.Drawing.Size(857, 261);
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
            ((System.ComponentModel.ISupportInitialize)(this.picVoucher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
