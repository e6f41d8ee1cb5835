/*
 * Same string fields as MixFiscalCenario plus an id; referencia has no JsonProperty here, so
 * Newtonsoft uses the name referencia for it, not ref.
 */
namespace POJOS
{
    public class MixFiscalCenarioRetorno
    {
        public string id { get; set; }
        public string nome { get; set; }
        public string referencia { get; set; }
        public string cnpj_empresa { get; set; }
        public string origem { get; set; }
        public string saida { get; set; }
        public string uf_entrada { get; set; }
        public string uf_saida { get; set; }
        public string outros { get; set; }
        public string tipo_empresa_origem { get; set; }

    }
}
