/*
 * Holds one title in a settlement, with document value, discount, interest, amount, paid value and
 * balance.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Title paid or received, with the amounts of the settlement.
    /// </summary>
    public class ContaPagarReceberPagamento
    {
        public int IdContaPagarReceber { get; set; }
        public string NumeroDocumento { get; set; }
        public string NomePessoa { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorJuros { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorPago { get; set; }
        /// <summary>
        /// Saldo is stored as set; the class does not compute it from the other amounts.
        /// </summary>
        public decimal Saldo { get; set; }
        public int idContaBancaria { get; set; }
        public int idPlanoConta { get; set; }
    }
}
