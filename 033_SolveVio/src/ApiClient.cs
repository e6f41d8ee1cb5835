/*
 * Sends authenticated JSON requests to the API over two independent paths. The async AsyncFetch
 * overloads build a relative URI under "/api" on a shared HttpClient. Its base address, bearer
 * token and Accept header are set once in the constructor, and every overload funnels into
 * AsyncFetch<T>(HttpRequestMessage), which parses a success body or throws. The synchronous Fetch
 * path, behind Get and Post and used by both manager classes, instead builds an HttpWebRequest per
 * call from the stored apiUrl and token. SetPdvVersion must run before any request that should
 * carry the version, and it feeds both paths.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SolveVio
{
    public class ApiClient
    {

        private readonly HttpClient _httpClient;

        private readonly string token;
        private readonly string apiUrl;
        private string PdvVersion;

        public ApiClient(string apiToken, string apiUrl = null)
        {
            this.token = apiToken;
            // Precedence is the explicit argument first, then the SolveVio.ApiUrl app setting,
            // then the built-in address.
            this.apiUrl = apiUrl ?? System.Configuration.ConfigurationManager.AppSettings["SolveVio.ApiUrl"] ?? "https://pdv-secure.lormevio.com";

            _httpClient = new HttpClient { BaseAddress = new Uri(this.apiUrl) };

            // Configurar cabeçalhos HTTP
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", apiToken);
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Adds a default header, so it applies to every later async request. Calling it again adds
        /// a second value rather than replacing the first. The value is also stored for Fetch,
        /// which sends it under "pdv-version".
        /// </summary>
        public ApiClient SetPdvVersion(string version)
        {
            _httpClient.DefaultRequestHeaders.Add("pdv_version", version);
            PdvVersion = version;
            return this;
        }
        /// <summary>
        /// decimal.ToString uses the current culture, so 1.5 may become "1,5" under a culture with
        /// a comma decimal separator.
        /// </summary>
        public ApiClient SetPdvVersion(decimal version)
        {
            return SetPdvVersion(version.ToString());
        }

        public ApiClient SetPdvVersion(int version)
        {
            return SetPdvVersion(version.ToString());
        }

        /// <summary>
        /// Builds the URI the same way as the generic overloads, but the response is parsed as
        /// object and discarded, so only failures reach the caller. Example: endpoint "/v2/x" with
        /// query "a=1" gives "/api/v2/x?a=1", while a blank or whitespace query adds no "?".
        /// </summary>
        public async Task AsyncFetch(string endpoint, HttpMethod method, string query = null)
        {

            if (method == null)
            {
                method = HttpMethod.Get;
            }

            // URI base da API
            string requestUri = "/api" + endpoint + (string.IsNullOrWhiteSpace(query) ? "" : ($"?{query}"));

            HttpRequestMessage request = new HttpRequestMessage(method, requestUri);

            await AsyncFetch<object>(request);

        }

        public async Task<T> AsyncFetch<T>(string endpoint, HttpMethod method, string query = null)
        {

            if (method == null)
            {
                method = HttpMethod.Get;
            }

            // URI base da API
            string requestUri = "/api" + endpoint + (string.IsNullOrWhiteSpace(query) ? "" : ($"?{query}"));

            HttpRequestMessage request = new HttpRequestMessage(method, requestUri);

            return await AsyncFetch<T>(request);

        }

        /// <summary>
        /// Overwrites the content's Content-Type with application/json whatever it was, so callers
        /// can pass a plain StringContent. A null method still defaults to GET even though content
        /// is attached.
        /// </summary>
        public async Task<T> AsyncFetch<T>(string endpoint, HttpContent content, HttpMethod method = null, string query = null)
        {

            if (method == null)
            {
                method = HttpMethod.Get;
            }

            // URI base da API
            string requestUri = "/api" + endpoint + (string.IsNullOrWhiteSpace(query) ? "" : ($"?{query}"));

            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            HttpRequestMessage request = new HttpRequestMessage(method, requestUri)
            {
                Content = content
            };

            return await AsyncFetch<T>(request);

        }

        /// <summary>
        /// Unlike the HttpContent overload, this one leaves the multipart content's own
        /// Content-Type, including its boundary, untouched.
        /// </summary>
        public async Task<T> AsyncFetch<T>(string endpoint, MultipartFormDataContent content, HttpMethod method = null, string query = null)
        {

            if (method == null)
            {
                method = HttpMethod.Get;
            }

            // URI base da API
            string requestUri = "/api" + endpoint + (string.IsNullOrWhiteSpace(query) ? "" : ($"?{query}"));

            HttpRequestMessage request = new HttpRequestMessage(method, requestUri)
            {
                Content = content
            };

            return await AsyncFetch<T>(request);

        }

        /// <summary>
        /// A success status returns the body parsed as T. A 504 throws a fixed timeout message, and
        /// any other failure throws with the raw response body as the message, so callers see the
        /// server's error text.
        /// </summary>
        public async Task<T> AsyncFetch<T>(HttpRequestMessage request)
        {

            var response = await _httpClient.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }

            if (response.StatusCode == HttpStatusCode.GatewayTimeout)
            {
                throw new Exception("Api Request Timeout.");
            }

            throw new Exception(await response.Content.ReadAsStringAsync());

        }

        public async Task AsyncGet(string endpoint, string query = null)
        {

            await AsyncFetch(endpoint, HttpMethod.Get, query);

        }

        public async Task<T> AsyncGet<T>(string endpoint, string query = null)
        {

            return await AsyncFetch<T>(endpoint, HttpMethod.Get, query);

        }

        /// <summary>
        /// Serializes body to JSON and posts it through the HttpContent overload, which sets the
        /// JSON content type.
        /// </summary>
        public async Task<T> AsyncPost<T>(string endpoint, object body)
        {

            return await AsyncFetch<T>(endpoint, new StringContent(JsonConvert.SerializeObject(body)), HttpMethod.Post);

        }

        /// <summary>
        /// Builds the absolute URI from apiUrl rather than the HttpClient base address, and sets
        /// Authorization by hand from the stored token. It also forces TLS 1.2 process-wide through
        /// ServicePointManager on every call.
        /// </summary>
        public T Fetch<T>(string endpoint, object body = null, HttpMethod method = null)
        {

            string apiEndpoint = new Uri(this.apiUrl + "/api" + endpoint).ToString();

            if(method == null)
            {
                method = HttpMethod.Get;
            }

            // remove erros de segurança
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            //enviar requisitção ao servidor
            var request = WebRequest.CreateHttp(apiEndpoint);
            request.Method = method.ToString();
            request.ContentType = "application/json";
            request.Headers.Add("Authorization", "Bearer " + this.token);
            // The version header is added only after SetPdvVersion has stored a non-empty value.
            if (!string.IsNullOrEmpty(this.PdvVersion))
            {
                request.Headers.Add("pdv-version", this.PdvVersion);
            }

            // With no body, nothing is written and ContentLength stays unset. When there is a
            // body, ContentLength must be set before GetRequestStream, and it comes from the UTF-8
            // byte count rather than the string length.
            if (body != null)
            {
                var postBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                request.ContentLength = postBytes.Length;
                var stream = request.GetRequestStream();
                stream.Write(postBytes, 0, postBytes.Length);
            }

            // getResponse
            var response = request.GetResponse();

            // getStream
            var stream2 = response.GetResponseStream();

            // parseResult
            var data = JsonConvert.DeserializeObject<T>(new StreamReader(stream2).ReadToEnd());

            // closeStream
            stream2.Close();
            // These closes run only on success. GetResponse throws a WebException for error
            // statuses, and that exception propagates unchanged to Get, Post and the managers.
            response.Close();

            return data;

        }

        public T Get<T>(string endpoint)
        {

            return Fetch<T>(endpoint);

        }

        public T Post<T>(string endpoint, object body)
        {

            return Fetch<T>(endpoint, body, HttpMethod.Post);

        }

    }
}
