/*
 * Holds one row keyed by centro_receita_id with cod_conta and codpai_conta text codes, a name,
 * nullable dates and two user ids. It has the same shape as CentroCusto without tipo_despesa and
 * anual.
 */
using System;

namespace POJOS
{
    public class CentroReceita
    {
        public int centro_receita_id { get; set; }
        public string cod_conta { get; set; }
        public string nome_centro_receita { get; set; }
        public string codpai_conta { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public CentroReceita() { }
    }
}
