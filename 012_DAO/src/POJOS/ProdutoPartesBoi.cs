/*
 * Holds one produto_partes_boi row: a parent product, a part product, the part's name and its
 * percentage.
 */
namespace POJOS
{
    public class ProdutoPartesBoi
    {
        public int produto_partes_boi_id { get; set; }
        public int produto_id { get; set; }
        public int produto_id2 { get; set; }
        public string Descricao { get; set; }
        public decimal porcentagem { get; set; }
    }
}
