/*
 * One size and colour variant of a product. The colour is held both as IdCor and as NomeCor text.
 */
namespace POJOS
{
  public  class ProdutoGrade
    {
        public int IdProdutoGrade { get; set; }
        public int IdProduto { get; set; }
        public string Tamanho { get; set; }
        public int IdCor { get; set; }
        public string NomeCor { get; set; }
    }
}
