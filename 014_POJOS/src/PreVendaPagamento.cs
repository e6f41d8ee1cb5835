namespace POJOS
{
    /// <summary>
    /// Payment line of a pre-sale: payment form, amount, change and card discount.
    /// </summary>
    public class PreVendaPagamento
    {
        public decimal PercentualDesconto { get; set; }
        public decimal valor { get; set; }
        public decimal Troco { get; set; }
        public int forma_pagamento_id { get; set; }
        public int pre_venda_id { get; set; }
        public string Cartao { get; set; }
        public int pre_venda_pagamentos_id { get; set; }
        public string FormaPagamento { get; set; }
        public string Destino { get; set; }
        public decimal ValorComDesconto { get; set; }
    }
}
