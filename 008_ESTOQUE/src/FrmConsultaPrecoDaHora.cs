/*
 * Looks up competitor prices for one product on the Preço da Hora site, opened in an embedded
 * WebView2 browser, and lists them in a grid with the cheapest first. On load the form sets up a
 * browser profile that persists between openings. It turns the store's CEP into coordinates,
 * reading them from a disk cache or trying two web services in turn. It then grants the page's
 * geolocation request, overrides the browser's geolocation with those coordinates and opens the
 * products page. After the first successful navigation, a script types the term into the site's
 * own search bar and clicks it; the JSON reply is captured from network traffic, parsed and bound
 * to the grid. A 12-second watchdog and a single fallback from EAN to description decide when to
 * show the hidden browser panel, and these handlers share the coordinates, the last term and
 * one-shot flags through fields.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmConsultaPrecoDaHora : Form
    {
        /// <summary>
        /// The page opened once at startup; every injected search then runs inside this page.
        /// </summary>
        private const string UrlProdutos = "https://precodahora.ba.gov.br/produtos/";
        /// <summary>
        /// Used to format distances with a comma decimal, e.g. 3.456 becomes "3,46".
        /// </summary>
        private static readonly CultureInfo CultureBR = new CultureInfo("pt-BR");

        private readonly string _ean;
        private readonly string _descricao;
        private readonly string _termoBusca;
        private readonly bool _porEan;
        /// <summary>
        /// Coordinates kept as text exactly as the service or the cache returned them; the override
        /// and the sessionStorage writes both need the two of them non-empty.
        /// </summary>
        private string _lat;
        private string _lng;
        /// <summary>
        /// Set on the first completed navigation to the site, so later navigations, including those
        /// caused by the site's own search, don't inject the search again.
        /// </summary>
        private bool _injetado;
        /// <summary>
        /// Cleared at each search and set when a product JSON reply arrives; the watchdog reads it
        /// to decide whether to reveal the site.
        /// </summary>
        private bool _respostaRecebida;
        /// <summary>
        /// Limits the EAN-to-description retry to one per form instance, so an empty result for the
        /// description can't start another retry.
        /// </summary>
        private bool _fallbackTentado;
        /// <summary>
        /// At most one watchdog exists at a time, because IniciaWatchdog stops and disposes the
        /// previous one first.
        /// </summary>
        private Timer _timerWatchdog;

        private System.ComponentModel.IContainer components;
        private Panel pnlTopo;
        private Label lblInfo;
        private SplitContainer splitMain;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private Panel pnlGrade;
        private DataGridView gridResultados;
        private Label lblResultados;
        private Panel pnlBusca;
        private Label lblBusca;
        private TextBox txtTermo;
        private Button btnBuscar;

        /// <summary>
        /// Null arguments become empty strings. A valid EAN is the search term; otherwise the
        /// description shortened by TrataDescricao is used, e.g. ean "123" with "ARROZ TIPO 1 5KG"
        /// searches "ARROZ TIPO". The term goes into txtTermo because the first automatic search
        /// reads it from there.
        /// </summary>
        public FrmConsultaPrecoDaHora(string ean, string descricao)
        {
            InitializeComponent();
            _ean = (ean ?? "").Trim();
            _descricao = (descricao ?? "").Trim();
            _porEan = EanValido(_ean);
            _termoBusca = _porEan ? _ean : TrataDescricao(_descricao);
            lblInfo.Text = _porEan
                ? "  Preco da Hora  -  EAN: " + _ean + (string.IsNullOrEmpty(_descricao) ? "" : "     |     " + _descricao)
                : "  Preco da Hora  -  Produto: " + _descricao;
            txtTermo.Text = _termoBusca;
        }

        // Usa so as 2 primeiras palavras da descricao quando ela tiver mais de 2.
        private static string TrataDescricao(string desc)
        {
            // Returns "" for null or blank input, which DispararBusca treats as nothing to search.
            if (string.IsNullOrWhiteSpace(desc)) return "";
            string[] p = desc.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Example: "LEITE  INTEGRAL 1L" splits into three words (empty entries dropped) and
            // gives "LEITE INTEGRAL"; two or fewer words are rejoined with single spaces.
            return p.Length > 2 ? p[0] + " " + p[1] : string.Join(" ", p);
        }

        /// <summary>
        /// The order of steps matters here. The environment must exist before CoreWebView2 is used,
        /// geocoding must finish before the override and the navigation, and the handlers are
        /// attached before Navigate so the first completion and reply are not missed.
        /// </summary>
        private async void FrmConsultaPrecoDaHora_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // A dedicated user-data folder keeps cookies and storage between openings; if
                    // anything in this block fails, the catch falls back to the default
                    // environment.
                    string udf = Path.Combine(PastaDados(), "PrecoDaHora");
                    Directory.CreateDirectory(udf);
                    var env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, udf, null);
                    await webView.EnsureCoreWebView2Async(env);
                }
                catch { await webView.EnsureCoreWebView2Async(null); }

                // Awaited so that _lat/_lng are ready before the override and the search script
                // use them; if geocoding fails they stay null and the site uses its own location.
                await GeocodeLojaAsync();

                // Libera a geolocalizacao pedida pelo site.
                webView.CoreWebView2.PermissionRequested += new EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2PermissionRequestedEventArgs>((s2, pr) =>
                {
                    if (pr.PermissionKind == Microsoft.Web.WebView2.Core.CoreWebView2PermissionKind.Geolocation)
                        pr.State = Microsoft.Web.WebView2.Core.CoreWebView2PermissionState.Allow;
                });

                if (!string.IsNullOrEmpty(_lat) && !string.IsNullOrEmpty(_lng))
                {
                    try
                    {
                        // The values go in as raw text, so the JSON is well formed only when they
                        // are numeric literals, e.g. "-12.97" and "-38.50" give
                        // {"latitude":-12.97,"longitude":-38.50,"accuracy":30}.
                        string devtJson = "{\"latitude\":" + _lat + ",\"longitude\":" + _lng + ",\"accuracy\":30}";
                        await webView.CoreWebView2.CallDevToolsProtocolMethodAsync("Emulation.setGeolocationOverride", devtJson);
                        Log("Geolocation override aplicado: " + devtJson);
                    }
                    catch (Exception ovEx) { Log("setGeolocationOverride ERRO: " + ovEx.Message); }
                }

                // Attached only here; from this point on, searching and reading results happen in
                // these two handlers.
                webView.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
                webView.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
                webView.CoreWebView2.Navigate(UrlProdutos);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nao foi possivel iniciar o navegador embutido (WebView2).\n\n" +
                                "Verifique se o 'WebView2 Runtime' (Microsoft Edge) esta instalado nesta maquina.\n\n" +
                                "Detalhe: " + ex.Message,
                                "Preco da Hora", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Starts the first search once, after a successful navigation to an address containing
        /// "precodahora". Failed loads or other hosts leave _injetado false, so a later good
        /// navigation still triggers the search.
        /// </summary>
        private async void CoreWebView2_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            if (!e.IsSuccess) return;
            string url = (webView.CoreWebView2 != null && webView.CoreWebView2.Source != null) ? webView.CoreWebView2.Source : "";
            if (url.IndexOf("precodahora", StringComparison.OrdinalIgnoreCase) < 0) return;
            if (_injetado) return;
            _injetado = true;
            // Reads the text box rather than _termoBusca, so any edit the user made while the page
            // loaded is used.
            DispararBusca(txtTermo.Text);
        }

        // Dispara a busca preenchendo a barra do site (#top-sbar) e clicando no botao
        // (.btn-top-sbar). Aguarda o elemento aparecer (ate 15 tentativas de 300 ms).
        private async void DispararBusca(string termo)
        {
            termo = (termo ?? "").Trim();
            // A blank term or a browser that is not ready returns without starting the watchdog.
            if (webView.CoreWebView2 == null || string.IsNullOrEmpty(termo)) return;
            // Kept so PreencheGrade can tell whether an empty reply answered the EAN search.
            _ultimoTermo = termo;
            _respostaRecebida = false;
            lblResultados.Text = "  Buscando...";

            // Coordenadas da loja gravadas no sessionStorage ('latitude'/'longitude') antes da busca.
            string dadosGeo = "";
            if (!string.IsNullOrEmpty(_lat) && !string.IsNullOrEmpty(_lng))
            {
                // Encoding with quotes turns each value into a quoted JS string literal before it
                // is spliced into the script.
                string latJs = HttpUtility.JavaScriptStringEncode(_lat, true);
                string lngJs = HttpUtility.JavaScriptStringEncode(_lng, true);
                // The snippet is inserted into go after the search-bar check, so the coordinates
                // are stored just before the search is submitted.
                dadosGeo = "try{sessionStorage.setItem('latitude'," + latJs + ");sessionStorage.setItem('longitude'," + lngJs + ");}catch(e){}";
            }

            Log("Disparando busca termo='" + termo + "' coords=" + _lat + "|" + _lng);

            // Encoding keeps quotes or backslashes in a description from breaking the injected
            // script.
            string termoJs = HttpUtility.JavaScriptStringEncode(termo, true);
            // go(15) retries every 300 ms up to 15 times (about 4.5 s) until #top-sbar exists; if
            // it never appears, nothing is typed. Input and change events are dispatched so the
            // page's scripts notice the value set from code before the button is clicked.
            string script =
                "(function(){var termo=" + termoJs + ";" +
                "function go(t){var i=document.querySelector('#top-sbar');" +
                "if(!i){if(t>0){setTimeout(function(){go(t-1);},300);}return;}" +
                dadosGeo +
                "i.focus();i.value=termo;" +
                "i.dispatchEvent(new Event('input',{bubbles:true}));" +
                "i.dispatchEvent(new Event('change',{bubbles:true}));" +
                "var b=document.querySelector('.btn-top-sbar');if(b){b.click();}}" +
                "go(15);})();";
            // This call returns once the wrapper has run, not when polling ends; results arrive
            // later through WebResourceResponseReceived.
            try { await webView.CoreWebView2.ExecuteScriptAsync(script); }
            catch (Exception ex) { Log("Falha ao injetar busca: " + ex.Message); }

            // Started even when injection failed, so the site is still revealed after 12 s.
            IniciaWatchdog();
        }

        private void btnBuscar_Click(object sender, EventArgs e) { DispararBusca(txtTermo.Text); }

        private void txtTermo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search; Handled and SuppressKeyPress keep the key from reaching the
            // TextBox.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                DispararBusca(txtTermo.Text);
            }
        }

        /// <summary>
        /// Captures the site's own search reply from network traffic. A response must pass every
        /// filter: the address contains "precodahora", the body is readable, it starts with '{', it
        /// contains "resultado" and the address contains "/produtos/". Anything else is ignored
        /// silently, and all errors are swallowed because this handler is async void.
        /// </summary>
        private async void CoreWebView2_WebResourceResponseReceived(object sender, Microsoft.Web.WebView2.Core.CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
            try
            {
                string uri = (e.Request == null) ? "" : (e.Request.Uri ?? "");
                if (uri.IndexOf("precodahora", StringComparison.OrdinalIgnoreCase) < 0) return;

                string body = null;
                try
                {
                    System.IO.Stream content = await e.Response.GetContentAsync();
                    if (content == null) return;
                    using (StreamReader sr = new StreamReader(content, System.Text.Encoding.UTF8)) { body = sr.ReadToEnd(); }
                }
                catch { return; }

                if (string.IsNullOrEmpty(body)) return;
                string trim = body.TrimStart();
                // TrimStart allows leading whitespace; these cheap checks drop HTML, scripts and
                // unrelated JSON before any parsing.
                if (trim.Length == 0 || trim[0] != '{' || body.IndexOf("resultado", StringComparison.OrdinalIgnoreCase) < 0) return;

                if (uri.IndexOf("/produtos/", StringComparison.OrdinalIgnoreCase) < 0) return;
                // Set before parsing, so any matching reply stops the watchdog, even an empty or
                // refused one; PreencheGrade then decides whether to reveal the site.
                _respostaRecebida = true;
                PararWatchdog();

                try
                {
                    // Diagnostico: registra o corpo enviado na requisicao da busca.
                    System.IO.Stream reqStream = e.Request != null ? e.Request.Content : null;
                    if (reqStream != null)
                    {
                        // The request stream may already have been read; rewinding it when
                        // seekable lets the body be logged. This block only logs, and its failures
                        // don't stop the grid from filling.
                        try { if (reqStream.CanSeek) reqStream.Position = 0; } catch { }
                        using (StreamReader srq = new StreamReader(reqStream, System.Text.Encoding.UTF8))
                        {
                            string reqBody = srq.ReadToEnd();
                            Log("REQUEST /produtos body: " + (reqBody.Length > 500 ? reqBody.Substring(0, 500) : reqBody));
                        }
                    }
                    else Log("REQUEST /produtos body: (sem corpo)");
                }
                catch (Exception reqEx) { Log("REQUEST body erro: " + reqEx.Message); }

                // Overwrites the same file on every reply, so only the latest one is kept.
                SalvaJsonCru(body, "PrecoDaHora_ultima_resposta.json");
                PreencheGrade(body);

                string ssAposBusca = null;
                try
                {
                    // Reads back the coordinates the page holds after the search, only for the
                    // log; ExecuteScriptAsync returns JSON text, so the logged value includes the
                    // surrounding quotes.
                    object ssResult = await webView.CoreWebView2.ExecuteScriptAsync(
                        "(function(){try{return sessionStorage.getItem('latitude')+'|'+sessionStorage.getItem('longitude');}catch(e){return 'err';}})();");
                    ssAposBusca = ssResult as string;
                    Log("sessionStorage no resultado (lat|lng)=" + ssAposBusca + "  esperado=" + _lat + "|" + _lng);
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Turns one reply into grid rows. Unparsable JSON is ignored, and a codigo of 70 reveals
        /// the site instead of filling the grid.
        /// </summary>
        private void PreencheGrade(string json)
        {
            JObject jo;
            try { jo = JObject.Parse(json); } catch { return; }

            // A missing or non-integer codigo counts as 0.
            int codigo = 0; try { codigo = (int?)jo["codigo"] ?? 0; } catch { }
            if (codigo == 70) { RevelaSite(); return; }

            JArray resultados = jo["resultado"] as JArray;
            // An empty or missing list clears the grid. The fallback runs only when this reply
            // answers the EAN search itself, a description exists and no fallback has been tried
            // yet; e.g. EAN "7891234567895" with "CAFE TORRADO 500G" retries with "CAFE TORRADO".
            if (resultados == null || resultados.Count == 0)
            {
                gridResultados.DataSource = null;

                // EAN nao achado -> tenta pela descricao (uma vez).
                if (!_fallbackTentado && !string.IsNullOrEmpty(_ean) && _ultimoTermo == _ean && !string.IsNullOrEmpty(_descricao))
                {
                    string trat = TrataDescricao(_descricao);
                    // Skips the retry when the shortened description equals the EAN, since that
                    // would repeat the same search.
                    if (!string.IsNullOrEmpty(trat) && trat != _ean)
                    {
                        _fallbackTentado = true;
                        txtTermo.Text = trat;
                        lblResultados.Text = "  Sem resultado pelo EAN. Tentando pela descricao: \"" + trat + "\"...";
                        // DispararBusca restarts the watchdog for the new term; this reply returns
                        // so the "trying description" message stays visible.
                        DispararBusca(trat);
                        return;
                    }
                }
                lblResultados.Text = "  Nenhum preco encontrado para este produto na regiao da loja.";
                GarantirSiteOculto();
                return;
            }

            // Preco is decimal and DataHora is DateTime so the view sorts them numerically and
            // chronologically; Distancia and Data are display text only.
            DataTable dt = new DataTable();
            dt.Columns.Add("Estabelecimento", typeof(string));
            dt.Columns.Add("Local", typeof(string));
            dt.Columns.Add("Preco", typeof(decimal));
            dt.Columns.Add("Distancia", typeof(string));
            dt.Columns.Add("Data", typeof(string));
            dt.Columns.Add("DataHora", typeof(DateTime));

            foreach (JToken item in resultados)
            {
                // Entries that are not objects are skipped, so there can be fewer rows than array
                // items.
                JObject row = item as JObject;
                if (row == null) continue;

                // Estrutura do site: { "estabelecimento": {...}, "produto": {...} }
                JObject produto = row["produto"] as JObject;
                JObject estab = row["estabelecimento"] as JObject;

                // Campos conhecidos primeiro; se faltarem, busca generica por nome de chave.
                string estabelecimento = Str(estab, "nomeEstabelecimento");
                if (string.IsNullOrEmpty(estabelecimento))
                    estabelecimento = BuscaValor(row, "nomeestabelecimento", "estab", "fantasia", "razao", "emit", "nome");
                string local = MontaLocal(estab);
                if (string.IsNullOrEmpty(local)) local = BuscaValor(row, "ender", "logr", "local", "municip", "bairro");
                // Takes the first numeric value among precoUnitario, precoLiquido and precoBruto.
                // Only a zero triggers the text search, and a price that can't be parsed stays 0,
                // which sorts to the top.
                decimal preco = Dec(produto, "precoUnitario", "precoLiquido", "precoBruto");
                if (preco == 0) preco = ParsePreco(BuscaValor(row, "valor", "preco", "vlr", "valmin", "valmax", "val"));
                // A numeric distancia is shown with two decimals and " km", e.g. 3.456 gives "3,46
                // km"; otherwise the first text found under a key containing "dist" is used as is.
                string distancia = (estab != null && estab["distancia"] != null &&
                                    (estab["distancia"].Type == JTokenType.Float || estab["distancia"].Type == JTokenType.Integer))
                                   ? ((decimal)estab["distancia"]).ToString("N2", CultureBR) + " km"
                                   : BuscaValor(row, "dist");
                string dataPreco = Str(produto, "data");
                // With a date, Data shows elapsed time such as "2 horas atrás"; otherwise it uses
                // the site's intervalo text, and failing that, a generic key search.
                string data = !string.IsNullOrEmpty(dataPreco) ? TempoDecorrido(dataPreco) : Str(produto, "intervalo");
                if (string.IsNullOrEmpty(data)) data = BuscaValor(row, "intervalo", "data", "emissao", "dthora");

                DataRow d = dt.NewRow();
                d["Estabelecimento"] = estabelecimento;
                d["Local"] = local;
                d["Preco"] = preco;
                d["Distancia"] = distancia;
                d["Data"] = data;
                // The same raw date converted to UTC−3; DBNull when it is absent or can't be
                // parsed.
                d["DataHora"] = DataHoraBahia(dataPreco);
                dt.Rows.Add(d);
            }

            // Ordena por preco mais baixo
            DataView dv = dt.DefaultView;
            dv.Sort = "Preco ASC";
            gridResultados.DataSource = dv;
            // Columns are generated from the table when it is bound, so they are styled after
            // binding and checked with Contains first.
            if (gridResultados.Columns.Contains("Preco"))
            {
                gridResultados.Columns["Preco"].DefaultCellStyle.Format = "N2";
                gridResultados.Columns["Preco"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridResultados.Columns["Preco"].HeaderText = "Preco (R$)";
            }
            if (gridResultados.Columns.Contains("Data")) gridResultados.Columns["Data"].HeaderText = "Atualizado";
            if (gridResultados.Columns.Contains("DataHora"))
            {
                gridResultados.Columns["DataHora"].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
                gridResultados.Columns["DataHora"].HeaderText = "Data/Hora";
            }
            // Counts every row added, not distinct establishments.
            lblResultados.Text = "  " + dt.Rows.Count + " estabelecimento(s) encontrado(s) - menor preco no topo.";
            GarantirSiteOculto();
        }

        /// <summary>
        /// Last term sent by DispararBusca; it starts empty, so no reply can match the EAN before a
        /// search has run.
        /// </summary>
        private string _ultimoTermo = "";

        // Mantem o painel do site recolhido depois que os resultados chegaram.
        private void GarantirSiteOculto()
        {
            // Collapses the browser panel again after the watchdog or codigo 70 revealed it; any
            // exception is ignored.
            try { if (!splitMain.Panel1Collapsed) splitMain.Panel1Collapsed = true; } catch { }
        }

        // Obtem a lat/lng do CEP da loja (UTEIS.UteisEmpresa.Cep), usada para sobrepor a
        // geolocalizacao do site. Tenta a AwesomeAPI e, se falhar, a BrasilAPI.
        // Resultado em cache em PastaDados()\precodahora_geo_{CEP}.json.
        private async Task GeocodeLojaAsync()
        {
            try
            {
                // Only digits are kept, so "12345-678" becomes "12345678".
                string cep = new string((UTEIS.UteisEmpresa.Cep ?? "").Where(char.IsDigit).ToArray());
                Log("CEP loja bruto='" + (UTEIS.UteisEmpresa.Cep ?? "") + "' -> digitos='" + cep + "' (len=" + cep.Length + ")");
                // Any length other than 8 skips geocoding and leaves the coordinates null.
                if (cep.Length != 8) { Log("CEP invalido (esperado 8 digitos). Geocode abortado -> site usara default."); return; }
                string cacheFile = Path.Combine(PastaDados(), "precodahora_geo_" + cep + ".json");

                // The cache is keyed by CEP. A cached pair with both values set returns without
                // using the network; an unreadable or incomplete cache falls through to the
                // services.
                if (File.Exists(cacheFile))
                {
                    try
                    {
                        JObject c = JObject.Parse(File.ReadAllText(cacheFile, System.Text.Encoding.UTF8));
                        _lat = (string)c["lat"]; _lng = (string)c["lng"];
                        if (!string.IsNullOrEmpty(_lat) && !string.IsNullOrEmpty(_lng)) { Log("cache: lat=" + _lat + " lng=" + _lng); return; }
                    }
                    catch { }
                }

                // garante TLS 1.2
                try { ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12; } catch { }

                // AwesomeAPI primeiro, BrasilAPI como fallback.
                if (!await TentaAwesomeApi(cep))
                    await TentaBrasilApi(cep);

                if (!string.IsNullOrEmpty(_lat) && !string.IsNullOrEmpty(_lng))
                {
                    // Written with quoted string values, matching the string casts used when the
                    // cache is read back.
                    try { File.WriteAllText(cacheFile, "{\"lat\":\"" + _lat + "\",\"lng\":\"" + _lng + "\"}", System.Text.Encoding.UTF8); }
                    catch { }
                    return;
                }
                Log("Nenhuma fonte devolveu coordenadas -> site usara default (Salvador).");
            }
            catch (Exception ex) { Log("GeocodeLojaAsync ERRO: " + ex.Message); }
        }

        /// <summary>
        /// Sets _lat/_lng and returns true only when both are non-empty. Any HTTP, timeout or parse
        /// error is logged and returns false, and each call uses its own HttpClient with a 15 s
        /// timeout.
        /// </summary>
        private async Task<bool> TentaAwesomeApi(string cep)
        {
            try
            {
                using (var http = new System.Net.Http.HttpClient())
                {
                    http.Timeout = TimeSpan.FromSeconds(15);
                    string url = "https://cep.awesomeapi.com.br/json/" + cep;
                    Log("AwesomeAPI GET " + url);
                    string body = await http.GetStringAsync(url);
                    Log("AwesomeAPI resp: " + (body.Length > 250 ? body.Substring(0, 250) : body));
                    JObject jo = JObject.Parse(body);
                    string lat = (string)jo["lat"];
                    string lng = (string)jo["lng"];
                    if (!string.IsNullOrEmpty(lat) && !string.IsNullOrEmpty(lng)) { _lat = lat; _lng = lng; Log("AwesomeAPI OK: lat=" + lat + " lng=" + lng); return true; }
                    Log("AwesomeAPI sem lat/lng no retorno.");
                }
            }
            catch (Exception ex) { Log("AwesomeAPI ERRO: " + ex.Message); }
            return false;
        }

        /// <summary>
        /// Same contract as TentaAwesomeApi, but the values come from location.coordinates; if that
        /// token is missing, the fields are left untouched. A numeric token cast to string gives
        /// its invariant text.
        /// </summary>
        private async Task<bool> TentaBrasilApi(string cep)
        {
            try
            {
                using (var http = new System.Net.Http.HttpClient())
                {
                    http.Timeout = TimeSpan.FromSeconds(15);
                    string url = "https://brasilapi.com.br/api/cep/v2/" + cep;
                    Log("BrasilAPI GET " + url);
                    string body = await http.GetStringAsync(url);
                    Log("BrasilAPI resp: " + (body.Length > 250 ? body.Substring(0, 250) : body));
                    JObject jo = JObject.Parse(body);
                    var coord = jo.SelectToken("location.coordinates");
                    if (coord != null)
                    {
                        string lat = (string)coord["latitude"];
                        string lng = (string)coord["longitude"];
                        if (!string.IsNullOrEmpty(lat) && !string.IsNullOrEmpty(lng)) { _lat = lat; _lng = lng; Log("BrasilAPI OK: lat=" + lat + " lng=" + lng); return true; }
                    }
                    Log("BrasilAPI sem coordenadas no retorno.");
                }
            }
            catch (Exception ex) { Log("BrasilAPI ERRO: " + ex.Message); }
            return false;
        }

        // Diagnostico: registra o passo-a-passo da busca em log_dia\PrecoDaHora_debug.txt
        // na pasta do executavel.
        private static void Log(string msg)
        {
            // Appends one timestamped line per call; every IO error is swallowed, so logging
            // cannot interrupt a search.
            try
            {
                string pasta = Path.Combine(Application.StartupPath, "log_dia");
                Directory.CreateDirectory(pasta);
                File.AppendAllText(Path.Combine(pasta, "PrecoDaHora_debug.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + msg + Environment.NewLine, System.Text.Encoding.UTF8);
            }
            catch { }
        }

        // Se a busca nao retornar nada em 12s, revela o site para o usuario poder
        // resolver o que ele pedir.
        private void IniciaWatchdog()
        {
            // Replaces any pending timer, so each search gets a full 12 s from its own start.
            PararWatchdog();
            _timerWatchdog = new Timer();
            _timerWatchdog.Interval = 12000;
            // Fires once: the tick stops and disposes its own timer before checking the flag.
            _timerWatchdog.Tick += (s, ev) =>
            {
                PararWatchdog();
                if (!_respostaRecebida) RevelaSite();
            };
            _timerWatchdog.Start();
        }

        private void PararWatchdog()
        {
            // Does nothing when no timer exists, which lets every path call it freely.
            try { if (_timerWatchdog != null) { _timerWatchdog.Stop(); _timerWatchdog.Dispose(); _timerWatchdog = null; } } catch { }
        }

        private void RevelaSite()
        {
            try
            {
                // Expands the browser panel above the grid so the user can interact with the site;
                // the grid keeps its current rows.
                if (splitMain.Panel1Collapsed) splitMain.Panel1Collapsed = false;
                lblResultados.Text = "  Se aparecer uma verificacao (reCAPTCHA) no site acima, resolva-a para carregar os precos.";
            }
            catch { }
        }

        private static string PastaDados()
        {
            // A folder under the user's local application data, created on every call; it holds
            // the browser profile and the coordinate cache.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                      "DiamanteRetaguarda", "WebView2");
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static bool EanValido(string ean)
        {
            if (string.IsNullOrEmpty(ean)) return false;
            // char.IsDigit also accepts non-ASCII Unicode digits.
            foreach (char c in ean) if (!char.IsDigit(c)) return false;
            // Only the length is checked, not the check digit: "7891000100103" passes and
            // "789-100" does not.
            return ean.Length >= 8 && ean.Length <= 14;
        }

        // Helpers de leitura do JSON do site. ParsePreco aceita "4,89" e "4.89".
        private static string Str(JObject obj, string chave)
        {
            // A missing key or a JSON null gives ""; any other token gives its trimmed text, so
            // numbers come back as strings.
            if (obj == null) return "";
            JToken t = obj[chave];
            return (t == null || t.Type == JTokenType.Null) ? "" : t.ToString().Trim();
        }

        /// <summary>
        /// Returns the first key holding a JSON number; a price sent as a string is skipped here
        /// and handled later by ParsePreco.
        /// </summary>
        private static decimal Dec(JObject obj, params string[] chaves)
        {
            if (obj == null) return 0;
            foreach (string k in chaves)
            {
                JToken t = obj[k];
                if (t != null && (t.Type == JTokenType.Float || t.Type == JTokenType.Integer))
                {
                    try { return (decimal)t; } catch { }
                }
            }
            return 0;
        }

        private static string MontaLocal(JObject est)
        {
            // Example: "Rua A", "10", "Centro", "Salvador", "BA" gives "Rua A, 10 - Centro -
            // Salvador/BA"; each missing part is dropped together with its separator.
            if (est == null) return "";
            string log = Str(est, "endLogradouro");
            string num = Str(est, "endNumero");
            string bai = Str(est, "bairro");
            string mun = Str(est, "municipio");
            string uf = Str(est, "uf");

            string rua = log;
            if (!string.IsNullOrEmpty(num)) rua = string.IsNullOrEmpty(rua) ? num : rua + ", " + num;
            if (!string.IsNullOrEmpty(bai)) rua = string.IsNullOrEmpty(rua) ? bai : rua + " - " + bai;

            string cid = mun;
            if (!string.IsNullOrEmpty(uf)) cid = string.IsNullOrEmpty(cid) ? uf : cid + "/" + uf;
            if (!string.IsNullOrEmpty(cid)) rua = string.IsNullOrEmpty(rua) ? cid : rua + " - " + cid;

            return rua;
        }

        // Localiza o 1o valor cuja chave contem algum dos termos (case-insens).
        private static string BuscaValor(JObject obj, params string[] chavesContem)
        {
            // Two passes. The first walks the scalar properties at this level in order and, for
            // each one, tries every term against its lowercased name; this is an ordinal compare,
            // so the terms must be lowercase, and an earlier property beats an earlier term. The
            // second pass recurses depth-first into sub-objects; arrays are not searched, and obj
            // must not be null.
            foreach (JProperty p in obj.Properties())
            {
                string kn = p.Name.ToLowerInvariant();
                JTokenType t = p.Value.Type;
                if (t == JTokenType.String || t == JTokenType.Integer || t == JTokenType.Float || t == JTokenType.Date || t == JTokenType.Boolean)
                {
                    foreach (string term in chavesContem)
                    {
                        if (kn.IndexOf(term, StringComparison.Ordinal) >= 0)
                        {
                            string v = p.Value.ToString();
                            if (!string.IsNullOrWhiteSpace(v)) return v.Trim();
                        }
                    }
                }
            }
            // desce nos sub-objetos
            foreach (JProperty p in obj.Properties())
            {
                JObject sub = p.Value as JObject;
                if (sub != null)
                {
                    string v = BuscaValor(sub, chavesContem);
                    if (!string.IsNullOrEmpty(v)) return v;
                }
            }
            return "";
        }

        // Converte "3,49", "3.49", "R$ 3,49" em decimal. Se nao conseguir, retorna 0.
        private static decimal ParsePreco(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return 0;
            // Example: "R$ 3,49" becomes "3,49", which the pt-BR parse reads as 3.49.
            s = s.Replace("R$", "").Trim();
            // tenta formato pt-BR (virgula como decimal, ponto como milhar)
            if (decimal.TryParse(s, NumberStyles.Number, new CultureInfo("pt-BR"), out decimal a)) return a;
            // tenta invariante (ponto)
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal b)) return b;
            return 0;
        }

        private static object DataHoraBahia(string dataUtc)
        {
            // A string without an offset is taken as UTC and moved to a fixed UTC−3, so 15:00 UTC
            // shows as 12:00; the DateTime fills the DataHora column.
            if (string.IsNullOrWhiteSpace(dataUtc)) return DBNull.Value;
            if (DateTimeOffset.TryParse(dataUtc, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out DateTimeOffset dt))
                return dt.ToOffset(TimeSpan.FromHours(-3)).DateTime;
            return DBNull.Value;
        }

        private static string TempoDecorrido(string dataUtc)
        {
            if (string.IsNullOrWhiteSpace(dataUtc)) return "";
            if (!DateTimeOffset.TryParse(dataUtc, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out DateTimeOffset dt))
                return dataUtc;
            // Future dates clamp to zero. Seconds are dropped, so anything under a minute reads
            // "agora"; 1 day, 3 h and 5 min reads "1 dia 3 horas 5 minutos atrás". An unparsable
            // input is returned unchanged.
            TimeSpan d = DateTimeOffset.UtcNow - dt.ToUniversalTime();
            if (d < TimeSpan.Zero) d = TimeSpan.Zero;
            int dias = (int)d.TotalDays;
            string s = "";
            if (dias > 0) s += dias + (dias == 1 ? " dia " : " dias ");
            if (d.Hours > 0) s += d.Hours + (d.Hours == 1 ? " hora " : " horas ");
            if (d.Minutes > 0) s += d.Minutes + (d.Minutes == 1 ? " minuto " : " minutos ");
            s = s.Trim();
            return s == "" ? "agora" : s + " atrás";
        }

        // Guarda o JSON bruto em log_dia na pasta do executavel, para diagnostico.
        private void SalvaJsonCru(string json, string nomeArquivo)
        {
            try
            {
                string pasta = Path.Combine(Application.StartupPath, "log_dia");
                Directory.CreateDirectory(pasta);
                // Errors are ignored so a failed write never blocks the grid fill.
                File.WriteAllText(Path.Combine(pasta, nomeArquivo), json, System.Text.Encoding.UTF8);
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser panel starts collapsed, so only the grid shows until RevelaSite expands it.
        /// The form's controls are added as splitMain, pnlBusca, pnlTopo because the last one added
        /// docks first: pnlTopo takes the top, pnlBusca sits below it and splitMain fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            pnlTopo = new Panel();
            lblInfo = new Label();
            splitMain = new SplitContainer();
            webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            pnlGrade = new Panel();
            gridResultados = new DataGridView();
            lblResultados = new Label();
            pnlBusca = new Panel();
            lblBusca = new Label();
            txtTermo = new TextBox();
            btnBuscar = new Button();
            pnlTopo.SuspendLayout();
            pnlBusca.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitMain).BeginInit();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)webView).BeginInit();
            pnlGrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridResultados).BeginInit();
            SuspendLayout();
            //
            // pnlTopo
            //
            pnlTopo.BackColor = Color.FromArgb(33, 37, 41);
            pnlTopo.Controls.Add(lblInfo);
            pnlTopo.Dock = DockStyle.Top;
            pnlTopo.Location = new Point(0, 0);
            pnlTopo.Name = "pnlTopo";
            pnlTopo.Size = new Size(1000, 34);
            pnlTopo.TabIndex = 0;
            //
            // lblInfo
            //
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.FlatStyle = FlatStyle.System;
            lblInfo.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            lblInfo.ForeColor = Color.White;
            lblInfo.Location = new Point(0, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(1000, 34);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "  Preco da Hora";
            lblInfo.TextAlign = ContentAlignment.MiddleLeft;
            //
            // splitMain
            //
            splitMain.Dock = DockStyle.Fill;
            splitMain.Location = new Point(0, 34);
            splitMain.Name = "splitMain";
            splitMain.Orientation = Orientation.Horizontal;
            splitMain.Panel1Collapsed = true;
            splitMain.Panel1.Controls.Add(webView);
            splitMain.Panel1MinSize = 200;
            splitMain.Panel2.Controls.Add(pnlGrade);
            splitMain.Panel2MinSize = 120;
            splitMain.Size = new Size(1000, 666);
            splitMain.SplitterDistance = 420;
            splitMain.SplitterWidth = 6;
            splitMain.TabIndex = 1;
            //
            // webView
            //
            webView.AllowExternalDrop = true;
            webView.CreationProperties = null;
            webView.DefaultBackgroundColor = Color.White;
            webView.Dock = DockStyle.Fill;
            webView.Location = new Point(0, 0);
            webView.Name = "webView";
            webView.Size = new Size(1000, 420);
            webView.TabIndex = 0;
            webView.ZoomFactor = 1d;
            //
            // pnlGrade
            //
            pnlGrade.Controls.Add(gridResultados);
            pnlGrade.Controls.Add(lblResultados);
            pnlGrade.Dock = DockStyle.Fill;
            pnlGrade.Location = new Point(0, 0);
            pnlGrade.Name = "pnlGrade";
            pnlGrade.Size = new Size(1000, 240);
            pnlGrade.TabIndex = 0;
            //
            // gridResultados
            //
            gridResultados.AllowUserToAddRows = false;
            gridResultados.AllowUserToDeleteRows = false;
            gridResultados.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridResultados.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridResultados.Dock = DockStyle.Fill;
            gridResultados.Font = new Font("Segoe UI", 11f);
            gridResultados.Location = new Point(0, 22);
            gridResultados.Name = "gridResultados";
            gridResultados.ReadOnly = true;
            gridResultados.RowHeadersVisible = false;
            gridResultados.RowTemplate.Height = 26;
            gridResultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridResultados.Size = new Size(1000, 218);
            gridResultados.TabIndex = 1;
            //
            // lblResultados
            //
            lblResultados.Dock = DockStyle.Top;
            lblResultados.Font = new Font("Segoe UI", 8.25f);
            lblResultados.Location = new Point(0, 0);
            lblResultados.Name = "lblResultados";
            lblResultados.Padding = new Padding(4, 4, 0, 0);
            lblResultados.Size = new Size(1000, 22);
            lblResultados.TabIndex = 0;
            lblResultados.Text = "  Buscando precos de concorrentes... aguarde.";
            //
            // pnlBusca
            //
            pnlBusca.BackColor = SystemColors.Control;
            pnlBusca.Controls.Add(txtTermo);
            pnlBusca.Controls.Add(btnBuscar);
            pnlBusca.Controls.Add(lblBusca);
            pnlBusca.Dock = DockStyle.Top;
            pnlBusca.Location = new Point(0, 34);
            pnlBusca.Name = "pnlBusca";
            pnlBusca.Size = new Size(1000, 40);
            pnlBusca.TabIndex = 1;
            //
            // lblBusca
            //
            lblBusca.AutoSize = true;
            lblBusca.Location = new Point(8, 13);
            lblBusca.Name = "lblBusca";
            lblBusca.Size = new Size(46, 13);
            lblBusca.TabIndex = 0;
            lblBusca.Text = "Buscar:";
            //
            // txtTermo
            //
            txtTermo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTermo.Font = new Font("Segoe UI", 11f);
            txtTermo.Location = new Point(60, 7);
            txtTermo.Name = "txtTermo";
            txtTermo.Size = new Size(820, 27);
            txtTermo.TabIndex = 1;
            txtTermo.KeyDown += new KeyEventHandler(txtTermo_KeyDown);
            //
            // btnBuscar
            //
            btnBuscar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBuscar.Location = new Point(888, 6);
            btnBuscar.Name = "btnBuscar";
            btnBuscar.Size = new Size(100, 28);
            btnBuscar.TabIndex = 2;
            btnBuscar.Text = "Buscar";
            btnBuscar.UseVisualStyleBackColor = true;
            btnBuscar.Click += new EventHandler(btnBuscar_Click);
            //
            // FrmConsultaPrecoDaHora
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1000, 700);
            Controls.Add(splitMain);
            Controls.Add(pnlBusca);
            Controls.Add(pnlTopo);
            MinimumSize = new Size(600, 400);
            Name = "FrmConsultaPrecoDaHora";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preco da Hora - Precos de concorrentes";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(FrmConsultaPrecoDaHora_Load);
            pnlTopo.ResumeLayout(false);
            pnlBusca.ResumeLayout(false);
            pnlBusca.PerformLayout();
            splitMain.Panel1.ResumeLayout(false);
            splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitMain).EndInit();
            splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)webView).EndInit();
            pnlGrade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridResultados).EndInit();
            ResumeLayout(false);
        }
    }
}
