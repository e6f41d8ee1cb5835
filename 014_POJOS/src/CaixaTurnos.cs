/*
 * Holds one shift of a till with its opening and closing times, its totals and the operator and
 * terminal names.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Shift of a till.
    /// </summary>
    public class CaixaTurnos
    {
        public int IdCaixaAberturaFechamento { get; set; }
        public string sincronizado { get; set; }
        public int IdOperador { get; set; }
        public int IdSupervisor { get; set; }
        /// <summary>
        /// Times of day are TimeSpan?, while the dates live in data_movimento and data_fechamento.
        /// </summary>
        public TimeSpan? HoraAbertura { get; set; }
        public TimeSpan? HoraFechamento { get; set; }
        public int Turno { get; set; }
        public int IdCaixaTurnos { get; set; }
        /// <summary>
        /// Totals are stored values; nothing here sums movements into them.
        /// </summary>
        public decimal total_caixa { get; set; }
        public DateTime? data_movimento { get; set; }
        public string NomeOperador { get; set; }
        public int IdTerminal { get; set; }
        public string NomeTerminal { get; set; }
        /// <summary>
        /// Coupon count is an int, unlike the decimal money totals around it.
        /// </summary>
        public int total_cupons { get; set; }
        public decimal total_cancelamento { get; set; }
        public DateTime? data_fechamento { get; set; }
    }
}
