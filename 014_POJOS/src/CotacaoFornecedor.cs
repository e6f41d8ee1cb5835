using System;

namespace POJOS
{
    /// <summary>
    /// Supplier invited to a price quotation.
    /// </summary>
    public class CotacaoFornecedor
    {
        public int cotacao_fornecedor_id { get; set; }
        public int cotacao_id { get; set; }
        public int fornecedor_id { get; set; }
    }
}
