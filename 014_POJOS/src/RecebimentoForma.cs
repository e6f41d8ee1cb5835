/*
 * Entry pairing a payment form's id and name with a decimal Valor, its IdPagamento, a Destino and
 * an IdContaBancaria.
 */
namespace POJOS
{
    public class RecebimentoForma
    {
        public int IdRecebimentoForma { get; set; }
        public int IdFormaPagamento { get; set; }
        public string FormaPagamento { get; set; }
        public decimal Valor { get; set; }
        public int IdPagamento { get; set; }
        public string Destino { get; set; }
        public int IdContaBancaria { get; set; }
    }
}
