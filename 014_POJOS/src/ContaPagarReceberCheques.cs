/*
 * Carries one cheque-paid title with its document, person, due date, amount and bank account and
 * plan of accounts ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Title paid by cheque.
    /// </summary>
    public class ContaPagarReceberCheques
    {
        public int IdContaPagarReceber { get; set; }
        public string NumeroDocumento { get; set; }
        public string NomePessoa { get; set; }
        /// <summary>
        /// Nullable due date; the amount reads 0 until set.
        /// </summary>
        public DateTime? DataVencimento { get; set; }
        public decimal ValorDocumento { get; set; }
        public int IdContaBancaria { get; set; }
        public int idPlanoConta { get; set; }
    }
}
