using POJOS;
using System.Collections.Generic;
using System.Linq;

namespace DAO
{
    public partial class PessoaDAO
    {
        /// <summary>
        /// First seller (tipo_vendedor = 'S') with exactly this name; null when none.
        /// </summary>
        public Pessoa LocalizarPessoaVendedorPeloNome(string NomePessoa)
        {
            return ComandoSql.Lista<Pessoa>(_connection, "SELECT pessoa_id, nome_pessoa FROM pessoa (NOLOCK) WHERE nome_pessoa = @nome AND tipo_vendedor = 'S' ORDER BY pessoa_id",
                null, "@nome", NomePessoa).FirstOrDefault();
        }

        /// <summary>
        /// Runs the report query the caller builds (people with no purchase in a period).
        /// </summary>
        public IEnumerable<PessoaSemCompra> RelatorioPessoasSemCompra(string Sql)
        {
            return ComandoSql.Lista<PessoaSemCompra>(_connection, Sql, null);
        }
    }
}
