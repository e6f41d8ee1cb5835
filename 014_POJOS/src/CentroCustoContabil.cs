/*
 * Holds one row keyed by centro_custo_contabil_id with a cod_ccus code, a name, nullable creation
 * and change dates and the two user ids. Both dates default to null.
 */
using System;

namespace POJOS
{
    public class CentroCustoContabil
    {
        public int centro_custo_contabil_id { get; set; }
        public string cod_ccus { get; set; }
        public string nome_centro_custo_contabil { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public CentroCustoContabil() { }
    }
}
