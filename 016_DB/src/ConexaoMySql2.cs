/*
 * Singleton like the Firebird one: getConexao returns a fresh, unopened MySQL connection from the
 * MySqlConnectionString setting on each call, so callers open and dispose it.
 */
using MySql.Data.MySqlClient;
using System.Configuration;

namespace DB
{
    public class ConexaoMySql2
    {
        private ConexaoMySql2()
        {
        }
        private static readonly ConexaoMySql2 instancia = new ConexaoMySql2();
        public static ConexaoMySql2 getInstancia()
        {
            return instancia;
        }

        public MySqlConnection getConexao()
        {
            return new MySqlConnection(ConfigurationManager.ConnectionStrings["MySqlConnectionString"].ToString());
        }
    }
}
