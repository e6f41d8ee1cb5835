/*
 * Holds the SUCESSO value of a product response as text.
 */
using Newtonsoft.Json;
using UTEIS;

namespace MERCAFACIL
{
    public class ProdutoResponse: Base
    {
        [JsonProperty("SUCESSO")]
        public string statusSucesso { get; set; }
    }
}
