/*
 * Holds the paging values page and limit and the filter values of an ICMS divergence lookup, and
 * every field except limit is text.
 */
namespace POJOS
{
    public class MixFiscalDivergenciaICMS
    {
        public string page { get; set; }
        public string cenario { get; set; }
        public string codItem { get; set; }
        public string chaveNfe { get; set; }
        public string codBarra { get; set; }
        public string cnpjFornecedor { get; set; }
        public string cst60 { get; set; }
        public string fecp { get; set; }
        public string responseVersion { get; set; }
        public string soDivergencia { get; set; }
        /// <summary>
        /// Reads 0 when unset, while page is a string and reads null.
        /// </summary>
        public int limit { get; set; }
    }
}
