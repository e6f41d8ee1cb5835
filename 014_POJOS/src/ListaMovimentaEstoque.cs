/*
 * Logic-free row with nullable dates and time plus decimal quantities; Estoque_Atual is stored,
 * not computed from EstoqueAnterior and Quantidade.
 */
using System;

namespace POJOS
{
    public class ListaMovimentaEstoque
    {
        public  DateTime? data_movimento { get; set; }
        public TimeSpan? HoraCadastro { get; set; }
        public string Operacao { get; set; }
        public string Historico { get; set; }
        public decimal EstoqueAnterior { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Estoque_Atual { get; set; }
        public DateTime? DataCadastro { get; set; }
        public  string NomeUsuario { get; set; }
        /// <summary>
        /// nf_saida_id and nf_entrada_id read as 0 when unset.
        /// </summary>
        public  int nf_saida_id { get; set; }
        public  int nf_entrada_id { get; set; }

    }
}
