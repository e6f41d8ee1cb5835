/*
 * A named record keyed by integer id, with nullable creation and change dates and the ids of the
 * users behind them.
 */
using System;

namespace POJOS
{
    public class TesteForm
    {
        public int teste_form_id { get; set; }
        public string teste_form_nome { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
