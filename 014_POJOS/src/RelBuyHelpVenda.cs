/*
 * Holds one row of a per-item sales report: the unit and time of the sale, the product and its
 * department, quantity and value figures, tax percentages, costs, and margin and tax amounts
 * paired as Antes and Depois. Nothing here computes those figures, and each property is filled by
 * whatever builds the report. Any relation between the Antes and Depois pairs, or between
 * ValorLiquido, ValorDescontos, ValorAcrescimos and ValorResultante, lives outside this class.
 */
using System;

namespace POJOS
{
    public class RelBuyHelpVenda
    {
        public string Unidade { get; set; }
        public string Cnpj { get; set; }
        /// <summary>
        /// Data is the only nullable field, and every numeric field reads 0 when it is not filled.
        /// </summary>
        public DateTime? Data { get; set; }
        public int Transacao { get; set; }
        public int Pdv { get; set; }
        public int Cupom { get; set; }
        public string ChaveDFe { get; set; }
        public int Sequencial { get; set; }
        public int Produto { get; set; }
        public string CodBarras { get; set; }
        public string Descricao { get; set; }
        public int CodDpto { get; set; }
        public string Departamento { get; set; }
        public decimal Qtde { get; set; }
        public decimal ValorLiquido { get; set; }
        public decimal ValorDescontos { get; set; }
        public decimal ValorAcrescimos { get; set; }
        public decimal ValorResultante { get; set; }
        public decimal PercICMS { get; set; }
        public decimal PercFCP { get; set; }
        public decimal PercPIS { get; set; }
        public decimal PercCOFINS { get; set; }
        public decimal PercImpostos { get; set; }
        public decimal Custo { get; set; }
        public decimal ValorResultado { get; set; }
        public decimal MargemBrutaAntes { get; set; }
        public decimal VlrImpostosAntes { get; set; }
        public decimal MargemLiquidaAntes { get; set; }
        public decimal MargemBrutaDepois { get; set; }
        public decimal VlrImpostosDepois { get; set; }
        public decimal MargemLiquidaDepois { get; set; }
        public decimal ValorTaxa { get; set; }
        public decimal PercTaxa { get; set; }
        public decimal MargemLiquidaResultado { get; set; }
        public string IndBuyHelp { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal CustoVenda { get; set; }
    }
}
