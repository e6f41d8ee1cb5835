/*
 * Describes one line of an order as read from JSON, with Newtonsoft attributes binding each
 * snake_case key to a property; PedidoDetalhe.Itens holds a list of these.
 */
using Newtonsoft.Json;
using UTEIS;

namespace MERCAFACIL
{
    public class Item : Base
    {
  
        [JsonProperty("codigo")]
        public string Codigo { get; set; }

        [JsonProperty("gtin")]
        public string Gtin { get; set; }

        [JsonProperty("gtin_recebido_do_erp")]
        public string GtinRecebidoDoErp { get; set; }

        [JsonProperty("nome_produto")]
        public string NomeProduto { get; set; }

        [JsonProperty("unidade_medida")]
        public string UnidadeMedida { get; set; }

        [JsonProperty("estoque")]
        public decimal Quantidade { get; set; }

        /// <summary>
        /// Prices and totals are decimal so cents are kept exactly; a key missing from the JSON
        /// leaves the value at 0.
        /// </summary>
        [JsonProperty("preco")]
        public decimal Preco { get; set; }

        [JsonProperty("similar")]
        public bool Similar { get; set; }

        [JsonProperty("descricao_fracao")]
        public string DescricaoFracao { get; set; }

        [JsonProperty("quantidade")]
        public decimal Estoque { get; set; }

        [JsonProperty("quantidade_troca_por_pontos")]
        public int QuantidadeTrocaPorPontos { get; set; }

        [JsonProperty("desconto")]
        public decimal Desconto { get; set; }

        [JsonProperty("subtotal")]
        public decimal Subtotal { get; set; }

        /// <summary>
        /// Strings stay null when the key is absent, unlike the numeric fields.
        /// </summary>
        [JsonProperty("observacao")]
        public string Observacao { get; set; }

    }
}
