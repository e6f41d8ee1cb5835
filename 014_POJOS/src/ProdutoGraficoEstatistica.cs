/*
 * One data point for a product chart, keyed by Ano and the Mes text. It holds a general quantidade
 * labelled by tipo, plus separate sale and purchase quantities.
 */
namespace POJOS
{
  public  class ProdutoGraficoEstatistica
    {
        public int Ano { get; set; }
        public string Mes { get; set; }
        public decimal quantidade { get; set; }
        public string tipo { get; set; }
        public decimal quantidadeVenda { get; set; }
        public decimal quantidadeCompra { get; set; }
    }
}
