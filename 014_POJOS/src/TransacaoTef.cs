/*
 * Holds one card transaction of a till, tied to its coupon number, terminal and payment form. It
 * keeps the acquirer's codes, the NSUs and both receipt texts alongside the amounts, and it has no
 * behaviour of its own.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// TEF card transaction of a till: amounts, acquirer codes, NSU and receipts.
    /// </summary>
    public class TransacaoTef
    {
        public int IdTransacaoTef { get; set; }
        public int NumCupom { get; set; }
        public decimal Valor { get; set; }
        public string CodModalidade { get; set; }
        public string TipoModalidade { get; set; }
        public string CodRede { get; set; }
        public string CodBandeira { get; set; }
        /// <summary>
        /// Both NSU values are strings, so they are kept exactly as given, leading zeros included.
        /// </summary>
        public string NsuHost { get; set; }
        public string Nsu { get; set; }
        public string CodAutorizacao { get; set; }
        public string NomeRede { get; set; }
        public decimal DescontoCartao { get; set; }
        public decimal ValorTransacao { get; set; }
        public int IdFormaPagamento { get; set; }
        public string ComprovanteCliente { get; set; }
        public string ComprovanteEstabelecimento { get; set; }
        public int IdTerminal { get; set; }
        public string StatusTransacao { get; set; }
        public DateTime? DataTransacao { get; set; }
        /// <summary>
        /// The time is stored apart from DataTransacao, and both are nullable, so either one can be
        /// missing without the other.
        /// </summary>
        public TimeSpan? HoraTransacao { get; set; }
        public string NomeTerminal { get; set; }
        public int empresa_id { get; set; }
    }
}
