/*
 * Reads, inserts and deletes rows of the pre_venda_fatura table and maps each row to and from a
 * PreVendaFatura. The class never opens, closes or disposes the SqlConnection it is given, so the
 * connection must be open before any call. It must also stay open while a returned sequence is
 * being enumerated. The insert and the by-pre-venda delete accept an optional SqlTransaction so
 * they can join a caller's transaction. Both read methods map columns by position, following the
 * column order defined in sSqlPadrao.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace DAO
{
    public class PreVendaFaturaDAO
    {
        /// <summary>
        /// Every method creates its command from this connection, so all statements run on the same
        /// session and see any transaction pending on it.
        /// </summary>
        SqlConnection _connection;



        string sSqlPadrao = "SELECT" +
         " pre_venda_fatura_id" +
         " ,pre_venda_id" +
         " ,tipo " +
         " ,pessoa_id" +
         " ,plano_conta_id" +
         " ,centro_receita_id" +
         " ,tipo_documento_id" +
         " ,data_vencimento" +
         " ,numero_documento " +
         " ,valor" +
         " ,conta_bancaria_id" +
         " ,agencia" +
         " ,banco_id" +
         " ,emitente_id" +
         " ,conta_emitente" +
         " ,departamento_id" +
         " FROM pre_venda_fatura (NOLOCK) ";

        public PreVendaFaturaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        #region Inserir
        /// <summary>
        /// Inserts the model, writes the new identity into model.pre_venda_fatura_id and returns
        /// the same instance. Tran may be null to run outside a transaction.
        /// </summary>
        public PreVendaFatura InserirRegistro(PreVendaFatura model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The INSERT and SET @id = SCOPE_IDENTITY() run as one batch. The captured
                    // identity is therefore the one generated by this insert in this scope, not
                    // one from a trigger or another session.
                    command.CommandText = "INSERT INTO pre_venda_fatura ("
                    +"       pre_venda_id"
                    +" ,        tipo "
                    +"        ,pessoa_id "
                    +"        ,plano_conta_id "
                    +"         ,centro_receita_id "
                    +"         ,tipo_documento_id "
                    +"         ,data_vencimento "
                    +"         ,numero_documento "
                    +"         ,valor "
                    +"         ,conta_bancaria_id "
                    +"         ,agencia "
                    +"         ,banco_id "
                    +"         ,emitente_id "
                    +"         ,conta_emitente, departamento_id )"
                    +" VALUES("
                    
                    + "@pre_venda_id"
                   + ",@tipo "
                    + ",@pessoa_id "
                    + ",@plano_conta_id "
                    +" ,@centro_receita_id "
                    +" ,@tipo_documento_id "
                    +" ,@data_vencimento "
                    +" ,@numero_documento "
                    +" ,@valor "
                    +" ,@conta_bancaria_id "
                    +" ,@agencia "
                    +" ,@banco_id "
                    +" ,@emitente_id "
                +" ,@conta_emitente, @departamento_id " 
                    
                    +" ) SET @id = SCOPE_IDENTITY()";


                    

                    
                    // SqlClient binds parameters by name, so the Add calls need not follow the
                    // column list; @conta_emitente is added before @emitente_id with no effect.
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;
                     command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                     command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                     command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                     command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
                     command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
                     command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                     command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                     command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                     command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                     command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                     command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                     command.Parameters.Add("@conta_emitente", SqlDbType.NVarChar).Value = model.conta_emitente;
                     command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;
                     command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.departamento_id;

                    // AddWithValue with 0 infers an Int parameter. Marking it Output lets the
                    // server write the identity into it, replacing the initial 0.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // When a transaction is pending on the connection, SqlClient requires every
                    // command to carry it. Passing null while a transaction is open therefore
                    // makes ExecuteNonQuery throw.
                    if(Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                    

                  
                   // SCOPE_IDENTITY yields a numeric value, which is converted to int here. For
                   // example, if the server assigned identity 57, model.pre_venda_fatura_id
                   // becomes 57.
                   model.pre_venda_fatura_id = Convert.ToInt32(command.Parameters["@id"].Value);
        

                }
            }
            catch (Exception ex)
            {
                // The message is passed to MsgErroException.GeraMsgException with a method label.
                // The exception is then rethrown so the caller still sees the failure and can roll
                // back its transaction.
                MsgErroException.GeraMsgException("Metodo : PreVendaFaturaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;

            }
            return model;
        }
        #endregion

         #region Excluir
        /// <summary>
        /// Deletes the single row matching model.pre_venda_fatura_id; no other field of the model
        /// is used. Returns true when a row was removed and false when none matched, e.g. an id of
        /// 0 on a model never inserted. No transaction is set, so this cannot run while one is
        /// pending on the connection.
        /// </summary>
        public bool ExcluirRegistro(PreVendaFatura model)
        {
            bool status = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda_fatura WHERE pre_venda_fatura_id=@pre_venda_fatura_id";
                    command.Parameters.Add("@pre_venda_fatura_id", SqlDbType.Int).Value = model.pre_venda_fatura_id;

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
        /// Removes every fatura row of the given pre-venda in one statement, optionally inside
        /// Tran. Returns true if at least one row was deleted; a pre-venda with no faturas gives
        /// false, not an error.
        /// </summary>
        public bool ExcluirRegistroFaturaPreVenda(int IdPreVenda, SqlTransaction Tran)
        {
            bool status = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda_fatura WHERE pre_venda_id=@pre_venda_id";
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
        /// Runs lazily: nothing executes until enumeration starts, and the command and reader are
        /// disposed when enumeration finishes or the consuming loop exits early. cWHERE is appended
        /// verbatim after the FROM clause, so it must carry its own keyword, e.g. "WHERE
        /// pre_venda_id = 12". An empty string returns the whole table.
        /// </summary>
        public IEnumerable<PreVendaFatura> TodosRegistros(string cWHERE)
        {
             
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE fails this test but concatenates as an empty string, so it also
                // yields the plain query.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                // While this reader is open it holds the connection. Other commands on the same
                // connection during enumeration fail unless multiple active result sets are
                // enabled.
                using(var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                      // Ordinals follow sSqlPadrao. Only data_vencimento is checked for NULL; the
                      // typed getters on the other columns throw if the database returns NULL
                      // there.
                      yield return new PreVendaFatura 
                        {
                            pre_venda_fatura_id = reader.GetInt32(0),
                            pre_venda_id = reader.GetInt32(1),
                            tipo = reader.GetString(2),
                            pessoa_id = reader.GetInt32(3),
                            plano_conta_id = reader.GetInt32(4),
                            centro_receita_id = reader.GetInt32(5),
                            tipo_documento_id = reader.GetInt32(6),
                            data_vencimento = reader.IsDBNull(7) ? (DateTime?) null : reader.GetDateTime(7),
                            numero_documento = reader.GetString(8),
                            valor = reader.GetDecimal(9),
                            conta_bancaria_id = reader.GetInt32(10),
                            agencia = reader.GetString(11),
                            banco_id = reader.GetInt32(12),
                            emitente_id = reader.GetInt32(13),
                            conta_emitente = reader.GetString(14),
                            departamento_id = reader.GetInt32(15)
                        };
                    }
                } 
            }    
        }


        public IEnumerable<PreVendaFatura> TodosRegistros_SQL(string SQL)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = SQL;
                
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PreVendaFatura
                        {
                            pre_venda_fatura_id = reader.GetInt32(0),
                            pre_venda_id = reader.GetInt32(1),
                            tipo = reader.GetString(2),
                            pessoa_id = reader.GetInt32(3),
                            plano_conta_id = reader.GetInt32(4),
                            centro_receita_id = reader.GetInt32(5),
                            tipo_documento_id = reader.GetInt32(6),
                            data_vencimento = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                            numero_documento = reader.GetString(8),
                            valor = reader.GetDecimal(9),
                            conta_bancaria_id = reader.GetInt32(10),
                            agencia = reader.GetString(11),
                            banco_id = reader.GetInt32(12),
                            emitente_id = reader.GetInt32(13),
                            conta_emitente = reader.GetString(14),
                            departamento_id = reader.GetInt32(15),
                            nome_emitente = reader.GetString(16)
                        };
                    }
                }
            }
        }



    }



}
