/*
 * Customer record embedded in PedidoDetalhe, with JSON keys bound by Newtonsoft attributes.
 */
using Newtonsoft.Json;
using System;
using UTEIS;

namespace MERCAFACIL
{
    public class User : Base
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("telefone")]
        public string Telefone { get; set; }

        [JsonProperty("whatsapp")]
        public string Whatsapp { get; set; }

        /// <summary>
        /// Document numbers are strings, so leading zeros and any punctuation survive as sent.
        /// </summary>
        [JsonProperty("cpf")]
        public string Cpf { get; set; }

        [JsonProperty("cnpj")]
        public string Cnpj { get; set; }

        [JsonProperty("sexo")]
        public string Sexo { get; set; }
        
        /// <summary>
        /// Non-nullable, so a missing birth date reads as DateTime.MinValue.
        /// </summary>
        [JsonProperty("data_nascimento")]
        public DateTime DataNascimento { get; set; }

    }
}
