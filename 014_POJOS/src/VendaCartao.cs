/*
 * Holds one card installment of a sale note for reconciliation. It pairs the expected installment
 * and sale amounts with the received amount and settlement date, and it carries the brand and
 * payment-form names next to their ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Card sale installment to reconcile: acquirer, NSU, dates and amounts.
    /// </summary>
    public class VendaCartao
    {
        public int IdVendaCartao { get; set; }
        public int IdFormaPagamento { get; set; }
        public int IdBandeiraCartao { get; set; }
        /// <summary>
        /// A string, so the NSU is kept exactly as the acquirer sent it.
        /// </summary>
        public string Nsu { get; set; }
        public int IdNfSaida { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal ValorParcela { get; set; }
        public decimal ValorVenda { get; set; }
        public string BandeiraTef { get; set; }
        public int empresa_id { get; set; }
        public DateTime? DataBaixa { get; set; }
        /// <summary>
        /// Stored apart from ValorParcela, so a received amount that differs from the expected
        /// installment can be recorded as it is.
        /// </summary>
        public decimal ValorRecebido { get; set; }
        public string Cnpj { get; set; }
        public int bandeira_nfe_id { get; set; }
        public DateTime? DataVenda { get; set; }
        public int NumeroNota { get; set; }
        public string Serie { get; set; }
        public string nome_bandeira { get; set; }
        public string nome_forma_pagamento { get; set; }
    }
}
