/*
 * Links a payment method amount to a movement, shift and outgoing invoice purely by int ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Payment method amount of a till movement.
    /// </summary>
    public class CaixaFormaPagamentos
    {
        public int IdCaixaMovimento { get; set; }
        public int IdFormaPagamento { get; set; }
        public int IdNfSaida { get; set; }
        /// <summary>
        /// Decimal amount that reads 0 until set, with no sign rule here.
        /// </summary>
        public decimal Valor { get; set; }
        public int IdCaixaTurnos { get; set; }
        public string Sincronizado { get; set; }
        public int IdCaixaFormaPagamentos { get; set; }
    }
}
