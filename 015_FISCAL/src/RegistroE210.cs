namespace FISCAL
{
    /// <summary>
    /// Line E210 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroE210
    {
        public string REG { get; set; }
        public string IND_MOV_ST { get; set; }
        public string VL_SLD_CRED_ANT_ST { get; set; }
        public string VL_DEVOL_ST { get; set; }
        public string VL_RESSARC_ST { get; set; }
        public string VL_OUT_CRED_ST { get; set; }
        public string VL_AJ_CREDITOS_ST { get; set; }
        public string VL_RETENÇAO_ST { get; set; }
        public string VL_OUT_DEB_ST { get; set; }
        public string VL_AJ_DEBITOS_ST { get; set; }
        public string VL_SLD_DEV_ANT_ST { get; set; }
        public string VL_DEDUÇÕES_ST { get; set; }
        public string VL_ICMS_RECOL_ST { get; set; }
        public string VL_SLD_CRED_ST_TRANSPORTAR { get; set; }
        public string DEB_ESP_ST { get; set; }
    }
}
