using System;

namespace POJOS
{
    /// <summary>
    /// Stock count check line: counted quantity against the stock.
    /// </summary>
    public class BalancoCritica
    {
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public string Ean { get; set; }
        public decimal quantidadeBalanco { get; set; }
        public decimal quantidadeEstoque { get; set; }
        public decimal Saldo { get; set; }
    }
}
