namespace FISCAL
{
    /// <summary>
    /// Line D010 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroD010
    {
        public string REG { get; set; }
        public string CNPJ { get; set; }
    }
}
