/*
 * Runs raw SQL on a SqlConnection supplied by the caller: LimpaLocalDb executes a statement,
 * optionally inside the caller's transaction, and GetDataTable loads a query's first result set
 * into a new DataTable.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class _GenericDAO
    {
        private SqlConnection _connection;

        private string sSqlPadrao = @"SELECT banco_id
         ,codbanco
         ,nome_banco 
         ,data_cadastro
         ,data_ultima_alteracao
         ,usuario_cadastro_id
         ,usuario_alteracao_id
     FROM banco (NOLOCK) ";

        public _GenericDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Executes cSQL as a non-query and returns true whenever it completes; failures arrive as
        /// exceptions, never as false. A given Tran must belong to this same connection, and it is
        /// attached because SqlClient rejects commands on a connection with a pending local
        /// transaction unless they carry it.
        /// </summary>
        public bool LimpaLocalDb(string cSQL, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// A new adapter fills a new table on each call; Fill opens the connection itself if it is
        /// closed and restores that state afterwards.
        /// </summary>
        public DataTable GetDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    var adapter = new SqlDataAdapter(cmd);
                    var tabelaRetorno = new DataTable();
                    adapter.Fill(tabelaRetorno);
                    return tabelaRetorno;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
