/*
 * One printed return line with the payer, due and credit dates, face value, amount paid and
 * NossoNumero.
 */
using System;

namespace POJOS
{
    public class ImpressaoRetorno
    {
        public string Sacado { get; set; }
        public DateTime? DataVencimento { get; set; }
        public DateTime? DataCredito { get; set; }
        public decimal ValorTitulo { get; set; }
        public decimal ValorPago { get; set; }
        public string NossoNumero { get; set; }
    }
}
