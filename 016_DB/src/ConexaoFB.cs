/*
 * Singleton whose getConexao call builds a new, unopened Firebird connection from the
 * FireBirdConnectionString setting each time; the caller opens and disposes it.
 */
using FirebirdSql.Data.FirebirdClient;
using System.Configuration;

namespace DB
{
    public class ConexaoFB
    {
        private ConexaoFB()
        {

        }
        private static readonly ConexaoFB instanciaFireBird = new ConexaoFB();

        public static ConexaoFB getInstancia()
        {
            return instanciaFireBird;
        }

        public FbConnection getConexao()
        {
            return new FbConnection(ConfigurationManager.ConnectionStrings["FireBirdConnectionString"].ToString());
        }
    }
}
