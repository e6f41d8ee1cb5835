/*
 * Holds one IdCheque with Numero and Emitente text, a decimal Valor and a nullable Vencimento
 * date.
 */
using System;

namespace POJOS
{
    public class ChequeTerceiro
    {
        public int IdCheque { get; set; }
        public string Numero { get; set; }
        public string Emitente { get; set; }
        public decimal Valor { get; set; }
        public DateTime? Vencimento { get; set; }

        public ChequeTerceiro() { }
    }
}
