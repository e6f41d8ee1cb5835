/*
 * Carries one row of a document listing: number, name, optional issue and due dates, an int delay,
 * and decimal value, interest, discount, current value and payment amounts.
 */
using System;

namespace POJOS
{
    public class ListaDocumento
    {
        public string NumeroDocumento { get; set; }

        public string Nome { get; set; }

        public DateTime? Emissao { get; set; }

        public DateTime? Vencimento { get; set; }

        public decimal Valor { get; set; }

        public int Atraso { get; set; }

        public decimal Juros { get; set; }

        public decimal Desconto { get; set; }

        public decimal ValorAtual { get; set; }

        public decimal ValorPagamento { get; set; }
    }
}
