/*
 * Describes one unit of measure. It has separate symbols and conversion factors for entry and for
 * exit, plus audit fields, and no logic.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Unit of measure with input/output symbols and conversion factors.
    /// </summary>
    public class UnidadeMedida
    {
        public int unidade_medida_id { get; set; }
        public string descricao_unidade_medida { get; set; }
        public string venda_fracionada { get; set; }
        public string nome_unidade_medida { get; set; }
        public string sigla_saida { get; set; }
        public string sigla_entrada { get; set; }
        /// <summary>
        /// Decimal factors, one for each direction, so entry and exit can convert by different
        /// amounts.
        /// </summary>
        public decimal fator_conversao_entrada { get; set; }
        public decimal fator_conversao_saida { get; set; }
        public int usuario_cadastro_id { get; set; }
        public string operador { get; set; }
        public int usuario_alteracao_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public DateTime? data_cadastro { get; set; }
    }
}
