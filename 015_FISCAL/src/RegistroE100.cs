namespace FISCAL
{
    /// <summary>
    /// Line E100 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroE100
    {
        public string REG { get; set; }
        public string DT_INI { get; set; }
        public string DT_FIN { get; set; }
    }
}
