namespace FISCAL
{
    /// <summary>
    /// Line 0100 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0100
    {
        public string REG { get; set; }
        public string NOME { get; set; }
        public string CPF { get; set; }
        public string CRC { get; set; }
        public string CNPJ { get; set; }
        public string CEP { get; set; }
        public string END { get; set; }
        public string NUM { get; set; }
        public string COMPL { get; set; }
        public string BAIRRO { get; set; }
        public string FONE { get; set; }
        public string FAX { get; set; }
        public string EMAIL { get; set; }
        public string COD_MUN { get; set; }
    }
}
