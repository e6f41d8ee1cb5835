/*
 * Holds the tax settings for one scenario and classification code. These are a CST plus rate and
 * base-reduction decimals for CBS, IBS and its municipal part, and a rate, specific rate, CST and
 * class code for IS.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class MixFiscalCenarioDetalhesReforma
    {
        public string cenario { get; set; }
        public string cclasstrib { get; set; }

        public string cst_cbs_ibs { get; set; }
        public decimal alq_cbs { get; set; }
        public decimal rbc_cbs { get; set; }
        public decimal alq_ibs { get; set; }
        public decimal alq_ibs_mun { get; set; }
        public decimal rbc_ibs { get; set; }
        public decimal rbc_ibs_mun { get; set; }

        public decimal alq_is { get; set; }
        public decimal alq_is_espec { get; set; }
        public string cst_is { get; set; }
        public string cclasstrib_is { get; set; }
    }
}
