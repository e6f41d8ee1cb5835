using System;

namespace POJOS
{
 /// <summary>
 /// One line of a pre-sale, tied to its header by pre_venda_id. It holds prices at cost, list and
 /// sold stages, surcharge and discount each as a percent and an amount, quantity, totals,
 /// dimensions and stock location.
 /// </summary>
 public   class PreVendaItem
    {
        public int pre_venda_item_id { get; set; }
        public int pre_venda_id { get; set; }
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public decimal preco_custo { get; set; }
        public decimal preco_venda { get; set; }
        /// <summary>
        /// Each percent and amount pair is stored side by side, and neither is derived from the
        /// other. For example, 10% on 50.00 appears as 5.00 only if the caller writes both.
        /// </summary>
        public decimal preco_vendido { get; set; }
        public decimal percentual_acrescimo { get; set; }
        public decimal acrescimos { get; set; }
        public decimal percentual_desconto { get; set; }
        public decimal descontos { get; set; }
        public decimal quantidade { get; set; }
        public decimal total_item { get; set; }
        public string observacao { get; set; }
        public DateTime? data_validade { get; set; }
        public int entrega { get; set; }
        public string Ean { get; set; }
        public string UnidadeSaida { get; set; }
        public string reservar_estoque { get; set; }
        public decimal sub_total { get; set; }
        public int sngpc_movimento_id { get; set; }
        /// <summary>
        /// metro_cubico is stored, not computed from altura, largura and comprimento.
        /// </summary>
        public decimal metro_cubico { get; set; }
        public decimal altura { get; set; }
        public decimal largura { get; set; }
        public decimal comprimento { get; set; }
        public int local_estoque_id { get; set; }
        public byte[] foto { get; set; }
        public string Referencia { get; set; }
        /// <summary>
        /// produto_id_kit and quantidade_kit read 0 when the line carries no kit link.
        /// </summary>
        public int produto_id_kit { get; set; }
        public decimal quantidade_kit { get; set; }
    }
}
