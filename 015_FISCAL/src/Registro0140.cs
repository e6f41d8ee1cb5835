namespace FISCAL
{
    /// <summary>
    /// Line 0140 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0140
    {
        public string REG { get; set; }
        public string COD_EST { get; set; }
        public string NOME { get; set; }
        public string CNPJ { get; set; }
        public string UF { get; set; }
        public string IE { get; set; }
        public string COD_MUN { get; set; }
        public string IM { get; set; }
        public string SUFRAMA { get; set; }
    }
}
