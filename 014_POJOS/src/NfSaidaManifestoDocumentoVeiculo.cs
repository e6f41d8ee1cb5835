/*
 * Links a manifest to one vehicle id with an integer tipo_veiculo code.
 */
namespace POJOS
{
    public class NfSaidaManifestoDocumentoVeiculo
    {
        public int nf_saida_manifesto_documento_veiculo_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public int tipo_veiculo { get; set; }
        public int veiculo_id { get; set; }
    }
}
