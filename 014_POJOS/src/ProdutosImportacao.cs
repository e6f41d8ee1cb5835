/*
 * Three-string row of Ean, Desricao and Ncm, with no key or numeric field.
 */
namespace POJOS
{
    public class ProdutosImportacao
    {
        public string Ean { get; set; }
        public string Desricao { get; set; }
        public string Ncm { get; set; }
    }
}
