/*
 * Holds one line of a MixFiscalDocumentoFiscal: item codes, quantity and unit, value and discount,
 * then ICMS, ICMS ST, IPI, PIS and COFINS groups with code, base, rate and amount.
 */
namespace POJOS
{
    public class MixFiscalDocumentoFiscalItems
    {
        /// <summary>
        /// The item number is text here, while MixFiscalDadosComplementaresNFCE keeps num_item as
        /// an int.
        /// </summary>
        public string num_item { get; set; }
        public string cod_item { get; set; }
        public string cprod { get; set; }
        public string descr_compl { get; set; }
        public decimal qtd { get; set; }
        public string unid { get; set; }
        public decimal valor_item { get; set; }
        public decimal valor_desc { get; set; }
        public string ind_mov { get; set; }
        /// <summary>
        /// CST, CFOP and similar codes are strings, so any leading zeros in them are kept.
        /// </summary>
        public string cst_icms { get; set; }
        public string cfop { get; set; }
        public string cod_nat { get; set; }
        public decimal base_icms { get; set; }
        /// <summary>
        /// No amount is computed from base and rate here, so valor_icms and the other amounts hold
        /// only what was assigned.
        /// </summary>
        public decimal aliq_icms { get; set; }
        public decimal valor_icms { get; set; }
        public decimal base_icms_st { get; set; }
        public decimal aliq_icms_st { get; set; }
        public decimal valor_icms_st { get; set; }
        public string ind_apur { get; set; }
        public string cst_ipi { get; set; }
        public string cod_enq { get; set; }
        public decimal base_ipi { get; set; }
        public decimal aliq_ipi { get; set; }
        public decimal valor_ipi { get; set; }
        public string cst_pis { get; set; }
        public decimal base_pis { get; set; }
        public decimal aliq_pis { get; set; }
        /// <summary>
        /// PIS and COFINS each carry a qtd_base and aliq_reais pair beside the base and aliq pair,
        /// as separate decimals.
        /// </summary>
        public decimal qtd_base_pis { get; set; }
        public decimal aliq_reais_pis { get; set; }
        public decimal valor_pis { get; set; }
        public string cst_cofins { get; set; }
        public decimal base_cofins { get; set; }
        public decimal aliq_cofins { get; set; }
        public decimal qtd_base_cofins { get; set; }
        public decimal aliq_reais_cofins { get; set; }
        public decimal valor_cofins { get; set; }
        public string cod_conta { get; set; }
        public decimal valor_abat_nt { get; set; }
        public decimal reducao_base { get; set; }
        public string cfop_emitente { get; set; }
        public string cod_benef { get; set; }
    }
}
