/*
 * Links a product to a price family by ids, also carrying the product name and EanPrincipal.
 */
namespace POJOS
{
    public class FamiliaPrecoProduto
    {
        public int familia_preco_produto_id { get; set; }
        public int familia_preco_id { get; set; }
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public string EanPrincipal { get; set; }
    }
}
