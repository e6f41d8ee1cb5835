using System;

namespace POJOS
{
    /// <summary>
    /// Daily closing of a terminal sent to ScanTech: net sales, cancelled notes (count and value)
    /// and valid coupons.
    /// </summary>
    public class ScanTechFechamentoDiario
    {
        public decimal montoVentaLiquida { get; set; }
        public int qte_cancelamento { get; set; }
        public decimal valor_cancelamento { get; set; }
        public int qte_cupons { get; set; }
        public DateTime data_saida { get; set; }
        public int terminal_id { get; set; }
    }
}
