/*
 * Holds one PedidoCompra line as plain properties: quantities, a chain of cost and sale prices,
 * margins, per-tax rates, amounts and bases, codes and stock data. It links to its header only
 * through the int IdPedidoCompra. No member computes anything, so each price, margin and tax
 * amount is whatever a caller stores, and none is refreshed when another changes.
 */
using System;

namespace POJOS
{
    public class PedidoCompraItem
    {
        public int IdPedidoCompraItem { get; set; }
        public int IdPedidoCompra { get; set; }
        public int IdProduto { get; set; }
        public string RefFornecedor { get; set; }
        public int IdUnidadeMedida { get; set; }
        /// <summary>
        /// Quantidade and QuantidadeEmb are independent decimals, and no conversion between them
        /// happens here.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal QuantidadeEmb { get; set; }
        /// <summary>
        /// PrecoCustoFornecedor, PrecoCustoDescontado, PrecoCustoLiquido and PrecoCustoFinal are
        /// four stored values, and none is derived from another here.
        /// </summary>
        public decimal PrecoCustoFornecedor { get; set; }
        public decimal PrecoCustoDescontado { get; set; }
        public decimal PrecoCustoLiquido { get; set; }
        public decimal PrecoCustoFinal { get; set; }
        public decimal PrecoVendaAtual { get; set; }
        public decimal PrecoVendaSugerido { get; set; }
        /// <summary>
        /// MargemPadrao, MargemLucro and Markup sit beside PrecoVendaSugerido with no formula, so
        /// changing a margin leaves the suggested price unchanged.
        /// </summary>
        public decimal MargemPadrao { get; set; }
        public decimal MargemLucro { get; set; }
        public decimal Markup { get; set; }
        public decimal ValorFrete { get; set; }
        public decimal ValorIpi { get; set; }
        public decimal ValorDespesas { get; set; }
        public decimal ValorSeguro { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorIcms { get; set; }
        public decimal ValorIss { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorBonificacao { get; set; }
        public decimal ValorDespesaFinanceira { get; set; }
        public decimal ValorIcmsSt { get; set; }
        public decimal ValorPautaFiscal { get; set; }
        public decimal ValorAntecipacaoParcial { get; set; }
        public decimal ValorSimplesNacional { get; set; }
        /// <summary>
        /// Each Percentual* or Aliquota* rate is stored apart from its Valor* amount and base, so
        /// after a rate change a caller must recompute the amount.
        /// </summary>
        public decimal PercentualFrete { get; set; }
        public decimal PercentualIpi { get; set; }
        public decimal PercentualDespesas { get; set; }
        public decimal PercentualSeguro { get; set; }
        public decimal PercentualDesconto { get; set; }
        public decimal PercentualMva { get; set; }
        public decimal PercentualInss { get; set; }
        public decimal PercentualAntecipacaoParcial { get; set; }
        public decimal PercentualDespesaFinanceira { get; set; }
        public decimal AliquotaIcmCredito { get; set; }
        public decimal AliquotaIcmDebito { get; set; }
        public decimal AliquotaIcmStCredito { get; set; }
        public decimal AliquotaIcmStDebito { get; set; }
        public decimal AliquotaIss { get; set; }
        public decimal AliquotaPis { get; set; }
        public decimal AliquotaCofins { get; set; }
        public decimal AliquotaSimplesNacional { get; set; }
        public decimal BaseCalcIcmsSimplesNacional { get; set; }
        public decimal BaseCalcIcms { get; set; }
        public decimal BaseCalcIcmsSt { get; set; }
        public decimal BasePis { get; set; }
        public decimal BaseCofins { get; set; }
        public string Cfop { get; set; }
        public string Cst { get; set; }
        public string CstPisCofins { get; set; }
        public int IdTipoPisCofins { get; set; }
        public string CodNaturezaReceita { get; set; }
        public decimal ReducaoBaseCalculo { get; set; }
        public int IdLocalEstoque { get; set; }
        /// <summary>
        /// MarcacaoPreco, ConsolidaEstoque and ReservarEstoque are string switches, and their
        /// accepted values are not set in this class.
        /// </summary>
        public string MarcacaoPreco { get; set; }
        /// <summary>
        /// DataValidade is nullable and Lote is free text, so an item without either simply holds
        /// null.
        /// </summary>
        public DateTime? DataValidade { get; set; }
        public string Lote { get; set; }
        public string ConsolidaEstoque { get; set; }
        /// <summary>
        /// QuantidadeAnterior and ValorTotal are stored values; they are not computed from
        /// Quantidade or the prices.
        /// </summary>
        public decimal QuantidadeAnterior { get; set; }
        public decimal ValorTotal { get; set; }
        public string ReservarEstoque { get; set; }
        public string EAN { get; set; }
        public string NomeProduto { get; set; }

    }
}
