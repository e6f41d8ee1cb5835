namespace UTEIS
{
    /// <summary>
    /// SPED record C190 (a fiscal document's totals per CST, CFOP and ICMS rate), every field as the text written to the file.
    /// </summary>
    public class RegistroC190
    {
        public string REG { get; set; }
        public string CST_ICMS { get; set; }
        public string CFOP { get; set; }
        public string ALIQ_ICMS { get; set; }
        public string VL_OPR { get; set; }
        public string VL_BC_ICMS { get; set; }
        public string VL_ICMS { get; set; }
        public string VL_BC_ICMS_ST { get; set; }
        public string VL_ICMS_ST { get; set; }
        public string VL_RED_BC { get; set; }
        public string VL_IPI { get; set; }
        public string COD_OBS { get; set; }
    }
}
