/*
 * Calls the tax-review endpoints: posts products for review, pages the reviewed products of one
 * uuid, runs a consultation GET and closes a review with an empty PATCH. Each method receives its
 * endpoint URL from the caller and throws on failure instead of returning an error value. Only the
 * product push writes to the log file, and it logs every answer it gets.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using POJOS.TrbV2;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Controller.CTB_V2
{
    /// <summary>
    /// Cliente para comunicação com as APIs de revisão tributária (push, pull e fechar).
    /// </summary>
    public class RevisaoTributariaApiClient
    {
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Built once, when the type is first used, from the first ten characters of the server
        /// date's string form with slashes removed; the process keeps writing to that same file.
        /// </summary>
        private static string LogTrbV2Client = AppDomain.CurrentDomain.BaseDirectory + "\\log_CTB\\LogTrbV2Client_" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        public RevisaoTributariaApiClient(HttpClient httpClient)
        {
            if (httpClient == null) throw new ArgumentNullException(nameof(httpClient));
            _httpClient = httpClient;
        }

        /// <summary>POST — envia produtos do ERP para revisão.</summary>
        public async Task<TrbV2PushResponse> EnviarProdutosAsync(TrbV2PushRequest payload, string url)
        {
            string body = null;
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
                var response = await _httpClient.PostAsync(url, content).ConfigureAwait(false);
                body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Every response, successful or not, is logged with its status and body before the
                // status is checked.
                UteisForms.ArquivoLogAuto(LogTrbV2Client, "[X] EnviarProdutosAsync -- HTTP " + ((int)response.StatusCode) + " -- body: " + body, "EnviarProdutosAsync");
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException($"Erro ao enviar produtos para revisão tributária. Status: {(int)response.StatusCode} - Resposta: {body}");

                // Unlike the other reads there is no null check, so a body of "null" or an empty
                // body returns null to the caller; only JSON parsing errors are wrapped with the
                // raw body.
                return JsonConvert.DeserializeObject<TrbV2PushResponse>(body);
            }
            catch (JsonException ex)
            {
                throw new Exception("Erro ao desserializar a resposta do push de revisão tributária. JSON: " + body, ex);
            }

        }

        /// <summary>GET {url}/{uuid} — consulta produtos revisados.</summary>
        public async Task<TrbV2PullResponse> ConsultarRevisaoAsync(string uuid, int page, int limit, string url)
        {
            // Both paging arguments are checked before any request is made.
            if (page < 1)
                throw new ArgumentOutOfRangeException(nameof(page), "O parâmetro page deve ser maior ou igual a 1.");

            if (limit < 1)
                throw new ArgumentOutOfRangeException(nameof(limit), "O parâmetro limit deve ser maior que 0.");

            // Trailing slashes are dropped and uuid is appended as a path segment: url "…/pull/",
            // uuid "abc", page 1 and limit 100 give "…/pull/abc?page=1&limit=100".
            string urlCompleta = $"{url.TrimEnd('/')}/{uuid}?page={page}&limit={limit}";

            string json = null;

            HttpResponseMessage response;
            try
            {
                response = await _httpClient.GetAsync(urlCompleta).ConfigureAwait(false);
                // The body is read before the status check so the HttpRequestException can carry
                // it; a null result gets its own exception, and only JSON parsing errors are
                // wrapped with the raw text.
                json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException(
                        $"Erro ao consultar revisão tributária. Status: {(int)response.StatusCode} - Resposta: {json}");
                }

                var resultado = JsonConvert.DeserializeObject<TrbV2PullResponse>(json);

                if (resultado == null)
                    throw new Exception("A API retornou um conteúdo vazio ou inválido.");

                return resultado;
            }
            catch (JsonException ex)
            {
                throw new Exception("Erro ao desserializar o retorno do pull de revisão tributária. JSON: " + json, ex);
            }
        }

        /// <summary>GET — verifica vínculo do cliente com contador.</summary>
        public async Task<TrbV2ConsultarResponse> ConsultarClienteAsync(string url)
        {
            string json = null;
            HttpResponseMessage response;
            try
            {
                // The URL is used exactly as given; error handling matches ConsultarRevisaoAsync.
                response = await _httpClient.GetAsync(url).ConfigureAwait(false);
                json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException(
                        $"Erro ao consultar vínculo com o contador. Status: {(int)response.StatusCode} - Resposta: {json}");
                }

                var resultado = JsonConvert.DeserializeObject<TrbV2ConsultarResponse>(json);

                if (resultado == null)
                    throw new Exception("A API retornou um conteúdo vazio ou inválido.");

                return resultado;
            }
            catch (JsonException ex)
            {
                throw new Exception("Erro ao desserializar o retorno de /consultar. JSON: " + json, ex);
            }
        }

        /// <summary>
        /// PATCH {url}/{uuid} — encerra a revisão, com body vazio.
        /// </summary>
        public async Task FecharRevisaoAsync(string uuid, string url)
        {
            // Trailing slashes are dropped and the uuid is appended, with no query string.
            string urlCompleta = $"{url.TrimEnd('/')}/{uuid}";
            HttpResponseMessage response = null;
            string body = null;

            try
            {
                using (var request = new HttpRequestMessage(new HttpMethod("PATCH"), urlCompleta))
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
                var st = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                // Every failure, including a non-2xx status, is rethrown wrapped with the full URL
                // and the status code, or "(sem response)" when the request got no answer.
                throw new Exception("Erro ao fechar revisão tributária. url=" + urlCompleta + " status=" + st, ex);
            }
        }
    }
}
