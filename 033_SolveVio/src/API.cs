/*
 * Defines the entry object that wires one ApiClient to two manager objects, plus the request
 * models the managers serialize with Newtonsoft.Json. The JsonProperty attributes fix the
 * snake_case field names sent over the wire, so a C# property can be renamed only while its
 * attribute stays. A coupon (CupomForm) carries its item lines as ProdutoCupom and its payments as
 * Pagamento. Produto and ProdutoCupom share the catalogue fields of BaseProduto, while Operador
 * stands alone.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolveVio
{
    public class SolveVioClient
    {
        public readonly ApiClient api;
        public readonly TransactionManager transactions;
        public readonly ERPDataManager dadosErp;

        /// <summary>
        /// Both managers keep a back-reference to this object and read its api field at each call.
        /// They therefore share the one HttpClient, token and base address built here. A null
        /// apiUrl falls through to ApiClient's configured or built-in default.
        /// </summary>
        public SolveVioClient(string apiToken, string apiUrl = null)
        {
            api = new ApiClient(apiToken, apiUrl);
            transactions = new TransactionManager(this);
            dadosErp = new ERPDataManager(this);
        }
    }

    #region MODELO Cupom

    public class CupomForm
    {

        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("coupon")]
        public string Coupon { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("operator_id")]
        public string OperatorId { get; set; }

        [JsonProperty("pdv_code")]
        public string PdvCode { get; set; }

        [JsonProperty("time")]
        public string Time { get; set; }

        [JsonProperty("total_value")]
        public decimal TotalValue { get; set; }

        [JsonProperty("total_value_with_discount")]
        public decimal TotalValueWithDiscount { get; set; }

        [JsonProperty("transaction_id")]
        public string TransactionId { get; set; }

        /// <summary>
        /// These two have no JsonProperty, so they serialize under their C# names exactly as
        /// written. Being int, they go out as 0 when unset rather than being omitted.
        /// </summary>
        public int nf_saida_id { get; set; }
        public int status_sefaz { get; set; }

        /// <summary>
        /// Items and Payments start as empty lists, so a coupon built without them serializes as []
        /// instead of null.
        /// </summary>
        [JsonProperty("items")]
        public List<ProdutoCupom> Items { get; set; } = new List<ProdutoCupom>();

        /// <summary>
        /// Sent as "pdv" unless the caller sets another value.
        /// </summary>
        [JsonProperty("origin")]
        public string Origin { get; set; } = "pdv";

        [JsonProperty("payments")]
        public List<Pagamento> Payments { get; set; } = new List<Pagamento>();


    }

    #endregion

    #region DTOs Operador

    public class Operador
    {
        [JsonProperty("birth_date")]
        public string BirthDate { get; set; }

        [JsonProperty("document_no")]
        public string DocumentNo { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    #endregion

    #region MODELO Produto

    public class BaseProduto
    {

        [JsonProperty("department")]
        public string Department { get; set; }

        [JsonProperty("ean")]
        public string Ean { get; set; }

        [JsonProperty("family")]
        public string Family { get; set; }

        [JsonProperty("group")]
        public string Group { get; set; }

        [JsonProperty("product_name")]
        public string ProductName { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }
    }

    public class Produto : BaseProduto
    {
        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("cost")]
        public decimal Cost { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        /// <summary>
        /// Sent as "un" when the caller leaves it unset.
        /// </summary>
        [JsonProperty("unit_type")]
        public string UnitType { get; set; } = "un";
    }

    public class ProdutoCupom : BaseProduto
    {

        [JsonProperty("quantity")]
        public decimal Quantity { get; set; }

        [JsonProperty("packing_quantity")]
        public decimal PackingQuantity { get; set; }

        [JsonProperty("total_value")]
        public decimal TotalValue { get; set; }

        [JsonProperty("total_value_with_discount")]
        public decimal TotalValueWithDiscount { get; set; }

        [JsonProperty("unit_value")]
        public decimal UnitValue { get; set; }

        /// <summary>
        /// Starts empty, so an item with no category serializes as [] rather than null.
        /// </summary>
        [JsonProperty("category_branch")]
        public List<string> CategoryBranch { get; set; } = new List<string>();
    }

    #endregion

    #region MODELO Pagamento

    public class Pagamento
    {

        [JsonProperty("acquirer_id")]
        public string AcquirerId { get; set; }

        [JsonProperty("acquirer_name")]
        public string AcquirerName { get; set; }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }

        [JsonProperty("authorizer_id")]
        public string AuthorizerId { get; set; }

        [JsonProperty("authorizer_name")]
        public string AuthorizerName { get; set; }

        /// <summary>
        /// Plain int, so an unset value goes out as 0.
        /// </summary>
        [JsonProperty("instalments")]
        public int Instalments { get; set; }

        [JsonProperty("payment_form")]
        public string PaymentForm { get; set; }

    }

    #endregion

}
