/*
 * Extra barcode for a product. Several rows may share one produto_id, each with its own ean and
 * descricao.
 */
namespace POJOS
{
    public class ProdutoEan
    {
        public int produto_ean_id { get; set; }
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string descricao { get; set; }
    }
}
