/*
 * Maps a paged listing of quote results, with items in Data, the page position in Pagination and a
 * separate server-reported Count. Each item pairs a uuid with an inner "data" object holding one
 * product and the suppliers' unit prices for it. The JSON name "data" therefore appears at two
 * levels.
 */
using System;
using System.Collections.Generic;

namespace INTEGRACOES.RALLAVIK.DTO.CTB_V2.Response
{
    using Newtonsoft.Json;

    public class CotacaoPullResponse
    {
        [JsonProperty("data")]
        public List<CotacaoPullItem> Data { get; set; }

        [JsonProperty("pagination")]
        public CotacaoPullPagination Pagination { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }
    }

    public class CotacaoPullItem
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("data")]
        public CotacaoPullItemData Data { get; set; }
    }

    public class CotacaoPullItemData
    {
        [JsonProperty("product")]
        public CotacaoPullProduct Product { get; set; }

        /// <summary>
        /// Despite the singular name, Supplier is a list with one entry per supplier.
        /// </summary>
        [JsonProperty("supplier")]
        public List<CotacaoPullSupplier> Supplier { get; set; }
    }

    public class CotacaoPullProduct
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("amount")]
        public decimal Amount { get; set; }
    }

    public class CotacaoPullSupplier
    {
        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// decimal holds the JSON number without binary floating-point rounding.
        /// </summary>
        [JsonProperty("unitPrice")]
        public decimal UnitPrice { get; set; }

        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }
    }

    public class CotacaoPullPagination
    {
        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("totalPages")]
        public int TotalPages { get; set; }

        [JsonProperty("totalItems")]
        public int TotalItems { get; set; }

        /// <summary>
        /// HasNext and HasPrev are taken as sent, and nothing here derives them from Page and
        /// TotalPages.
        /// </summary>
        [JsonProperty("hasNext")]
        public bool HasNext { get; set; }

        [JsonProperty("hasPrev")]
        public bool HasPrev { get; set; }
    }
}
