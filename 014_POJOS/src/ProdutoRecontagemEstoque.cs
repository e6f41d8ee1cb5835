using System;

namespace POJOS
{
    /// <summary>
    /// Stock recount of a product: quantity before and after, cost and stock location.
    /// </summary>
    public class ProdutoRecontagemEstoque
    {
        public int produto_recontagem_estoque_id { get; set; }
        public int local_estoque_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade_anterior { get; set; }
        public decimal quantidade_atual { get; set; }
        public decimal preco_custo { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public string ean_principal { get; set; }
        public string nome_produto { get; set; }
        public decimal saldo { get; set; }
        public string nome_usuario { get; set; }
    }
}
