namespace FISCAL
{
    /// <summary>
    /// Line 0110 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0110
    {
        public string REG { get; set; }
        public string COD_INC_TRIB { get; set; }
        public string IND_APRO_CRED { get; set; }
        public string COD_TIPO_CONT { get; set; }
        public string IND_REG_CUM { get; set; }
    }
}
