/*
 * Records a return of goods that links the sale's original outgoing note to a destination note,
 * with the credited value, the credit destination, the customer, the seller's name and the
 * company.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Return of goods from a sale.
    /// </summary>
    public class Devolucao
    {
        public int devolucao_id { get; set; }
        public int nf_saida_id_origem { get; set; }
        public int nf_saida_id_destino { get; set; }
        /// <summary>
        /// Nullable, so a return saved without a date keeps null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? data_devolucao { get; set; }
        public int destino_credito { get; set; }
        public decimal valor { get; set; }
        public int pessoa_id { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int empresa_id { get; set; }
        public string nome_cliente { get; set; }
        public string nome_vendedor { get; set; }
    }
}
