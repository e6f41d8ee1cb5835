/*
 * Holds one Orcamento line linked to its header by orcamento_id. Prices, acrescimos, descontos and
 * total_item are all stored values, and nothing here computes total_item from quantidade and
 * preco_vendido.
 */
using System;

namespace POJOS
{
    public class OrcamentoItem
    {
        public int orcamento_item_id { get; set; }
        public int orcamento_id { get; set; }
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public decimal preco_custo { get; set; }
        public decimal preco_venda { get; set; }
        public decimal preco_vendido { get; set; }
        /// <summary>
        /// A percent and an absolute amount are both kept for acrescimos and for descontos, and no
        /// rule here keeps them in step.
        /// </summary>
        public decimal percentual_acrescimo { get; set; }
        public decimal acrescimos { get; set; }
        public decimal percentual_desconto { get; set; }
        public decimal descontos { get; set; }
        public decimal quantidade { get; set; }
        public decimal total_item { get; set; }
        public string observacao { get; set; }
        public DateTime? data_validade { get; set; }
        public string reservar_estoque { get; set; }
        public int entrega { get; set; }
        public string Ean { get; set; }
        public string UnidadeSaida { get; set; }
        public int local_estoque_id { get; set; }
    }
}
