namespace DAO
{
    /// <summary>
    /// Document referenced by an outgoing invoice (table nf_saida_documentos_referenciados):
    /// another NF-e/NFC-e by key (refNFe), a model 1/1A note (CNPJ, AAMM, serie, nNF, UF, ie)
    /// or a fiscal coupon (nECF, nCOO). Callers name it DAO.NfSaidaDocumentosReferenciados.
    /// </summary>
    public class NfSaidaDocumentosReferenciados
    {
        public int nf_saida_documentos_referenciados_id { get; set; }
        public int nf_saida_id { get; set; }
        public string nREF { get; set; }
        public string mod { get; set; }
        public string nECF { get; set; }
        public string nCOO { get; set; }
        public string refNFe { get; set; }
        public string AAMM { get; set; }
        public string CNPJ { get; set; }
        public string serie { get; set; }
        public int nNF { get; set; }
        public string UF { get; set; }
        public string ie { get; set; }
    }
}
