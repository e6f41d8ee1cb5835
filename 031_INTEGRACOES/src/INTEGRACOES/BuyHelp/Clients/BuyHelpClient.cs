/*
 * Calls a basket API through JSON POSTs and puts the configured token inside every request body
 * instead of a header. Each public method builds an anonymous payload and passes it to PostAsync.
 * PostAsync serializes the payload, posts it relative to the base URL, and returns the raw body or
 * throws with the API's message. Callers deserialize that text into response models, except
 * finalize and cancel, which ignore it. The phone number is normalized only when a basket is
 * assembled.
 */
using INTEGRACOES.BuyHelp.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace INTEGRACOES.BuyHelp.Clients
{
    public class BuyHelpClient : IDisposable
    {
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Sent as the "token" field of every payload.
        /// </summary>
        private readonly string _token;
        private bool _disposed;

        public BuyHelpClient(string baseUrl, string token, int timeoutMs = 10000)
        {
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentNullException(nameof(baseUrl));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentNullException(nameof(token));

            _token = token;

            // Replaces the process-wide protocol set with TLS 1.2 only, which also applies to
            // every other HTTP client in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(baseUrl.TrimEnd('/') + "/"),
                Timeout = TimeSpan.FromMilliseconds(timeoutMs)
            };

            _httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
        }

        /// <summary>
        /// The cpf is sent as given, with no formatting here.
        /// </summary>
        public async Task<ValidarCpfResponse> ValidarCpfAsync(string cpf)
        {
            var payload = new
            {
                token = _token,
                cpf = cpf
            };

            var json = await PostAsync("cliente/validar-cpf", payload);
            return JsonConvert.DeserializeObject<ValidarCpfResponse>(json);
        }

        /// <summary>
        /// codigoPedido is serialized here as a JSON string, while MontarAsync sends it as a
        /// number.
        /// </summary>
        public async Task<SimularCestaResponse> SimularAsync(
            string cpf,
            string codigoPedido,
            List<ProdutoBuyHelp> produtos,
            List<ResponsavelBuyHelp> responsaveis,
            string formatoImagem = "svg")
        {
            var payload = new
            {
                token = _token,
                cpf = cpf,
                codigo_pedido = codigoPedido,
                formato_imagem = formatoImagem,
                produtos = produtos,
                responsaveis = responsaveis
            };

            var json = await PostAsync("cesta/simular/", payload);
            return JsonConvert.DeserializeObject<SimularCestaResponse>(json);
        }

        public async Task<MontarCestaResponse> MontarAsync(
            int codigoPedido,
            string telefone,
            List<ProdutoBuyHelp> produtos,
            List<ResponsavelBuyHelp> responsaveis)
        {
            var payload = new
            {
                token = _token,
                codigo_pedido = codigoPedido,
                telefone = NormalizarTelefone(telefone),
                produtos = produtos,
                responsaveis = responsaveis
            };

            var json = await PostAsync("cesta/montar/", payload);
            return JsonConvert.DeserializeObject<MontarCestaResponse>(json);
        }

        public async Task FinalizarAsync(
            string codigoCesta,
            string chaveNfe,
            List<TipoPagamentoBuyHelp> pagamentos,
            List<ResponsavelBuyHelp> responsaveis)
        {
            var payload = new
            {
                token = _token,
                codigo_cesta = codigoCesta,
                chave_nfe = chaveNfe,
                tipo_pagamento = pagamentos,
                responsaveis = responsaveis
            };

            // The response body is thrown away; only a non-success status raises an error.
            await PostAsync("cesta/finalizar/", payload);
        }

        public async Task CancelarAsync(string codigoCesta, List<ResponsavelBuyHelp> responsaveis)
        {
            var payload = new
            {
                token = _token,
                codigo_cesta = codigoCesta,
                responsaveis = responsaveis
            };

            await PostAsync("cesta/cancelar/", payload);
        }

        /// <summary>
        /// Executa um POST e retorna o conteúdo, ou lança exceção com a mensagem de erro
        /// retornada pela API ({"message", "code"}) ou o corpo bruto
        /// </summary>
        private async Task<string> PostAsync(string endpoint, object payload)
        {
            var json = JsonConvert.SerializeObject(payload);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            HttpResponseMessage response;
            try
            {
                // HttpClient reports its timeout as a TaskCanceledException, which is rethrown as
                // a plain Exception naming the endpoint and the limit, such as ">10000ms".
                response = await _httpClient.PostAsync(endpoint, content);
            }
            catch (TaskCanceledException)
            {
                throw new Exception($"BuyHelp: timeout ao chamar {endpoint} (>{_httpClient.Timeout.TotalMilliseconds}ms)");
            }

            // Read before the status check so that the error message can include it.
            var result = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                string detalhe = null;
                try
                {
                    // A "code" that is not an integer makes this throw; that failure, or an empty
                    // message, falls back to the raw body.
                    var erro = JsonConvert.DeserializeObject<ErroApiResponse>(result);
                    if (erro != null && !string.IsNullOrEmpty(erro.Message))
                        detalhe = erro.Message;
                }
                catch
                {
                    // resposta não é o envelope esperado; usar corpo bruto
                }

                // For example, a 400 with {"message":"x","code":1} from cliente/validar-cpf gives
                // "BuyHelp API cliente/validar-cpf retornou HTTP 400: x".
                var msg = detalhe != null ? detalhe : result;
                throw new Exception($"BuyHelp API {endpoint} retornou HTTP {(int)response.StatusCode}: {msg}");
            }

            // Returned unparsed, so an empty body deserializes to null in the callers.
            return result;
        }

        /// <summary>
        /// Normaliza o telefone para o formato exigido pela BuyHelp:
        /// somente DDD + número, sem código de país
        /// Ex.: "+5511900000000" / "5511900000000" -> "11900000000"
        /// </summary>
        private static string NormalizarTelefone(string telefone)
        {
            // A null or blank number is returned unchanged.
            if (string.IsNullOrWhiteSpace(telefone))
                return telefone;

            // remove tudo que não for dígito
            var digits = Regex.Replace(telefone, @"\D", "");

            // remove código de país (55) se ainda restou, preservando DDD + número
            if (digits.StartsWith("55") && digits.Length >= 12)
                digits = digits.Substring(2);

            // The length check keeps short numbers whose area code is 55: "5599990000" (10 digits)
            // is returned as is, while "5511900000000" (13 digits) loses the prefix and becomes
            // "11900000000".
            return digits;
        }

        public void Dispose()
        {
            // Repeated calls do nothing.
            if (_disposed) return;
            _httpClient.Dispose();
            _disposed = true;
        }
    }
}
