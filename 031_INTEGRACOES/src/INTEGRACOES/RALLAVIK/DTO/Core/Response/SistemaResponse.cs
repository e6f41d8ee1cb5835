/*
 * Maps one system entry and formats it for display.
 */
using Newtonsoft.Json;
using System;

namespace INTEGRACOES.RALLAVIK.DTO.Core.Response
{
    public class SistemaResponse
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        [JsonProperty("dataCriacao")]
        public DateTime? DataCriacao { get; set; }

        [JsonProperty("usuarioCriacao")]
        public string UsuarioCriacao { get; set; }

        /// <summary>
        /// Nome "A" with Descricao "B" gives "A - B". A null or empty Descricao gives just "A".
        /// </summary>
        public override string ToString()
        {
            return $"{Nome}{(string.IsNullOrEmpty(Descricao) ? "" : " - " + Descricao)}";
        }
    }
}
