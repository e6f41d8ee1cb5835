namespace POJOS
{
    /// <summary>
    /// Pre-sale product whose ordered quantity the stock covers.
    /// </summary>
    public class PreVendaProdutoComEstoque
    {
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public decimal quantidade_pedida { get; set; }
    }
}
