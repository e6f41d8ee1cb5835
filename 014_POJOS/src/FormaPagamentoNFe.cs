/*
 * Two strings; forma_pagamento_id is text rather than an int.
 */
using System;

namespace POJOS
{
    public  class FormaPagamentoNFe
    {
        public String forma_pagamento_id { get; set; }
        public String nome_forma_pagamento { get; set; }
    }
}
