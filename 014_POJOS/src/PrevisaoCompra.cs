using System;

namespace POJOS
{
    /// <summary>
    /// Purchase forecast line built from the purchase suggestion: stock, average daily sales (MGD), coverage and suggested quantity.
    /// </summary>
    public class PrevisaoCompra
    {
        public int produto_id { get; set; }
        public string EAN { get; set; }
        public string nome_produto { get; set; }
        public decimal preco_custo { get; set; }
        public decimal Quantidade_Ultima_Compra { get; set; }
        public DateTime? data_compra { get; set; }
        public string NomeFornecedor { get; set; }
        public decimal estoque_atual { get; set; }
        public decimal quantidade_pedido { get; set; }
        public decimal estoque_cobertura { get; set; }
        public decimal MGD { get; set; }
        public decimal quantidade_sugerida { get; set; }
    }
}
