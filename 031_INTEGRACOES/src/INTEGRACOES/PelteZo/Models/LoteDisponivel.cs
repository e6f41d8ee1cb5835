/*
 * Request and item shapes for the batch and product-lookup calls, serialized with Newtonsoft.Json.
 * Each JsonProperty fixes the lowercase key that is written and read, so renaming a C# property
 * leaves the wire format unchanged.
 */
using Newtonsoft.Json;

namespace INTEGRACOES.PelteZo.Models
{
    public class LoteDisponivel
    {
        [JsonProperty("lote")] public long Lote { get; set; }
        [JsonProperty("tamanho")] public long Tamanho { get; set; }
        [JsonProperty("posicao")] public int Posicao { get; set; }
    }

    public class ConfirmaLoteRequest
    {
        [JsonProperty("lote")] public long Lote { get; set; }
        [JsonProperty("posicao")] public int Posicao { get; set; }
    }

    public class GetByCodeRequest
    {
        [JsonProperty("code")] public long Code { get; set; }
    }

    public class GetByEanRequest
    {
        [JsonProperty("ean")] public string Ean { get; set; }
    }
}
