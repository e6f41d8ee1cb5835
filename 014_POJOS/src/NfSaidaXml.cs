/*
 * Carries an outgoing invoice id with its sent, returned and cancelled XML, its key, a nullable
 * issue date and the company id.
 */
using System;

namespace POJOS
{
    public class NfSaidaXml
    {
        public int nf_saida_id { get; set; }
        public string xml_retorno { get; set; }
        public string xml_envio { get; set; }
        public string xml_cancelamento { get; set; }
        public string chavenfe { get; set; }
        public DateTime? data_emissao { get; set; }
        public int empresa_id { get; set; }
    }
}
