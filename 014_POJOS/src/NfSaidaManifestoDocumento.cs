/*
 * Holds one transport manifest record: numbering, issue time, start and end UF, CT-e and NF-e
 * counts, cargo value and quantity, key, status, the XML that was sent, returned and cancelled,
 * closing data, audit fields and product fields.
 */
using System;

namespace POJOS
{
    public class NfSaidaManifestoDocumento
    {
        public int nf_saida_manifesto_documento_id { get; set; }
        public int tpEmit { get; set; }
        public string modelo { get; set; }
        public string serie { get; set; }
        public int nMDF { get; set; }
        public DateTime? dhEmi { get; set; }
        public string UFIni { get; set; }
        public string UFFim { get; set; }
        /// <summary>
        /// qCTe and qNFe are stored counts, and nothing here ties them to the number of linked rows
        /// such as NfSaidaManifestoDocumentoCte.
        /// </summary>
        public int qCTe { get; set; }
        public decimal vCarga { get; set; }
        public string cUnid { get; set; }
        public decimal qCarga { get; set; }
        public string chave_mdfe { get; set; }
        public int status_sefaz { get; set; }
        /// <summary>
        /// Audit dates are nullable and stay null when unset.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int empresa_id { get; set; }
        public string recibo_sefaz { get; set; }
        public string protocolo_sefaz { get; set; }
        public string protocolo_cancelamento { get; set; }
        public string xml_envio { get; set; }
        public string xml_cancelamento { get; set; }
        public string xml_retorno { get; set; }
        /// <summary>
        /// encerrado is text rather than bool and sits beside protocolo_encerramento.
        /// </summary>
        public string encerrado { get; set; }
        public string protocolo_encerramento { get; set; }
        public int qNFe { get; set; }
        public int produto_id { get; set; }
        public int tipo_carga { get; set; }

        //campos nossos
        public string nome_produto { get; set; } //join
        public string ean { get; set; } //join
        public string ncm { get; set; } //join
    }
}
