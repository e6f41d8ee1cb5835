/*
 * Defines the JSON contracts for a product tax service. A push request sends company, contact and
 * product tax data, and the push, query and pull responses bring back ids, client lists, revised
 * products and pagination. Request classes use their snake_case property names as JSON keys, while
 * response classes map camelCase keys to PascalCase properties through JsonProperty.
 * TrbV2HistoricoCorrecao has no JSON mapping and records one field change, with its old and new
 * values kept as text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace POJOS.TrbV2
{
    public class TrbV2Empresa
    {
        public string nome { get; set; }
        public string cnpj { get; set; }
        public string email { get; set; }
    }

    public class TrbV2Contador
    {
        public string email { get; set; }
        public string cnpj { get; set; }
    }

    public class TrbV2Produto
    {
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public string ncm { get; set; }
        public string cest { get; set; }
        /// <summary>
        /// With default serializer settings, NullValueHandling.Ignore leaves the key out of the
        /// request when the value is null. The three fields marked this way are the only ones
        /// treated so, and every other null is sent as an explicit JSON null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string cod_natureza_receita { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? reducao_base_icms { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? percentual_icms { get; set; }
        /// <summary>
        /// From here on the numeric fields are non-nullable decimals, so an unset value is sent as
        /// 0 rather than left out.
        /// </summary>
        public string tipo_aliquota_icms { get; set; }
        public string tipo_pis_cofins { get; set; }
        public string cbenef { get; set; }
        public string motivo_cbenef { get; set; }
        public decimal aliquota_fcp { get; set; }
        public string cst_cbs { get; set; }
        public string cst_ibs { get; set; }
        public string cclass_trib { get; set; }
        public string ccred_pres { get; set; }
        public decimal aliquota_cbs { get; set; }
        public decimal reducao_cbs { get; set; }
        public decimal aliquota_ibs { get; set; }
        public decimal reducao_ibs { get; set; }
    }

    public class TrbV2PushRequest
    {
        public TrbV2Empresa empresa { get; set; }
        public TrbV2Contador contador { get; set; }
        /// <summary>
        /// produto holds the whole product list even though the key is singular, and that key name
        /// is what the request carries.
        /// </summary>
        public List<TrbV2Produto> produto { get; set; }
    }

    public class TrbV2PushResponse
    {
        /// <summary>
        /// Both values are read as strings, so Newtonsoft turns a numeric JSON id into its text
        /// form.
        /// </summary>
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
        
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    public class TrbV2ConsultarCompanyUser
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }
        [JsonProperty("cpf")]
        public string Cpf { get; set; }
    }

    public class TrbV2ConsultarCliente
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("companyUserId")]
        public string CompanyUserId { get; set; }
        [JsonProperty("statusUserInClient")]
        public string StatusUserInClient { get; set; }
        /// <summary>
        /// These timestamps are non-nullable, so a JSON null makes deserialization fail, while an
        /// absent key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }
        [JsonProperty("companyUser")]
        public TrbV2ConsultarCompanyUser CompanyUser { get; set; }
    }

    public class TrbV2ConsultarResponse
    {
        /// <summary>
        /// Count, TotalPages and CurrentPage are taken as sent, and nothing here checks them
        /// against the length of Clients.
        /// </summary>
        [JsonProperty("clients")]
        public List<TrbV2ConsultarCliente> Clients { get; set; }
        [JsonProperty("count")]
        public int Count { get; set; }
        [JsonProperty("totalPages")]
        public int TotalPages { get; set; }
        [JsonProperty("currentPage")]
        public int CurrentPage { get; set; }
    }

    public class TrbV2PullClient
    {
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// Repeats Description and Cnpj from TrbV2PullClient and adds its own Id and
    /// StatusUserInClient.
    /// </summary>
    public class TrbV2PullUserInClient
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("statusUserInClient")]
        public string StatusUserInClient { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }
    }

    public class TrbV2ProdutoRevisado
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
        [JsonProperty("userInClientId")]
        public string UserInClientId { get; set; }
        /// <summary>
        /// ProductId arrives as text from the service, while ProdutoIdLocal below is an int held
        /// only locally.
        /// </summary>
        [JsonProperty("productId")]
        public string ProductId { get; set; }
        /// <summary>
        /// JsonIgnore keeps ProdutoIdLocal out of both serialization and deserialization, so it is
        /// 0 after a pull until the caller sets it.
        /// </summary>
        [JsonIgnore]
        public int ProdutoIdLocal { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("ean")]
        public string Ean { get; set; }
        [JsonProperty("ncm")]
        public string Ncm { get; set; }
        [JsonProperty("cest")]
        public string Cest { get; set; }
        [JsonProperty("icmsTaxationType")]
        public string IcmsTaxationType { get; set; }
        /// <summary>
        /// Rates and reductions are nullable here, so a missing or null key stays null and can be
        /// told apart from an explicit 0. This differs from the non-nullable decimals sent in
        /// TrbV2Produto.
        /// </summary>
        [JsonProperty("fcpRate")]
        public decimal? FcpRate { get; set; }
        [JsonProperty("icmsPercentage")]
        public decimal? IcmsPercentage { get; set; }
        [JsonProperty("icmsReduction")]
        public decimal? IcmsReduction { get; set; }
        [JsonProperty("pisCofinsType")]
        public string PisCofinsType { get; set; }
        [JsonProperty("revenueNature")]
        public string RevenueNature { get; set; }
        [JsonProperty("cbenef")]
        public string Cbenef { get; set; }
        [JsonProperty("cbenefReason")]
        public string CbenefReason { get; set; }
        [JsonProperty("cstCbs")]
        public string CstCbs { get; set; }
        [JsonProperty("cstIbs")]
        public string CstIbs { get; set; }
        [JsonProperty("taxClassification")]
        public string TaxClassification { get; set; }
        [JsonProperty("presumedCreditCode")]
        public string PresumedCreditCode { get; set; }
        [JsonProperty("cbsRate")]
        public decimal? CbsRate { get; set; }
        [JsonProperty("cbsReduction")]
        public decimal? CbsReduction { get; set; }
        [JsonProperty("ibsRate")]
        public decimal? IbsRate { get; set; }
        [JsonProperty("ibsReduction")]
        public decimal? IbsReduction { get; set; }
        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// Divergencias is local-only text that JSON ignores, like ProdutoIdLocal, so it is null
        /// after deserialization until the caller fills it.
        /// </summary>
        [JsonIgnore]
        public string Divergencias { get; set; }
    }

    /// <summary>
    /// Records one changed field of one product, with the before and after values kept as strings
    /// so any field type fits the same record.
    /// </summary>
    public class TrbV2HistoricoCorrecao
    {
        public DateTime DataHora { get; set; }
        public int ProdutoIdLocal { get; set; }
        public string Ean { get; set; }
        public string Descricao { get; set; }
        public string Campo { get; set; }
        public string ValorAnterior { get; set; }
        public string ValorNovo { get; set; }
    }

    /// <summary>
    /// HasNext and HasPrev are read from the response as given, not derived from Page and
    /// TotalPages.
    /// </summary>
    public class TrbV2Pagination
    {
        [JsonProperty("page")]
        public int Page { get; set; }
        [JsonProperty("limit")]
        public int Limit { get; set; }
        [JsonProperty("totalPages")]
        public int TotalPages { get; set; }
        [JsonProperty("totalItems")]
        public int TotalItems { get; set; }
        [JsonProperty("hasNext")]
        public bool HasNext { get; set; }
        [JsonProperty("hasPrev")]
        public bool HasPrev { get; set; }
    }

    public class TrbV2PullResponse
    {
        [JsonProperty("client")]
        public TrbV2PullClient Client { get; set; }
        [JsonProperty("userInClient")]
        public TrbV2PullUserInClient UserInClient { get; set; }
        /// <summary>
        /// Products is null when the key is absent and an empty list when the service sends an
        /// empty array.
        /// </summary>
        [JsonProperty("products")]
        public List<TrbV2ProdutoRevisado> Products { get; set; }
        [JsonProperty("pagination")]
        public TrbV2Pagination Pagination { get; set; }
    }
}
