/*
 * Links produto_id to a second product in produto_id2, with a Descricao and a decimal porcentagem
 * share.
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
