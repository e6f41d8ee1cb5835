/*
 * Links a freight document id to one chavenfe string.
 */
namespace POJOS
{
    public class NfSaidaConhecimentoFreteNfe
    {
        public int nf_saida_conhecimento_frete_nfe_id { get; set; }
        public int nf_saida_conhecimento_frete_id { get; set; }
        public string chavenfe { get; set; }
    }
}
