/*
 * Holds one Orcamento payment entry with its form, amount and destination, and the header's id in
 * IdOrcamento.
 */
namespace POJOS
{
    public class OrcamentoPagamentos
    {        
        public int IdOrcamentoPagamentos { get; set; }
        public int IdFormaPagamento { get; set; }
        public string FormaPagamento { get; set; }
        public decimal Valor { get; set; }
        public int IdOrcamento { get; set; }
        public string Destino { get; set; }
    }
}
