using System;

namespace POJOS
{
    /// <summary>
    /// PIS/COFINS assessment totals of the sales, per CST; the sales side of ApuracaoPisCofinsEntrada in the same report.
    /// </summary>
    public class ApuracaoPisCofinsSaida
    {
        public string cst { get; set; }
        public decimal total { get; set; }
        public decimal base_pis { get; set; }
        public decimal aliquota_pis { get; set; }
        public decimal valor_pis { get; set; }
        public decimal base_cofins { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal valor_cofins { get; set; }
    }
}
