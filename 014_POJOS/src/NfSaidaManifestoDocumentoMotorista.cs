/*
 * Links a manifest to one driver's motorista_id and keeps name and cpf text beside it.
 */
namespace POJOS
{
    public class NfSaidaManifestoDocumentoMotorista
    {
        public int nf_saida_manifesto_documento_motorista_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public int motorista_id { get; set; }
        public string nome { get; set; }
        public string cpf { get; set; }
    }
}
