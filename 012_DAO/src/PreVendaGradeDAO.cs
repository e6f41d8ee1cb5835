/*
 * Reads, inserts and deletes rows of the pre_venda_grade table, linking a pre-venda, a pre-venda
 * item, a produto_grade_id and a quantity. All access goes through a SqlConnection owned by the
 * caller, which must already be open. The insert and both deletes take an optional SqlTransaction,
 * attached only when not null, so they can join a caller's transaction. The insert writes the new
 * identity back into the model. Reads map columns by position, following the column order in
 * sSqlPadrao.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace DAO
{
    public class PreVendaGradeDAO
    {
        SqlConnection _connection;



        string sSqlPadrao = "SELECT" +
         " pre_venda_grade_id" +
         " ,pre_venda_id" +
         " ,pre_venda_item_id" +
         " ,produto_grade_id" +
         " ,quantidade " +
         " FROM pre_venda_grade (NOLOCK) ";

        public PreVendaGradeDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        #region Inserir
        public PreVendaGrade InserirRegistro(PreVendaGrade model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO pre_venda_grade ("
                    +"       pre_venda_id"
                    +"         ,pre_venda_item_id"
                    +"         ,produto_grade_id"
                    +"         ,quantidade )"
                    +" VALUES("
                    +"       @pre_venda_id"
                    +"         ,@pre_venda_item_id"
                    +"         ,@produto_grade_id"
                    +"         ,@quantidade ) SET @id = SCOPE_IDENTITY()";


                    

                    
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;
                     command.Parameters.Add("@pre_venda_item_id", SqlDbType.Int).Value = model.pre_venda_item_id;
                     command.Parameters.Add("@produto_grade_id", SqlDbType.Int).Value = model.produto_grade_id;
                     command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

                    // Output Int parameter; the server replaces the initial 0 with the generated
                    // identity.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if(Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                    

                  
                   // For example, if the server generated identity 8, model.pre_venda_grade_id
                   // becomes 8.
                   model.pre_venda_grade_id = Convert.ToInt32(command.Parameters["@id"].Value);
        

                }
            }
            catch (Exception ex)
            {
                // The message is logged and the exception rethrown, so the caller can still roll
                // back Tran.
                MsgErroException.GeraMsgException("Metodo : PreVendaFaturaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;

            }
            return model;
        }
        #endregion

         #region Excluir
        /// <summary>
        /// Deletes one row by its pre_venda_grade_id, given as idItem, not by pre_venda_item_id.
        /// Returns true when a row was removed and false when the id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(int idItem, SqlTransaction Tran)
        {
            bool status = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda_grade WHERE pre_venda_grade_id=@pre_venda_grade_id";
                    command.Parameters.Add("@pre_venda_grade_id", SqlDbType.Int).Value = idItem;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return status;
        }

        /// <summary>
        /// Deletes every grade row of the given pre-venda in one statement. Returns true if any row
        /// was removed and false when the pre-venda had none.
        /// </summary>
        public bool ExcluirRegistroFaturaPreVenda(int IdPreVenda, SqlTransaction Tran)
        {
            bool status = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda_grade WHERE pre_venda_id=@pre_venda_id";
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return status;
        }
        #endregion


        /// <summary>
        /// Runs lazily: the command executes only when enumeration starts, and the reader holds the
        /// connection until enumeration ends. cWHERE is appended verbatim, e.g. "WHERE
        /// pre_venda_item_id = 3". An empty or null value returns the whole table.
        /// </summary>
        public IEnumerable<PreVendaGrade> TodosRegistros(string cWHERE)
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
                using(var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                      // Column positions follow sSqlPadrao. No column is checked for NULL, so a
                      // NULL in any of them makes its typed getter throw.
                      yield return new PreVendaGrade 
                        {
                            pre_venda_grade_id = reader.GetInt32(0),
                            pre_venda_id = reader.GetInt32(1),
                            pre_venda_item_id = reader.GetInt32(2),
                            produto_grade_id = reader.GetInt32(3),
                            quantidade = reader.GetInt32(4)
                        };
                    }
                } 
            }    
        }



    }



}
