/*
 * Body sent to the XML API to create or update a note. XmlApiBll fills EmpresaId with the company
 * GUID and TipoNota with "S", and leaves XmlEnvio and XmlInutilizado empty.
 */
using Newtonsoft.Json;
using System;

namespace INTEGRACOES.RALLAVIK.DTO.XmlApi.Requests
{
    public class XmlNotaRequest
    {
        [JsonProperty("empresaId")]
        public string EmpresaId { get; set; }

        [JsonProperty("dataEmissao")]
        public DateTime DataEmissao { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("chave")]
        public string Chave { get; set; }

        [JsonProperty("tipoNota")]
        public string TipoNota { get; set; }

        [JsonProperty("xmlEnvio")]
        public string XmlEnvio { get; set; }

        [JsonProperty("xmlAutorizado")]
        public string XmlAutorizado { get; set; }

        [JsonProperty("xmlCancelado")]
        public string XmlCancelado { get; set; }

        [JsonProperty("xmlInutilizado")]
        public string XmlInutilizado { get; set; }
    }
}
