/*
 * Reads and writes the guid_rallavik column of one empresa row, matched by empresa_id; both calls
 * use the shared connection outside any transaction, and the read casts the scalar to string.
 */
namespace DAO
{
    /// <summary>
    /// The id the Rallavik platform gave the company.
    /// </summary>
    public partial class EmpresaDAO
    {
        public string LerGuidRallavik(int IdEmpresa)
        {
            return (string)ComandoSql.Escalar(_connection, "SELECT guid_rallavik FROM empresa (NOLOCK) WHERE empresa_id = @id", null, "@id", IdEmpresa);
        }

        public void AtualizarGuidRallavik(int IdEmpresa, string Guid)
        {
            ComandoSql.Executar(_connection, "UPDATE empresa SET guid_rallavik = @guid WHERE empresa_id = @id", null, "@guid", Guid, "@id", IdEmpresa);
        }
    }
}
