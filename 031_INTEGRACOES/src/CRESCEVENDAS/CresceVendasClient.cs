using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using CRESCEVENDAS.Models;
using Newtonsoft.Json;

namespace CRESCEVENDAS.Models
{
    /// <summary>Answer of a customer search: User is null when the CPF/CNPJ is not registered.</summary>
    public class CamposUserResponse
    {
        [JsonProperty("user")] public UsuarioCresceVendas User { get; set; }
        [JsonIgnore] public HttpStatusCode Code { get; set; }
    }

    public class UsuarioCresceVendas
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("document")] public string Document { get; set; }
        [JsonProperty("email")] public string Email { get; set; }
    }
}

namespace CRESCEVENDAS
{
    /// <summary>
    /// Client of the CresceVendas loyalty API at url_base_cresce_vendas, with the store's e-mail
    /// and token in every request: usuarios finds a customer by CPF/CNPJ; compras asks the
    /// discounts of a sale (CriarCompra), sends the finished sale with its payments
    /// (FinalizarCompra) and cancels it (CancelarCompra).
    /// </summary>
    public class CresceVendasClient
    {
        public readonly UsuariosCresceVendas usuarios;
        public readonly ComprasCresceVendas compras;
        private readonly HttpClient _http;

        public CresceVendasClient(string email, string token, string host)
        {
            if (string.IsNullOrWhiteSpace(host)) throw new Exception("URL da CresceVendas não configurada (url_base_cresce_vendas).");
            _http = new HttpClient { BaseAddress = new Uri(host.TrimEnd('/') + "/"), Timeout = TimeSpan.FromSeconds(30) };
            _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token ?? "");
            _http.DefaultRequestHeaders.Add("X-Email", email ?? "");
            usuarios = new UsuariosCresceVendas(this);
            compras = new ComprasCresceVendas(this);
        }

        internal T Enviar<T>(HttpMethod metodo, string rota, object corpo) where T : new()
        {
            using (var req = new HttpRequestMessage(metodo, rota))
            {
                if (corpo != null) req.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
                using (var resp = _http.SendAsync(req).GetAwaiter().GetResult())
                {
                    string texto = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (resp.StatusCode == HttpStatusCode.Unauthorized) throw new Exception("CresceVendas: e-mail ou token inválido - " + texto);
                    T r = resp.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(texto) ? JsonConvert.DeserializeObject<T>(texto) : new T();
                    typeof(T).GetProperty("Code")?.SetValue(r, resp.StatusCode);
                    return r;
                }
            }
        }
    }

    public class UsuariosCresceVendas
    {
        private readonly CresceVendasClient _client;
        internal UsuariosCresceVendas(CresceVendasClient client) { _client = client; }

        public ApiPostBuscarUsuarioData BuscarUsuario(string username) =>
            _client.Enviar<ApiPostBuscarUsuarioData>(HttpMethod.Post, "users/search", new { document = Documento(username) });

        internal static string Documento(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());
    }

    public class ApiPostBuscarUsuarioData : CamposUserResponse { }

    public class ComprasCresceVendas
    {
        private readonly CresceVendasClient _client;
        internal ComprasCresceVendas(CresceVendasClient client) { _client = client; }

        /// <summary>The discounts the customer gets on these items.</summary>
        public ApiPostNovaCompraData CriarCompra(List<Item> itens, string cpfCnpj) =>
            _client.Enviar<ApiPostNovaCompraData>(HttpMethod.Post, "purchases/simulate", new { document = UsuariosCresceVendas.Documento(cpfCnpj), items = itens });

        public ApiPostRespostaData FinalizarCompra(List<Item> itens, List<Discount> descontos, Payment pagamento, string cpfCnpj, Identification identificacao) =>
            _client.Enviar<ApiPostRespostaData>(HttpMethod.Post, "purchases", new
            {
                document = UsuariosCresceVendas.Documento(cpfCnpj), id = pagamento.Id, total = pagamento.Total, date = pagamento.Date,
                items = itens, discounts = descontos, payments = pagamento.Paymethods, terminal = identificacao.Terminal, @operator = identificacao.Operator
            });

        public ApiPostRespostaData CancelarCompra(string idCupom) =>
            _client.Enviar<ApiPostRespostaData>(HttpMethod.Delete, "purchases/" + Uri.EscapeDataString(idCupom ?? ""), null);
    }

    /// <summary>A sale line: NumeroItem is the line on the receipt, DiscountValue the discount on it and TotalValue its value.</summary>
    public class Item
    {
        public Item(string category, string subcategory, string productName, string code, string unitType, decimal unitValue, decimal quantity, int numeroItem, decimal discountValue, decimal totalValue)
        {
            Category = category; Subcategory = subcategory; ProductName = productName; Code = code; UnitType = unitType;
            UnitValue = unitValue; Quantity = quantity; NumeroItem = numeroItem; DiscountValue = discountValue; TotalValue = totalValue;
        }

        [JsonProperty("category")] public string Category { get; set; }
        [JsonProperty("subcategory")] public string Subcategory { get; set; }
        [JsonProperty("product_name")] public string ProductName { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("unit_type")] public string UnitType { get; set; }
        [JsonProperty("unit_value")] public decimal UnitValue { get; set; }
        [JsonProperty("quantity")] public decimal Quantity { get; set; }
        [JsonProperty("item_number")] public int NumeroItem { get; set; }
        [JsonProperty("discount_value")] public decimal DiscountValue { get; set; }
        [JsonProperty("total_value")] public decimal TotalValue { get; set; }
    }

    /// <summary>A discount used in the sale: product code ("0" for the subtotal) and quantity.</summary>
    public class Discount
    {
        public Discount(string code, decimal quantity) { Code = code; Quantity = quantity; }

        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("quantity")] public decimal Quantity { get; set; }
    }

    public enum PaymethodType { Cash, Debit, Credit, Check, Gift, Pix, Other }

    public class Paymethod
    {
        public Paymethod(PaymethodType type, decimal value, int? installments, string nsu) { Type = type; Value = value; Installments = installments; Nsu = nsu; }

        [JsonProperty("type")] public PaymethodType Type { get; set; }
        [JsonProperty("value")] public decimal Value { get; set; }
        [JsonProperty("installments")] public int? Installments { get; set; }
        [JsonProperty("nsu")] public string Nsu { get; set; }
    }

    public class Payment
    {
        public Payment(string id, decimal total, List<Paymethod> paymethods, DateTime date) { Id = id; Total = total; Paymethods = paymethods; Date = date; }

        public string Id { get; set; }
        public decimal Total { get; set; }
        public List<Paymethod> Paymethods { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>The till and operator that made the sale.</summary>
    public class Identification
    {
        public Identification(string terminal, string @operator) { Terminal = terminal; Operator = @operator; }

        public string Terminal { get; set; }
        public string Operator { get; set; }
    }

    public class ApiPostNovaCompraData
    {
        [JsonIgnore] public HttpStatusCode Code { get; set; }
        [JsonProperty("discounts")] public ApiDiscountsData Discounts { get; set; } = new ApiDiscountsData();
    }

    public class ApiDiscountsData
    {
        /// <summary>Discount on the whole sale, as a percentage of the subtotal.</summary>
        [JsonProperty("subtotal")] public decimal Subtotal { get; set; }
        [JsonProperty("products")] public List<ApiProductData> Products { get; set; } = new List<ApiProductData>();
    }

    public class ApiProductData
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("quantity")] public decimal Quantity { get; set; }
        [JsonProperty("discount_value")] public decimal DiscountValue { get; set; }
    }

    public class ApiPostRespostaData
    {
        [JsonIgnore] public HttpStatusCode Code { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }
}
