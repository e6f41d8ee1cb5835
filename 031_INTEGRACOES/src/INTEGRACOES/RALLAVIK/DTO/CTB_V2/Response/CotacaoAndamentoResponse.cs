/*
 * Maps the progress of one quote, with the quote summary under "quote" and each supplier's status
 * under "suppliers", using JSON names fixed by attributes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace INTEGRACOES.RALLAVIK.DTO.CTB_V2.Response
{
    public class CotacaoAndamentoResponse
    {
        [JsonProperty("quote")]
        public QuoteResumo Quote { get; set; }

        [JsonProperty("suppliers")]
        public List<SupplierResumo> Suppliers { get; set; }
    }

    public class QuoteResumo
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt are non-nullable, so a response that omits them leaves
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }
    }


    public class SupplierResumo
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }

        /// <summary>
        /// Supplier status stays a raw string, and its values are not checked here.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }
    }
}
