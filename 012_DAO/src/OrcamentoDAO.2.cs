using POJOS;
using System.Collections.Generic;

namespace DAO
{
    public partial class OrcamentoDAO
    {
        /// <summary>
        /// Runs the quote report query the caller builds.
        /// </summary>
        public IEnumerable<Orcamento> RelOrcamento(string Sql)
        {
            return ComandoSql.Lista<Orcamento>(_connection, Sql, null);
        }
    }
}
