/*
 * Gathers the input of one payment or receipt of titles, including own and third-party cheque
 * amounts and the issuer's bank data.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Data of a payment or receipt of titles.
    /// </summary>
    public class ContaPagarReceberDadosPagRec
    {
        public int Conta_bancaria_id { get; set; }
        public DateTime? Data { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Separate bank account for own cheques, apart from Conta_bancaria_id.
        /// </summary>
        public int cheque_Conta_bancaria_id { get; set; }
        public decimal ValorChequeProprio { get; set; }
        public decimal TotalChequeTerceiro { get; set; }
        public int pessoa_id { get; set; }
        public int departamento_id { get; set; }
        /// <summary>
        /// Total stored as given; the class does not add ValorChequeProprio and TotalChequeTerceiro
        /// into it.
        /// </summary>
        public decimal TotalPagamento { get; set; }
        public int local_pagamento_id { get; set; }
        public int pagamento_id { get; set; }
        public int plano_conta_id { get; set; }
        public int IdEmitente { get; set; }
        public string ContaEmitente { get; set; }
        public int IdBanco { get; set; }
        public string Agencia { get; set; }
        public string NomePessoa { get; set; }
    }
}
