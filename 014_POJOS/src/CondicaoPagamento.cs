/*
 * Holds one condicao_pagamento_id with its name, nullable creation and change dates and two user
 * ids. CondicaoPagamentoPrazo carries the same-named id.
 */
using System;

namespace POJOS
{
    public class CondicaoPagamento
    {
        public int condicao_pagamento_id { get; set; }
        public string nome_condicao_pagamento { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public CondicaoPagamento() { }
    }
}
