/*
 * Holds one codcondpagto with its descricao and tipo_preco text for a cnpj_empresa.
 */
namespace POJOS
{
    public class CargaMobileFormaPagamento
    {
        public int codcondpagto { get; set; }
        public string descricao { get; set; }
        public string tipo_preco { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaMobileFormaPagamento() { }
    }
}
