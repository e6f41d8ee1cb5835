namespace FISCAL
{
    /// <summary>
    /// Line 0015 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0015
    {
        public string REG { get; set; }
        public string IE_ST { get; set; }
        public string UF_ST { get; set; }
    }
}
