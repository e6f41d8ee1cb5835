namespace POJOS
{
    /// <summary>
    /// Log of a product price change: old and new price and where it came from.
    /// </summary>
    public class ProdutoAlteracaoPreco
    {
        public int produto_alteracao_preco_id { get; set; }
        public int empresa_id { get; set; }
        public int produto_id { get; set; }
        public decimal preco_anterior { get; set; }
        public decimal preco_atual { get; set; }
        public string origem { get; set; }
        public int usuario_cadastro_id { get; set; }
    }
}
