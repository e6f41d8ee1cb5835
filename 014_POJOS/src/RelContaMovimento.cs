/*
 * Row of debit and credit decimals for one IdContaBancaria and an optional DataLancamento.
 */
using System;

namespace POJOS
{
    public class RelContaMovimento
    {
        public int IdContaBancaria { get; set; }
        public DateTime? DataLancamento { get; set; }
        public decimal ValorDebito { get; set; }
        public decimal ValorCredito { get; set; }
    }
}
