namespace FISCAL
{
    /// <summary>
    /// Line C010 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroC010
    {
        public string REG { get; set; }
        public string CNPJ { get; set; }
        public string IND_ESCRI { get; set; }
    }
}
