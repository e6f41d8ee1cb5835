/*
 * Carries only a freight document's id and its three XML strings, the same fields found on
 * NfSaidaConhecimentoFrete.
 */
namespace POJOS
{
    public class NfSaidaConhecimentoFreteXml
    {
        public int nf_saida_conhecimento_frete_id { get; set; }
        public string xml_retorno { get; set; }
        public string xml_envio { get; set; }
        public string xml_cancelamento { get; set; }
    }
}
