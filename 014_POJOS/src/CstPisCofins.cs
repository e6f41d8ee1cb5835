/*
 * Holds a code-and-description record keyed by an integer id, with nullable audit dates, the ids
 * of the users behind them, and a link to an account plan record by id.
 */
using System;

namespace POJOS
{
    public class CstPisCofins
    {
        public int cst_piscofins_id { get; set; }
        /// <summary>
        /// Held as text, separate from the integer key on the line above.
        /// </summary>
        public string cod_cst { get; set; }
        public string descricao_cst { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int plano_conta_contabil_id { get; set; }
    }
}
