/*
 * One installment of a manifest payment: its number, amount and optional due date, tied to the
 * payment by nf_saida_manifesto_documento_pagamento_id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class NfSaidaManifestoDocumentoPagamentoFaturas
{
    public int nf_saida_manifesto_documento_pagamento_id { get; set; }
    public int nf_saida_manifesto_documento_pagamento_fatura_id { get; set; }
    public int numParcela { get; set; }
    public decimal valor_parcela { get; set; }
    public DateTime? vencimento_parcela { get; set; }
}
