/*
 * Stores one counted product line; balanco_id ties it to a Balanco header by id only, with no
 * object reference.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Counted product of a stock count.
    /// </summary>
    public class BalancoProduto
    {
        public int balanco_produto_id { get; set; }
        public int produto_id { get; set; }
        public decimal preco_custo { get; set; }
        public decimal quantidade { get; set; }
        public int balanco_id { get; set; }
        public int usuario_cadastro_id { get; set; }
        /// <summary>
        /// Ean and NomeProduto sit beside produto_id; nothing here keeps them consistent with it.
        /// </summary>
        public string Ean { get; set; }
        public string NomeProduto { get; set; }
    }
}
