/*
 * Four-string record; nothing here limits the length or format of unidade.
 */
namespace POJOS
{
    public class MixFiscalUnidadeMedida
    {
        public string cnpj_empresa { get; set; }
        public string ind_movimento { get; set; }
        public string unidade { get; set; }
        public string descricao { get; set; }
    }
}
