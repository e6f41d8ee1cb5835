/*
 * Pairs a codvendedor with a codgrupo for the company given by cnpj_empresa.
 */
namespace POJOS
{
    public class CargaGrupoComissaoMobile
    {
        public int codvendedor { get; set; }
        public int codgrupo { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaGrupoComissaoMobile() { }
    }
}
