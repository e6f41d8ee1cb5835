using System;

namespace POJOS
{
    /// <summary>
    /// Account movement line grouped by payment method.
    /// </summary>
    public class ContaMovimentacaoFormaPagamento
    {
        public DateTime? DataLancamento { get; set; }
        public decimal ValorDebito { get; set; }
        public decimal ValorCredito { get; set; }
        public string Observacao { get; set; }
        public string FormaPagamento { get; set; }
        public string NomeContaBancaria { get; set; }
    }
}
