/*
 * Holds one named value component of a freight document, tied to it by
 * nf_saida_conhecimento_frete_id.
 */
namespace POJOS
{
    public class NfSaidaConhecimentoFreteComplemento
    {
        public int nf_saida_conhecimento_frete_complemento_id { get; set; }
        public int nf_saida_conhecimento_frete_id { get; set; }
        public string xNome { get; set; }
        public decimal vComp { get; set; }
    }
}
