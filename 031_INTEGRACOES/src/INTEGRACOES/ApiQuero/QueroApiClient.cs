/*
 * Wraps an order HTTP API with one shared HttpClient that sends Basic authorization, a JSON Accept
 * header and a placeId query parameter on every call. Public methods put the escaped order id into
 * a route template, append the query string, and pass the path to one of two private senders: a
 * GET that deserializes JSON, or a POST that reports acceptance. Both senders treat a 200 response
 * whose body is an envelope with r=false and an errors list as a business failure. GET throws
 * QueroApiBusinessException for it and POST returns a failed ApiActionResult. Other unexpected
 * statuses become HttpRequestException with the status code and body in the message. The remaining
 * types are the JSON models and result objects these calls produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace INTEGRACOES.ApiQuero
{
    /// <summary>
    /// Holds one HttpClient for its whole lifetime, so every call shares its headers, timeout and
    /// connections. Dispose releases it, and calls made after that throw ObjectDisposedException.
    /// </summary>
    public sealed class QueroApiClient : IDisposable
    {
        private readonly HttpClient _http;
        /// <summary>
        /// Added as the placeId query parameter to every request path through WithQuery.
        /// </summary>
        private readonly string _placeId;

        private const string R_CONFIRM = "/orders/{orderId}/confirm";
        private const string R_DELIVERY_COMPLETED = "/orders/{orderId}/delivery-completed";
        private const string R_DISPATCH = "/orders/{orderId}/dispatch";
        /// <summary>
        /// Tried first by ReadyForPickupAsync; only a 404 from this route leads to the next one.
        /// </summary>
        private const string R_READY_FO_PICKUP = "/orders/{orderId}/ready-fo-pickup";
        private const string R_READY_FOR_PICKUP = "/orders/{orderId}/ready-for-pickup";
        private const string R_GET_ORDER = "/orders";
        private const string R_EVENTS_POLLING = "/orders/events:polling";
        private const string R_REQUEST_CANCEL = "/orders/{orderId}/request-cancellation";

        /// <summary>
        /// The base URL with trailing slashes removed, also used as the HttpClient base address.
        /// </summary>
        public string BaseUrl { get; }

        /// <summary>
        /// basicTokenBase64 goes into the Authorization header exactly as given after "Basic", so
        /// it must already be the encoded credentials. Whitespace-only arguments are rejected the
        /// same way as null, and a null timeout means 60 seconds.
        /// </summary>
        public QueroApiClient(string baseUrl, string placeId, string basicTokenBase64, TimeSpan? timeout = null)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
                throw new ArgumentNullException(nameof(baseUrl));
            if (string.IsNullOrWhiteSpace(placeId))
                throw new ArgumentNullException(nameof(placeId));
            if (string.IsNullOrWhiteSpace(basicTokenBase64))
                throw new ArgumentNullException(nameof(basicTokenBase64));

            BaseUrl = baseUrl.TrimEnd('/');
            _placeId = placeId;

            // Adds TLS 1.2 to the process-wide protocol set without removing protocols already
            // enabled. Any failure here is ignored, so construction still goes on.
            try { ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12; } catch { }

            // Bodies compressed with gzip or deflate are decompressed before ReadBodySafeAsync
            // reads them.
            var handler = new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

            _http = new HttpClient(handler)
            {
                BaseAddress = new Uri(BaseUrl),
                Timeout = timeout ?? TimeSpan.FromSeconds(60)
            };

            // Clearing first makes application/json the only Accept value sent.
            _http.DefaultRequestHeaders.Accept.Clear();
            _http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            _http.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Basic", basicTokenBase64);
        }

        public void Dispose() => _http.Dispose();

        /// <summary>
        /// Passes the id as a query parameter on /orders instead of in the path; for example, id 42
        /// with place p1 gives "/orders?placeId=p1&amp;orderId=42". An empty 200 body yields null,
        /// and a business-error envelope throws QueroApiBusinessException.
        /// </summary>
        public Task<OrderDto> GetOrderByIdAsync(string orderId, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(orderId))
                throw new ArgumentNullException(nameof(orderId));

            var path = WithQuery($"{R_GET_ORDER}", new Dictionary<string, string>
            {
                ["orderId"] = orderId
            });

            return GetJsonOrThrowBusinessErrorAsync<OrderDto>(path, ct);
        }

        /// <summary>
        /// With a null or blank eventType, only placeId goes into the query. An empty 200 body
        /// returns null, not an empty list.
        /// </summary>
        public Task<List<OrderEventPollingDto>> GetOrdersEventsPollingAsync(string eventType = null, CancellationToken ct = default)
        {
            var query = new Dictionary<string, string>();

            if (!string.IsNullOrWhiteSpace(eventType))
                query["eventType"] = eventType;

            var path = WithQuery(R_EVENTS_POLLING, query);
            return GetJsonOrThrowBusinessErrorAsync<List<OrderEventPollingDto>>(path, ct);
        }

        /// <summary>
        /// Confirm, dispatch and delivery-completed do not check orderId; Fill turns a null id into
        /// an empty path segment. The result is Ok on 202 and failed on a 200 error envelope; any
        /// other response throws.
        /// </summary>
        public Task<ApiActionResult> ConfirmOrderAsync(string orderId, CancellationToken ct = default)
            => PostAction202Async(Fill(R_CONFIRM, orderId), body: null, ct);

        public Task<ApiActionResult> DispatchAsync(string orderId, CancellationToken ct = default)
            => PostAction202Async(Fill(R_DISPATCH, orderId), body: null, ct);

        public Task<ApiActionResult> DeliveryCompletedAsync(string orderId, CancellationToken ct = default)
            => PostAction202Async(Fill(R_DELIVERY_COMPLETED, orderId), body: null, ct);

        /// <summary>
        /// Sends at most two POSTs. The fallback is chosen by the exception message containing
        /// "HTTP 404", which PostAction202Or200ErrorAsync writes, so changing that message format
        /// turns the fallback off. If the first route gives a 429, any other status or a 200 error
        /// envelope, that result is returned or thrown without trying the second route.
        /// </summary>
        public async Task<ApiActionResult> ReadyForPickupAsync(string orderId, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(orderId))
                throw new ArgumentNullException(nameof(orderId));

            // 1) tenta a rota legada
            var path1 = WithQuery(Fill(R_READY_FO_PICKUP, orderId));
            try
            {
                return await PostAction202Or200ErrorAsync(path1, null, ct).ConfigureAwait(false);
            }
            catch (HttpRequestException ex) when (ex.Message.Contains("HTTP 404"))
            {
                // 2) fallback automático ao endpoint canônico
                var path2 = WithQuery(Fill(R_READY_FOR_PICKUP, orderId));
                return await PostAction202Or200ErrorAsync(path2, null, ct).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike the other actions, this one sends a JSON body, and both the id and the body are
        /// required.
        /// </summary>
        public Task<ApiActionResult> RequestCancellationAsync(string orderId, RequestCancellationBody body, CancellationToken ct = default)
        {
            if (string.IsNullOrWhiteSpace(orderId))
                throw new ArgumentNullException(nameof(orderId));
            if (body == null)
                throw new ArgumentNullException(nameof(body));

            var path = WithQuery(Fill(R_REQUEST_CANCEL, orderId));
            return PostAction202Or200ErrorAsync(path, body, ct);
        }

        /// <summary>
        /// A null object produces an empty string body that is still labelled application/json.
        /// </summary>
        private static StringContent JsonBody(object obj)
            => new StringContent(obj == null ? "" : JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");

        /// <summary>
        /// Returns an empty string when there is no content or reading it throws, so error messages
        /// can always include the body.
        /// </summary>
        private static async Task<string> ReadBodySafeAsync(HttpResponseMessage resp)
        {
            try
            {
                return resp.Content != null
                    ? await resp.Content.ReadAsStringAsync().ConfigureAwait(false)
                    : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>Anexa placeId e outros parâmetros como query string.</summary>
        private string WithQuery(string path, IDictionary<string, string> query = null)
        {
            // Keys compare case-insensitively, so a caller key such as "PLACEID" overwrites the
            // placeId value instead of adding a second parameter.
            var all = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // placeId sempre primeiro
            all["placeId"] = _placeId;

            if (query != null)
            {
                foreach (var kv in query)
                {
                    // Blank keys are dropped, and a null value is written as an empty string
                    // below.
                    if (string.IsNullOrWhiteSpace(kv.Key)) continue;
                    all[kv.Key] = kv.Value;
                }
            }

            var sb = new StringBuilder(path);
            bool first = true;
            // Each key and value is percent-escaped; for example, path "/orders", place "p 1" and
            // orderId "42" give "/orders?placeId=p%201&orderId=42".
            foreach (var kv in all)
            {
                sb.Append(first ? "?" : "&");
                first = false;
                sb.Append(Uri.EscapeDataString(kv.Key));
                sb.Append("=");
                sb.Append(Uri.EscapeDataString(kv.Value ?? ""));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Replaces every placeholder with the escaped id; for example, "a/b" becomes "a%2Fb", so
        /// an id cannot add path segments.
        /// </summary>
        private static string Fill(string template, string orderId)
            => template.Replace("{orderId}", Uri.EscapeDataString(orderId ?? ""));

        // ---- GET JSON: status 200 pode vir com envelope de erro (r=false + errors[]) ----
        private async Task<T> GetJsonOrThrowBusinessErrorAsync<T>(string path, CancellationToken ct)
        {
            // The body is read before the status check so that both the success value and the
            // error messages can use it.
            using (var resp = await _http.GetAsync(path, ct).ConfigureAwait(false))
            {
                var body = await ReadBodySafeAsync(resp).ConfigureAwait(false);

                // Only 200 counts as success here; other 2xx codes such as 204 fall through to the
                // exceptions below.
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    // Tenta interpretar como envelope de erro de negócio (r=false + errors)
                    if (LooksLikeBusinessError(body))
                    {
                        var envelope = SafeDeserialize<ApiErrorEnvelope>(body);
                        // A body that passes the text check but deserializes with r=true is then
                        // deserialized as T instead.
                        if (envelope != null && envelope.R == false)
                            throw new QueroApiBusinessException(envelope.Errors);
                    }

                    // Malformed JSON throws from Newtonsoft, and an empty body returns default(T).
                    return SafeDeserialize<T>(body);
                }

                // Rate limiting gets its own message text so callers can tell it apart from other
                // failures.
                if (resp.StatusCode == (HttpStatusCode)429)
                    throw new HttpRequestException("HTTP 429 Too Many Requests. Body: " + body);

                // The "HTTP {code}" prefix is matched as text by ReadyForPickupAsync; for example,
                // a 404 message starts with "HTTP 404 (".
                throw new HttpRequestException($"HTTP {(int)resp.StatusCode} ({resp.ReasonPhrase}). Body: {body}");
            }
        }

        /// <summary>
        /// Adds only placeId, to a path that has no query yet.
        /// </summary>
        private Task<ApiActionResult> PostAction202Async(string pathNoQuery, object body, CancellationToken ct)
            => PostAction202Or200ErrorAsync(WithQuery(pathNoQuery), body, ct);

        // ---- POST JSON: suporta 202 OK e 200 OK + envelope de erro ----
        private async Task<ApiActionResult> PostAction202Or200ErrorAsync(string path, object body, CancellationToken ct)
        {
            // A null body sends the POST with no content at all.
            using (var resp = await _http.PostAsync(path, body == null ? null : JsonBody(body), ct).ConfigureAwait(false))
            {
                // On 202, success is returned without reading the body.
                if (resp.StatusCode == HttpStatusCode.Accepted)
                    return ApiActionResult.Accepted();

                var text = await ReadBodySafeAsync(resp).ConfigureAwait(false);

                // A 200 is handled only as a reported business failure. A 200 without an r=false
                // envelope, including r=true, reaches the exception below as "HTTP 200".
                if (resp.StatusCode == HttpStatusCode.OK && LooksLikeBusinessError(text))
                {
                    var env = SafeDeserialize<ApiErrorEnvelope>(text);
                    if (env != null && env.R == false)
                        return ApiActionResult.Failed(env.Errors);
                }

                if (resp.StatusCode == (HttpStatusCode)429)
                    throw new HttpRequestException("HTTP 429 Too Many Requests. Body: " + text);

                throw new HttpRequestException($"HTTP {(int)resp.StatusCode} ({resp.ReasonPhrase}). Body: {text}");
            }
        }

        // ---- Helpers de envelope de erro (GET/POST) ----
        private static bool LooksLikeBusinessError(string json)
        {
            // A cheap text test done before deserializing: it is true only for an object body that
            // contains both quoted keys "r" and "errors" in any case, such as
            // {"r":false,"errors":["x"]}. It can also match when "r" appears only as a value,
            // which is why callers still check R afterwards.
            if (string.IsNullOrWhiteSpace(json)) return false;

            var trimmed = json.Trim();

            return trimmed.StartsWith("{")
                && trimmed.IndexOf("\"r\"", StringComparison.OrdinalIgnoreCase) >= 0
                && trimmed.IndexOf("\"errors\"", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Guards only against blank input; malformed JSON or a type mismatch still throws a
        /// JsonException.
        /// </summary>
        private static T SafeDeserialize<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default(T);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    // =====================================================================
    // MODELOS DE ENVELOPE / RESULTADO
    // =====================================================================
    public class ApiErrorEnvelope
    {
        /// <summary>
        /// A missing "r" deserializes as false, so a body that passes LooksLikeBusinessError
        /// without an r property counts as a failure.
        /// </summary>
        [JsonProperty("r")]
        public bool R { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }
    }

    /// <summary>
    /// Thrown only by the GET path. Errors is a copied list, and it is empty when the envelope had
    /// none.
    /// </summary>
    public sealed class QueroApiBusinessException : Exception
    {
        public IReadOnlyList<string> Errors { get; }

        public QueroApiBusinessException(IEnumerable<string> errors)
            : base("A API retornou erro de negócio (HTTP 200 com r=false).")
        {
            Errors = errors == null ? new List<string>() : errors.ToList();
        }
    }

    /// <summary>
    /// Ok is true only through Accepted, and Errors is never null on either factory result.
    /// </summary>
    public class ApiActionResult
    {
        public bool Ok { get; private set; }
        public List<string> Errors { get; private set; } = new List<string>();

        public static ApiActionResult Accepted()
            => new ApiActionResult { Ok = true };

        /// <summary>
        /// Copies the errors into a new list; null gives an empty list.
        /// </summary>
        public static ApiActionResult Failed(IEnumerable<string> errors)
            => new ApiActionResult { Ok = false, Errors = errors == null ? new List<string>() : new List<string>(errors) };
    }

    // ================= EVENTOS (POLLING) =================
    public class OrderEventPollingDto
    {
        /// <summary>
        /// One element of the polling response list; CreatedAt is null when the field is absent or
        /// null.
        /// </summary>
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("orderCode")]
        public string OrderCode { get; set; }

        [JsonProperty("typeOfPayment")]
        public string TypeOfPayment { get; set; }

        /// <summary>
        /// As a non-nullable decimal, it deserializes to 0 when the field is absent.
        /// </summary>
        [JsonProperty("totalPrice")]
        public decimal TotalPrice { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("createdAt")]
        public DateTime? CreatedAt { get; set; }
    }

    // =====================================================================
    // MODELOS DE PEDIDO (DTO)
    // =====================================================================
    public class OrderDto
    {
        /// <summary>
        /// The full order returned by GetOrderByIdAsync; reference and nullable members stay null
        /// when absent from the JSON.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("displayId")]
        public string DisplayId { get; set; }

        [JsonProperty("sourceAppId")]
        public string SourceAppId { get; set; }

        [JsonProperty("createdAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("orderTiming")]
        public string OrderTiming { get; set; }

        [JsonProperty("arrivalOrder")]
        public int? ArrivalOrder { get; set; }

        [JsonProperty("preparationStartDateTime")]
        public DateTime? PreparationStartDateTime { get; set; }

        [JsonProperty("merchant")]
        public MerchantDto Merchant { get; set; }

        [JsonProperty("items")]
        public List<OrderItemDto> Items { get; set; }

        [JsonProperty("otherFees")]
        public List<OtherFeeDto> OtherFees { get; set; }

        [JsonProperty("discounts")]
        public List<DiscountDto> Discounts { get; set; }

        [JsonProperty("total")]
        public TotalDto Total { get; set; }

        [JsonProperty("payments")]
        public PaymentsDto Payments { get; set; }

        [JsonProperty("customer")]
        public CustomerDto Customer { get; set; }

        [JsonProperty("delivery")]
        public DeliveryDto Delivery { get; set; }

        [JsonProperty("extraInfo")]
        public string ExtraInfo { get; set; }
    }

    public class MerchantDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class OrderItemDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("index")]
        public int Index { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("ean")]
        public string Ean { get; set; }

        /// <summary>
        /// Decimal, so fractional quantities such as 0.5 deserialize exactly.
        /// </summary>
        [JsonProperty("quantity")]
        public decimal Quantity { get; set; }

        [JsonProperty("specialInstructions")]
        public string SpecialInstructions { get; set; }

        [JsonProperty("unitPrice")]
        public MoneyDto UnitPrice { get; set; }

        [JsonProperty("optionsPrice")]
        public MoneyDto OptionsPrice { get; set; }

        [JsonProperty("totalPrice")]
        public MoneyDto TotalPrice { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft fills it with JSON token objects instead of a typed
        /// model.
        /// </summary>
        [JsonProperty("options")]
        public List<object> Options { get; set; }
    }

    public class OtherFeeDto
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("receivedBy")]
        public string ReceivedBy { get; set; }

        [JsonProperty("receiverDocument")]
        public string ReceiverDocument { get; set; }

        [JsonProperty("price")]
        public MoneyDto Price { get; set; }

        [JsonProperty("observation")]
        public string Observation { get; set; }
    }

    public class DiscountDto
    {
        [JsonProperty("amount")]
        public MoneyDto Amount { get; set; }

        [JsonProperty("target")]
        public string Target { get; set; }

        [JsonProperty("targetId")]
        public string TargetId { get; set; }

        /// <summary>
        /// Name and amount pairs, one SponsorshipValueDto per entry.
        /// </summary>
        [JsonProperty("sponsorshipValues")]
        public List<SponsorshipValueDto> SponsorshipValues { get; set; }
    }

    public class SponsorshipValueDto
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("amount")]
        public MoneyDto Amount { get; set; }
    }
}
