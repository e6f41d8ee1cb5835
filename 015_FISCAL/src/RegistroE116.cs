namespace FISCAL
{
    /// <summary>
    /// Line E116 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroE116
    {
        public string REG { get; set; }
        public string COD_OR { get; set; }
        public string VL_OR { get; set; }
        public string DT_VCTO { get; set; }
        public string COD_REC { get; set; }
        public string NUM_PROC { get; set; }
        public string IND_PROC { get; set; }
        public string PROC { get; set; }
        public string TXT_COMPL { get; set; }
        public string MES_REF { get; set; }
    }
}
