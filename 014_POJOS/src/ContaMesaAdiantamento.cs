/*
 * Holds one advance paid on a table bill, tied to the bill by conta_mesa_id.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Advance payment on a table bill.
    /// </summary>
    public class ContaMesaAdiantamento
    {
        public int conta_mesa_adiantamento_id { get; set; }
        public int conta_mesa_id { get; set; }
        public int forma_pagamento_id { get; set; }
        /// <summary>
        /// Method name kept beside its id; the class does not keep the two in step.
        /// </summary>
        public string nome_forma_pagamento { get; set; }
        public decimal valor { get; set; }
        /// <summary>
        /// Audit dates are nullable, while user ids read 0 until set.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
