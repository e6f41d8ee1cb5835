/*
 * Provides a test window for the ZKong electronic shelf label integration, with three independent
 * actions on one shared service: login, sending a product, binding a tag to a product, and forcing
 * a refresh of every tag. The connection settings come in through the constructor and are kept
 * until the first click, when Service() builds a single ZKongService that every later click
 * reuses. Each handler writes its progress and outcome to the read-only log box. Disposing the
 * form also disposes the service, if one was ever created.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using INTEGRACOES.ZKong.Models;
using INTEGRACOES.ZKong.Services;

namespace INTEGRACOES.ZKong.Forms
{
    /// <summary>
    /// Form de teste (exemplo de consumo) da integração ZKong.
    /// Uso: new ExemploConsumoZKong(url, account, senha, storeId,
    /// merchantId, agencyId, timeout).ShowDialog().
    /// </summary>
    public class ExemploConsumoZKong : Form
    {
        /// <summary>
        /// The constructor values are only stored here, so empty or invalid settings are not
        /// detected until the first button click.
        /// </summary>
        private readonly string _url;
        private readonly string _account;
        private readonly string _senha;
        private readonly long _storeId;
        private readonly long _merchantId;
        private readonly long _agencyId;
        private readonly int _timeout;
        /// <summary>
        /// Stays null until Service() is first called, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private ZKongService _service;

        private TextBox txtBarCode, txtTitulo, txtPreco, txtItemBarcode, txtEslBarcode, txtLog;
        private Button btnLogin, btnEnviar, btnVincular, btnRefresh;

        public ExemploConsumoZKong(string url, string account, string senha,
            long storeId, long merchantId, long agencyId, int timeout)
        {
            _url = url; _account = account; _senha = senha;
            _storeId = storeId; _merchantId = merchantId; _agencyId = agencyId;
            _timeout = timeout;

            InitializeComponent();
        }

        /// <summary>
        /// Controls are placed by a running y offset. With the steps below, y ends at 384, so the
        /// log box gets height 520 - 384 - 12 = 124 and fills the rest of the client area, leaving
        /// a 12-pixel bottom margin.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Teste Integração ZKong (Etiqueta Eletrônica)";
            ClientSize = new Size(560, 520);
            StartPosition = FormStartPosition.CenterScreen;
            Font = new Font("Segoe UI", 9f);

            int y = 12;
            btnLogin = new Button { Text = "1. Login / Testar Conexão", Left = 12, Top = y, Width = 240, Height = 32 };
            btnLogin.Click += btnLogin_Click;
            Controls.Add(btnLogin);
            y += 48;

            Controls.Add(new Label { Text = "Enviar / Atualizar Produto", Left = 12, Top = y, Width = 300, Font = new Font("Segoe UI", 9f, FontStyle.Bold) });
            y += 24;
            txtBarCode = AddCampo("Código de barras:", ref y);
            txtTitulo = AddCampo("Descrição:", ref y);
            txtPreco = AddCampo("Preço (ex.: 6.30):", ref y);
            btnEnviar = new Button { Text = "Enviar Produto", Left = 200, Top = y, Width = 160, Height = 30 };
            btnEnviar.Click += btnEnviar_Click;
            Controls.Add(btnEnviar);
            y += 46;

            Controls.Add(new Label { Text = "Vincular Etiqueta ↔ Produto", Left = 12, Top = y, Width = 300, Font = new Font("Segoe UI", 9f, FontStyle.Bold) });
            y += 24;
            txtItemBarcode = AddCampo("Barcode do produto:", ref y);
            txtEslBarcode = AddCampo("Barcode da etiqueta:", ref y);
            btnVincular = new Button { Text = "Vincular", Left = 200, Top = y, Width = 160, Height = 30 };
            btnVincular.Click += btnVincular_Click;
            Controls.Add(btnVincular);
            y += 46;

            btnRefresh = new Button { Text = "Forçar Refresh (todas as tags)", Left = 12, Top = y, Width = 240, Height = 30 };
            btnRefresh.Click += btnRefresh_Click;
            Controls.Add(btnRefresh);
            y += 44;

            txtLog = new TextBox
            {
                Left = 12, Top = y, Width = 536, Height = 520 - y - 12,
                Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Font = new Font("Consolas", 8.5f)
            };
            Controls.Add(txtLog);
        }

        // Cria um par Label+TextBox e retorna o TextBox.
        private TextBox AddCampo(string rotulo, ref int y)
        {
            // The label is shifted 3 pixels down so its text lines up with the text inside the box
            // beside it; each field pair then takes 28 pixels of height.
            Controls.Add(new Label { Text = rotulo, Left = 12, Top = y + 3, Width = 130 });
            TextBox t = new TextBox { Left = 148, Top = y, Width = 400 };
            Controls.Add(t); y += 28;
            return t;
        }

        private ZKongService Service()
        {
            // If ZKongService rejects an empty URL or account here, the exception reaches the
            // calling handler's catch and is written to the log instead of closing the form.
            if (_service == null)
                _service = new ZKongService(_url, _account, _senha, _storeId, _merchantId, _agencyId, _timeout);
            return _service;
        }

        private void AppendLog(string msg)
        {
            txtLog.AppendText($"[{DateTime.Now:HH:mm:ss}] {msg}{Environment.NewLine}");
        }

        /// <summary>
        /// As an async void event handler, it catches every exception so none escapes to the
        /// message loop. After the await it continues on the UI thread, so AppendLog can touch
        /// txtLog directly.
        /// </summary>
        private async void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                AppendLog("Login...");
                await Service().LoginAsync();
                AppendLog("Login OK — token obtido.");
            }
            catch (Exception ex) { AppendLog("Login ERRO: " + ex.Message); }
        }

        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                // A decimal comma is turned into a point before parsing with the invariant
                // culture, so "6,30" becomes 6.30. If parsing fails, preco keeps its default of 0,
                // and that value is sent.
                decimal.TryParse((txtPreco.Text ?? "").Replace(',', '.'), NumberStyles.Any,
                    CultureInfo.InvariantCulture, out decimal preco);

                ZKongItem item = new ZKongItem
                {
                    BarCode = txtBarCode.Text.Trim(),
                    ItemTitle = txtTitulo.Text.Trim(),
                    Price = preco
                };

                AppendLog("Enviando produto " + item.BarCode + "...");
                // A single product is sent as a one-element array through the same batch import
                // used for many items.
                var resp = await Service().EnviarProdutosAsync(new[] { item });
                // A null response and a response with Success false both count as failure; only
                // the latter has a message to show.
                AppendLog(resp != null && resp.Success
                    ? "Envio OK (code " + resp.Code + ")"
                    : "Envio FALHOU: " + (resp != null ? resp.Message : "resposta nula"));
            }
            catch (Exception ex) { AppendLog("Envio ERRO: " + ex.Message); }
        }

        private async void btnVincular_Click(object sender, EventArgs e)
        {
            try
            {
                AppendLog("Vinculando...");
                var resp = await Service().VincularAsync(txtItemBarcode.Text.Trim(), txtEslBarcode.Text.Trim());
                AppendLog(resp != null && resp.Success
                    ? "Vínculo OK (code " + resp.Code + ")"
                    : "Vínculo FALHOU: " + (resp != null ? resp.Message : "resposta nula"));
            }
            catch (Exception ex) { AppendLog("Vínculo ERRO: " + ex.Message); }
        }

        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                AppendLog("Forçando refresh...");
                // Passing null makes the service send an empty barcode list, which asks for a
                // refresh of all tags in the store.
                var resp = await Service().ForcarRefreshAsync(null);
                AppendLog(resp != null && resp.Success
                    ? "Refresh OK (code " + resp.Code + ")"
                    : "Refresh FALHOU: " + (resp != null ? resp.Message : "resposta nula"));
            }
            catch (Exception ex) { AppendLog("Refresh ERRO: " + ex.Message); }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the service is released here; the controls are released by the base Form.
            if (disposing && _service != null) _service.Dispose();
            base.Dispose(disposing);
        }
    }
}
