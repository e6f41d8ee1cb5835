/*
 * Holds one item's PIS and COFINS comparison result: product identity, CST and rate for entry and
 * exit, nat_rec, a nested cenario, and status and error text.
 */
namespace POJOS
{
    public class MixFiscalDivergenciaPisCofinsRetorno
    {
        public string cod_item { get; set; }
        public string descr_item { get; set; }
        public string cod_ncm { get; set; }
        public string cod_ncm_ex { get; set; }
        public string cest { get; set; }
        public string cst_pis_entrada { get; set; }
        public decimal aliq_pis_entrada { get; set; }
        public string cst_cofins__entrada { get; set; }
        public decimal aliq_cofins_entrada { get; set; }
        public string cst_pis_saida { get; set; }
        public decimal aliq_pis_saida { get; set; }
        public string cst_cofins_saida { get; set; }
        public decimal aliq_cofins_saida { get; set; }
        public string nat_rec { get; set; }
        public MixFiscalCenarioRetorno cenario { get; set; }

        /// <summary>
        /// status and error are plain strings beside the data fields, so one object can hold result
        /// fields and error text together.
        /// </summary>
        public string status { get; set; }
        public string error { get; set; }
    }
}
