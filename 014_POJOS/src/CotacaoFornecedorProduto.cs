/*
 * Carries one supplier's quoted cost for a product, with ids of quotation, supplier and product
 * plus their names and EAN.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Price a supplier quoted for a product.
    /// </summary>
    public class CotacaoFornecedorProduto
    {
        public int cotacao_fornecedor_id { get; set; }
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        /// <summary>
        /// Decimal cost that reads 0 until set, so a missing price cannot be told apart from zero.
        /// </summary>
        public decimal preco_custo { get; set; }
        public int fornecedor_id { get; set; }
        public string nome_pessoa { get; set; }
        public int cotacao_id { get; set; }
        public int cotacao_fornecedor_produto_id { get; set; }
        public string ean { get; set; }
    }
}
