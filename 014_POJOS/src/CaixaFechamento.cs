/*
 * Holds one totaliser's figures for a shift closing, keyed to the shift by caixa_turnos_id.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Counted and expected amount of one totaliser at a shift close.
    /// </summary>
    public class CaixaFechamento
    {
        public int caixa_fechamento_id { get; set; }
        public int caixa_turnos_id { get; set; }
        public DateTime? data_movimento { get; set; }
        public string totalizador { get; set; }
        public decimal valor_movimento { get; set; }
        public decimal valor_conferido { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        /// <summary>
        /// Stored, not computed: the class does not derive it from valor_movimento and
        /// valor_conferido, so whoever fills it must keep the three consistent.
        /// </summary>
        public decimal diferenca { get; set; }
    }
}
