using System;

namespace POJOS
{
    /// <summary>
    /// Card installment shown in the invoice screen's card grid, in the grid's column order.
    /// </summary>
    public class VendaCartaoTemp
    {
        public int IdBandeiraCartao { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal ValorParcela { get; set; }
        public decimal ValorVenda { get; set; }
        public string Nsu { get; set; }
        public int IdFormaPagamento { get; set; }
    }
}
