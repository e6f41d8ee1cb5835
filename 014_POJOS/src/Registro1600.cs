/*
 * Per-pessoa_id pair of decimal totals, tot_credito and tot_debito.
 */
namespace POJOS
{
    public class Registro1600
    {
        public int pessoa_id { get; set; }
        public decimal tot_credito { get; set; }
        public decimal tot_debito { get; set; }
    }
}
