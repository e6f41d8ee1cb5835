namespace FISCAL
{
    /// <summary>
    /// Line 0460 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0460
    {
        public string REG { get; set; }
        public string COD_OBS { get; set; }
        public string TXT { get; set; }
    }
}
