/*
 * Talks to the CTB V2 platform over HTTP. It logs in or registers a client account, posts notes
 * and quotation payloads as camelCase JSON, and, through the nested quotation client, pages
 * quotation products, checks their progress and opens or closes a quotation. Login, registration
 * and note sending catch every error and write it to a log file named after the server date, so
 * their callers never see a failure. Quotation sending logs and then rethrows, and the nested
 * client throws instead of logging. The login flow passes one AuthRequest through every step, so
 * the password that registration sets is what the second login sends.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using INTEGRACOES.RALLAVIK.DTO.CTB_V2.Requests;
using INTEGRACOES.RALLAVIK.DTO.CTB_V2.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using POJOS.TrbV2;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Controller.CTB_V2
{
    public class ControllerCTB_V2
    {
        /// <summary>
        /// Used only by the login and registration calls; the two send methods post through the
        /// HttpClient they receive instead.
        /// </summary>
        private readonly HttpClient _http;
        /// <summary>
        /// Built once, when the type is first used, from the first ten characters of the server
        /// date's string form with slashes removed. The process keeps writing to that same file,
        /// and its exact name depends on the current culture's date format.
        /// </summary>
        private static string LogCTB = AppDomain.CurrentDomain.BaseDirectory + "\\log_CTB\\LogCTB_" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        public ControllerCTB_V2(HttpClient httpClient)
        {
            _http = httpClient;
        }

        /// <summary>
        /// Appends a marker, the method name, the message and the full exception text to LogCTB, or
        /// "(null)" when only a message is logged; any failure while writing is swallowed so
        /// logging cannot break the caller.
        /// </summary>
        private void LogErro(string metodo, string mensagem, Exception ex)
        {
            try
            {
                string  log = "[X] " + metodo + " -- " + mensagem + Environment.NewLine +
                              "EX: " + (ex != null ? ex.ToString() : "(null)");

                UteisForms.ArquivoLogAuto(LogCTB, log, "LogErro");
            }
            catch { }
        }

        /// <summary>
        /// Returns as soon as the first login succeeds. TentarLoginAsync returns false for every
        /// kind of failure, not only for an unknown user, so registration is attempted in all those
        /// cases. RegistrarAsync swallows its own errors, so the second login still runs, and its
        /// result is discarded; nothing tells the caller whether it ended up logged in.
        /// </summary>
        public async Task LoginOuRegistrarAsync(AuthRequest auth, string urlLogin, string urlRegistrar)
        {
            try
            {
                if (await TentarLoginAsync(auth, urlLogin)) return;
                await RegistrarAsync(auth, urlRegistrar);
                await TentarLoginAsync(auth, urlLogin);
            }
            catch (Exception ex)
            {
                var cnpj  = auth != null ? auth.cnpj  : "(auth null)";
                var email = auth != null ? auth.email : "(auth null)";
                LogErro("LoginOuRegistrarAsync", "Falha no fluxo login/registro. cnpj=" + cnpj + " email=" + email, ex);
            }
        }

        /// <summary>
        /// Returns true on any 2xx response. Otherwise the body's "error" field is compared with
        /// the exact text "Usuário não existe": a match returns false without logging, while
        /// anything else, including a non-JSON body, is logged first. Network and serialization
        /// errors are logged and also yield false.
        /// </summary>
        private async Task<bool> TentarLoginAsync(AuthRequest auth, string url)
        {
            HttpResponseMessage response = null;

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(auth), Encoding.UTF8, "application/json");
                response = await _http.PostAsync(url, content);

                if (response.IsSuccessStatusCode)
                    return true;

                var body = await response.Content.ReadAsStringAsync();
                if (TryGetError(body) == "Usuário não existe")
                    return false;

                LogErro("TentarLoginAsync", "Erro no login (diferente de usuário não existe). url=" + url + " HTTP=" + ((int)response.StatusCode) + " body=" + body, null);
                return false;
            }
            catch (Exception ex)
            {
                var cnpj  = auth != null ? auth.cnpj  : "(auth null)";
                var email = auth != null ? auth.email : "(auth null)";
                var st    = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                LogErro("TentarLoginAsync", "Falha no POST. url=" + url + " cnpj=" + cnpj + " email=" + email + " status=" + st, ex);
                return false;
            }
        }

        /// <summary>
        /// Overwrites auth.password with the CNPJ-derived value before posting, so the caller's
        /// AuthRequest keeps that password afterwards. A null auth, a non-2xx answer or a network
        /// error all reach the catch, where they are logged and not rethrown.
        /// </summary>
        private async Task RegistrarAsync(AuthRequest auth, string url)
        {
            HttpResponseMessage response = null;

            try
            {
                if (auth == null) throw new ArgumentNullException(nameof(auth));

                auth.password = GerarSenha(auth.cnpj);

                var content = new StringContent(JsonConvert.SerializeObject(auth), Encoding.UTF8, "application/json");
                response = await _http.PostAsync(url, content);

                if (!response.IsSuccessStatusCode)
                {
                    var body = await response.Content.ReadAsStringAsync();
                    throw new Exception("Erro no registro: HTTP " + ((int)response.StatusCode) + "\n" + body);
                }
            }
            catch (Exception ex)
            {
                var cnpj  = auth != null ? auth.cnpj  : "(auth null)";
                var email = auth != null ? auth.email : "(auth null)";
                var st    = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                LogErro("RegistrarAsync", "Falha no registro. url=" + url + " cnpj=" + cnpj + " email=" + email + " status=" + st, ex);
            }
        }

        /// <summary>
        /// An empty body deserializes to null and a missing "error" property reads as null;
        /// anything that makes the read throw, such as invalid JSON or a body that is not an
        /// object, is also turned into null, so callers get either the text or null.
        /// </summary>
        private static string TryGetError(string body)
        {
            try
            {
                dynamic obj = JsonConvert.DeserializeObject(body);
                return obj != null ? (string)obj.error : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The CNPJ plus a fixed suffix is hashed with SHA-256 over its UTF-8 bytes, and the Base64
        /// text of the digest is cut to its first 10 characters. A 32-byte digest always encodes to
        /// 44 Base64 characters, so the result has 10 characters and the same CNPJ always gives the
        /// same password. A null CNPJ still hashes, because concatenation treats null as empty; any
        /// exception is logged and yields an empty string.
        /// </summary>
        public static string GerarSenha(string cnpj)
        {
            try
            {
                var input = cnpj + "|RALLAVIK";
                using (var sha = System.Security.Cryptography.SHA256.Create())
                {
                    var base64 = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(input)));
                    if (string.IsNullOrEmpty(base64)) return "";
                    return base64.Length >= 10 ? base64.Substring(0, 10) : base64;
                }
            }
            catch (Exception ex)
            {
                try { UteisForms.ArquivoLogAuto(LogCTB, "[X] GerarSenha -- Falha ao gerar senha. cnpj=" + (cnpj ?? "(null)") + Environment.NewLine + "EX: " + ex.ToString(), "GerarSenha"); }
                catch { }
                return "";
            }
        }

        /// <summary>
        /// Posts the payload serialized with camelCase property names and treats a non-2xx answer
        /// as an error carrying the status and body. Every failure, including a null client, is
        /// logged and swallowed, so the caller cannot tell a failed send from a successful one.
        /// </summary>
        public async Task EnviarParaPlataformaAsync(HttpClient httpClient, EnviarArquivosRequest.NotasPlataformaRequest payload, string url)
        {
            HttpResponseMessage response = null;

            try
            {
                if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));

                var json = JsonConvert.SerializeObject(payload, new JsonSerializerSettings
                {
                    ContractResolver = new CamelCasePropertyNamesContractResolver()
                });

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                response = await httpClient.PostAsync(url, content);

                if (!response.IsSuccessStatusCode)
                {
                    var body = await response.Content.ReadAsStringAsync();
                    throw new Exception("Falha ao enviar notas: HTTP " + ((int)response.StatusCode) + "\n" + body);
                }
            }
            catch (Exception ex)
            {
                var st = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                LogErro("EnviarParaPlataformaAsync", "Falha no envio. url=" + url + " status=" + st, ex);
            }
        }

        /// <summary>
        /// Same request flow as EnviarParaPlataformaAsync, except that the exception is thrown
        /// again after logging.
        /// </summary>
        public async Task EnviarCotacaoParaPlataformaAsync(HttpClient httpClient, EnviarArquivosRequest.CotacaoRequest payload, string url)
        {
            HttpResponseMessage response = null;

            try
            {
                if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));

                var json = JsonConvert.SerializeObject(payload, new JsonSerializerSettings
                {
                    ContractResolver = new CamelCasePropertyNamesContractResolver()
                });

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                response = await httpClient.PostAsync(url, content);

                if (!response.IsSuccessStatusCode)
                {
                    var body = await response.Content.ReadAsStringAsync();
                    throw new Exception("Falha ao enviar notas: HTTP " + ((int)response.StatusCode) + "\n" + body);
                }
            }
            catch (Exception ex)
            {
                var st = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                LogErro("EnviarParaPlataformaAsync", "Falha no envio. url=" + url + " status=" + st, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Bound to one HttpClient and base address; every method throws on failure instead of
        /// logging.
        /// </summary>
        public class CotacaoApiClientAsync
        {
            private readonly string _baseUrl;
            private readonly HttpClient _httpClient;

            public CotacaoApiClientAsync(HttpClient httpClient, string baseUrl)
            {
                if (httpClient == null)
                    throw new ArgumentNullException(nameof(httpClient));

                if (string.IsNullOrWhiteSpace(baseUrl))
                    throw new ArgumentException("A baseUrl deve ser informada.", nameof(baseUrl));

                _httpClient = httpClient;
                // Every path below starts with a slash, so trimming here keeps a base ending in
                // "/" from producing "//api/cotar".
                _baseUrl = baseUrl.TrimEnd('/');

                // When application/json is missing, the whole Accept list of the shared HttpClient
                // is cleared and replaced by that single type, which every other user of that
                // instance then also sends.
                if (_httpClient.DefaultRequestHeaders.Accept == null ||
                    !_httpClient.DefaultRequestHeaders.Accept.Contains(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json")))
                {
                    _httpClient.DefaultRequestHeaders.Accept.Clear();
                    _httpClient.DefaultRequestHeaders.Accept.Add(
                        new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                }
            }

            /// <summary>
            /// page and limit must both be at least 1; a null cnpj or descricao is sent as an empty
            /// string and both are URL-escaped. For page 2 and limit 50 the query starts with
            /// "?page=2&amp;limit=50".
            /// </summary>
            public async Task<CotacaoPullResponse> ListarProdutosCotacaoAsync(int page, int limit, string cnpj, string descricao)
            {
                if (page < 1)
                    throw new ArgumentOutOfRangeException(nameof(page), "O parâmetro page deve ser maior ou igual a 1.");

                if (limit < 1)
                    throw new ArgumentOutOfRangeException(nameof(limit), "O parâmetro limit deve ser maior que 0.");

                string url = $"{_baseUrl}/api/cotar/pull/?page={page}&limit={limit}&cnpj={Uri.EscapeDataString(cnpj ?? "")}&descricao={Uri.EscapeDataString(descricao ?? "")}";

                HttpResponseMessage response = null;
                string json = null;

                try
                {
                    response = await _httpClient.GetAsync(url).ConfigureAwait(false);
                    // The body is read before the status check so the error message can include
                    // it. Only JSON parsing errors are wrapped with the raw text; HTTP errors and
                    // the null-result exception propagate as thrown.
                    json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(
                            $"Erro ao consultar produtos da cotação. Status: {(int)response.StatusCode} - Resposta: {json}");
                    }

                    var resultado = JsonConvert.DeserializeObject<CotacaoPullResponse>(json);

                    if (resultado == null)
                        throw new Exception("A API retornou um conteúdo vazio ou inválido.");

                    return resultado;
                }
                catch (JsonException ex)
                {
                    throw new Exception("Erro ao desserializar o retorno da API de cotação. JSON: " + json, ex);
                }
            }

            /// <summary>
            /// Same error and deserialization rules as ListarProdutosCotacaoAsync, without paging,
            /// against the check path.
            /// </summary>
            public async Task<CotacaoAndamentoResponse> ListarAndamentoCotacaoAsync(string cnpj, string descricao)
            {
                string url = $"{_baseUrl}/api/cotar/check/?cnpj={Uri.EscapeDataString(cnpj ?? "")}&descricao={Uri.EscapeDataString(descricao ?? "")}";

                HttpResponseMessage response = null;
                string json = null;

                try
                {
                    response = await _httpClient.GetAsync(url).ConfigureAwait(false);
                    json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException(
                            $"Erro ao consultar produtos da cotação. Status: {(int)response.StatusCode} - Resposta: {json}");
                    }

                    var resultado = JsonConvert.DeserializeObject<CotacaoAndamentoResponse>(json);

                    if (resultado == null)
                        throw new Exception("A API retornou um conteúdo vazio ou inválido.");

                    return resultado;
                }
                catch (JsonException ex)
                {
                    throw new Exception("Erro ao desserializar o retorno da API de cotação. JSON: " + json, ex);
                }
            }

            /// <summary>
            /// opcao 0 opens and any other value closes, so 1 or -1 both send "close". Here cnpj
            /// and descricao have no null fallback: a null value makes EscapeDataString throw
            /// ArgumentNullException while the URL is built, before the try block, so it is not
            /// wrapped.
            /// </summary>
            public async Task Encerrar_AbrirCotacaoAsync(string cnpj, string descricao, int opcao)
            {
                string acao = (opcao == 0) ? "open" : "close";

                string url = $"{_baseUrl}/api/cotar/{acao}?cnpj={Uri.EscapeDataString(cnpj)}&descricao={Uri.EscapeDataString(descricao)}";

                HttpResponseMessage response = null;
                string body = null;

                try
                {
                    using (var request = new HttpRequestMessage(new HttpMethod("PATCH"), url))
                    {
                        request.Content = new StringContent("", Encoding.UTF8, "application/json");

                        response = await _httpClient.SendAsync(request).ConfigureAwait(false);
                        body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        if (!response.IsSuccessStatusCode)
                            throw new Exception($"Falha HTTP {((int)response.StatusCode)} - {body}");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including a non-2xx status, is rethrown wrapped with the URL
                    // and the status code, or "(sem response)" when no answer arrived.
                    var st = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                    throw new Exception("Erro ao executar PATCH de cotação. url=" + url + " status=" + st, ex);
                }
            }
        }
    }
}
