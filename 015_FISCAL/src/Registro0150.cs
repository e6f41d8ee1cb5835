namespace FISCAL
{
    /// <summary>
    /// Line 0150 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0150
    {
        public string REG { get; set; }
        public string COD_PART { get; set; }
        public string NOME { get; set; }
        public string COD_PAIS { get; set; }
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string IE { get; set; }
        public string COD_MUN { get; set; }
        public string SUFRAMA { get; set; }
        public string END { get; set; }
        public string NUM { get; set; }
        public string COMPL { get; set; }
        public string BAIRRO { get; set; }
    }
}
