/*
 * Holds one payment line of an input invoice: payment-form id and name, decimal amount, note id
 * and a destination string.
 */
namespace POJOS
{
    public class NfEntradaPagamento
    {
        public int IdNfEntradaPagamento { get; set; }

        public int IdFormaPagamento { get; set; }

        public string FormaPagamento { get; set; }

        public decimal Valor { get; set; }

        public int IdNfEntrada { get; set; }

        public string Destino { get; set; }
    }
}
