/*
 * Represents one bank statement line for reconciliation, with its transaction id, text and amount,
 * and the integer ids of the account, plan and centers linked to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class ConciliacaoBancaria
    {
        public string IdTransacao { get; set; }
        public DateTime? Data { get; set; }        // nullable
        public string Historico { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// These ids are non-nullable ints, so an unset link reads as zero.
        /// </summary>
        public int IdContaPagarReceber { get; set; }
        public int IdPlanoConta { get; set; }
        public string PlanoConta { get; set; }
        public int IdCentroReceita { get; set; }
        public int IdHistorico { get; set; }
        public int IdCentroCusto { get; set; }
    }
}
