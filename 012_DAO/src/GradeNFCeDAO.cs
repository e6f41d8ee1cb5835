/*
 * Stores product-grade quantities per terminal and item number in the grade_nfce table. It uses a
 * connection supplied by the caller and creates and disposes one SqlCommand per call, and the
 * write methods take an optional transaction. Rows are inserted one at a time, removed either for
 * one item or for a whole terminal, and read back lazily with an optional filter.
 */
using POJOS;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using DB;

namespace DAO
{
    public class GradeNFCeDAO
    {
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT " +
              "grade_nfce_id " +
         ",terminal_id " +
         ",item " +
         ",produto_grade_id "+
         ",quantidade " +
   "FROM grade_nfce (NOLOCK) "; 

        public GradeNFCeDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Returns the model that was passed in, with grade_nfce_id set from SCOPE_IDENTITY of the
        /// insert in the same batch.
        /// </summary>
        public GradeNFCe InserirRegistro(GradeNFCe model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText = "INSERT INTO grade_nfce " +
                         "(      terminal_id " +
                                "  ,item " +
                                " ,produto_grade_id "+
                                ",quantidade " +
                         " )" +
                        " VALUES( "+
                       "@terminal_id " +
                       ",@item " +
                       ",@produto_grade_id " +
                       ",@quantidade " +

                         " ) SET @id = SCOPE_IDENTITY()";
                    
                    
                    _command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    _command.Parameters.Add("@item", System.Data.SqlDbType.Int).Value = model.item;
                    _command.Parameters.Add("@produto_grade_id", System.Data.SqlDbType.Int).Value = model.produto_grade_id;
                    _command.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    
                    _command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // A transaction pending on the connection must be passed here, otherwise
                    // SqlClient will not run the command.
                    if (Tran != null) { _command.Transaction = Tran; }

                    _command.ExecuteNonQuery();

                    model.grade_nfce_id = Convert.ToInt32(_command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // On failure, a message containing the exception text is passed to
                // MsgErroException.GeraMsgException, and the exception is then rethrown to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : PreVendaFaturaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        



        /// <summary>
        /// Removes the grade rows of one item on one terminal. There is no zero guard, so both
        /// values are used exactly as given. Returns true when any row was deleted.
        /// </summary>
        public bool ExcluirRegistro(int terminal_id, int idItem, SqlTransaction Tran)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText =  "DELETE FROM grade_nfce WHERE terminal_id=@terminal_id and item=@item "; 
                    _command.Parameters.Add("@item", System.Data.SqlDbType.Int).Value = idItem;
                    _command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = terminal_id;

                    if (Tran != null) { _command.Transaction = Tran; }

                    if (_command.ExecuteNonQuery() > 0) { retorno = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

         

        /// <summary>
        /// Clears every grade row of a terminal. For example, terminal_id 3 deletes all items of
        /// terminal 3, and a result of false means the terminal had no rows.
        /// </summary>
        public bool ExcluirRegistro_todos(int terminal_id,  SqlTransaction Tran)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    _command.CommandText = "DELETE FROM grade_nfce WHERE terminal_id=@terminal_id";
                    _command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = terminal_id;

                    if (Tran != null) { _command.Transaction = Tran; }

                    if (_command.ExecuteNonQuery() > 0) { retorno = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// A lazy iterator: the query runs only on enumeration, and the reader stays open on the
        /// shared connection until enumeration ends. An empty cWHERE returns every row, and any
        /// other value is appended after the FROM clause.
        /// </summary>
        public IEnumerable<GradeNFCe> TodosRegistros(string cWHERE)
        {
            GradeNFCe t;
            using (SqlCommand _command = _connection.CreateCommand())
            {
                _command.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    _command.CommandText = sSqlPadrao;
                }
                else
                {
                    _command.CommandText = sSqlPadrao + cWHERE;

                }

               
                using (SqlDataReader _DtR = _command.ExecuteReader())
                {  
                    while (_DtR.Read())
                    {
                        // Values are read by ordinal in sSqlPadrao order, and GetInt32 throws if
                        // any of these columns is NULL.
                        t = new GradeNFCe()
                        {
                            grade_nfce_id = _DtR.GetInt32(0),
                            terminal_id = _DtR.GetInt32(1),
                            item = _DtR.GetInt32(2),
                            produto_grade_id = _DtR.GetInt32(3),
                            quantidade = _DtR.GetInt32(4),
                            

                        };
                        yield return t;
                    }
                    
                }
                
            }
        }


         
    }
}
