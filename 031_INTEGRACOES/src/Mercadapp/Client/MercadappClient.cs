/*
 * Client of the Mercadapp API. The constructor reads the base URL from config and builds the stock
 * and order helpers, which both route their calls through the client's single Enviar. Enviar logs
 * in on demand when no token is held or the held token is expired, adds the Bearer header, sends
 * the request and returns the body text, or throws on a non-success status. LoginAsync itself goes
 * through Enviar without authentication, posting an OAuth password grant and storing the result in
 * the one _token instance that every later call reads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace MERCADAPP
{
    /// <summary>
    /// Client of the Mercadapp API at the address in the "Mercadapp.Url" appSetting: LoginAsync
    /// takes an OAuth token with the store's client id, user and password; stock uploads the CSV
    /// loads (each becomes a batch), order reads the orders and reports a quote number back.
    /// </summary>
    public class MercadappClient
    {
        private readonly HttpClient _http;
        private readonly string _clientId, _usuario, _senha;
        /// <summary>
        /// One instance lives for the client's lifetime; login updates it through Patch instead of
        /// replacing it.
        /// </summary>
        private readonly MercadappOauthTokenResponse _token = new MercadappOauthTokenResponse();

        /// <summary>
        /// Both helpers hold this client, so they share its HttpClient, credentials and token.
        /// </summary>
        public readonly MercadappStock stock;
        public readonly MercadappOrder order;

        public MercadappClient(string clientId, string usuario, string senha)
        {
            string url = ConfigurationManager.AppSettings["Mercadapp.Url"];
            // The constructor fails immediately without the URL, so no client exists that could
            // only fail later.
            if (string.IsNullOrWhiteSpace(url)) throw new Exception("Endereço da API Mercadapp não configurado (appSetting Mercadapp.Url).");
            _clientId = clientId; _usuario = usuario; _senha = senha;
            // The trailing slash keeps the relative "oauth/token" and "api/v1/..." paths appended
            // under any base path.
            _http = new HttpClient { BaseAddress = new Uri(url.TrimEnd('/') + "/"), Timeout = TimeSpan.FromMinutes(5) };
            stock = new MercadappStock(this);
            order = new MercadappOrder(this);
        }

        public async Task<bool> LoginAsync()
        {
            // A password grant with null credentials sent as empty strings, so the form never
            // carries a null value.
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password", ["client_id"] = _clientId ?? "", ["username"] = _usuario ?? "", ["password"] = _senha ?? ""
            });
            // autenticado=false is required: an authenticated Enviar would see the empty token and
            // call LoginAsync again, without end.
            string texto = await Enviar(new HttpRequestMessage(HttpMethod.Post, "oauth/token") { Content = form }, false);
            _token.Patch(JsonConvert.DeserializeObject<MercadappOauthTokenResponse>(texto));
            // Checked on the held token after Patch, so a login reply without access_token fails
            // here and not at the next request.
            if (string.IsNullOrEmpty(_token.access_token)) throw new Exception("Mercadapp: login sem token no retorno: " + texto);
            return true;
        }

        internal async Task<string> Enviar(HttpRequestMessage req, bool autenticado = true)
        {
            // The request and its content are disposed after sending, so a given
            // HttpRequestMessage can be passed only once.
            using (req)
            {
                if (autenticado)
                {
                    // Token refresh is lazy: it happens only when a call finds no token or an
                    // expired one, and a failed login throws before the request is sent.
                    if (string.IsNullOrEmpty(_token.access_token) || _token.expired) await LoginAsync();
                    req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token.access_token);
                }
                using (var resp = await _http.SendAsync(req))
                {
                    string texto = await resp.Content.ReadAsStringAsync();
                    // RequestUri is the relative path given to the request, for example
                    // "api/v1/orders", not the full URL.
                    if (!resp.IsSuccessStatusCode) throw new Exception("Mercadapp: HTTP " + (int)resp.StatusCode + " em " + req.RequestUri + " - " + texto);
                    return texto;
                }
            }
        }
    }

    /// <summary>CSV loads: each file is posted as a batch of its kind and the batch is returned.</summary>
    public class MercadappStock
    {
        private readonly MercadappClient _client;
        internal MercadappStock(MercadappClient client) { _client = client; }

        public Task<MercadappApiBatchesResponse> CsvProductsInativos(string arquivo) => Enviar(arquivo, "inactivate_products");
        public Task<MercadappApiBatchesResponse> CsvCreateProducts(string arquivo) => Enviar(arquivo, "create_products");
        public Task<MercadappApiBatchesResponse> CsvPrice(string arquivo) => Enviar(arquivo, "price");
        public Task<MercadappApiBatchesResponse> CsvStock(string arquivo) => Enviar(arquivo, "stock");
        public Task<MercadappApiBatchesResponse> CsvOfferSchedule(string arquivo) => Enviar(arquivo, "offer_schedule");

        private async Task<MercadappApiBatchesResponse> Enviar(string arquivo, string tipo)
        {
            // Two form fields: "kind" names the batch type and "file" carries the CSV with its
            // original file name.
            var conteudo = new MultipartFormDataContent();
            conteudo.Add(new StringContent(tipo), "kind");
            // The whole file is read into memory, and a missing file throws before any HTTP call.
            var csv = new ByteArrayContent(File.ReadAllBytes(arquivo));
            csv.Headers.ContentType = new MediaTypeHeaderValue("text/csv");
            conteudo.Add(csv, "file", Path.GetFileName(arquivo));
            return JsonConvert.DeserializeObject<MercadappApiBatchesResponse>(
                await _client.Enviar(new HttpRequestMessage(HttpMethod.Post, "api/v1/batches") { Content = conteudo }));
        }
    }

    /// <summary>Orders of the store, and the quote (pre-sale) number a received order became.</summary>
    public class MercadappOrder
    {
        private readonly MercadappClient _client;
        internal MercadappOrder(MercadappClient client) { _client = client; }

        /// <summary>
        /// GET returns the orders; the body is parsed into MercadappApiPostOrdersResponse.
        /// </summary>
        public async Task<MercadappApiPostOrdersResponse> FetchAsync() =>
            JsonConvert.DeserializeObject<MercadappApiPostOrdersResponse>(await _client.Enviar(new HttpRequestMessage(HttpMethod.Get, "api/v1/orders")));

        /// <summary>
        /// The quote number is wrapped in send_number_order.order.pdv_number and posted as JSON;
        /// the reply text is discarded, and only a non-success status surfaces, as an exception.
        /// </summary>
        public Task EnviarNumeroOrcamento(string numeroOrcamento) =>
            _client.Enviar(new HttpRequestMessage(HttpMethod.Post, "api/v1/orders/pdv_number")
            {
                Content = new StringContent(JsonConvert.SerializeObject(new send_number_order { order = new Order { pdv_number = numeroOrcamento } }), Encoding.UTF8, "application/json")
            });
    }
}
