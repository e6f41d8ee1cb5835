namespace FISCAL
{
    /// <summary>
    /// Line 0450 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0450
    {
        public string REG { get; set; }
        public string COD_INF { get; set; }
        public string TXT { get; set; }
    }
}
