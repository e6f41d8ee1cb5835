/*
 * Builds in code a test window for the PelteZoService API client. It has credential fields,
 * numbered buttons for a batch flow (authenticate, list batches, fetch a sub-batch, confirm it),
 * lookups of one product by internal code or EAN, and a sample item send. Each button handler gets
 * a new service from Service() using the current field values, awaits one call, and writes the
 * result or the error to a timestamped, read-only log box. Fetching a sub-batch fills the lote and
 * posicao fields that the confirm step parses, so step 3 feeds step 4.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using INTEGRACOES.PelteZo.Models;
using INTEGRACOES.PelteZo.Services;
using Newtonsoft.Json;

namespace INTEGRACOES.PelteZo.Forms
{
    /// <summary>
    /// Tela de TESTE da integração CTributária (Reforma Tributária / IBS-CBS).
    /// Adicione ao projeto pai e abra-a (ex.: new ExemploConsumoPelteZo().Show();).
    /// </summary>
    public partial class ExemploConsumoPelteZo : Form
    {
        /// <summary>
        /// The homologation address is the default text placed in the URL field.
        /// </summary>
        private const string UrlHomologacao = "https://cliente.consultatributaria.com.br/v2/";
        private const string UrlProducao = "https://cliente.consultatributaria.com.br/v1/";

        /// <summary>
        /// Holds only the most recently built service, so it can be disposed on the next click or
        /// when the form closes.
        /// </summary>
        private PelteZoService _service;

        public ExemploConsumoPelteZo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lays out the controls top to bottom with a running y cursor. A button placed at y - 28
        /// lines up with the field just added, because AddCampo has already moved y down by 28.
        /// </summary>
        private void InitializeComponent()
        {
            this.Text = "Teste Integração CTributária (Reforma Tributária)";
            this.ClientSize = new Size(660, 640);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Font = new Font("Segoe UI", 9F);

            int y = 12;
            this.Controls.Add(new Label
            {
                Text = "Credenciais",
                Left = 12,
                Top = y,
                Width = 300,
                Font = new Font("Segoe UI", 9F, FontStyle.Bold)
            });
            y += 24;

            txtUrl = AddCampo("URL da API:", ref y, UrlHomologacao);
            txtAud = AddCampo("aud (id parceiro):", ref y, "");
            txtLogin = AddCampo("login:", ref y, "");
            txtSenha = AddCampo("senha:", ref y, "");

            y += 8;
            this.Controls.Add(new Label
            {
                Text = "Fluxo de lotes",
                Left = 12,
                Top = y,
                Width = 300,
                Font = new Font("Segoe UI", 9F, FontStyle.Bold)
            });
            y += 26;

            btnAutenticar = AddBotao("1. Autenticar", 12, y, 200);
            btnAutenticar.Click += btnAutenticar_Click;
            btnConsultarLote = AddBotao("2. Consultar Lote", 224, y, 200);
            btnConsultarLote.Click += btnConsultarLote_Click;
            btnBuscarLote = AddBotao("3. Buscar Lote", 436, y, 200);
            btnBuscarLote.Click += btnBuscarLote_Click;
            y += 40;

            txtLote = AddCampo("lote:", ref y, "");
            txtPosicao = AddCampo("posicao:", ref y, "");
            btnConfirmarLote = AddBotao("4. Confirmar Lote", 436, y - 28, 200);
            btnConfirmarLote.Click += btnConfirmarLote_Click;

            y += 8;
            this.Controls.Add(new Label
            {
                Text = "Consultas individuais / envio",
                Left = 12,
                Top = y,
                Width = 300,
                Font = new Font("Segoe UI", 9F, FontStyle.Bold)
            });
            y += 26;

            txtCode = AddCampo("Código interno:", ref y, "");
            btnGetByCode = AddBotao("Buscar por Código", 436, y - 28, 200);
            btnGetByCode.Click += btnGetByCode_Click;

            txtEan = AddCampo("EAN:", ref y, "");
            btnGetByEan = AddBotao("Buscar por EAN", 436, y - 28, 200);
            btnGetByEan.Click += btnGetByEan_Click;

            btnEnviarExemplo = AddBotao("Enviar Produto de Exemplo (enviaritens)", 12, y, 300);
            btnEnviarExemplo.Click += btnEnviarExemplo_Click;
            y += 40;

            txtLog = new TextBox
            {
                Left = 12,
                Top = y,
                Width = 636,
                Height = 640 - y - 12,
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                ReadOnly = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Font = new Font("Consolas", 8.5F)
            };
            this.Controls.Add(txtLog);
        }

        /// <summary>
        /// Adds a label and text box on the row at y, then advances the shared cursor one 28-pixel
        /// row. A null default becomes an empty box.
        /// </summary>
        private TextBox AddCampo(string rotulo, ref int y, string valorPadrao)
        {
            this.Controls.Add(new Label { Text = rotulo, Left = 12, Top = y + 3, Width = 130 });
            var txt = new TextBox { Left = 148, Top = y, Width = 280, Text = valorPadrao ?? "" };
            this.Controls.Add(txt);
            y += 28;
            return txt;
        }

        private Button AddBotao(string texto, int left, int top, int width)
        {
            var btn = new Button { Text = texto, Left = left, Top = top, Width = width, Height = 30 };
            this.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Disposes any earlier service and builds a new one from the fields as they are now. A URL
        /// or credential edited between clicks therefore takes effect on the next call.
        /// </summary>
        private PelteZoService Service()
        {
            _service?.Dispose();

            int timeoutMs = 30000; // padrao 30s
            // URL, aud and login are trimmed, but the password is passed exactly as typed, keeping
            // any leading or trailing spaces.
            _service = new PelteZoService(
                txtUrl.Text.Trim(),
                txtAud.Text.Trim(),
                txtLogin.Text.Trim(),
                txtSenha.Text,
                timeoutMs
                ,
                JwtOptions.Padrao()
            );
            return _service;
        }

        private void AppendLog(string msg)
        {
            // Prefixes each line with the local time in 24-hour HH:mm:ss format.
            txtLog.AppendText(string.Format("[{0:HH:mm:ss}] {1}{2}", DateTime.Now, msg, Environment.NewLine));
        }

        /// <summary>
        /// Writes the title, then the object as indented JSON. A serialization failure is logged
        /// instead of thrown, so it cannot escape the calling handler.
        /// </summary>
        private void LogJson(string titulo, object obj)
        {
            AppendLog(titulo + ":");
            try
            {
                AppendLog(JsonConvert.SerializeObject(obj, Formatting.Indented));
            }
            catch (Exception ex)
            {
                AppendLog("(falha ao serializar: " + ex.Message + ")");
            }
        }

        /// <summary>
        /// Each async void handler catches everything itself, because an exception escaping an
        /// async void method is raised on the UI synchronization context rather than returned to a
        /// caller.
        /// </summary>
        private async void btnAutenticar_Click(object sender, EventArgs e)
        {
            try
            {
                AppendLog("Autenticando...");
                await Service().AutenticarAsync();
                AppendLog("Autenticação OK — token obtido.");
            }
            catch (Exception ex)
            {
                AppendLog("Autenticação ERRO: " + ex.Message);
            }
        }

        private async void btnConsultarLote_Click(object sender, EventArgs e)
        {
            try
            {
                AppendLog("Consultando lotes...");
                LogJson("Lotes disponíveis", await Service().ConsultarLoteAsync());
            }
            catch (Exception ex)
            {
                AppendLog("Consultar Lote ERRO: " + ex.Message);
            }
        }

        private async void btnBuscarLote_Click(object sender, EventArgs e)
        {
            try
            {
                AppendLog("Buscando sublote...");
                // A null response skips the field updates and the summary line but is still passed
                // to LogJson.
                var r = await Service().BuscarLoteAsync();
                if (r != null)
                {
                    // A missing Lote or Posicao leaves the field's previous text in place, so step
                    // 4 may reuse older values.
                    if (r.Lote != null)
                        txtLote.Text = r.Lote.Value.ToString();
                    if (r.Posicao != null)
                        txtPosicao.Text = r.Posicao.Value.ToString();
                    // The item count falls back to 0 when Data is null.
                    AppendLog(string.Format("Sublote lote={0} posicao={1} itens={2}",
                        r.Lote, r.Posicao, r.Data != null ? r.Data.Count : 0));
                }
                LogJson("Buscar Lote", r);
            }
            catch (Exception ex)
            {
                AppendLog("Buscar Lote ERRO: " + ex.Message);
            }
        }

        private async void btnConfirmarLote_Click(object sender, EventArgs e)
        {
            try
            {
                long lote;
                int posicao;
                // The || short-circuits, so posicao is not parsed when lote fails. Nothing is sent
                // unless both parse, for example lote "123" and posicao "5".
                if (!long.TryParse(txtLote.Text.Trim(), out lote) || !int.TryParse(txtPosicao.Text.Trim(), out posicao))
                {
                    AppendLog("Informe lote e posicao válidos.");
                    return;
                }
                AppendLog(string.Format("Confirmando lote={0} posicao={1}...", lote, posicao));
                LogJson("Confirmar Lote", await Service().ConfirmarLoteAsync(lote, posicao));
            }
            catch (Exception ex)
            {
                AppendLog("Confirmar Lote ERRO: " + ex.Message);
            }
        }

        private async void btnGetByCode_Click(object sender, EventArgs e)
        {
            try
            {
                long codigo;
                // Non-numeric or empty input is rejected before any service is built.
                if (!long.TryParse(txtCode.Text.Trim(), out codigo))
                {
                    AppendLog("Informe um código interno numérico.");
                    return;
                }
                AppendLog("Buscando produto por código " + codigo + "...");
                LogJson("Produto por Código", await Service().GetProdutoPorCodigoAsync(codigo));
            }
            catch (Exception ex)
            {
                AppendLog("Buscar por Código ERRO: " + ex.Message);
            }
        }

        private async void btnGetByEan_Click(object sender, EventArgs e)
        {
            try
            {
                // The EAN is not validated, so an empty box sends an empty string to the service.
                string ean = txtEan.Text.Trim();
                AppendLog("Buscando produto por EAN " + ean + "...");
                LogJson("Produto por EAN", await Service().GetProdutoPorEanAsync(ean));
            }
            catch (Exception ex)
            {
                AppendLog("Buscar por EAN ERRO: " + ex.Message);
            }
        }

        private async void btnEnviarExemplo_Click(object sender, EventArgs e)
        {
            try
            {
                // Monta o mesmo objeto da doc de "Enviar Itens" (CBS 9%, IBS zerado, etc.)
                var produto = new ProdutoPelteZo
                {
                    CodProd = "0",
                    Descricao = "CERVEJA 350ML",
                    Ean = "78905276",
                    ImpFederais = new ImpFederais
                    {
                        CstPisCofinsEntrada = "73",
                        CstPisCofinsSaida = "06",
                        NaturezaReceita = "110",
                        CodNcm = "22030000",
                        CodCest = "0302100"
                    },
                    ImpEstaduais = new ImpEstaduais
                    {
                        CstIcmsSaida = "060",
                        CstIcmsEntrada = "060",
                        AliqIcmsInterna = "0.00",
                        PerAliqPDVSaida = "0.00",
                        PerReducaoSaida = "0.00",
                        PerFcp = "0.00",
                        TipoTributacaoPDV = "F",
                        TipoTributacaoNF = "F"
                    },
                    IBSCBS = new IbsCbs
                    {
                        CST = "0.0",
                        CClassTrib = "0.0",
                        IBSUF = new IbsUf { PIBSUF = "0.0", PRedAliqIBSUF = "0.0", PAliqEfetIBSUF = "0.0" },
                        IBSMun = new IbsMun { PIBSMun = "0.0", PRedAliqIBSMun = "0.0", PAliqEfetIBSMun = "0.0" },
                        CBS = new Cbs { PCBS = "9.0", PRedAliqCBS = "0.0", PAliqEfetCBS = "0.0" },
                        IS = new ImpostoSeletivo { CSTIS = "0.0", CClassTribIS = "0.0", PIS = "0.0" }
                    }
                };

                // EnviarItensAsync takes a list, so the single sample product is wrapped in one.
                var produtos = new List<ProdutoPelteZo> { produto };
                // The payload is logged before sending, so it stays visible even if the send
                // fails.
                LogJson("Enviando (payload)", produtos);

                var resp = await Service().EnviarItensAsync(produtos);
                LogJson("Enviar Itens (resposta)", resp);
            }
            catch (Exception ex)
            {
                AppendLog("Enviar Itens ERRO: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the last service built by Service(). It is null if no button was ever
                // clicked.
                _service?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
