using System;

namespace POJOS
{
    /// <summary>
    /// Quoted price of a product by a supplier, for choosing the best one.
    /// </summary>
    public class CotacaoResultado
    {
        public int cotacao_fornecedor_id { get; set; }
        public string nome_pessoa { get; set; }
        public int fornecedor_id { get; set; }
        public decimal preco_custo { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public int unidade_medida_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
    }
}
