using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Each method creates and disposes its own command on the shared connection, which must
    /// already be open.
    /// </summary>
    public class RESTAURANTE_ContaMesaPagamentoDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column order is the contract for the readers below: 0 payment id, 1 valor, 2
        /// forma_pagamento_id, 3 method name, 4 account id, 5 troco, 6 cartao, 7 caixa_turnos_id.
        /// Because of the INNER JOIN, payments whose forma_pagamento_id has no forma_pagamento row
        /// are not returned.
        /// </summary>
        private string sSqlPadrao =
            " SELECT " +
            " C.conta_mesa_pagamentos_id , " +
            " C.valor , " +
            " C.forma_pagamento_id, " +
            " F.nome_forma_pagamento , " +
             " C.conta_mesa_id, " +
            " C.troco, " +
            " C.cartao, " +
            " C.caixa_turnos_id " +
            "  FROM " +
            " conta_mesa_pagamentos  C (NOLOCk) " +
            "  INNER JOIN forma_pagamento F (NOLOCk) " +
            " ON (F.forma_pagamento_id = C.forma_pagamento_id) ";
        public RESTAURANTE_ContaMesaPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one payment and stores the generated key in model.conta_mesa_pagamentos_id
        /// before returning the same instance. A null tran runs it without a transaction.
        /// </summary>
        public ContaMesaPagamento InserirRegistro(ContaMesaPagamento model, SqlTransaction tran)
        {
            try{
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    // INSERT and SET run in one batch, so SCOPE_IDENTITY() is the identity
                    // produced by this statement.
                    _command.CommandText = " INSERT INTO conta_mesa_pagamentos " +
                        " ( " + 

                        " valor , " +
                        " forma_pagamento_id , " +
                        " conta_mesa_id , " +
                        " troco , " +
                        " cartao , " +
                        " caixa_turnos_id " +

                        " ) " +
                        " VALUES " +
                        " ( " +

                        " @valor ,  " +
                        "@forma_pagamento_id,  " +
                        "@conta_mesa_id,  " +
                        "@troco , " +
                        "@cartao , " +
                        "@caixa_turnos_id " +

                        " ) " +
                        " SET @id = SCOPE_IDENTITY()";

                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    _command.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.NVarChar).Value = model.conta_mesa_id;
                    _command.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.Cartao;
                    _command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    // Output Int parameter that receives the new id after ExecuteNonQuery.
                    _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();
                    // The numeric SCOPE_IDENTITY() value is converted to int and written back into
                    // the model.
                    model.conta_mesa_pagamentos_id = Convert.ToInt32(_command.Parameters["@id"].Value);
                }
            }catch(Exception e){
                throw e;
            }
            return model;
        }
        /// <summary>
        /// Rewrites all six data columns of the payment keyed by model.conta_mesa_pagamentos_id. It
        /// returns nothing and attaches no transaction.
        /// </summary>
        public void AtualizarRegistro(ContaMesaPagamento model)
        {
            try{
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = " UPDATE conta_mesa_pagamentos " + 
                        "  SET " + 
                        "  valor = @valor, " +
                        "     troco = @troco , " +
                        "     forma_pagamento_id = @forma_pagamento_id , " +
                        "     conta_mesa_id = @conta_mesa_id , " +
                        "     cartao = @cartao , " +
                        "     caixa_turnos_id = @caixa_turnos_id " +
                        "      WHERE conta_mesa_pagamentos_id = @conta_mesa_pagamentos_id";
                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    _command.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.NVarChar).Value = model.conta_mesa_id;
                    _command.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.Cartao;
                    _command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    _command.Parameters.Add("@conta_mesa_pagamentos_id", SqlDbType.Int).Value = model.conta_mesa_pagamentos_id;

                    _command.ExecuteNonQuery();
                }
            }catch(Exception e){
                throw e; 
            }        
        }

        /// <summary>
        /// Deletes by model.conta_mesa_pagamentos_id only. It returns true when at least one row
        /// was removed and false when the id was not found.
        /// </summary>
        public bool ExcluirRegistro(ContaMesaPagamento model)
        {
            bool bRetorno=false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = 
                        "DELETE FROM conta_mesa_pagamentos " +
                        " WHERE conta_mesa_pagamentos_id=@conta_mesa_pagamentos_id";
                    _command.Parameters.Add("@conta_mesa_pagamentos_id", SqlDbType.Int).Value = model.conta_mesa_pagamentos_id;

                    int result = _command.ExecuteNonQuery();

                    if (result > 0)
                    {
                        bRetorno = true;
                    }

                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return bRetorno;
        }

        /// <summary>
        /// Returns the payment whose id is Keys[0], or null when none matches. Other keys are
        /// ignored.
        /// </summary>
        public ContaMesaPagamento LocalizarRegistro(params object[] Keys)
        {
            ContaMesaPagamento model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE C.conta_mesa_pagamentos_id=@Id"; 
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model =  new ContaMesaPagamento();
                            reader.Read();
                            // Columns 1 to 4 and 6 are read without IsDBNull, so they must be
                            // non-NULL. Troco and caixa_turnos_id fall back to 0.
                            model.conta_mesa_pagamentos_id = reader.GetInt32(0);
                            model.valor = reader.GetDecimal(1);
                            model.forma_pagamento_id = reader.GetInt32(2);
                            model.FormaPagamento = reader.GetString(3);
                            model.conta_mesa_id = reader.GetInt32(4);
                            model.Troco = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                            model.Cartao = reader.GetString(6);
                            model.caixa_turnos_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0;
                             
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
        /// Streams payments filtered by cWHERE, appended verbatim to sSqlPadrao, with the aliases C
        /// and F available. An empty filter returns every payment.
        /// </summary>
        public IEnumerable<ContaMesaPagamento> TodosRegistros(string cWHERE)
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

                // The command executes on the first MoveNext. The reader stays open, holding the
                // connection, until enumeration finishes or the enumerator is disposed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaMesaPagamento()
                        {
                            conta_mesa_pagamentos_id = reader.GetInt32(0),
                            valor = reader.GetDecimal(1),
                            forma_pagamento_id = reader.GetInt32(2),
                            FormaPagamento = reader.GetString(3),
                            conta_mesa_id = reader.GetInt32(4),
                            Troco = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            Cartao = reader.GetString(6),
                            caixa_turnos_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0
                        };
                    }
                }
            }
        }
    }
}
