/*
 * One M610 line detailing a COFINS contribution code: gross revenue and the calculation base, with
 * either a percentage rate or a quantity with a per-unit rate. It also holds the contribution
 * worked out, its adjustments, the amounts deferred in this and earlier periods, the contribution
 * of the period, and the adjustments to the base together with the adjusted base.
 */
namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M610: COFINS contribution detail, values as formatted text.
    /// </summary>
    public class RegistroM610
    {
        public string REG { get; set; }
        public string COD_CONT { get; set; }
        public string VL_REC_BRT { get; set; }
        public string VL_BC_CONT { get; set; }
        public string ALIQ_COFINS { get; set; }
        public string QUANT_BC_COFINS { get; set; }
        public string ALIQ_COFINS_QUANT { get; set; }
        public string VL_CONT_APUR { get; set; }
        public string VL_AJUS_ACRES { get; set; }
        public string VL_AJUS_REDUC { get; set; }
        public string VL_CONT_DIFER { get; set; }
        public string VL_CONT_DIFER_ANT { get; set; }
        public string VL_CONT_PER { get; set; }
        public string VL_AJUS_ACRES_BC_COFINS { get; set; }
        public string VL_AJUS_REDUC_BC_COFINS { get; set; }
        public string VL_BC_CONT_AJUS { get; set; }
    }
}
