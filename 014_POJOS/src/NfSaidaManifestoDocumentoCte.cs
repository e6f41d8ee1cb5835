/*
 * Links a manifest id to one chCTe string.
 */
namespace POJOS
{
    public class NfSaidaManifestoDocumentoCte
    {
        public int nf_saida_manifesto_documento_cte_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public string chCTe { get; set; }
    }
}
