/*
 * Holds a payment-place record with an id, a name, nullable creation and change dates, and the ids
 * of the users behind them.
 */
using System;

namespace POJOS
{
    public class LocalPagamento
    {
        public int local_pagamento_id { get; set; }

        public string nome_local_pagamento { get; set; }

        public DateTime? data_cadastro { get; set; }

        public DateTime? data_ultima_alteracao { get; set; }

        public int usuario_cadastro_id { get; set; }

        public int usuario_alteracao_id { get; set; }
    }
}
