/*
 * Records one controlled-medicine movement for SNGPC, linked to a pre-sale and an outgoing note or
 * carrying a write-off reason. It holds the product, batch and quantity, and the prescription
 * type, notification number, doctor and date. It also keeps the buyer's identity document, and the
 * patient's use type, age, sex and CID.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Controlled-medicine movement for SNGPC: sale or write-off with prescription, buyer and patient data.
    /// </summary>
    public class SNGPC_Movimento
    {
        public int sngpc_movimento_id { get; set; }
        public int pre_venda_id { get; set; }
        public int medico_id { get; set; }
        public string motivo_baixa { get; set; }
        public string tipo_receituario { get; set; }
        public string numeracao_notificacao { get; set; }
        public string nome_comprador { get; set; }
        public string tipo_documento { get; set; }
        public string numero_documento { get; set; }
        public string orgao_expedidor { get; set; }
        public string uf_documento { get; set; }
        public string tipo_uso { get; set; }
        public int idade { get; set; }
        public string sexo { get; set; }
        public string cid { get; set; }
        public string nome_paciente { get; set; }
        public decimal quantidade { get; set; }
        public int produto_id { get; set; }
        public string lote { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int empresa_id { get; set; }
        /// <summary>
        /// Both dates are nullable, so a movement can be stored without a movement or prescription
        /// date.
        /// </summary>
        public DateTime? data_movimento { get; set; }
        public DateTime? data_prescricao { get; set; }
        public int nf_saida_id { get; set; }
        public string nome_produto { get; set; }
        /// <summary>
        /// Like nome_produto, these are product fields carried beside the movement. Here
        /// unidade_anvisa is text, unlike the int used in SNGPC_Inventario.
        /// </summary>
        public string unidade_anvisa { get; set; }
        public string registro_ms { get; set; }
        public string classe_terapeutica { get; set; }
    }
}
