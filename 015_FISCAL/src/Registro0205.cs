namespace FISCAL
{
    /// <summary>
    /// Line 0205 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0205
    {
        public string REG { get; set; }
        public string COD_ANT_ITEM { get; set; }
        public string DESCR_ANT_ITEM { get; set; }
        public string DT_INI { get; set; }
        public string DT_FIM { get; set; }
    }
}
