/*
 * Links a tipo_venda_id to a forma_pagamento_id and also carries the form's name.
 */
namespace POJOS
{
    public class TipoVendaFormaPagamento
    {
        public int tipo_venda_forma_pagamento_id { get; set; }
        public int tipo_venda_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public string nome_forma_pagamento { get; set; }
    }
}
