namespace FISCAL
{
    /// <summary>
    /// Line M410 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroM410
    {
        public string REG { get; set; }
        public string NAT_REC { get; set; }
        public string CST { get; set; }
        public string VL_REC { get; set; }
        public string COD_CTA { get; set; }
        public string DESC_COMPL { get; set; }
    }
}
