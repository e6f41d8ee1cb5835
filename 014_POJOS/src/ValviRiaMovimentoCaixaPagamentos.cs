/*
 * Holds one payment method's sales and receipt totals for a shift, keyed by cnpj, terminal_id and
 * turno_id.
 */
namespace POJOS
{
    public class ValviRiaMovimentoCaixaPagamentos
    {
        public string cnpj { get; set; }
        public int terminal_id { get; set; }
        public int turno_id { get; set; }
        public string forma_pagamento { get; set; }
        public decimal vendas { get; set; }
        public decimal recebimentos { get; set; }

    }
}
