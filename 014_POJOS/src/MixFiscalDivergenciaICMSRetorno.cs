/*
 * Holds one item's ICMS comparison result: product identity fields, entry values, separate
 * _nfe_entrada values, exit rates and bases, the benefit code and rate, and a nested cenario
 * object.
 */
namespace POJOS
{
    public class MixFiscalDivergenciaICMSRetorno
    {
        public string cod_item { get; set; }
        public string cest { get; set; }
        public string codigo_de_barras { get; set; }
        public string descr_item { get; set; }
        public string cod_ncm { get; set; }
        /// <summary>
        /// fecp, mva and aliq_nfe_entrada are nullable, so null can mark a missing value, while the
        /// other decimals read 0 when absent and cannot tell missing from zero.
        /// </summary>
        public decimal? fecp { get; set; }
        public string nat_rec { get; set; }
        public string tipo_mva { get; set; }
        public decimal? mva { get; set; }
        public string cst_entrada { get; set; }
        public decimal aliq_entrada { get; set; }
        public decimal redbase_entrada { get; set; }
        public decimal aliq_st_entrada { get; set; }
        public decimal redbase_st_entrada { get; set; }
        public string cst_nfe_entrada { get; set; }
        public decimal? aliq_nfe_entrada { get; set; }
        public string fundamento_legal { get; set; }
        public string cst_saida { get; set; }
        public decimal aliq_saida { get; set; }
        public decimal redbase_saida { get; set; }
        public decimal aliq_st_saida { get; set; }
        public decimal redbase_st_saida { get; set; }
        public string cBenef { get; set; }
        public decimal aliq_benef { get; set; }
        public string csosn_sn_nfe_entrada { get; set; }
        /// <summary>
        /// Typed as MixFiscalCenarioRetorno and stays null until assigned.
        /// </summary>
        public MixFiscalCenarioRetorno cenario { get; set; }
    }
}
