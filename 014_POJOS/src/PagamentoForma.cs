/*
 * Holds one payment-form split; IdPagamento is the int that pairs it with Pagamento.IdPagamento.
 */
namespace POJOS
{
    public class PagamentoForma
    { 

        public int IdPagamentoForma { get; set; }
        public int IdFormaPagamento { get; set; }
        public string FormaPagamento { get; set; }
        public decimal Valor { get; set; }
        public int IdPagamento { get; set; }
        public string Destino { get; set; }
    }
}
