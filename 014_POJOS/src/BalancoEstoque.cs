using System;

namespace POJOS
{
    /// <summary>
    /// Stock position of a product at a stock count.
    /// </summary>
    public class BalancoEstoque
    {
        public int balanco_id { get; set; }
        public int produto_id { get; set; }
        public int unidade_medida_id { get; set; }
        public decimal quantidade { get; set; }
        public int balanco_estoque_id { get; set; }
        public decimal preco_custo { get; set; }
    }
}
