/*
 * Records one product loss with supplier, reason, quantity, stock location and audit fields, plus
 * product and supplier names carried beside the ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Product loss (breakage, expiry ...) entry.
    /// </summary>
    public class ControlePerda
    {
        public int controle_perda_id { get; set; }
        public int fornecedor_id { get; set; }
        public int produto_id { get; set; }
        public int motivo_id { get; set; }
        /// <summary>
        /// Decimal quantity, so fractional losses such as 0.5 fit; there is no sign check.
        /// </summary>
        public decimal quantidade { get; set; }
        public string observacao { get; set; }
        public DateTime? data { get; set; }
        public int local_estoque_id { get; set; }
        /// <summary>
        /// consolida_estoque and baixado are string flags that the class does not restrict.
        /// </summary>
        public string consolida_estoque { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int empresa_id { get; set; }
        public string baixado { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public decimal preco_custo { get; set; }
        public string nome_fornecedor { get; set; }
    }
}
