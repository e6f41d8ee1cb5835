/*
 * Links a manifest to one contracting party by id and stores that party's CPF or CNPJ as text.
 */
namespace POJOS
{
    public class NfSaidaManifestoDocumentoContratante
    {
        public int nf_saida_manifesto_documento_contratante_id { get; set; }
        public int nf_saida_manifesto_documento_id { get; set; }
        public int contratante_id { get; set; }
        public string cpf_cnpj { get; set; }
    }
}
