/*
 * Holds one row of ia_log_processamento, as filled by IALogProcessamentoDAO.Mapear or passed to
 * its InserirRegistro; it only has settable properties and no logic.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// POJO para tabela ia_log_processamento
    /// </summary>
    public class IALogProcessamento
    {
        public int id { get; set; }
        public int empresa_id { get; set; }
        public string chave_nfe { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public int fornecedor_id { get; set; }
        public string razao_social_emitente { get; set; }
        public string cnpj_emitente { get; set; }
        public decimal valor_nf { get; set; }
        public int total_itens { get; set; }
        public int itens_associados_auto { get; set; }
        public int itens_associados_ia { get; set; }
        public int itens_sem_associacao { get; set; }
        public decimal confianca_media { get; set; }
        /// <summary>
        /// The mapper turns NULL into 0, and an unset value is inserted as 0.
        /// </summary>
        public int nf_entrada_id { get; set; }
        /// <summary>
        /// A null value is written as PENDENTE on insert.
        /// </summary>
        public string status { get; set; }
        public string erro_mensagem { get; set; }
        public decimal custo_ia_usd { get; set; }
        /// <summary>
        /// Nullable because the mapper turns a NULL column into null. InserirRegistro does not send
        /// it, so the table supplies it.
        /// </summary>
        public DateTime? data_processamento { get; set; }
        public DateTime? data_finalizacao { get; set; }
    }
}
