/*
 * Has the same paging and filter shape as MixFiscalDivergenciaICMS, but with a cst05 field where
 * that class has cst60 and fecp.
 */
namespace POJOS
{
    public class MixFiscalDivergenciaPisCofins
    {
        public string page { get; set; }
        public string cenario { get; set; }
        public string codItem { get; set; }
        public string chaveNfe { get; set; }
        public string codBarra { get; set; }
        public string cnpjFornecedor { get; set; }
        public string cst05 { get; set; }
        public string responseVersion { get; set; }
        public string soDivergencia { get; set; }
        /// <summary>
        /// Reads 0 when not set.
        /// </summary>
        public int limit { get; set; }
    }
}
