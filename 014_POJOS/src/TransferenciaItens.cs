/*
 * Holds one product line of a transfer. It is tied to its header by transferencia_id and carries
 * quantity, cost and an optional expiry date.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Product line of a stock transfer.
    /// </summary>
    public class TransferenciaItens
    {
        public int transferencia_itens_id { get; set; }
        public int transferencia_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public DateTime? data_validade { get; set; }
        public decimal preco_custo { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int local_estoque_id { get; set; }
        /// <summary>
        /// Text stored next to produto_id, so a line can show the product code and name without
        /// reading the product again.
        /// </summary>
        public string EAN { get; set; }
        public string nome_produto { get; set; }
    }
}
