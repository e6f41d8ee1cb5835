namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M505: COFINS credit base per CST and nature, values as formatted text.
    /// </summary>
    public class RegistroM505
    {
        public string REG { get; set; }
        public string CST_COFINS { get; set; }
        public string NAT_BC_CRED { get; set; }
        public string VL_BC_COFINS { get; set; }
        public string VL_BC_COFINS_TOT { get; set; }
        public string VL_BC_COFINS_CUM { get; set; }
        public string VL_BC_COFINS_NC { get; set; }
        public string QUANT_BC_COFINS_TOT { get; set; }
        public string QUANT_BC_COFINS { get; set; }
        public string DESC_CRED { get; set; }
    }
}
