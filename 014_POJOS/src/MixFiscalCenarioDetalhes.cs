/*
 * Logic-free record of string codes and decimal rates and reductions, ending in a bool.
 */
using System;

namespace POJOS
{
    public class MixFiscalCenarioDetalhes
    {

        public string cenario { get; set; }
        public string ex_ipi { get; set; }
        public string cst_icms { get; set; }
        /// <summary>
        /// aliq_ and red_base_ values are plain decimals; whether a rate is stored as 18 or 0.18 is
        /// up to the filler.
        /// </summary>
        public decimal aliq_icms { get; set; }
        public decimal red_base_icms { get; set; }
        public decimal aliq_st { get; set; }
        public decimal red_base_st { get; set; }
        /// <summary>
        /// tipo_mva and mva are separate fields; the class applies neither.
        /// </summary>
        public string tipo_mva { get; set; }
        public decimal mva { get; set; }
        public string cst_icms_entrada { get; set; }
        public decimal aliq_icms_entrada { get; set; }
        public decimal red_base_icms_entrada { get; set; }
        public decimal aliq_st_entrada { get; set; }
        public decimal red_base_st_entrada { get; set; }
        public decimal aliq_nfe_entrada { get; set; }
        public string cst_nfe_entrada { get; set; }
        public string csosn_sn_nfe_entrada { get; set; }
        /// <summary>
        /// ID_figura_vinculada is text, not an int.
        /// </summary>
        public string ID_figura_vinculada { get; set; }
        public string cst_entrada_pis { get; set; }
        public decimal aliq_entrada_pis { get; set; }
        public string cst_entrada_cofins { get; set; }
        public decimal aliq_entrada_cofins { get; set; }
        public string cst_saida_pis { get; set; }
        public decimal aliq_saida_pis { get; set; }
        public string cst_saida_cofins { get; set; }
        public decimal aliq_saida_cofins { get; set; }
        public string cBenef { get; set; }
        /// <summary>
        /// re29560 is a non-nullable bool, so an absent value reads as false.
        /// </summary>
        public Boolean re29560 { get; set; }

    }
}
