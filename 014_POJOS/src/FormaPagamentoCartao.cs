/*
 * Joins a payment method to a card brand by their ids.
 */
namespace POJOS
{
    public class FormaPagamentoCartao
    {
        public int IdFormaPagamentoCartao { get; set; }
        public int IdFormaPagamento { get; set; }
        public int IdBandeira { get; set; }
    }
}
