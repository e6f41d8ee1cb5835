/*
 * Carries one entry per codvendedor with a decimal valor and text fields. data is a string, so its
 * date format is whatever the producer writes.
 */
namespace POJOS
{
    public class CargaContaCorrenteMobile
    {
        public int codvendedor { get; set; }
        public string data { get; set; }
        public decimal valor { get; set; }
        public string historico { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaContaCorrenteMobile() { }
    }
}
