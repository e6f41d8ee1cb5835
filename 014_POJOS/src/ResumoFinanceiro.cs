/*
 * One financial summary row: an account-plan code and description, a payment form id and name, and
 * a type text. It carries decimal totals for the value, receivables, payables, sales and
 * purchases.
 */
namespace POJOS
{
    /// <summary>
    /// Financial summary line per account plan or payment form.
    /// </summary>
    public class ResumoFinanceiro
    {
        public string plano_conta_cod_conta { get; set; }
        public string plano_descricao { get; set; }
        public decimal valor { get; set; }
        public string tipo { get; set; }
        public int forma_pagamento_id { get; set; }
        public string forma_pagamento_nome { get; set; }
        public decimal valor_receber { get; set; }
        public decimal valor_pagar { get; set; }
        public decimal valor_venda { get; set; }
        public decimal valor_compra { get; set; }
    }
}
