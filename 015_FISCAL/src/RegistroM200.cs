namespace FISCAL
{
    /// <summary>
    /// Line M200 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroM200
    {
        public string REG { get; set; }
        public string VL_TOT_CONT_NC_PER { get; set; }
        public string VL_TOT_CRED_DESC { get; set; }
        public string VL_TOT_CRED_DESC_ANT { get; set; }
        public string VL_TOT_CONT_NC_DEV { get; set; }
        public string VL_RET_NC { get; set; }
        public string VL_OUT_DED_NC { get; set; }
        public string VL_CONT_NC_REC { get; set; }
        public string VL_TOT_CONT_CUM_PER { get; set; }
        public string VL_RET_CUM { get; set; }
        public string VL_OUT_DED_CUM { get; set; }
        public string VL_CONT_CUM_REC { get; set; }
        public string VL_TOT_CONT_REC { get; set; }
    }
}
