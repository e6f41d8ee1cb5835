/*
 * All-string row: a product's Descricao and Ean, a Tipo, and its Atual and Novo values.
 */
namespace POJOS
{
    public class ProdutoSincronizacao
    {
        public string Descricao { get; set; }
        public string Ean { get; set; }
        public string Tipo { get; set; }
        public string Atual { get; set; }
        public string Novo { get; set; }
    }
}
