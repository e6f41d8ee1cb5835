using System;

namespace POJOS
{
    /// <summary>
    /// Receivable installment as the payment and note-import screens build it: document, due date, amounts and the payment applied.
    /// </summary>
    public class ValviRiaContasReceber
    {
        public int IdContaPagarReceber { get; set; }
        public int IdPessoa { get; set; }
        public string NomePessoa { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal Valor { get; set; }
        public int Atraso { get; set; }
        public decimal ValorJuros { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorAtual { get; set; }
        public decimal ValorPago { get; set; }
        public decimal Saldo { get; set; }
    }
}
