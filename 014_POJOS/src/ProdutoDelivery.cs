/*
 * Holds one product row with ean, id, descricao, preco, custo, estoque and grupo. ativo is text
 * rather than bool.
 */
namespace POJOS
{
    public class ProdutoDelivery
    {
        public string ean { get; set; }
        public int id { get; set; }
        public string descricao { get; set; }
        public decimal preco { get; set; }
        public decimal custo { get; set; }
        public string ativo { get; set; }
        public decimal estoque { get; set; }
        public int grupo { get; set; }

        public ProdutoDelivery() { }
    }
}
