using System;

namespace POJOS
{
    /// <summary>
    /// Product of a price quotation.
    /// </summary>
    public class CotacaoProduto
    {
        public int cotacao_produto_id { get; set; }
        public int cotacao_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
    }
}
