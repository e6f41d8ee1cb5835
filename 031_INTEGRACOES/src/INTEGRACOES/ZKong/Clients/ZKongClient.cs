/*
 * Wraps one HttpClient for the ZKong shelf-label API. Each public method names an endpoint path
 * relative to the base address and hands it to Enviar, which serializes the payload, sends it and
 * deserializes the ZKongResponse envelope. The token from LoginAsync reaches later calls only
 * after SetToken puts it in the default headers, which every following request shares. A timeout
 * becomes an Exception naming the endpoint, and a non-success status becomes one carrying the
 * status code and body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using INTEGRACOES.ZKong.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace INTEGRACOES.ZKong.Clients
{
    /// <summary>
    /// HTTP client of the ZKong electronic shelf label API (url_zkong). The token from login goes
    /// in the Authorization header; an HTTP error throws an exception whose message carries
    /// "HTTP nnn", which ZKongService uses to log in again on 401/403.
    /// </summary>
    public class ZKongClient : IDisposable
    {
        private readonly HttpClient _http;

        public ZKongClient(string url, int timeout)
        {
            _http = new HttpClient { BaseAddress = new Uri(url.TrimEnd('/') + "/"), Timeout = TimeSpan.FromMilliseconds(timeout > 0 ? timeout : 10000) };
            _http.DefaultRequestHeaders.Add("Accept", "application/json");
        }

        public void SetToken(string token)
        {
            // Removing the header first makes a repeated SetToken replace the header rather than
            // add a second value; a null or empty token leaves no Authorization header at all.
            _http.DefaultRequestHeaders.Remove("Authorization");
            // The token is sent raw, with no "Bearer" prefix, and TryAddWithoutValidation keeps
            // HttpClient from rejecting that format.
            if (!string.IsNullOrEmpty(token)) _http.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", token);
        }

        public Task<ZKongResponse<string>> GetPublicKeyAsync() => Enviar<string>(HttpMethod.Get, "zk/user/getPublicKey", null);

        public Task<ZKongResponse<ZKongLoginData>> LoginAsync(string account, string passwordEnc) =>
            Enviar<ZKongLoginData>(HttpMethod.Post, "zk/user/login", new { account = account, password = passwordEnc, loginType = 3 });

        public Task<ZKongResponse<List<ZKongStore>>> GetStoreListAsync() => Enviar<List<ZKongStore>>(HttpMethod.Get, "zk/store/list", null);

        public Task<ZKongResponse<JObject>> BatchImportItemAsync(object payload) => Enviar<JObject>(HttpMethod.Post, "zk/item/batchImportItem", payload);

        public Task<ZKongResponse<object>> BindItemPriceTagAsync(object payload) => Enviar<object>(HttpMethod.Post, "zk/bind/bindItemPriceTag", payload);

        public Task<ZKongResponse<object>> BatchBindAsync(object payload) => Enviar<object>(HttpMethod.Post, "zk/bind/batchBind", payload);

        public Task<ZKongResponse<object>> UpdateForceByBarCodesAsync(object payload) => Enviar<object>(HttpMethod.Post, "zk/esl/updateForceByBarCodes", payload);

        public Task<ZKongResponse<object>> BatchDeleteItemAsync(object payload) => Enviar<object>(HttpMethod.Post, "zk/item/batchDeleteItem", payload);

        /// <summary>
        /// Every endpoint method funnels here, so timeout handling, error format and envelope
        /// parsing are the same for all of them.
        /// </summary>
        private async Task<ZKongResponse<T>> Enviar<T>(HttpMethod metodo, string endpoint, object payload)
        {
            using (var req = new HttpRequestMessage(metodo, endpoint))
            {
                if (payload != null) req.Content = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
                HttpResponseMessage resp;
                // HttpClient reports its Timeout as a TaskCanceledException; it is rethrown as a
                // plain Exception naming the endpoint.
                try { resp = await _http.SendAsync(req); }
                catch (TaskCanceledException) { throw new Exception("ZKong: timeout ao chamar " + endpoint); }
                using (resp)
                {
                    string corpo = await resp.Content.ReadAsStringAsync();
                    if (!resp.IsSuccessStatusCode)
                        throw new Exception("ZKong API " + endpoint + " retornou HTTP " + (int)resp.StatusCode + ": " + corpo);
                    // Code and Success are not checked here; a 200 reply whose envelope says
                    // success=false returns normally, and the caller has to inspect it.
                    return JsonConvert.DeserializeObject<ZKongResponse<T>>(corpo);
                }
            }
        }

        public void Dispose() => _http.Dispose();
    }
}
