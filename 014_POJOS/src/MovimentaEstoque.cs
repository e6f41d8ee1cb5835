/*
 * Holds one stock movement for a product at a company's stock location. It records the operation
 * and reversal ids, prior stock and quantity, cost price, history text and CFOP, and links to the
 * item and to the input or output note. entrada, saida and Estoque_Atual are separate decimal
 * quantities.
 */
using System;

namespace POJOS
{
    public class MovimentaEstoque
    {
        public int IdMovimentaEstoque { get; set; }

        public int IdEmpresa { get; set; }

        public int IdLocalEstoque { get; set; }

        public int IdProduto { get; set; }

        public int IdOperacaoMovimentaEstoque { get; set; }

        public int IdOperacaoEstorno { get; set; }

        public decimal EstoqueAnterior { get; set; }

        public decimal Quantidade { get; set; }

        public decimal PrecoCusto { get; set; }

        public string Historico { get; set; }

        public DateTime? DataCadastro { get; set; }

        /// <summary>
        /// The time is kept apart from DataCadastro; a full timestamp is DataCadastro.Value.Date +
        /// HoraCadastro.Value when both have values.
        /// </summary>
        public TimeSpan? HoraCadastro { get; set; }

        public int IdUsuarioCadastro { get; set; }

        public int IdNfItens { get; set; }

        public decimal QuantidadeAnterior { get; set; }

        public string CFOP { get; set; }

        public DateTime? data_movimento { get; set; }

        public int nf_saida_id { get; set; }

        public int nf_entrada_id { get; set; }

        public decimal Estoque_Atual { get; set; }

        public string Operacao { get; set; }

        public decimal entrada { get; set; }

        public decimal saida { get; set; }
    }
}
