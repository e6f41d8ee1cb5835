/*
 * One generic envelope deserializes every API reply. T is the payload type each service call
 * chooses (string, a list of LoteDisponivel or ProdutoPelteZo, or object), and any keys a reply
 * omits stay null or default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace INTEGRACOES.PelteZo.Models
{
    public class PelteZoResponse<T>
    {
        [JsonProperty("error")] public bool Error { get; set; }
        [JsonProperty("token")] public string Token { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("code")] public int? Code { get; set; }
        [JsonProperty("lote")] public long? Lote { get; set; }
        [JsonProperty("posicao")] public int? Posicao { get; set; }
        [JsonProperty("client")] public string Client { get; set; }
        [JsonProperty("taxType")] public string TaxType { get; set; }
        [JsonProperty("uf")] public string Uf { get; set; }
        [JsonProperty("data")] public T Data { get; set; }
        [JsonProperty("exception")] public string Exception { get; set; }
        /// <summary>
        /// Held as a raw JToken so that any JSON shape the API sends under this key is accepted.
        /// </summary>
        [JsonProperty("invalidos")] public JToken Invalidos { get; set; }
    }
}
