/*
 * Records one product exchange with a supplier. It holds the launch and settlement dates,
 * quantity, cost, a note and audit user ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Product exchange with a supplier: launch and settlement dates, quantity and cost.
    /// </summary>
    public class TrocaProdutoFornecedor
    {
        public int troca_produto_fornecedor_id { get; set; }
        public int fornecedor_id { get; set; }
        public DateTime? data_lancamento { get; set; }
        /// <summary>
        /// Nullable like data_lancamento. data_ultima_alteracao is not nullable, so when unset it
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime? data_baixa { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_custo { get; set; }
        public string observacao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
