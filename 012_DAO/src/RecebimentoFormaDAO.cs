/*
 * Stores and reads recebimento_forma rows, each holding a valor, a forma_pagamento_id and a
 * pagamento_id, over a SqlConnection the caller owns. Insert and update accept an optional
 * SqlTransaction so they can join a larger unit of work, while delete, the lookups and the
 * DataTable export take no transaction. Every read goes through SqlPadrao, which joins
 * forma_pagamento to add its name and Destino. Reads filter either by pagamento_id or by a clause
 * the caller supplies. The class implements no interface and has no Dispose.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    //CLASSE DE MANIPULAÇÃO DE DADOS DA TABELA recebimento_forma NO BANCO DE DADOS
      public  class RecebimentoFormaDAO
      {
          //declaração de variavel connexão
          private SqlConnection _connection;
          /// <summary>
          /// The INNER JOIN drops any recebimento_forma whose forma_pagamento_id has no match in
          /// forma_pagamento. The readers index columns 0–5 as: id, forma id, forma name, valor,
          /// pagamento id, Destino.
          /// </summary>
          private string SqlPadrao = @" SELECT E.recebimento_forma_id ,        E.forma_pagamento_id ,    		f.nome_forma_pagamento ,         E.valor ,                          E.pagamento_id ,                 F.Destino  FROM recebimento_forma  E    INNER JOIN forma_pagamento F ON (f.forma_pagamento_id = E.forma_pagamento_id) ";

         // construtor
          public RecebimentoFormaDAO(SqlConnection connection)
          {
              this ._connection = connection;
          }

          /// <summary>
          /// incluir um registro na tabela
          /// </summary>
          /// <returns></returns>
          public RecebimentoForma InserirRegistro(RecebimentoForma model, SqlTransaction tran)
          {
              try
              {
                  using (SqlCommand command = _connection.CreateCommand())
                  {
                      command.CommandType = CommandType.Text;
                      // recebimento_forma_id is neither written nor read back, so the returned
                      // model keeps whatever IdRecebimentoForma it already had.
                      command.CommandText = " INSERT INTO recebimento_forma   (valor ,  forma_pagamento_id ,  pagamento_id )    VALUES  (@valor ,  @forma_pagamento_id ,  @pagamento_id )";
                      command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                      command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                      command.Parameters.Add("@pagamento_id", SqlDbType.NVarChar).Value = model.IdPagamento;

                      // When a transaction is pending on the connection, the command must be
                      // enlisted explicitly, because SqlClient rejects a command whose Transaction
                      // is unset in that state. With null, the insert runs on its own.
                      if (tran != null)
                      {
                          command.Transaction = tran;
                      }
                       command.ExecuteNonQuery();
                   

                  }
              }
              catch (Exception ex)
              {
                  throw ex;
              }
              return model;
          }

          /// <summary>
          /// alterar um registro na tabela
          /// </summary>
          /// <param name="model"></param>
          public void AtualizarRegistro(RecebimentoForma model, SqlTransaction tran)
          {
              try
              {
                  using (SqlCommand command = _connection.CreateCommand())
                  {
                      command.CommandType = CommandType.Text;
                      // Rewrites valor, forma and pagamento of the row chosen by
                      // recebimento_forma_id. An id with no matching row updates nothing and
                      // raises no error.
                      command.CommandText = @"UPDATE recebimento_forma
                                     SET  valor = @valor,
                                          forma_pagamento_id = @forma_pagamento_id  ,                                        
                                          pagamento_id = @pagamento_id 
                                     
                                     WHERE recebimento_forma_id = @recebimento_forma_id";

                      command.Parameters.Add("@recebimento_forma_id", SqlDbType.Int).Value = model.IdRecebimentoForma;
                      command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                      command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                      command.Parameters.Add("@pagamento_id", SqlDbType.NVarChar).Value = model.IdPagamento;

                      // Same enlistment rule as in InserirRegistro.
                      if (tran != null) {
                          command.Transaction = tran;
                      }

                      command.ExecuteNonQuery();

                  }
              }
              catch (Exception ex)
              {
                  
                  throw ex;
              }
             
          }

          /// <summary>
          /// excluir um registro da tabela
          /// </summary>
          /// <param name="model"></param>
          /// <returns></returns>
          public bool ExcluirRegistro(RecebimentoForma model)
          {
              bool exStatus = false;

              try
              {
                  using (SqlCommand comando = _connection.CreateCommand())
                  {
                      comando.CommandType = CommandType.Text;
                      // Deletes by IdRecebimentoForma and returns true only if a row was removed.
                      // It takes no transaction, so SqlClient rejects it while a local transaction
                      // is pending on this connection.
                      comando.CommandText = "DELETE FROM recebimento_forma WHERE recebimento_forma_id=@Id";

                      comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdRecebimentoForma;

                      if (comando.ExecuteNonQuery() > 0)
                      {
                          exStatus = true;
                      }
                  }
              }
              catch (Exception ex)
              {
                  throw ex;
              }
              return exStatus;
          }

          
          /// <summary>
          /// localizar um registro na tabela conforme chave
          /// </summary>
          /// <param name="Keys"></param>
          /// <returns></returns>
          public RecebimentoForma LocalizarRegistro(params object[] Keys)
          {
              RecebimentoForma result = null;
              try
              {
                  using (SqlCommand command = _connection.CreateCommand())
                  {
                      command.CommandType = CommandType.Text;
                      // Filters on E.pagamento_id, not on recebimento_forma_id, so Keys[0] is a
                      // pagamento id. When that pagamento has several forms, only the first row
                      // read is returned.
                      command.CommandText = SqlPadrao + "  WHERE E.pagamento_id=@Id";
                      command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                      using (SqlDataReader reader = command.ExecuteReader())
                      {
                          if (reader.HasRows)
                          {
                              result = new RecebimentoForma();

                              reader.Read();
                              // Columns are read by position and out of order (0, 3, 1, 4). The
                              // forma name (2) and Destino (5) are not copied here.
                              result.IdRecebimentoForma = reader.GetInt32(0);
                              result.Valor = reader.GetDecimal(3);                            
                              result.IdFormaPagamento =reader.GetInt32(1);                              
                              result.IdPagamento = reader.GetInt32(4);
                                  
                                 
                              
                          }
                      }
                  }
              }
              catch (Exception ex)
              {
                  throw ex;
              }
              return result;
          }


          public DataTable getDataTable(int IdNfEntrada)
          {
              using (SqlCommand command = _connection.CreateCommand())
              {
                  command.CommandType = CommandType.Text;
                  command.CommandText = SqlPadrao + " WHERE E.pagamento_id=@Id";
                  command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfEntrada;

                  try
                  {
                      SqlDataAdapter sda = new SqlDataAdapter(command);
                      DataTable dt = new DataTable();
                       sda.Fill(dt);

                      return dt;
                  }
                  catch (Exception ex)
                  {
                      
                      throw ex;
                  }
              }
          }

          public IEnumerable<RecebimentoForma> TodosRegistros(string cWHERE)
          {

              using (SqlCommand command = _connection.CreateCommand())
              {
                  command.CommandType = CommandType.Text;

                  // cWHERE follows the trailing space of SqlPadrao and can use the aliases E and
                  // F, for example "WHERE E.pagamento_id = 7". A null cWHERE behaves like an empty
                  // one.
                  if (cWHERE == "")
                  {
                      command.CommandText = this.SqlPadrao;
                  }
                  else
                  {
                      command.CommandText = this.SqlPadrao + cWHERE;
                  }

                  using (SqlDataReader reader = command.ExecuteReader())
                  {
                      while (reader.Read())
                      {
                          yield return new RecebimentoForma() {IdRecebimentoForma = reader.GetInt32(0), IdFormaPagamento = reader.GetInt32(1),  FormaPagamento = reader.GetString(2),  Valor = reader.GetDecimal(3),  IdPagamento = reader.GetInt32(4), Destino = reader.GetString(5)};
                      }
                  }


              }
          }
      }
}
