/*
 * Bulk-deletes rows from the comandas table in three ways: rows with baixado = 'S', the same rows
 * only when older than a cutoff, and rows without a mesa. Each method can scope the delete to one
 * empresa_id by prefixing the WHERE clause, and returns true only when at least one row was
 * removed.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class ComandasDAO
    {
        /// <summary>
        /// Caller-owned open connection; no transaction is attached to these deletes.
        /// </summary>
        private SqlConnection _connection;

        public ComandasDAO(SqlConnection connection)

        {
            _connection = connection; 
        }



 
 

        /// <summary>
        /// Deletes every row with baixado = 'S'. When NaoSepararEmpresa is "S", the company filter
        /// is dropped and rows of all companies go; any other value, including null, keeps the
        /// filter to empresa_id.
        /// </summary>
        public bool ExcluirTodosRegistros( int empresa_id, string NaoSepararEmpresa)
        {
            bool isOk = false;
            string AND_EMPRESA_ID = " empresa_id = @empresa_id and  ";
            // Example: with "S" the text becomes "DELETE FROM comandas WHERE  baixado = 'S'"; with
            // "N" it becomes "... WHERE  empresa_id = @empresa_id and   baixado = 'S'".
            if (NaoSepararEmpresa == "S")
                AND_EMPRESA_ID = "";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM comandas " +
                        "WHERE " + AND_EMPRESA_ID + " baixado = 'S'";
                
                    // Added even when the filter is dropped; an unused parameter does not change
                    // the statement.
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresa_id;
                 

                    if (command.ExecuteNonQuery() > 0)
                        isOk = true;
                }
            }
            catch (System.Exception e)
            {
                throw e; 
            }
            return isOk;
        }


        /// <summary>
        /// Works like ExcluirTodosRegistros but keeps rows registered within 25 hours before
        /// dataAtual. If dataAtual is 10:00, only rows with data_cadastro before 09:00 of the
        /// previous day are deleted.
        /// </summary>
        public bool ExcluirTodosRegistrosPorData(DateTime dataAtual, int empresa_id, string NaoSepararEmpresa)
        {
            bool isOk = false;
            string AND_EMPRESA_ID = " empresa_id = @empresa_id and ";
            if (NaoSepararEmpresa == "S")
                AND_EMPRESA_ID = " ";

            string _sql = "delete FROM comandas " +
                        "WHERE " + AND_EMPRESA_ID + " baixado = 'S' AND data_cadastro < DATEADD(HOUR, -25, @Data); ";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = _sql;

                    command.Parameters.Add("@Data", SqlDbType.DateTime).Value = dataAtual; 
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresa_id;
                

                    if (command.ExecuteNonQuery() > 0)
                        isOk = true;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return isOk;
        }


        /// <summary>
        /// Deletes rows whose mesa is NULL or empty, whatever their baixado value, using the same
        /// optional company filter.
        /// </summary>
        public bool ExcluirTodosRegistrosSemMesa( int empresa_id, string NaoSepararEmpresa)
        {
            bool isOk = false;
            string AND_EMPRESA_ID = " empresa_id = @empresa_id and  ";
            if (NaoSepararEmpresa == "S")
                AND_EMPRESA_ID = " ";

            string _sql = "delete FROM comandas " +
                        "WHERE " + AND_EMPRESA_ID+ " (mesa is null or mesa = '')";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = _sql;
                 
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresa_id;
                
                    if (command.ExecuteNonQuery() > 0)
                        isOk = true;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return isOk;
        }




    }
}
