/*
 * Global-namespace payment entry of a manifest document: document, payment and contractor ids, an
 * integer payment type, the contract value, and the contractor's document number and name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class NfSaidaManifestoDocumentoPagamento
{
    public int nf_saida_manifesto_documento_id { get; set; }
    public int nf_saida_manifesto_documento_pagamento_id { get; set; }
    public int contratante_id { get; set; }
    public int tipo_pagamento { get; set; }
    public decimal valor_contrato { get; set; }

    public string CNPJCPF { get; set; }
    public string NomeContratante { get; set; }
}
