using POJOS;
using System;
using System.Collections.Generic;

namespace DAO
{
    public partial class NfSaidaItensDAO
    {
        public NfSaidaItensDAO() { }

        /// <summary>
        /// Distinct products of the finished sales made on or after the date.
        /// </summary>
        public List<NfSaidaItens> ListaUltimosProdutosVendidos(string Data)
        {
            return ComandoSql.Lista<NfSaidaItens>(_connection, "SELECT DISTINCT I.produto_id FROM nf_saida_itens I (NOLOCK) " +
                " INNER JOIN nf_saida S (NOLOCK) ON (S.nf_saida_id = I.nf_saida_id) WHERE S.data_saida >= @data AND S.status_nf_saida = 'F' " +
                " AND S.status_sefaz NOT IN (3, 101) ORDER BY I.produto_id", null, "@data", Convert.ToDateTime(Data).Date);
        }

        /// <summary>
        /// Runs the report query the caller builds.
        /// </summary>
        public IEnumerable<NfSaidaItens> RelVendasProdutosAliquotaZeroTributado(string Sql)
        {
            return ComandoSql.Lista<NfSaidaItens>(_connection, Sql, null);
        }
    }
}
