/*
 * Defines four row shapes for ICMS book reports: per-invoice input rows and per-invoice output
 * rows, then output totals grouped by CFOP and by UF plus CFOP. The two per-invoice types share
 * note number, UF, model, series, accounting value, CFOP, rate, base and tax, and only the input
 * row names a supplier. The grouped types drop invoice detail and add two exempt-value columns.
 * Dates are nullable, so a row without a date holds null rather than DateTime.MinValue.
 */
using System;

namespace POJOS
{
    public class LivroEntradaIcms
    {
        public DateTime? data_entrada { get; set; }

        /// <summary>
        /// numero_nota is an int, so leading zeros in a note number are not kept, while serie stays
        /// a string.
        /// </summary>
        public int numero_nota { get; set; }

        public string uf { get; set; }

        public string modelo { get; set; }

        public string serie { get; set; }

        public string fornecedor { get; set; }
        
        public decimal valor_contabil { get; set; }

        public string cfop { get; set; }

        public decimal aliquota { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal valor_icms { get; set; }
    }

    public class LivroSaidaIcms
    {
        public DateTime? data_saida { get; set; }

        public int numero_nota { get; set; }

        public string uf { get; set; }

        public string modelo { get; set; }

        public string serie { get; set; }

        public decimal valor_contabil { get; set; }

        public string cfop { get; set; }

        public decimal aliquota { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal valor_icms { get; set; }
    }

    public class LivroSaidaIcmsCfop
    {
        public string cfop { get; set; }

        public decimal valor_contabil { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal valor_icms { get; set; }

        /// <summary>
        /// The two exempt amounts are independent decimals; neither is summed into the other or
        /// into valor_contabil by this type.
        /// </summary>
        public decimal valor_isentas_nao_tributadas { get; set; }

        public decimal valor_isentas_outras { get; set; }
    }

    public class LivroSaidaIcmsCfopUf
    {
        public string uf { get; set; }

        public string cfop { get; set; }

        public decimal valor_contabil { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal valor_icms { get; set; }

        public decimal valor_isentas_nao_tributadas { get; set; }

        public decimal valor_isentas_outras { get; set; }
    }
}
