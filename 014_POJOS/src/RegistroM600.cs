/*
 * One M600 line totalling the period's COFINS in two regimes, non-cumulative (NC) and cumulative
 * (CUM). For each regime it gives the contribution, the credits or withholdings and other
 * deductions taken off, and the amount to pay. It ends with the total to pay across both.
 */
namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M600: COFINS contribution of the period, values as formatted text.
    /// </summary>
    public class RegistroM600
    {
        public string REG { get; set; }
        public string VL_TOT_CONT_NC_PER { get; set; }
        public string VL_TOT_CRED_DESC { get; set; }
        public string VL_TOT_CRED_DESC_ANT { get; set; }
        public string VL_TOT_CONT_NC_DEV { get; set; }
        public string VL_RET_NC { get; set; }
        public string VL_OUT_DED_NC { get; set; }
        public string VL_CONT_NC_REC { get; set; }
        public string VL_TOT_CONT_CUM_PER { get; set; }
        public string VL_RET_CUM { get; set; }
        public string VL_OUT_DED_CUM { get; set; }
        public string VL_CONT_CUM_REC { get; set; }
        public string VL_TOT_CONT_REC { get; set; }
    }
}
