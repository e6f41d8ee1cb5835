using POJOS;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Group photo and the ids the POS (guid_pos) and Rallavik (guid_rallavik) platforms gave each group.
    /// </summary>
    public partial class GrupoDAO
    {
        /// <summary>
        /// Runs the caller's query, whose columns are, in order, grupo_id, nome_grupo, guid_pos and foto.
        /// </summary>
        public List<CargaMobileGrupo> ListarGruposPOS(string sql)
        {
            return ComandoSql.ListaPorPosicao<CargaMobileGrupo>(_connection, sql, null, "codgrupo", "grupo", "guid_pos", "foto");
        }

        /// <summary>
        /// Menu groups (exiber_cardapio = 'S') that have no photo yet.
        /// </summary>
        public List<CargaMobileGrupo> ListarGruposSemFoto()
        {
            return ComandoSql.ListaPorPosicao<CargaMobileGrupo>(_connection,
                "SELECT grupo_id, nome_grupo FROM grupo (NOLOCK) WHERE exiber_cardapio = 'S' AND foto IS NULL ORDER BY grupo_id", null, "codgrupo", "grupo");
        }

        public void GravarFotoGrupo(int IdGrupo, byte[] Foto)
        {
            ComandoSql.Executar(_connection, "UPDATE grupo SET foto = @foto WHERE grupo_id = @id", null, "@foto", Foto, "@id", IdGrupo);
        }

        public string BuscarGuidPOS(int IdGrupo)
        {
            return (string)ComandoSql.Escalar(_connection, "SELECT guid_pos FROM grupo (NOLOCK) WHERE grupo_id = @id", null, "@id", IdGrupo);
        }

        public void AtualizarGuidPOS(int IdGrupo, string Guid)
        {
            ComandoSql.Executar(_connection, "UPDATE grupo SET guid_pos = @guid WHERE grupo_id = @id", null, "@guid", Guid, "@id", IdGrupo);
        }

        public void AtualizarGuidRallavik(int IdGrupo, string Guid)
        {
            ComandoSql.Executar(_connection, "UPDATE grupo SET guid_rallavik = @guid WHERE grupo_id = @id", null, "@guid", Guid, "@id", IdGrupo);
        }

        const string sGruposRallavik = "SELECT G.grupo_id, G.nome_grupo, G.guid_rallavik FROM grupo G (NOLOCK) WHERE EXISTS (SELECT 1 FROM produto P (NOLOCK) " +
            " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) WHERE P.grupo_id = G.grupo_id AND P.inativo = 'N' AND PC.empresa_id = @empresa) ";

        /// <summary>
        /// Groups of the store's active products, to be created or updated on the platform.
        /// </summary>
        public List<Grupo> ListarGruposParaEnviarRallavik(int IdEmpresa)
        {
            return ComandoSql.Lista<Grupo>(_connection, sGruposRallavik + " ORDER BY G.grupo_id", null, "@empresa", IdEmpresa);
        }

        /// <summary>
        /// The same groups, only those not yet on the platform (no guid).
        /// </summary>
        public List<Grupo> ListarGruposPendentesRallavik(int IdEmpresa)
        {
            return ComandoSql.Lista<Grupo>(_connection, sGruposRallavik + " AND ISNULL(G.guid_rallavik, '') = '' ORDER BY G.grupo_id", null, "@empresa", IdEmpresa);
        }
    }
}
