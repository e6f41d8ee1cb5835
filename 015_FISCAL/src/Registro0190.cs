namespace FISCAL
{
    /// <summary>
    /// Line 0190 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0190
    {
        public string REG { get; set; }
        public string UNID { get; set; }
        public string DESCR { get; set; }
    }
}
