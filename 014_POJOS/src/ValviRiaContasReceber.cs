using System;

namespace POJOS
{
    /// <summary>
    /// Receivable installment as the payment and note-import screens build it: document, due date, amounts and the payment applied.
    /// The receipt screen binds a list of them and reads its cells by position, so the order is the one it reads:
    /// 0 id, 1 document, 2 name, 3 due, 5 value, 7 interest, 8 current value, 9 discount, 11 received now, 12 left open, 13 customer.
    /// </summary>
    public class ValviRiaContasReceber
    {
        public int IdContaPagarReceber { get; set; }
        public string NumeroDocumento { get; set; }
        public string NomePessoa { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal Valor { get; set; }
        public int Atraso { get; set; }
        public decimal ValorJuros { get; set; }
        public decimal ValorAtual { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorLiquido { get; set; }
        public decimal ValorPago { get; set; }
        public decimal Saldo { get; set; }
        public int IdPessoa { get; set; }
    }
}
