/*
 * Sales amount per payment form and terminal, with a nullable date and separate int mes and ano
 * fields.
 */
using System;

namespace POJOS
{
    public class RelVendasFormaPagamentoData
    {
        public DateTime? data_saida { get; set; }
        public string nome_forma_pagamento { get; set; }
        public decimal valor { get; set; }
        public string nome_terminal { get; set; }
        public int mes { get; set; }
        public int ano { get; set; }
    }
}
