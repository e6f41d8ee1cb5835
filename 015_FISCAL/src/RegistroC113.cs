namespace FISCAL
{
    /// <summary>
    /// Line C113 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroC113
    {
        public string REG { get; set; }
        public string IND_OPER { get; set; }
        public string IND_EMIT { get; set; }
        public string COD_PART { get; set; }
        public string COD_MOD { get; set; }
        public string SER { get; set; }
        public string SUB { get; set; }
        public string NUM_DOC { get; set; }
        public string DT_DOC { get; set; }
        public string CHV_DOCe { get; set; }
    }
}
