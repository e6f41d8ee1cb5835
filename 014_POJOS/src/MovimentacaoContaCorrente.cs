/*
 * Holds one current-account movement line with history, an optional date, and decimal opening
 * balance, debit, credit and balance. Plan account, revenue centre, cost centre and bank account
 * each have an int id and a display string.
 */
using System;

namespace POJOS
{
    public class MovimentacaoContaCorrente
    {
        public int IdMovimentacaoContaCorrente { get; set; }

        public string Historico { get; set; }

        public DateTime? Data { get; set; }

        public decimal SaldoInicial { get; set; }

        public decimal Debito { get; set; }

        public decimal Credito { get; set; }

        public decimal Saldo { get; set; }

        public int IdPlanoConta { get; set; }

        public string PlanoConta { get; set; }

        public int IdCentroReceita { get; set; }

        public string CentroReceita { get; set; }

        public int IdCentroCusto { get; set; }

        public string CentroCusto { get; set; }

        public int IdContaBancaria { get; set; }

        public string ContaBancaria { get; set; }

        public string Nome_Historico { get; set; }
    }
}
