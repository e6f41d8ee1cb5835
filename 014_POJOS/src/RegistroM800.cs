namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M800: COFINS-exempt revenue per CST, values as formatted text.
    /// </summary>
    public class RegistroM800
    {
        public string REG { get; set; }
        public string CST_COFINS { get; set; }
        public string VL_TOT_REC { get; set; }
        public string COD_CTA { get; set; }
        public string DESC_COMPL { get; set; }
    }
}
