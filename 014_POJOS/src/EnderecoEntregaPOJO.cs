/*
 * Seven-string data holder whose JsonProperty attributes set the Newtonsoft.Json key names, mostly
 * lowercase forms of the property names.
 */
using System;
using Newtonsoft.Json;

namespace POJOS
{ 
    public class EnderecoEntregaPOJO
   {
        [JsonProperty("cidade")]
        public String Cidade { get; set; }
        [JsonProperty("cep")]
        public String Cep { get; set; }
        [JsonProperty("bairro")]
        public String Bairro { get; set; }
        [JsonProperty("rua")]
        public String Rua { get; set; }
        [JsonProperty("numero")]
        public String Numero { get; set; }
        [JsonProperty("complemento")]
        public String Complemento { get; set; }
        /// <summary>
        /// Newtonsoft matches names case-insensitively but not across underscores, so a key
        /// ponto_referencia would not fill PontoReferencia without this attribute.
        /// </summary>
        [JsonProperty("ponto_referencia")]
        public String PontoReferencia { get; set; }
   }
}
