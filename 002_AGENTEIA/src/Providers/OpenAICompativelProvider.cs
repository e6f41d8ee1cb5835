/*
 * Sends one chat request per call and turns the HTTP reply into an IAResposta. Every failure ends
 * with sucesso false and a message in erro rather than an exception: a non-success status, a body
 * that is not JSON, a network error or a timeout. The elapsed time is always recorded, whichever
 * way the call ends. The instance only holds the URL, key and model it was built with; the HTTP
 * client is shared.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AGENTEWHATSAPP.Models;
using Newtonsoft.Json.Linq;

namespace AGENTEWHATSAPP.Providers
{
    /// <summary>
    /// Calls an OpenAI-style API: POST {base_url}/chat/completions with the system and user
    /// messages; the reply is choices[0].message.content, the tokens come from usage and the cost
    /// from usage.cost when the API reports it (0 otherwise).
    /// </summary>
    public class OpenAICompativelProvider : IIAProvider
    {
        /// <summary>
        /// One client is shared by every provider instance, so connections are reused. A request
        /// that runs past three minutes is cancelled and reaches the catch below as an error.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
        private readonly string _url;
        private readonly string _apiKey;
        private readonly string _modelo;

        public OpenAICompativelProvider(string baseUrl, string apiKey, string modelo)
        {
            // Trimming spaces and trailing slashes first means a base ending in "/v1/" gives
            // ".../v1/chat/completions", with no doubled slash.
            _url = baseUrl.Trim().TrimEnd('/') + "/chat/completions";
            _apiKey = apiKey;
            _modelo = modelo;
        }

        public async Task<IAResposta> EnviarMensagemAsync(string systemPrompt, string userMessage, int maxTokens, decimal temperature)
        {
            // The model is set before the call so that failed replies still report the configured
            // model.
            var resposta = new IAResposta { modelo = _modelo };
            var relogio = Stopwatch.StartNew();
            try
            {
                // Null prompts are sent as empty strings, so the request body always has both
                // messages.
                var corpo = new JObject
                {
                    ["model"] = _modelo,
                    ["messages"] = new JArray(
                        new JObject { ["role"] = "system", ["content"] = systemPrompt ?? "" },
                        new JObject { ["role"] = "user", ["content"] = userMessage ?? "" }),
                    ["max_tokens"] = maxTokens,
                    ["temperature"] = temperature
                };
                using (var req = new HttpRequestMessage(HttpMethod.Post, _url))
                {
                    // The key goes on each request, not on the shared client, because providers
                    // built from different configurations share that client.
                    req.Headers.TryAddWithoutValidation("Authorization", "Bearer " + _apiKey);
                    req.Content = new StringContent(corpo.ToString(), Encoding.UTF8, "application/json");
                    using (var resp = await _http.SendAsync(req).ConfigureAwait(false))
                    {
                        var texto = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                        JObject json = null;
                        // A body that is not JSON, such as an HTML error page, leaves json null
                        // and is treated as a failure even when the status is 200.
                        try { json = JObject.Parse(texto); } catch { }
                        if (!resp.IsSuccessStatusCode || json == null)
                        {
                            var erro = json?["error"];
                            // For example, {"error":{"message":"x"}} with status 401 gives "HTTP
                            // 401: x". A plain string error is used as it is, and a body with no
                            // error field is quoted whole.
                            resposta.erro = "HTTP " + (int)resp.StatusCode + ": " + (erro == null ? texto : (string)(erro.Type == JTokenType.Object ? erro["message"] : erro));
                            return resposta;
                        }
                        // A reply with no choices still counts as a success, with empty content.
                        resposta.conteudo = (string)json["choices"]?[0]?["message"]?["content"] ?? "";
                        resposta.modelo = (string)json["model"] ?? _modelo;
                        resposta.tokens_input = (int?)json["usage"]?["prompt_tokens"] ?? 0;
                        resposta.tokens_output = (int?)json["usage"]?["completion_tokens"] ?? 0;
                        // Providers that do not report usage.cost give 0, so the logged cost is
                        // then not the real one.
                        resposta.custo_usd = (decimal?)json["usage"]?["cost"] ?? 0m;
                        resposta.sucesso = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner message is appended only when it differs, so a wrapped socket error
                // appears next to the HTTP client's generic message.
                resposta.erro = ex.InnerException != null && ex.InnerException.Message != ex.Message ? ex.Message + " " + ex.InnerException.Message : ex.Message;
            }
            finally
            {
                // The finally block also runs on the early return above, so tempo_ms is filled for
                // every outcome.
                resposta.tempo_ms = (int)relogio.ElapsedMilliseconds;
            }
            return resposta;
        }
    }
}
