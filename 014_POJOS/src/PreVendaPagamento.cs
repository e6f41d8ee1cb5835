namespace POJOS
{
    /// <summary>
    /// Payment line of a pre-sale: payment form, amount, change and card discount.
    /// </summary>
    public class PreVendaPagamento
    {
        // in the order of the payment grid's columns, which the screens read by position (1 form, 3 amount, 5 destination, 7 change, 8 discount)
        public int pre_venda_pagamentos_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public string FormaPagamento { get; set; }
        public decimal valor { get; set; }
        public int pre_venda_id { get; set; }
        public string Destino { get; set; }
        public string Cartao { get; set; }
        public decimal Troco { get; set; }
        public decimal PercentualDesconto { get; set; }
        public decimal ValorComDesconto { get; set; }
    }
}
