/*
 * One purchase-suggestion row per product, with minimum, ideal and current stock, suggested and
 * ordered quantities, cost, last purchase and sale dates with day counts, unit, supplier and last
 * purchase quantity.
 */
using System;

namespace POJOS
{
    public class SugestaoCompra
    {
        public int produto_id { get; set; }
        public String EAN { get; set; }
        public String nome_produto { get; set; }
        public decimal estoque_minimo { get; set; }
        public decimal estoque_ideal { get; set; }
        public decimal estoque_atual { get; set; }
        /// <summary>
        /// Quantidade_Sugerida is a stored value, and nothing here derives it from the stock
        /// fields.
        /// </summary>
        public decimal Quantidade_Sugerida { get; set; }
        public decimal PrecoCusto { get; set; }
        public DateTime? data_compra { get; set; }
        public DateTime? data_venda { get; set; }
        public int DiasVenda { get; set; }
        public int DiasCompra { get; set; }
        public String UnMedida { get; set; }
        public String NomeFornecedor { get; set; }
        public decimal Quantidade_Ultima_Compra { get; set; }
        public decimal MGD { get; set; }
        public decimal quantidade_pedido { get; set; }
    }
}
