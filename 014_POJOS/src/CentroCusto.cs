/*
 * Holds one row keyed by centro_custo_id with cod_conta and codpai_conta text codes, a name,
 * tipo_despesa and anual text values, nullable creation and change dates and two user ids.
 */
using System;

namespace POJOS
{
    public class CentroCusto
    {
        public int centro_custo_id { get; set; }
        public string cod_conta { get; set; }
        public string nome_centro_custo { get; set; }
        public string tipo_despesa { get; set; }
        public string anual { get; set; }
        public string codpai_conta { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public CentroCusto() { }
    }
}
