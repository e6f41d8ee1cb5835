namespace POJOS
{
    /// <summary>
    /// Monthly sales per payment form sent to the dashboard.
    /// </summary>
    public class ValviRiaVendasFormasPagamento
    {
        public string cnpj { get; set; }
        public int ano { get; set; }
        public int mes { get; set; }
        public string forma_pagamento { get; set; }
        public decimal valor { get; set; }
    }
}
