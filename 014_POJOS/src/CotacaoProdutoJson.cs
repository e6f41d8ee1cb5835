using System;

namespace POJOS
{
    /// <summary>
    /// Product of a price quotation, as exchanged with the quotation site.
    /// </summary>
    public class CotacaoProdutoJson
    {
        public string nome_produto { get; set; }
        public string cnpj_empresa { get; set; }
        public string preco_custo { get; set; }
        public int produto_id { get; set; }
        public int fornecedor_id { get; set; }
        public string cnpj_fornecedor { get; set; }
        public string ean { get; set; }
        public decimal quantidade { get; set; }
        public int cotacao_id { get; set; }
    }
}
