/*
 * Records one product cancelled from an open NFC-e, with who did it, when, and the invoice number
 * and series.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Item cancelled from an open NFC-e during a shift.
    /// </summary>
    public class CaixaTurnosCancelamentoNfceAberta
    {
        public int caixa_turnos_id { get; set; }
        public int caixa_turnos_cancelamneto_nfce_aberto_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public decimal valor { get; set; }
        public int operador_id { get; set; }
        public int supervisor_id { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// Date and time together in one DateTime?, unlike the split date and TimeSpan of the shift
        /// classes.
        /// </summary>
        public DateTime? data_hora_cancelamento { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
    }
}
