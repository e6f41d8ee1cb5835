/*
 * Holds one PedidoCompra header as plain PascalCase properties: supplier, payment terms, totals,
 * tax bases, switch strings and audit data. No member computes anything, and ValorPedidoCompra is
 * not summed from ValorProdutos and the other Valor* parts, so callers must keep them consistent.
 * PedidoCompraItem refers to this record through its int IdPedidoCompra.
 */
using System;

namespace POJOS
{
    public class PedidoCompra
    {
        public int IdPedidoCompra { get; set; }
        public int IdEmpresa { get; set; }
        public string Empresa { get; set; }
        public int IdNaturezaOperacao { get; set; }
        public DateTime? DataEmissao { get; set; }
        public DateTime? DataPrevisaoEntrega { get; set; }
        public DateTime? DataEntrega { get; set; }
        public int IdFornecedor { get; set; }
        public string Pessoa { get; set; }
        public string Estado { get; set; }
        public string CodigoUf { get; set; }
        public string cpfCnpj { get; set; }
        public string IE { get; set; }
        /// <summary>
        /// QuantidadeParcelas is not derived from IdCondicaoPagamento here, and both default to 0.
        /// </summary>
        public int IdCondicaoPagamento { get; set; }
        public int QuantidadeParcelas { get; set; }
        public int NumeroPedidoCompra { get; set; }
        public decimal ValorProdutos { get; set; }
        public decimal ValorFrete { get; set; }
        public decimal ValorIpi { get; set; }
        public decimal ValorDespesas { get; set; }
        public decimal ValorSeguro { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorIcms { get; set; }
        public decimal ValorIcmsSt { get; set; }
        public decimal ValorIss { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorBonificacao { get; set; }
        public decimal ValorDespesaFinanceira { get; set; }
        public decimal ValorDiferenca { get; set; }
        public decimal ValorPedidoCompra { get; set; }
        public decimal BaseIcms { get; set; }
        public decimal BaseIcmsSt { get; set; }
        public decimal BasePis { get; set; }
        public decimal BaseCofins { get; set; }
        /// <summary>
        /// The *NaoIncluso and *NaoInclusoBaseIcms switches are strings, not bools, and the class
        /// stores them without applying them to any total.
        /// </summary>
        public string SubstituicaoTributacaoNaoIncluso { get; set; }
        public string FreteNaoIncluso { get; set; }
        public string DespesaNaoIncluso { get; set; }
        public string SeguroNaoIncluso { get; set; }
        public string IpiNaoInclusoBaseIcms { get; set; }
        public string FreteNaoInclusoBaseIcms { get; set; }
        public string DespesaNaoInclusoBaseIcms { get; set; }
        public string Observacao { get; set; }
        public string StatusPedidoCompra { get; set; }
        /// <summary>
        /// Creation and change moments are each split into a nullable date and a nullable TimeSpan,
        /// so a full timestamp needs both, and either may be null on its own.
        /// </summary>
        public DateTime? DataCadastro { get; set; }
        public TimeSpan? HoraCadastro { get; set; }
        public DateTime? DataUltimaAlteracao { get; set; }
        public TimeSpan? HoraUltimaAlteracao { get; set; }
        public int IdUsuarioCadastro { get; set; }
        public int IdUsuarioAlteracao { get; set; }
        /// <summary>
        /// BloquearMva, DespesasTotalBruto, PautaFiscal and DescontoNaoIncluso are further string
        /// switches with no fixed values here.
        /// </summary>
        public string BloquearMva { get; set; }
        public string DespesasTotalBruto { get; set; }
        public string PautaFiscal { get; set; }
        public string DescontoNaoIncluso { get; set; }
        /// <summary>
        /// The *Digitado amounts are kept apart from ValorFrete, ValorDespesas, ValorSeguro and
        /// ValorDesconto, so the two sets can hold different numbers.
        /// </summary>
        public decimal ValorFreteDigitado { get; set; }
        public decimal ValorDespesasDigitado { get; set; }
        public decimal ValorSeguroDigitado { get; set; }
        public decimal ValorDescontoDigitado { get; set; }
        public int IdRepresentante { get; set; }
        public int IdFormaPagamento { get; set; }
        /// <summary>
        /// Comprador, Representante, FormaPagamento and CondicaoPagamento are text stored beside
        /// the ids, and nothing here keeps them in step with IdRepresentante, IdFormaPagamento or
        /// IdCondicaoPagamento.
        /// </summary>
        public string Comprador { get; set; }
        public string Representante { get; set; }
        public string FormaPagamento { get; set; }
        public string CondicaoPagamento { get; set; }
    }
}
