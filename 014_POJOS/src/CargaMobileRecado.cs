/*
 * Holds one descricao text tied to a cnpj_empresa.
 */
namespace POJOS
{
    public class CargaMobileRecado
    {
        public string descricao { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaMobileRecado() { }
    }
}
