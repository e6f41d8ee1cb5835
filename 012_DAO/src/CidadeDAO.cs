/*
 * Reads city rows (code, name, state) from the cidade table over a SqlConnection supplied by the
 * caller. It offers a lookup by code, a lookup by state and name, and a lazy enumeration with an
 * optional filter. All three share one base SELECT and map columns 0–2 to the Cidade fields by
 * position. The class never opens or closes the connection, so it must already be open when any
 * method runs.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace DAO
{
    public class CidadeDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Base query shared by every reader. The trailing space after (NOLOCK) lets a WHERE clause
        /// be appended directly, and the column order here fixes the GetString indexes used below.
        /// </summary>
        private string sSqlPadrao = "SELECT cod_cidade "
         +"        ,nome_cidade " 
         +"        ,estado " 
         + "    FROM cidade (NOLOCK) ";
        public CidadeDAO(SqlConnection connection)
        {
            _connection = connection;

        }

        /// <summary>
        /// Looks up by Keys[0], sent as NVarChar, so the code is compared as text. It returns null
        /// when nothing matches, and when several rows match only the first one read is mapped. An
        /// empty Keys array throws IndexOutOfRangeException, which is rethrown.
        /// </summary>
        public Cidade LocalizarRegistro(params object[] Keys)
        {
            Cidade registro = null;

            try
            {
                using (SqlCommand Query = _connection.CreateCommand())
                {
                    Query.CommandType = CommandType.Text;
                    Query.CommandText = sSqlPadrao + " WHERE cod_cidade=@Id";
                    Query.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];
                    using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                    {
                        if (cmdDataReader.HasRows)
                        {
                            registro = new Cidade();
                            cmdDataReader.Read();
                            // GetString throws on a database NULL, so all three columns must be
                            // non-null for the mapping to succeed.
                            registro.cod_cidade= cmdDataReader.GetString(0);
                            registro.nome_cidade = cmdDataReader.GetString(1);
                            registro.estado = cmdDataReader.GetString(2);
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return registro;
        }

        /// <summary>
        /// Keys[0] is the state and Keys[1] the city name, in that order. It resolves a state and
        /// name pair to its row, including cod_cidade, and returns null when there is no match.
        /// </summary>
        public Cidade LocalizarRegistroCodCidade(params object[] Keys)
        {
            Cidade registro = null;

            try
            {
                using (SqlCommand Query = _connection.CreateCommand())
                {
                    Query.CommandType = CommandType.Text;
                    Query.CommandText = sSqlPadrao + " WHERE estado=@uf and nome_cidade=@cidade";
                    Query.Parameters.Add("@uf", SqlDbType.NVarChar).Value = Keys[0];
                    Query.Parameters.Add("@cidade", SqlDbType.NVarChar).Value = Keys[1];
                    using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                    {
                        if (cmdDataReader.HasRows)
                        {
                            registro = new Cidade();
                            cmdDataReader.Read();
                            registro.cod_cidade = cmdDataReader.GetString(0);
                            registro.nome_cidade = cmdDataReader.GetString(1);
                            registro.estado = cmdDataReader.GetString(2);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return registro;
        }

        /// <summary>
        /// This is an iterator, so the query runs only on the first MoveNext. The reader keeps the
        /// connection busy until enumeration finishes or the enumerator is disposed. cWHERE is
        /// appended verbatim and must carry its own WHERE keyword. A null cWHERE takes the else
        /// branch and concatenates as empty, so it gives the same query as "".
        /// </summary>
        public IEnumerable<Cidade> TodosRegistros(string cWHERE)
        {

            using (SqlCommand cmdTodos = _connection.CreateCommand())
            {
                cmdTodos.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    cmdTodos.CommandText = sSqlPadrao;
                }
                else
                {
                    cmdTodos.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader dr = cmdTodos.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var registro = new Cidade
                        {
                            cod_cidade = dr.GetString(0),
                            nome_cidade = dr.GetString(1),
                            estado = dr.GetString(2)

                        };

                        yield return registro;
                    }
                }
            }
        }
    }
}
