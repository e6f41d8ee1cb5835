namespace FISCAL
{
    /// <summary>
    /// Line M400 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroM400
    {
        public string REG { get; set; }
        public string CST_PIS { get; set; }
        public string VL_TOT_REC { get; set; }
        public string COD_CTA { get; set; }
        public string DESC_COMPL { get; set; }
    }
}
