/*
 * One M500 line, the COFINS counterpart of M100: the credit type and origin, and a base by value
 * and rate or by quantity and unit rate. It also holds the credit worked out, its adjustments, the
 * deferred part, the credit available, the indicator and amount used in the period, and the
 * balance left over.
 */
namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M500: COFINS credit of the period, values as formatted text.
    /// </summary>
    public class RegistroM500
    {
        public string REG { get; set; }
        public string COD_CRED { get; set; }
        public string IND_CRED_ORI { get; set; }
        public string VL_BC_COFINS { get; set; }
        public string ALIQ_COFINS { get; set; }
        public string QUANT_BC_COFINS { get; set; }
        public string ALIQ_COFINS_QUANT { get; set; }
        public string VL_CRED { get; set; }
        public string VL_AJUS_ACRES { get; set; }
        public string VL_AJUS_REDUC { get; set; }
        public string VL_CRED_DIF { get; set; }
        public string VL_CRED_DISP { get; set; }
        public string IND_DESC_CRED { get; set; }
        public string VL_CRED_DESC { get; set; }
        public string SLD_CRED { get; set; }
    }
}
