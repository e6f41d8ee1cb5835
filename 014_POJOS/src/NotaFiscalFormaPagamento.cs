/*
 * Holds one row that joins an invoice's header, person, totals and natureza with one payment
 * method and that method's amount.
 */
using System;

namespace POJOS
{
    public class NotaFiscalFormaPagamento
    {
        public int nf_saida_id { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string modelo { get; set; }
        public DateTime? data_emissao { get; set; }
        public decimal valor_nf { get; set; }

        public int pessoa_id { get; set; }
        public string nome_pessoa { get; set; }

        public decimal valor_produtos { get; set; }
        public decimal valor_despesa { get; set; }
        public decimal valor_desconto { get; set; }
        /// <summary>
        /// Payment fields are single values, so each object carries one method and one amount, and
        /// valor_forma_pagamento is kept separate from valor_nf.
        /// </summary>
        public int forma_pagamento_id { get; set; }
        public string nome_forma_pagamento { get; set; }
        public decimal valor_forma_pagamento { get; set; }

        public int terminal_id { get; set; }
        public string nome_natureza_operacao { get; set; }
        public int natureza_operacao_id { get; set; }
    }
}
