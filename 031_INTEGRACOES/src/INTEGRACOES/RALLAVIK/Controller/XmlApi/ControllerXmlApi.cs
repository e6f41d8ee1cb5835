/*
 * Sends note XML to the remote backend in batches, updates a single note by id, and lists a
 * company's notes. It logs in with the CNPJ-derived machine credentials and keeps the bearer token
 * for 55 minutes per instance. Each public call first runs GarantirLoginAsync, then a POST, PUT or
 * GET helper that logs in again and repeats the request once when the server answers 401. Any
 * non-success status becomes an exception carrying the status code and body; login failures throw
 * directly, and nothing is written to a log file.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using INTEGRACOES.RALLAVIK.DTO.Core.Requests;
using INTEGRACOES.RALLAVIK.DTO.Core.Response;
using INTEGRACOES.RALLAVIK.DTO.XmlApi.Requests;
using INTEGRACOES.RALLAVIK.DTO.XmlApi.Response;
using Newtonsoft.Json;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Controller.XmlApi
{
    /// <summary>
    /// Controller da API de XML de notas do RALLAVIK: envio em lote, atualização e consulta de notas.
    /// </summary>
    public class ControllerXmlApi
    {
        /// <summary>
        /// Endpoints are composed from BaseUrl once; because the fields are static readonly, a
        /// changed setting needs a restart to apply.
        /// </summary>
        private static readonly string BaseUrl = System.Configuration.ConfigurationManager.AppSettings["Rallavik.Url"] ?? "https://api.rallavik.example";
        private static readonly string UrlLogin  = BaseUrl + "/api/auth/login";
        private static readonly string UrlNotas  = BaseUrl + "/api/xml/notas";
        private static readonly string UrlNotasLote = BaseUrl + "/api/xml/notas/lote";
        /// <summary>
        /// The id is appended to the path exactly as given.
        /// </summary>
        private static string UrlNota(string id) { return BaseUrl + "/api/xml/notas/" + id; }

        /// <summary>
        /// Injected client, never created or disposed here; its settings, such as Timeout, govern
        /// every call.
        /// </summary>
        private readonly HttpClient _http;
        /// <summary>
        /// Empty until LoginAsync succeeds; the send helpers add the Bearer header only when it is
        /// non-empty.
        /// </summary>
        private string _token;
        /// <summary>
        /// DateTime.MinValue forces a login on the first GarantirLoginAsync call.
        /// </summary>
        private DateTime _tokenExpiraEm = DateTime.MinValue;

        /// <summary>
        /// Only stores the client; no network call happens until a public method runs.
        /// </summary>
        public ControllerXmlApi(HttpClient httpClient)
        {
            _http = httpClient;
        }

        // ------------------------------------------------------------------
        // Identidade da máquina no RALLAVIK (usuário derivado do CNPJ da empresa:
        // e-mail = "CNPJ" + "@svc.rallavik.example")
        // ------------------------------------------------------------------
        private static string Cnpj14
        {
            get
            {
                // Digits only, so 12.345.678/0001-90 becomes 12345678000190; a null CNPJ gives an
                // empty string, recomputed on every access.
                var cnpj = UteisEmpresa.Cnpj ?? "";
                var sb = new System.Text.StringBuilder();
                foreach (var c in cnpj) if (char.IsDigit(c)) sb.Append(c);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Login e-mail is the CNPJ digits followed by a fixed service domain.
        /// </summary>
        private static string EmailMaquina => Cnpj14 + "@svc.rallavik.example";

        /// <summary>
        /// The password comes from GerarSenha over the same digits, keeping both credentials tied
        /// to one company.
        /// </summary>
        private static string SenhaMaquina => INTEGRACOES.RALLAVIK.Controller.CTB_V2.ControllerCTB_V2.GerarSenha(Cnpj14);

        // ------------------------------------------------------------------
        // Autenticação (/api/auth/login)
        // ------------------------------------------------------------------
        public async Task LoginAsync()
        {
            // Any failure here throws right away: a non-success status with its body, an empty
            // token, or a transport exception from PostAsync.
            var request = new LoginRequest { Email = EmailMaquina, Senha = SenhaMaquina };
            var conteudo = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = await _http.PostAsync(UrlLogin, conteudo).ConfigureAwait(false);
            var corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                throw new Exception("Login no RALLAVIK (XmlApi) falhou (usuário " + EmailMaquina + "): HTTP " + (int)response.StatusCode + " - " + corpo);

            var loginResponse = JsonConvert.DeserializeObject<LoginResponse>(corpo);
            if (loginResponse == null || string.IsNullOrEmpty(loginResponse.Token))
                throw new Exception("Login no RALLAVIK (XmlApi) retornou resposta vazia/inválida.");

            _token = loginResponse.Token;
            // The token is treated as valid for 55 minutes in UTC; a login at 10:00 is renewed by
            // GarantirLoginAsync on calls from 10:55 on.
            _tokenExpiraEm = DateTime.UtcNow.AddMinutes(55);
        }

        // ------------------------------------------------------------------
        // POST /api/xml/notas/lote - envia um lote de notas de uma vez
        // Faz login automático no primeiro envio e re-login + retry 1x em 401 (token expirado)
        // ------------------------------------------------------------------
        public async Task<int> EnviarNotasLoteAsync(List<XmlNotaRequest> notas)
        {
            // A null or empty list returns 0 without logging in or calling the server.
            if (notas == null || notas.Count == 0) return 0;
            await GarantirLoginAsync().ConfigureAwait(false);

            // The whole list is serialized once as a JSON array and reused unchanged by the retry.
            var payload = JsonConvert.SerializeObject(notas);
            var response = await PostComRetryAsync(UrlNotasLote, payload).ConfigureAwait(false);
            var corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                throw new Exception("Falha no envio do lote de notas: HTTP " + (int)response.StatusCode + " - " + corpo);

            var resultado = JsonConvert.DeserializeObject<XmlNotaLoteResultado>(corpo);
            // Returns the Quantidade reported by the server, or 0 when the body deserializes to
            // null; it is not compared with notas.Count.
            return resultado != null ? resultado.Quantidade : 0;
        }

        // ------------------------------------------------------------------
        // PUT /api/xml/notas/{id} - atualiza uma nota já enviada
        // ------------------------------------------------------------------
        public async Task AtualizarNotaAsync(string id, XmlNotaRequest nota)
        {
            // Ensures a session, then sends the note with PUT and one 401 retry; the body is read
            // only for the error message.
            await GarantirLoginAsync().ConfigureAwait(false);

            var payload = JsonConvert.SerializeObject(nota);
            var response = await PutComRetryAsync(UrlNota(id), payload).ConfigureAwait(false);
            var corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                throw new Exception("Falha ao atualizar nota (id=" + id + "): HTTP " + (int)response.StatusCode + " - " + corpo);
        }

        // ------------------------------------------------------------------
        // GET /api/xml/notas?empresaId={guid} - consulta as notas da empresa na nuvem
        // ------------------------------------------------------------------
        public async Task<List<XmlNotaResponse>> ListarNotasAsync(string empresaId)
        {
            await GarantirLoginAsync().ConfigureAwait(false);

            // The company id is escaped into the query; a null id becomes an empty parameter
            // instead of an exception.
            var url = BaseUrl + "/api/xml/notas?empresaId=" + Uri.EscapeDataString(empresaId ?? "");
            var response = await GetComRetryAsync(url).ConfigureAwait(false);
            var corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                throw new Exception("Falha ao consultar notas na nuvem: HTTP " + (int)response.StatusCode + " - " + corpo);

            // A JSON null body yields an empty list rather than null.
            return JsonConvert.DeserializeObject<List<XmlNotaResponse>>(corpo) ?? new List<XmlNotaResponse>();
        }

        // ------------------------------------------------------------------
        // Helpers internos
        // ------------------------------------------------------------------
        private async Task GarantirLoginAsync()
        {
            // Logs in only when no token is held or the 55-minute window has passed.
            if (string.IsNullOrEmpty(_token) || DateTime.UtcNow >= _tokenExpiraEm)
                await LoginAsync().ConfigureAwait(false);
        }

        // Executa o POST; se voltar 401 (token expirado), faz login e tenta uma única vez mais.
        private async Task<HttpResponseMessage> PostComRetryAsync(string url, string json)
        {
            // First attempt uses the current token; the JSON string is kept so the repeat sends
            // the same content.
            var response = await EnviarPostAutenticadoAsync(url, json).ConfigureAwait(false);

            // Only a 401 triggers one repeat; LoginAsync throws if the new login fails, so the
            // second send carries a fresh token.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await LoginAsync().ConfigureAwait(false);
                response = await EnviarPostAutenticadoAsync(url, json).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>
        /// Same single 401 retry as the POST helper, but with PUT.
        /// </summary>
        private async Task<HttpResponseMessage> PutComRetryAsync(string url, string json)
        {
            var response = await EnviarPutAutenticadoAsync(url, json).ConfigureAwait(false);

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await LoginAsync().ConfigureAwait(false);
                response = await EnviarPutAutenticadoAsync(url, json).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>
        /// Same single 401 retry for GET requests.
        /// </summary>
        private async Task<HttpResponseMessage> GetComRetryAsync(string url)
        {
            var response = await EnviarGetAutenticadoAsync(url).ConfigureAwait(false);

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await LoginAsync().ConfigureAwait(false);
                response = await EnviarGetAutenticadoAsync(url).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>
        /// A new request message is built on each call so the retry never resends one already sent;
        /// the response is returned undisposed.
        /// </summary>
        private async Task<HttpResponseMessage> EnviarPostAutenticadoAsync(string url, string json)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");

                if (!string.IsNullOrEmpty(_token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                return await _http.SendAsync(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// PUT counterpart of EnviarPostAutenticadoAsync, with a JSON body and the current token.
        /// </summary>
        private async Task<HttpResponseMessage> EnviarPutAutenticadoAsync(string url, string json)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Put, url))
            {
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");

                if (!string.IsNullOrEmpty(_token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                return await _http.SendAsync(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// GET has no body; only the Bearer header is set when a token is held.
        /// </summary>
        private async Task<HttpResponseMessage> EnviarGetAutenticadoAsync(string url)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                if (!string.IsNullOrEmpty(_token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                return await _http.SendAsync(request).ConfigureAwait(false);
            }
        }
    }
}
