/*
 * Describes one till movement of a shift, carrying the invoice number, series and model alongside
 * ids of operator, supervisor, payment method and terminal.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Till movement (sale, withdrawal, supply ...) of a shift.
    /// </summary>
    public class CaixaMovimento
    {
        public string sincronizado { get; set; }
        public int numero_nota { get; set; }
        /// <summary>
        /// Series and model are strings, so leading zeros are kept.
        /// </summary>
        public string serie { get; set; }
        public string modelo { get; set; }
        public int pagamento_id { get; set; }
        public int IdCaixaTurnos { get; set; }
        public int IdOperador { get; set; }
        public int IdSupervisor { get; set; }
        public int IdFormaPagamento { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Movement kind as a bare int; the class defines no named values for it.
        /// </summary>
        public int Tipo { get; set; }
        public int IdNfSaida { get; set; }
        public int IdCaixaMovimento { get; set; }
        public int IdTerminal { get; set; }
    }
}
