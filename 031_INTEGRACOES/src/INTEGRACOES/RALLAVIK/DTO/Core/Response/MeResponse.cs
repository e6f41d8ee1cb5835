using Newtonsoft.Json;

namespace INTEGRACOES.RALLAVIK.DTO.Core.Response
{
    /// <summary>
    /// EmpresaId here is the GUID that gets stored locally as guid_rallavik.
    /// </summary>
    public class MeResponse
    {
        [JsonProperty("empresaId")]
        public string EmpresaId { get; set; }

        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }
    }
}
