/*
 * Maps one item's outcome in a batch call: the ERP code sent, remote id, status string, changed
 * field names and error text.
 */
using Newtonsoft.Json;

namespace INTEGRACOES.RALLAVIK.DTO.Core.Response
{
    public class LoteItemResultado
    {
        [JsonProperty("codigoErp")]
        public string CodigoErp { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("camposAlterados")]
        public string[] CamposAlterados { get; set; }

        [JsonProperty("erro")]
        public string Erro { get; set; }
    }
}
