/*
 * Holds one D500 document record as plain strings with no conversion or checks. Any property left
 * unset stays null.
 */
namespace FISCAL
{
    /// <summary>
    /// Line D500 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroD500
    {
        public string REG { get; set; }
        public string IND_OPER { get; set; }
        public string IND_EMIT { get; set; }
        public string COD_PART { get; set; }
        public string COD_MOD { get; set; }
        public string COD_SIT { get; set; }
        public string SER { get; set; }
        public string SUB { get; set; }
        /// <summary>
        /// Unlike C500, there is no COD_CONS between SUB and NUM_DOC. From NUM_DOC on, each field
        /// sits one place earlier than its C500 counterpart.
        /// </summary>
        public string NUM_DOC { get; set; }
        public string DT_DOC { get; set; }
        public string DT_A_P { get; set; }
        public string VL_DOC { get; set; }
        public string VL_DESC { get; set; }
        public string VL_SERV { get; set; }
        public string VL_SERV_NT { get; set; }
        public string VL_TERC { get; set; }
        public string VL_DA { get; set; }
        public string VL_BC_ICMS { get; set; }
        public string VL_ICMS { get; set; }
        public string COD_INF { get; set; }
        public string VL_PIS { get; set; }
        public string VL_COFINS { get; set; }
        public string COD_CTA { get; set; }
        /// <summary>
        /// TP_ASSINANTE comes after COD_CTA, whereas C500 ends at COD_CTA.
        /// </summary>
        public string TP_ASSINANTE { get; set; }
    }
}
