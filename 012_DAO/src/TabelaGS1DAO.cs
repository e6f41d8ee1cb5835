/*
 * Lists rows of tabela_gs1, each holding an integer prefix range with ind_esp and a pais string.
 * Results can be filtered by a WHERE clause appended to the fixed select, and the caller must open
 * the connection first.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    using POJOS;

    public class TabelaGS1DAO
    {
        private SqlConnection _connection;
        //Query SQL 
        private string sSqlPadrao = "SELECT tabela_gs1_id" +
                                    "         ,prefixo_inicial " +
                                    "         ,prefixo_final" +
                                    "         ,ind_esp" +
                                    "         ,pais" +
                                    "     FROM tabela_gs1 (NOLOCK) ";

        public TabelaGS1DAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// A deferred iterator: the query runs when enumeration begins, and the reader stays open
        /// until enumeration ends. cWHERE follows the trailing space after (NOLOCK), for example
        /// "WHERE tabela_gs1_id = 5". All five columns are read without NULL checks, so they must
        /// be non-NULL.
        /// </summary>
        public IEnumerable<TabelaGS1> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new TabelaGS1
                        {
                            tabela_gs1_id = reader.GetInt32(0),
                            prefixo_inicial = reader.GetInt32(1),
                            prefixo_final = reader.GetInt32(2),
                            ind_esp = reader.GetInt32(3),
                            pais = reader.GetString(4)
                        };
                    }
                }
            }
        }
    }
}
