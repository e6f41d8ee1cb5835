namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M810: COFINS-exempt revenue per nature, values as formatted text.
    /// </summary>
    public class RegistroM810
    {
        public string REG { get; set; }
        public string NAT_REC { get; set; }
        public string CST { get; set; }
        public string VL_REC { get; set; }
        public string COD_CTA { get; set; }
        public string DESC_COMPL { get; set; }
    }
}
