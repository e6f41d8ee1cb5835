/*
 * Holds one unloading place of a manifest, keyed by nf_saida_manifesto_documento_id, with city
 * code, city name and CEP.
 */
namespace POJOS
{
    public class NfSaidaManifestoDocumentoDescarregamento
    {
        public int nf_saida_manifesto_documento_descarregamento_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public string cMunDescarga { get; set; }
        public string xMunDescarga { get; set; }
        public string cep { get; set; }
    }
}
