/*
 * Holds one cargo quantity row of a freight document, tied to it by
 * nf_saida_conhecimento_frete_id, with the cUnid and tpMed codes.
 */
namespace POJOS
{
    public class NfSaidaConhecimentoFreteCarga
    {
        public int nf_saida_conhecimento_frete_carga_id { get; set; }
        public int nf_saida_conhecimento_frete_id { get; set; }
        public string cUnid { get; set; }
        public string tpMed { get; set; }
        public decimal qCarga { get; set; }

    }
}
