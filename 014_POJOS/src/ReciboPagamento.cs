/*
 * Three fields only: a nullable DataEmissao, and LocalPagamento and ContaDebitada as text.
 */
using System;

namespace POJOS
{
    public class ReciboPagamento
    {
        public DateTime? DataEmissao { get; set; }
        public string LocalPagamento { get; set; }
        public string ContaDebitada { get; set; }
    }
}
