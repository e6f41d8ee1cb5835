/*
 * One product row of an ABC ranking, with quantity, sales and cost totals, a percentage and its
 * band in faixa, all filled in by whoever builds the row.
 */
namespace POJOS
{
    public class CurvaABC
    {
        public int idCurva { get; set; }
        public string ean { get; set; }
        public string nome { get; set; }
        public string un_medida { get; set; }
        public decimal quantidade { get; set; }
        public decimal total_venda { get; set; }
        public decimal total_custo { get; set; }
        public decimal percentual { get; set; }
        public string faixa { get; set; }
    }
}
