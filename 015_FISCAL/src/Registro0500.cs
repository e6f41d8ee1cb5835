/*
 * Holds one 0500 line as strings only. The date DT_ALT and codes such as CNPJ_EST are kept as
 * text, with no check on format or length.
 */
namespace FISCAL
{
    public class Registro0500
    {

        public string REG { get; set; }
        public string DT_ALT { get; set; }
        public string COD_NAT_CC { get; set; }
        public string IND_CTA { get; set; }
        public string NIVEL { get; set; }
        public string COD_CTA { get; set; }
        public string NOME_CTA { get; set; }
        public string COD_CTA_REF { get; set; }
        public string CNPJ_EST { get; set; }

    }
}
