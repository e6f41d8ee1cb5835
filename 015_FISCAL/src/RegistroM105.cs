namespace FISCAL
{
    /// <summary>
    /// Line M105 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroM105
    {
        public string REG { get; set; }
        public string NAT_BC_CRED { get; set; }
        public string CST_PIS { get; set; }
        public string VL_BC_PIS { get; set; }
        public string VL_BC_PIS_TOT { get; set; }
        public string VL_BC_PIS_CUM { get; set; }
        public string VL_BC_PIS_NC { get; set; }
        public string QUANT_BC_PIS_TOT { get; set; }
        public string QUANT_BC_PIS { get; set; }
        public string DESC_CRED { get; set; }
    }
}
