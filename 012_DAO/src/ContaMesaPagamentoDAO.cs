/*
 * Reads and writes rows of the conta_mesa_pagamentos table through a caller-owned SqlConnection,
 * which must already be open. Single-row lookups and listings share the sSqlPadrao SELECT, which
 * joins each payment to forma_pagamento and maps the result by column position into
 * ContaMesaPagamento. Only InserirRegistro takes a SqlTransaction. Updates, deletes and reads run
 * on the bare connection.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class ContaMesaPagamentoDAO
    {

        /// <summary>
        /// Used by every command this instance creates. It is never opened or closed here.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = " SELECT " +
            " C.conta_mesa_pagamentos_id , " +
            " C.valor , " +
            " C.forma_pagamento_id, " +
            " F.nome_forma_pagamento , " +
            " C.conta_mesa_id, " +
            " C.troco, " +
            " C.cartao, " +
            " C.caixa_turnos_id " +
            "  FROM " +
            " conta_mesa_pagamentos  C (NOLOCk)  " +
            " INNER JOIN forma_pagamento F (NOLOCk) " +
            " ON (F.forma_pagamento_id = C.forma_pagamento_id) ";



        public ContaMesaPagamentoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }




        /// <summary>
        /// Inserts one payment and returns the same model instance with conta_mesa_pagamentos_id
        /// set from SCOPE_IDENTITY of this batch. A null tran runs the insert outside any
        /// transaction.
        /// </summary>
        public ContaMesaPagamento InserirRegistro(ContaMesaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " INSERT INTO conta_mesa_pagamentos " +
                        " ( " +
                        " valor , " +
                        " forma_pagamento_id , "+

                        " conta_mesa_id , " +
                        " troco , " +
                        " cartao , " +
                        " caixa_turnos_id " +
                        "  ) " +
                        " VALUES " +
                        "  ( " +
                        " @valor , " +
                        " @forma_pagamento_id , "+
                         "@conta_mesa_id , " +
                         "@troco , " +
                         "@cartao , " +
                        "   @caixa_turnos_id " +
                        "  ) " +
                        "" +
                        "SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    cmd.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    // forma_pagamento_id and conta_mesa_id are bound as NVarChar, so SQL Server
                    // converts them to the column types on insert.
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.NVarChar).Value = model.conta_mesa_id;
                    cmd.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.Cartao;                 
                    cmd.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    if (tran != null) { cmd.Transaction = tran; }
                    cmd.ExecuteNonQuery();
                    // The output value is available only after ExecuteNonQuery completes.
                    model.conta_mesa_pagamentos_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every stored column of the payment matched by conta_mesa_pagamentos_id. An
        /// unknown id updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(ContaMesaPagamento model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE conta_mesa_pagamentos  " +
                        "  SET  " +
                        " valor = @valor, " +
                        "     troco = @troco ,  " +
                        "     forma_pagamento_id = @forma_pagamento_id ,  " +
                        "     conta_mesa_id = @conta_mesa_id , " +
                        "     cartao = @cartao , " +
                        "     caixa_turnos_id = @caixa_turnos_id " +  
                        "      WHERE conta_mesa_pagamentos_id = @conta_mesa_pagamentos_id";
                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    cmd.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.NVarChar).Value = model.conta_mesa_id;
                    cmd.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.Cartao; 
                    cmd.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    cmd.Parameters.Add("@conta_mesa_pagamentos_id", SqlDbType.Int).Value = model.conta_mesa_pagamentos_id;
                    cmd.ExecuteNonQuery();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one payment by id and returns true only when a row was removed. It has no
        /// transaction parameter, so it cannot join a caller's transaction.
        /// </summary>
        public bool ExcluirRegistro(ContaMesaPagamento model)
        {
            bool bOk = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_mesa_pagamentos  WHERE conta_mesa_pagamentos_id=@conta_mesa_pagamentos_id";
                    cmd.Parameters.Add("@conta_mesa_pagamentos_id", SqlDbType.Int).Value = model.conta_mesa_pagamentos_id;
                    if (cmd.ExecuteNonQuery() > 0) { bOk = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bOk;
        }

        /// <summary>
        /// Looks up by Keys[0] only and returns null when no row matches. Only the first row read
        /// is mapped.
        /// </summary>
        public ContaMesaPagamento LocalizarRegistro(params object[] Keys)
        {
            ContaMesaPagamento p = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE C.conta_mesa_pagamentos_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.HasRows)
                        {
                            p = new ContaMesaPagamento();
                            reader.Read();
                            p.conta_mesa_pagamentos_id = reader.GetInt32(0);
                            // valor, forma_pagamento_id, nome_forma_pagamento, conta_mesa_id and
                            // cartao are read without a DBNull check, so they must be non-null.
                            // troco and caixa_turnos_id fall back to 0.
                            p.valor = reader.GetDecimal(1);
                            p.forma_pagamento_id = reader.GetInt32(2);
                            p.FormaPagamento = reader.GetString(3);
                            p.conta_mesa_id = reader.GetInt32(4);
                            p.Troco = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                            p.Cartao = reader.GetString(6);
                            p.caixa_turnos_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0;
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return p;
        }

        /// <summary>
        /// Appends cWHERE verbatim to sSqlPadrao, so the caller supplies the WHERE keyword. As an
        /// iterator, it runs the query only when enumeration starts and keeps the reader open until
        /// enumeration ends.
        /// </summary>
        public IEnumerable<ContaMesaPagamento> TodosRegistros(string cWHERE)
        {
            using (var cmd = this._connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        // Uses the same ordinal mapping and null handling as LocalizarRegistro,
                        // one object per row in reader order.
                        yield return new ContaMesaPagamento
                        {

                            conta_mesa_pagamentos_id= reader.GetInt32(0), 
                            valor = reader.GetDecimal(1),
                            forma_pagamento_id = reader.GetInt32(2),
                            FormaPagamento = reader.GetString(3), 
                            conta_mesa_id = reader.GetInt32(4), 
                            Troco  = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            Cartao = reader.GetString(6),
                            caixa_turnos_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0

                        };
                    }
            }
        }



    }
}
