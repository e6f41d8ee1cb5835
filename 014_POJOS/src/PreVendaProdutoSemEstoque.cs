namespace POJOS
{
    /// <summary>
    /// Pre-sale product whose ordered quantity exceeds the stock, with the stock found.
    /// </summary>
    public class PreVendaProdutoSemEstoque
    {
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public decimal quantidade_pedida { get; set; }
        public decimal quantidade_estoque { get; set; }
    }
}
