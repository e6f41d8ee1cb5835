/*
 * Wraps a JSON-over-HTTP API in one disposable client that owns a single HttpClient. The
 * constructor fixes the base address, timeout and Accept header, and SetToken changes the
 * Authorization header sent on every later call. Each public endpoint method builds a request
 * through the Post, Put or Get helper, which serializes the payload and hands the request to
 * SendAsync. SendAsync disposes the request, reports timeouts, returns the parsed body of HTTP 400
 * replies as a normal result, and throws on any other failure.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using INTEGRACOES.PelteZo.Models;

namespace INTEGRACOES.PelteZo.Clients
{
    /// <summary>
    /// Cliente HTTP da API CTributária (produto).
    /// O token do usuário é enviado no cabeçalho Authorization.
    /// </summary>
    public class PelteZoClient : IDisposable
    {
        private readonly HttpClient _httpClient;
        private bool _disposed;

        /// <summary>
        /// Shared by all instances; only serialization uses it, while responses are parsed with
        /// Json.NET defaults.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore   // nullables omitidos na serialização
        };

        public PelteZoClient(string baseUrl, int timeoutMs = 30000)
        {
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentNullException(nameof(baseUrl));

            // ServicePointManager is process-wide, so this replaces the allowed protocols for
            // every connection in the application, not only this client.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;   // reforço TLS 1.2

            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(baseUrl.TrimEnd('/') + "/"),
                Timeout = TimeSpan.FromMilliseconds(timeoutMs)
            };
            _httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
        }

        /// <summary>Define o token do usuário (JWT) — header Authorization.</summary>
        public void SetToken(string token)
        {
            // Add would append a second value to an existing header, so the old one is removed
            // first. A null or empty token therefore just clears authorization.
            _httpClient.DefaultRequestHeaders.Remove("Authorization");
            if (!string.IsNullOrEmpty(token))
                _httpClient.DefaultRequestHeaders.Add("Authorization", token);
        }

        // ---------------------------------------------------------------- //
        //                                ENDPOINTS                          //
        // ---------------------------------------------------------------- //

        /// <summary>Autenticação do loginToken.
        /// O token vai no header Authorization.</summary>
        public async Task<PelteZoResponse<object>> LoginAsync(string jwt)
        {
            using (var req = new HttpRequestMessage(HttpMethod.Post, "login"))
            {
                // Set on this request only, without validation, so the raw JWT is accepted without
                // a scheme prefix. It overrides nothing set by SetToken, and both may be sent.
                req.Headers.TryAddWithoutValidation("Authorization", jwt);   // JWT sem Bearer
                // Sends an empty JSON object as the body.
                req.Content = new StringContent("{}", Encoding.UTF8, "application/json");
                return await SendAsync<PelteZoResponse<object>>(req, "login");
            }
        }

        /// <summary>Envia produtos para o CTributária (200 | 400).</summary>
        public Task<PelteZoResponse<string>> EnviarItensAsync(IEnumerable<ProdutoPelteZo> produtos) =>
            PostAsync<PelteZoResponse<string>>("integracao/tributacao/enviaritens", produtos);

        /// <summary>Lotes disponíveis para download (200 | 400).</summary>
        public Task<PelteZoResponse<List<LoteDisponivel>>> ConsultarLoteAsync() =>
            GetAsync<PelteZoResponse<List<LoteDisponivel>>>("integracao/tributacao/consultalote");

        /// <summary>Busca o lote de trabalho com os produtos para atualização (200 | 400).</summary>
        public Task<PelteZoResponse<List<ProdutoPelteZo>>> BuscarLoteAsync() =>
            GetAsync<PelteZoResponse<List<ProdutoPelteZo>>>("integracao/tributacao/buscalote");

        /// <summary>Sinaliza que o cliente salvou o(s) lote(s) (200 | 400).</summary>
        public Task<PelteZoResponse<object>> ConfirmarLoteAsync(ConfirmaLoteRequest req) =>
            PutAsync<PelteZoResponse<object>>("integracao/tributacao/confirmalote", req);

        /// <summary>Consulta produto(s) por código (200 | 400).</summary>
        public Task<PelteZoResponse<List<ProdutoPelteZo>>> GetProdutoPorCodigoAsync(long code) =>
            PostAsync<PelteZoResponse<List<ProdutoPelteZo>>>("integracao/tributacao/getProductByCode", new GetByCodeRequest { Code = code });

        /// <summary>Consulta produto(s) por código EAN (200 | 400).</summary>
        public Task<PelteZoResponse<List<ProdutoPelteZo>>> GetProdutoPorEanAsync(string ean) =>
            PostAsync<PelteZoResponse<List<ProdutoPelteZo>>>("integracao/tributacao/getProductByEan", new GetByEanRequest { Ean = ean });

        // ---------------------------------------------------------------- //
        //                              HELPERS HTTP                         //
        // ---------------------------------------------------------------- //

        private Task<TResp> PostAsync<TResp>(string endpoint, object payload)
        {
            // The request is not disposed here; SendAsync takes ownership and disposes it.
            var req = new HttpRequestMessage(HttpMethod.Post, endpoint) { Content = SerializarCorpo(payload) };
            return SendAsync<TResp>(req, endpoint);
        }

        private Task<TResp> PutAsync<TResp>(string endpoint, object payload)
        {
            var req = new HttpRequestMessage(HttpMethod.Put, endpoint) { Content = SerializarCorpo(payload) };
            return SendAsync<TResp>(req, endpoint);
        }

        private Task<TResp> GetAsync<TResp>(string endpoint)
        {
            return SendAsync<TResp>(new HttpRequestMessage(HttpMethod.Get, endpoint), endpoint);
        }

        /// <summary>
        /// Null members are dropped from the JSON because JsonSettings ignores null values.
        /// </summary>
        private static StringContent SerializarCorpo(object payload) =>
            new StringContent(JsonConvert.SerializeObject(payload, JsonSettings), Encoding.UTF8, "application/json");

        private async Task<TResp> SendAsync<TResp>(HttpRequestMessage req, string endpoint)
        {
            HttpResponseMessage response;
            try
            {
                // No cancellation token is passed, so a TaskCanceledException here is treated as
                // the HttpClient Timeout elapsing.
                response = await _httpClient.SendAsync(req);
            }
            catch (TaskCanceledException)
            {
                // With the default timeout the message reads ">30000ms".
                throw new Exception($"CTributária: timeout ao chamar {endpoint} (>{_httpClient.Timeout.TotalMilliseconds}ms)");
            }
            finally { req.Dispose(); }

            var content = await response.Content.ReadAsStringAsync();

            // 400 traz o envelope de erro — desserializa para a UI tratar
            if (!response.IsSuccessStatusCode)
            {
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    // A 400 body that parses into TResp is returned as an ordinary result for the
                    // caller to inspect. An empty body parses to null and falls through to the
                    // exception below.
                    try { var erro = JsonConvert.DeserializeObject<TResp>(content); if (erro != null) return erro; }
                    catch (JsonException) { /* não-JSON: cai no erro genérico abaixo */ }
                }
                // Every other non-success status, and any 400 that cannot be parsed, ends here
                // with the status code and raw body in the message.
                throw new Exception($"CTributária API {endpoint} retornou HTTP {(int)response.StatusCode}: {content}");
            }

            // Success bodies are parsed with default settings; an empty body yields null instead
            // of throwing.
            return JsonConvert.DeserializeObject<TResp>(content);
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls harmless. Endpoint calls made after disposal
            // still reach the disposed HttpClient.
            if (!_disposed)
            {
                _httpClient.Dispose();
                _disposed = true;
            }
        }
    }
}
