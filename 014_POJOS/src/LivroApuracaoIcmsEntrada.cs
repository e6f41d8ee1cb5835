/*
 * Holds one input-side ICMS tally line keyed by CFOP and CST, with total, ICMS base, rate and tax
 * amount as decimals.
 */
namespace POJOS
{
    public class LivroApuracaoIcmsEntrada
    {
        public string cfop { get; set; }

        public decimal total { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal aliquota { get; set; }

        public decimal valor_icms { get; set; }

        public string cst { get; set; }
    }
}
