/*
 * Holds one freight document record: numbering and type codes, sender, recipient and pickup party
 * ids, service and value fields, key and status, the XML that was sent, returned and cancelled,
 * SEFAZ receipt and protocols, audit data, ICMS, PIS and COFINS figures, and a note.
 */
using System;

namespace POJOS
{
    public class NfSaidaConhecimentoFrete
    {
        public int nf_saida_conhecimento_frete_id { get; set; }
        public string cfop { get; set; }
        public int natureza_operacao_id { get; set; }
        public string modelo { get; set; }
        public string serie { get; set; }
        /// <summary>
        /// Codes such as nCT, tpEmis, tpCTe and tpServ are ints that read 0 when unset.
        /// </summary>
        public int nCT { get; set; }
        public DateTime? data_emissao { get; set; }
        public int tpEmis { get; set; }
        public int tpCTe { get; set; }
        public int remetente_id { get; set; }
        public string nome_remetente { get; set; }
        public int destinatario_id { get; set; }
        public int pessoa_coleta_id { get; set; }
        public int tpServ { get; set; }
        public int retira { get; set; }
        /// <summary>
        /// Money fields are decimals, and none of them is derived from another in this class.
        /// </summary>
        public decimal vTPrest { get; set; }
        public decimal vRec { get; set; }
        public decimal vCarga { get; set; }
        public string proPred { get; set; }
        public string chave_cte { get; set; }
        public int status_sefaz { get; set; }
        /// <summary>
        /// The three XML strings hold the full document text and stay null until assigned, and
        /// NfSaidaConhecimentoFreteXml carries the same three fields with the id.
        /// </summary>
        public string xml_envio { get; set; }
        public string xml_cancelamento { get; set; }
        public string xml_retorno { get; set; }
        /// <summary>
        /// Audit dates are nullable, while the user ids are not.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int empresa_id { get; set; }
        public string recibo_sefaz { get; set; }
        public string protocolo_sefaz { get; set; }
        public string protocolo_cancelamento { get; set; }
        public string cst { get; set; }
        public decimal aliquota_icms { get; set; }
        public decimal valor_icms { get; set; }
        public decimal aliquota_pis { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public string observacao { get; set; }
    }
}
