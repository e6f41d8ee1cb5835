/*
 * Holds one receivable per codcliente and codvendedor. emissao and vencimento are strings, so
 * comparing them as dates needs parsing first.
 */
namespace POJOS
{
    public class CargaMobileContasReceber
    {
        public int codcliente { get; set; }
        public string emissao { get; set; }
        public string vencimento { get; set; }
        public decimal valor { get; set; }
        public string cnpj_empresa { get; set; }
        public int codvendedor { get; set; }

        public CargaMobileContasReceber() { }
    }
}
