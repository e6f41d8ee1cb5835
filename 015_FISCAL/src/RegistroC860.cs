namespace FISCAL
{
    /// <summary>
    /// Line C860 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroC860
    {
        public string REG { get; set; }
        public string COD_MOD { get; set; }
        public string NR_SAT { get; set; }
        public string DT_DOC { get; set; }
        public string DOC_INI { get; set; }
        public string DOC_FIM { get; set; }
    }
}
