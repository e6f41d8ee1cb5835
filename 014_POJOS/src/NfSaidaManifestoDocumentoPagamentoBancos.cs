/*
 * Bank details for one manifest payment, keyed by the payment id and their own id, with bank,
 * agency and an identifier all as text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class NfSaidaManifestoDocumentoPagamentoBancos
{
    public int nf_saida_manifesto_documento_pagamento_id { get; set; }
    public int nf_saida_manifesto_documento_pagamento_banco_id { get; set; }
    public string codBanco { get; set; }
    public string codAgencia { get; set; }
    public string CNPJIPEF { get; set; }
}
