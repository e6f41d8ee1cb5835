using POJOS;
using System;

namespace DAO
{
    public partial class BandeiraCartaoDAO
    {
        /// <summary>
        /// Card brand with this name (ignoring case and surrounding spaces); null when none.
        /// </summary>
        public BandeiraCartao LocalizarBandeiraPorNome(string NomeBandeira)
        {
            object id = ComandoSql.Escalar(_connection, "SELECT TOP 1 bandeira_cartao_id FROM bandeira_cartao (NOLOCK) " +
                " WHERE UPPER(LTRIM(RTRIM(nome_bandeira))) = UPPER(LTRIM(RTRIM(@nome))) ORDER BY bandeira_cartao_id", null, "@nome", NomeBandeira ?? "");
            return id == null ? null : LocalizarRegistro(Convert.ToInt32(id));
        }
    }
}
