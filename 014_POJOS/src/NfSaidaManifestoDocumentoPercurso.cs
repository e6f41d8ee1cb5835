/*
 * Holds one UFPer entry of a manifest's route, keyed by the manifest id.
 */
namespace POJOS
{
    public class NfSaidaManifestoDocumentoPercurso
    {
        public int nf_saida_manifesto_documento_percurso_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public string UFPer { get; set; }
    }
}
