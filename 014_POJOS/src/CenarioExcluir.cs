/*
 * Two-string data holder; the empty constructor matches the implicit default one.
 */
namespace POJOS
{
    public  class CenarioExcluir
    {
        public string cnpj_empresa { get; set; }

        public string remove0200 { get; set; }

        public CenarioExcluir()
        {

        }
    }
}
