/*
 * Data access for the conta_mesa_adiantamento table over one shared SqlConnection. The class
 * inserts, deletes, finds by id and lists rows, and sums the valor column for one conta_mesa_id.
 * Reads share one base SELECT, joined to forma_pagamento, and map each row by column position.
 * None of the methods opens or closes the connection, so the caller must open it before any call
 * and keep it open while results are read.
 */
using DB;
 using POJOS;
 using System;
 using System.Collections.Generic;
 using System.Data;
 using System.Data.SqlClient;
 
 namespace DAO
 {
     public partial class ContaMesaAdiantamentoDAO
     { 
         private SqlConnection _connection; 
         private String sSqlPadrao = @" SELECT 
                                      CA.conta_mesa_adiantamento_id , 
                                      CA.conta_mesa_id , 
                                      CA.forma_pagamento_id,    
                                      F.nome_forma_pagamento , 
                                      CA.valor, 
                                      CA.data_cadastro, 
                                      CA.usuario_cadastro_id, 
                                      CA.data_ultima_alteracao, 
                                      CA.usuario_alteracao_id   
                                      FROM conta_mesa_adiantamento  CA (NOLOCk)  
                                       INNER JOIN forma_pagamento F (NOLOCk) 
                                       ON (F.forma_pagamento_id = CA.forma_pagamento_id) ";

        
        /// <summary>
        /// The connection is only stored here. Each method creates its commands from it.
        /// </summary>
        public ContaMesaAdiantamentoDAO(SqlConnection connection) { 
             _connection = connection; 
         } 
        
         /// <summary>
         /// Fills in conta_mesa_adiantamento_id on the model passed in and returns that same
         /// instance. data_cadastro and the alteration fields are not sent, so the INSERT does not
         /// set them.
         /// </summary>
         public ContaMesaAdiantamento InserirRegistro(ContaMesaAdiantamento model, SqlTransaction tran)
         { 
             try 
             { 
                using (SqlCommand cmd = _connection.CreateCommand())      
                { 
                     cmd.CommandType = System.Data.CommandType.Text; 
                     // SCOPE_IDENTITY in the same batch returns the identity created by this
                     // INSERT. The value comes back through the @id output parameter, so no second
                     // query is needed.
                     cmd.CommandText = @" INSERT INTO conta_mesa_adiantamento 
                                              (conta_mesa_id , 
                                               forma_pagamento_id , 
                                               valor , 
                                               usuario_cadastro_id ) 
                                              VALUES 
                                              (@conta_mesa_id , 
                                                @forma_pagamento_id , 
                                                @valor , 
                                                @usuario_cadastro_id ) 
                            SET @id = SCOPE_IDENTITY()"; 
                     cmd.Parameters.Add("@valor", System.Data.SqlDbType.Decimal).Value = model.valor; 
                     cmd.Parameters.Add("@conta_mesa_id", System.Data.SqlDbType.Int).Value = model.conta_mesa_id; 
                     cmd.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = model.forma_pagamento_id; 
                     cmd.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                     // AddWithValue with 0 makes the output parameter an int. The 0 is replaced by
                     // the value set in the SQL batch.
                     cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                     // The command joins the caller's transaction only when one is given. With
                     // null, the INSERT runs on its own.
                     if (tran != null)
                     {
                         cmd.Transaction = tran;
                      } 
                      cmd.ExecuteNonQuery();
                     // For example, if the new row gets identity 42, the model leaves with
                     // conta_mesa_adiantamento_id = 42.
                     model.conta_mesa_adiantamento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                 } 
                 } 
             catch (Exception ex) 
                 { 
                    throw ex;
                } 

            
            return model; 
            } 

        /// <summary>
        /// Deletes by conta_mesa_adiantamento_id only and takes no transaction. Returns true when
        /// at least one row was removed, and false when the id does not exist.
        /// </summary>
        public Boolean ExcluirRegistro(ContaMesaAdiantamento model) 
         { 
             Boolean bRetorno = false; 
             try 
             { 
                using (SqlCommand cmd = _connection.CreateCommand())        
                 { 
                     cmd.CommandType = System.Data.CommandType.Text; 
                     cmd.CommandText = "DELETE FROM conta_mesa_adiantamento " +
                         " WHERE conta_mesa_adiantamento_id=@conta_mesa_adiantamento_id"; 
                     cmd.Parameters.Add("@conta_mesa_adiantamento_id", System.Data.SqlDbType.Int).Value = model.conta_mesa_adiantamento_id; 
                     if (cmd.ExecuteNonQuery() > 0) 
                     { 
                          bRetorno = true; 
                      } 
                 } 
                } 
             catch (Exception ex) 
             { 
                 throw ex; 
              } 
             return bRetorno; 
         } 
 
         /// <summary>
         /// Only Keys[0] is used, as the id. An empty Keys array throws before any query runs.
         /// Returns null when no row matches.
         /// </summary>
         public ContaMesaAdiantamento LocalizarRegistro(params object[] Keys) 
         {
             ContaMesaAdiantamento model = null; 
             try 
             { 
                 using (SqlCommand cmd = _connection.CreateCommand()) 
                    { 
                         cmd.CommandType = System.Data.CommandType.Text;
                         cmd.CommandText =  sSqlPadrao +
                         " WHERE  CA.conta_mesa_adiantamento_id=@Id"; 
                         cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0]; 
                         using (SqlDataReader reader = cmd.ExecuteReader()) 
                         { 
                             // HasRows followed by a single Read takes the first row only. Columns
                             // 0 to 4 are read with no null check, while null user ids become 0
                             // and null dates stay null.
                             if (reader.HasRows) 
                             { 
                                 model = new ContaMesaAdiantamento();
                                 reader.Read(); 
                                 model.conta_mesa_adiantamento_id = reader.GetInt32(0);
                                 model.conta_mesa_id = reader.GetInt32(1); 
                                 model.forma_pagamento_id = reader.GetInt32(2);
                                model.nome_forma_pagamento = reader.GetString(3); 
                                 model.valor = reader.GetDecimal(4); 
                                 model.data_cadastro = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5); 
                                 model.usuario_cadastro_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6); 
                                 model.data_ultima_alteracao = reader.IsDBNull(7) ? null : (DateTime?)reader.GetDateTime(7); 
                                 model.usuario_alteracao_id = reader.IsDBNull(8) ? 0 : reader.GetInt32(8); 
                             } 
                         } 
                     } 
                } 
             catch (Exception ex) 
             { 
                 throw ex; 
              } 
            
            return model; 
         } 
        
        /// <summary>
        /// This is an iterator, so the query does not run until enumeration starts. The reader
        /// stays open until enumeration ends or the enumerator is disposed, so the connection must
        /// stay open that long.
        /// </summary>
        public IEnumerable<ContaMesaAdiantamento> TodosRegistros(string cWHERE)
         { 
             using (SqlCommand cmd = _connection.CreateCommand()) 
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // cWHERE is appended as written after the base query, so it must carry its own
                    // leading space and keyword. For example, " WHERE CA.conta_mesa_id = 5" lists
                    // the advances of table account 5. A null cWHERE also yields the bare query,
                    // since concatenating null adds nothing.
                    if (cWHERE == "")
                      {
                        cmd.CommandText = sSqlPadrao;
                      }
                    else
                       {
                        cmd.CommandText = sSqlPadrao + cWHERE;
                       } 

                     using (SqlDataReader reader = cmd.ExecuteReader()) 
                     { 
                         while (reader.Read()) 
                         { 
                             yield return new ContaMesaAdiantamento 
                             { 
                                 conta_mesa_adiantamento_id = reader.GetInt32(0),
                                 conta_mesa_id = reader.GetInt32(1), 
                                 forma_pagamento_id = reader.GetInt32(2),
                                 nome_forma_pagamento = reader.GetString(3), 
                                valor = reader.GetDecimal(4), 
                                 data_cadastro = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5), 
                                 usuario_cadastro_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6), 
                                 data_ultima_alteracao = reader.IsDBNull(7) ? null : (DateTime?)reader.GetDateTime(7), 
                                 usuario_alteracao_id = reader.IsDBNull(8) ? 0 : reader.GetInt32(8) 
                             }; 
                         } 
                     } 
                } 
        } 

        /// <summary>
        /// Returns the total of valor for one conta_mesa_id. This query has no join, so it counts
        /// rows even when they lack a matching forma_pagamento. For example, advances of 50.00 and
        /// 25.50 give 75.50.
        /// </summary>
        public decimal CalculaAdiantamento(int IdContaMesa)
        {
            decimal cRetorno = 0;

            try
                    {
                        using (SqlCommand cmd = _connection.CreateCommand())
                        {
                             cmd.CommandType = System.Data.CommandType.Text;
                             // SUM with no GROUP BY always returns one row. That value is NULL
                             // when the account has no advances.
                             cmd.CommandText = @" SELECT SUM(valor) 
                                                  FROM conta_mesa_adiantamento 
                                                  WHERE conta_mesa_id =@Id";
                             cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdContaMesa;
                             using (SqlDataReader reader = cmd.ExecuteReader())
                             {
                                 if (reader.HasRows)
                                 {
                                     reader.Read();
                                    // The NULL from an account with no advances is turned into 0
                                    // here, so the method returns 0 rather than failing.
                                    cRetorno = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
                                 };
                            };
                        };
                    }
                catch (Exception ex)
                    {
                        throw ex;
                };
            
            return cRetorno;

        }
 }
}
