/*
 * Holds one installment of an outgoing invoice, with its amount and a nullable due date.
 */
using System;

namespace POJOS
{
    public class NfSaidaFaturas
    {
        public int nf_saida_id { get; set; }
        public decimal valor { get; set; }
        public DateTime? Vencimento { get; set; }
    }
}
