using POJOS;
using System.Collections.Generic;

namespace DAO
{
    public partial class ConhecimentoFreteDAO
    {
        /// <summary>
        /// Runs the freight report query the caller builds.
        /// </summary>
        public IEnumerable<NfEntrada> RelConhecimentoFrete(string Sql)
        {
            return ComandoSql.Lista<NfEntrada>(_connection, Sql, null);
        }
    }
}
