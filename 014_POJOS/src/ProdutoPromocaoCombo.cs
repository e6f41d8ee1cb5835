using System;

namespace POJOS
{
    /// <summary>
    /// Row of a combo promotion. It pairs combo data (id, name, tag, purchase value, inactive flag,
    /// audit fields) with one participating product, its discount, quantities and quantity-discount
    /// settings. Dates are nullable, and unset numbers read 0.
    /// </summary>
    public class ProdutoPromocaoCombo
    {
        public int produto_promocao_combo_id { get; set; }
        public string nome_produto_promocao_combo { get; set; }
        public string tag { get; set; }
        public decimal valor_compra { get; set; }
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public decimal percentual_desconto { get; set; }
        /// <summary>
        /// quantidade_item and quantidade_item_combo are ints, while the quantity-discount fields
        /// below are decimals.
        /// </summary>
        public int quantidade_item { get; set; }
        public string inativo { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        /// <summary>
        /// total_compra_item is stored, not computed from quantity, valor_compra and
        /// percentual_desconto.
        /// </summary>
        public decimal total_compra_item { get; set; }
        public int quantidade_item_combo { get; set; }
        public decimal quantidade_desconto { get; set; }
        public decimal quantidade_limite_desconto_por_quantidade { get; set; }
        public string tipo_desconto_por_quantidade { get; set; }
        public decimal desconto_por_quantidade { get; set; }
    }
}
