/*
 * Holds one income statement line with debit, credit and summary figures such as net revenue, cost
 * of goods, gross profit and turnover.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Line of the income statement (DRE).
    /// </summary>
    public class DRE
    {
        public string codigo_conta { get; set; }
        public string nome_conta { get; set; }
        public decimal valor_debito { get; set; }
        public decimal valor_credito { get; set; }
        public string tipo_despesa { get; set; }
        public decimal valor_receita_liquida { get; set; }
        /// <summary>
        /// Decimal stored alongside the money values; the class gives it no unit.
        /// </summary>
        public decimal tamanho_loja { get; set; }
        public decimal valor_cmv { get; set; }
        public decimal valor_lucro_bruto { get; set; }
        public decimal valor_faturamento { get; set; }
    }
}
