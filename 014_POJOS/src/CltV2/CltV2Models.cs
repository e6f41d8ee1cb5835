/*
 * Holds the data shapes for a collection flow. Two classes map camelCase or snake_case JSON keys
 * through JsonProperty, and two plain classes use their snake_case property names as they stand. A
 * CltV2Coleta owns its CltV2ItemColeta entries through Itens, which stays null unless the JSON or
 * the caller sets it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace POJOS.CltV2
{
    public class CltV2ItemColeta
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("codigo")]
        public string Codigo { get; set; }
        /// <summary>
        /// Quantidade is a string, so the JSON value is taken as text and any numeric parsing
        /// happens elsewhere.
        /// </summary>
        [JsonProperty("quantidade")]
        public string Quantidade { get; set; }
        [JsonProperty("validade")]
        public DateTime? Validade { get; set; }
    }

    public class CltV2Coleta
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("descricao")]
        public string Descricao { get; set; }
        /// <summary>
        /// DataColeta is non-nullable, unlike the nullable Validade, so a missing key leaves
        /// DateTime.MinValue and a JSON null makes Newtonsoft fail the deserialization.
        /// </summary>
        [JsonProperty("dataColeta")]
        public DateTime DataColeta { get; set; }
        [JsonProperty("status")]
        public bool Status { get; set; }
        [JsonProperty("cnpj_cliente")]
        public string CnpjCliente { get; set; }
        [JsonProperty("itens")]
        public List<CltV2ItemColeta> Itens { get; set; }
    }

    public class CltV2UsuarioRequest
    {
        public int id_empresa { get; set; }
        public string cnpj { get; set; }
        public string email { get; set; }
        public string senha { get; set; }
        public string nome { get; set; }
        public string permissao { get; set; }
    }

    public class CltV2ColetaImportada
    {
        public int clt_v2_coleta_importada_id { get; set; }
        public int id_coleta_remota { get; set; }
        public string cnpj_cliente { get; set; }
        public string descricao { get; set; }
        public DateTime? data_coleta { get; set; }
        public int qtd_itens { get; set; }
        public DateTime data_importacao { get; set; }
        public int usuario_importacao_id { get; set; }
    }
}
