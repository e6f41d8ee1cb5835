/*
 * String-only record; its one attribute renames referencia for Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace POJOS
{
   public class  MixFiscalCenario
    {
        public string nome { get; set; }

        /// <summary>
        /// The JSON key is ref, a C# keyword, so the property carries another name and this
        /// attribute links the two.
        /// </summary>
        [JsonProperty("ref")]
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
