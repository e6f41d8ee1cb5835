namespace FISCAL
{
    /// <summary>
    /// Line D590 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroD590
    {
        public string REG { get; set; }
        public string CST_ICMS { get; set; }
        public string CFOP { get; set; }
        public string ALIQ_ICMS { get; set; }
        public string VL_OPR { get; set; }
        public string VL_BC_ICMS { get; set; }
        public string VL_ICMS { get; set; }
        public string VL_BC_ICMS_UF { get; set; }
        public string VL_ICMS_UF { get; set; }
        public string VL_RED_BC { get; set; }
        public string COD_OBS { get; set; }
    }
}
