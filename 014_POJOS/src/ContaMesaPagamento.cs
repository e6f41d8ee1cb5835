using System;

namespace POJOS
{
    /// <summary>
    /// Payment of a table bill. The bill-closing grid shows these in declaration order and reads
    /// its cells by position (formataNfSaidaPagamento: code, method id, method, amount, bill,
    /// destination, card, change, shift).
    /// </summary>
    public class ContaMesaPagamento
    {
        public int conta_mesa_pagamentos_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public string FormaPagamento { get; set; }
        public decimal valor { get; set; }
        public int conta_mesa_id { get; set; }
        public string Destino { get; set; }
        public string Cartao { get; set; }
        public decimal Troco { get; set; }
        public int caixa_turnos_id { get; set; }
    }
}
