/*
 * Mirrors the input tally for the output side with the same six fields (CST, CFOP, total, rate,
 * ICMS base, tax) in a different order.
 */
namespace POJOS
{
    public class LivroApuracaoIcmsSaida
    {
        public string cst { get; set; }

        public string cfop { get; set; }

        public decimal total { get; set; }

        public decimal aliquota { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal valor_icms { get; set; }
    }
}
