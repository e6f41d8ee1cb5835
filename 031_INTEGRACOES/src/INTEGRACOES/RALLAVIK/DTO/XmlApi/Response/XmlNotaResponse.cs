/*
 * Maps a note from the XML API listing. XmlApiBll indexes these by Chave, reports Id as the cloud
 * id and uses it to address updates. It treats an empty XmlCancelado as a cancellation not yet
 * recorded. XmlNotaLoteResultado holds the count sent under "quantidade".
 */
using Newtonsoft.Json;
using System;

namespace INTEGRACOES.RALLAVIK.DTO.XmlApi.Response
{
    public class XmlNotaResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("dataEmissao")]
        public DateTime DataEmissao { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }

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

    public class XmlNotaLoteResultado
    {
        [JsonProperty("quantidade")]
        public int Quantidade { get; set; }
    }
}
