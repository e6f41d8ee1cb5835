namespace FISCAL
{
    /// <summary>
    /// Line 1010 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro1010
    {
        public string REG { get; set; }
        public string IND_EXP { get; set; }
        public string IND_CCRF { get; set; }
        public string IND_COMB { get; set; }
        public string IND_USINA { get; set; }
        public string IND_VA { get; set; }
        public string IND_EE { get; set; }
        public string IND_CART { get; set; }
        public string IND_FORM { get; set; }
        public string IND_AER { get; set; }
        public string IND_GIAF1 { get; set; }
        public string IND_GIAF2 { get; set; }
        public string IND_GIAF3 { get; set; }
        public string IND_REST_RESSARC_COMPL_ICMS { get; set; }
    }
}
