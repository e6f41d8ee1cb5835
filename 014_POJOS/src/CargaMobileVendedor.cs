/*
 * Holds one codvendedor with nome, senha and cnpj_empresa, all settable text apart from the
 * integer id.
 */
namespace POJOS
{
    public class CargaMobileVendedor
    {
        public int codvendedor { get; set; }
        public string nome { get; set; }
        public string senha { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaMobileVendedor() { }
    }
}
