/*
 * Holds the fields of the file's opening record as plain strings, with no parsing or checks, so
 * whoever fills it sets each field's exact text. Any property left unset stays null.
 */
namespace FISCAL
{
    /// <summary>
    /// Opening line of the file: period, company and profile.
    /// </summary>
    public class Registro0000
    {
        public string REG { get; set; }
        public string COD_VER { get; set; }
        public string COD_FIN { get; set; }
        /// <summary>
        /// DT_INI and DT_FIN bound the period the whole file covers. They are held as already
        /// formatted text.
        /// </summary>
        public string DT_INI { get; set; }
        public string DT_FIN { get; set; }
        public string NOME { get; set; }
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string UF { get; set; }
        public string IE { get; set; }
        public string COD_MUN { get; set; }
        public string IM { get; set; }
        public string SUFRAMA { get; set; }
        public string IND_PERFIL { get; set; }
        public string IND_ATIV { get; set; }
        public string TIPO_ESCRIT { get; set; }
        public string IND_SIT_ESP { get; set; }
        public string NUM_REC_ANTERIOR { get; set; }
        public string IND_NAT_PJ { get; set; }
    }
}
