namespace FISCAL
{
    /// <summary>
    /// Line 0400 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0400
    {
        public string REG { get; set; }
        public string COD_NAT { get; set; }
        public string DESCR_NAT { get; set; }
    }
}
