/*
 * Links two product ids, produto_id and produto2_id, under its own key.
 */
namespace POJOS
{
    public class ProdutoSemelhantes
    {
        public int produto_semelhantes_id { get; set; }
        public int produto_id { get; set; }
        public int produto2_id { get; set; }
    }
}
