namespace FISCAL
{
    /// <summary>
    /// Line M210 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroM210
    {
        public string REG { get; set; }
        public string COD_CONT { get; set; }
        public string VL_REC_BRT { get; set; }
        public string VL_BC_CONT { get; set; }
        public string ALIQ_PIS { get; set; }
        public string QUANT_BC_PIS { get; set; }
        public string ALIQ_PIS_QUANT { get; set; }
        public string VL_CONT_APUR { get; set; }
        public string VL_AJUS_ACRES { get; set; }
        public string VL_AJUS_REDUC { get; set; }
        public string VL_CONT_DIFER { get; set; }
        public string VL_CONT_DIFER_ANT { get; set; }
        public string VL_CONT_PER { get; set; }
        public string VL_AJUS_ACRES_BC_PIS { get; set; }
        public string VL_AJUS_REDUC_BC_PIS { get; set; }
        public string VL_BC_CONT_AJUS { get; set; }
    }
}
