/*
 * Reads and writes rows of the conta_movimentacao table over a SqlConnection that the caller
 * supplies and that this class never opens or closes. Inserts, updates and deletes each run as one
 * parameterized command, and they join the caller's SqlTransaction when one is passed, so several
 * calls can commit or roll back together. Reads map result columns by position. The lookup and
 * listing methods use the shared sSqlPadrao SELECT, while the report methods run SQL text handed
 * in by the caller and expect its columns in a fixed order. The list methods are iterators, so
 * each query runs only when enumeration starts, and it keeps a data reader open on the shared
 * connection until enumeration ends.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
  /// <summary>
  /// Holds no state besides the connection and the fixed query text. Each method builds its own
  /// SqlCommand from _connection and disposes it before returning, or, for the iterators, when
  /// enumeration ends, so one instance can serve any number of calls in sequence on the same
  /// connection.
  /// </summary>
  public  class RESTAURANTE_ContaMovimentacaoDAO
    {
        /// <summary>
        /// Every method shares this connection, and commands need it open. A SqlConnection runs one
        /// active reader at a time unless MultipleActiveResultSets is enabled, so an iterator left
        /// half-enumerated blocks every other command on it.
        /// </summary>
        SqlConnection _connection = null;
        public RESTAURANTE_ContaMovimentacaoDAO(SqlConnection connection)
        {
            // Stored as given with no null check, so a null connection fails only later, at the
            // first CreateCommand call.
            this._connection = connection;
        }

        string sSqlPadrao = " SELECT CM.conta_movimentacao_id ,   " +
"CM.plano_conta_id ,  " +
"CM.conta_bancaria_id ,  " +
"CM.pagamento_id ,  " +
"CM.centro_receita_id ,  " +
"CM.centro_custo_id ,  " +
"CM.data_lancamento ,  " +
"CM.valor_debito,  " +
"CM.valor_credito ,  " +
"CM.observacao ,  " +
"CM.historico_id ,  " +
"CM.conta_pagar_receber_id ,  " +
"CM.nf_entrada_id ,  " +
"CM.nf_saida_id ,  " +
"CM.forma_pagamento_id ,  " +
"CM.data_competencia ,  " +
"CM.conta_movimentacao_transferencia_id ,  " +
"CM.empresa_id ,   " +
"FP.nome_forma_pagamento ,  " +
"CB.numero_conta  " +
"FROM conta_movimentacao CM (NOLOCK) " +
"\t INNER JOIN forma_pagamento (NOLOCK) FP " +
"ON (FP.forma_pagamento_ID = CM.forma_pagamento_id)  " +
"INNER JOIN conta_bancaria CB (NOLOCK)  " +
"ON (CB.conta_bancaria_id = CM.conta_bancaria_id) ";

        /// <summary>
        /// Inserts model as a new row, writes the generated key back into
        /// model.conta_movimentacao_id and returns the same instance. With a null tran the insert
        /// commits on its own; with a tran it becomes part of that transaction and is undone with
        /// it.
        /// </summary>
        public POJOS.ContaMovimentacao InserirRegistro(POJOS.ContaMovimentacao model, SqlTransaction tran)
        {
            try
            {
                // The using disposes the command on every path, including when the insert throws.
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the
                    // identity produced by this INSERT in this scope, not one made by a trigger or
                    // another session. The value comes back through the @id output parameter.
                    comm.CommandText = "INSERT INTO conta_movimentacao "
                                + "(empresa_id, plano_conta_id ,  conta_bancaria_id ,   pagamento_id ,   " +
                                      "     centro_receita_id , centro_custo_id ,  data_lancamento ,  " +
                                      "    valor_debito ,  valor_credito ,  observacao ,   historico_id , usuario_cadastro_id , " +
                                      "     conta_pagar_receber_id ,   nf_entrada_id , nf_saida_id , data_competencia , conta_movimentacao_transferencia_id,forma_pagamento_id)  VALUES   " +
                                      " (@empresa_id ,  @plano_conta_id ,  @conta_bancaria_id ,   @pagamento_id ,   " +
                                       "     @centro_receita_id , @centro_custo_id ,  @data_lancamento ,  " +
                                       "    @valor_debito ,  @valor_credito ,  @observacao ,   @historico_id  , @usuario_cadastro_id , " +
                                       "     @conta_pagar_receber_id ,   @nf_entrada_id , @nf_saida_id , @data_competencia , @conta_movimentacao_transferencia_id,@forma_pagamento_id)  " +
                                       " SET @id = SCOPE_IDENTITY()";

                    // Parameters bind by name, so these Add calls need not follow the column order
                    // of the INSERT. Every @ name in the text must still have exactly one matching
                    // Add.
                    comm.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = model.forma_pagamento_id;
                    comm.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    comm.Parameters.Add("@conta_movimentacao_transferencia_id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_transferencia_id;
                    comm.Parameters.Add("@data_competencia", System.Data.SqlDbType.DateTime).Value = model.data_competencia;
                    comm.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    comm.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                    comm.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = model.nf_saida_id;

                    comm.Parameters.Add("@plano_conta_id", System.Data.SqlDbType.Int).Value = model.plano_conta_id;
                    comm.Parameters.Add("@conta_bancaria_id", System.Data.SqlDbType.Int).Value = model.conta_bancaria_id;
                    comm.Parameters.Add("@pagamento_id", System.Data.SqlDbType.Int).Value = model.pagamento_id;
                    comm.Parameters.Add("@centro_receita_id", System.Data.SqlDbType.Int).Value = model.centro_receita_id;
                    comm.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = model.centro_custo_id;
                    comm.Parameters.Add("@data_lancamento", System.Data.SqlDbType.DateTime).Value = model.data_lancamento;
                    comm.Parameters.Add("@valor_debito", System.Data.SqlDbType.Decimal).Value = model.valor_debito;
                    comm.Parameters.Add("@valor_credito", System.Data.SqlDbType.Decimal).Value = model.valor_credito;
                    comm.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.observacao;
                    comm.Parameters.Add("@historico_id", System.Data.SqlDbType.Int).Value = model.historico_id;
                    comm.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // AddWithValue with 0 gives @id the int type, and the batch's SET then assigns
                    // the real value. SQL Server converts the numeric SCOPE_IDENTITY result into
                    // that int.
                    comm.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;


                    // The transaction is attached only when supplied. SqlClient rejects a command
                    // that lacks the transaction while the connection has a pending local one, so
                    // callers working inside a transaction must pass it.
                    if (tran != null)
                    {
                        comm.Transaction = tran;
                    }
                    comm.ExecuteNonQuery();
                    // Read after ExecuteNonQuery, once the output values are filled in. For
                    // example, if the new identity is 1532, the model leaves with
                    // conta_movimentacao_id = 1532.
                    model.conta_movimentacao_id = Convert.ToInt32(comm.Parameters["@id"].Value);
                }
            }
            catch (Exception err)
            {
                // Hands a message built from a method label and err.Message to
                // MsgErroException.GeraMsgException, then rethrows, so the caller still receives
                // the exception and the model keeps whatever id it had before the call.
                MsgErroException.GeraMsgException("Metodo : ContaMovimentacaoDAO.InsereRegistro\n Erro :" + err.Message);
                throw (err);
            }

            return model;

        }

        /// <summary>
        /// Changes only conta_movimentacao_transferencia_id on the row whose key is
        /// IdContaMovimentacao and leaves every other column alone. A key that matches no row
        /// updates nothing and raises no error, because the affected-row count is not checked.
        /// </summary>
        public void atualizarIdTransferencia(int IdContaMovimentacao, int IdTransferencia, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = " UPDATE conta_movimentacao " +
                                     "     SET conta_movimentacao_transferencia_id = @conta_movimentacao_transferencia_id " +
                                     "   WHERE conta_movimentacao_id = @conta_movimentacao_id";

                    comm.Parameters.Add("@conta_movimentacao_transferencia_id", System.Data.SqlDbType.Int).Value = IdTransferencia;
                    comm.Parameters.Add("@conta_movimentacao_id", System.Data.SqlDbType.Int).Value = IdContaMovimentacao;


                    if (tran != null)
                    {
                        comm.Transaction = tran;
                    }
                    comm.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                // Rethrows without passing anything to MsgErroException, unlike InserirRegistro
                // and AtualizarRegistro.
                throw (err);
            }


        }


        /// <summary>
        /// Overwrites the editable columns of the row keyed by model.conta_movimentacao_id with the
        /// model's values. pagamento_id, forma_pagamento_id, empresa_id and usuario_cadastro_id are
        /// not in the SET list, so they keep the values written at insert time. The audit columns
        /// come from model.data_ultima_alteracao and model.IdUsuarioAlteracao, which the caller
        /// fills.
        /// </summary>
        public void AtualizarRegistro(POJOS.ContaMovimentacao model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = " UPDATE conta_movimentacao " +
                                     "     SET plano_conta_id = @plano_conta_id, " +
                                     "          conta_bancaria_id = @conta_bancaria_id , " +
                                    "         data_competencia = @data_competencia , " +
                                     "          centro_receita_id = @centro_receita_id , " +

                                     "         centro_custo_id = @centro_custo_id , " +

                                     "         data_lancamento = @data_lancamento , " +

                                     "         valor_debito = @valor_debito , " +
                                     "         valor_credito = @valor_credito , " +
                                     "         observacao = @observacao , " +
                                    "         data_ultima_alteracao=@DataUltimaAlteracao ," +
                                    " usuario_alteracao_id=@UsuarioAlteracaoId ," +
                                    " conta_movimentacao_transferencia_id=@conta_movimentacao_transferencia_id ," +
                                    " conta_pagar_receber_id=@conta_pagar_receber_id ," +
                                    " nf_entrada_id=@nf_entrada_id ," +
                                    " nf_saida_id=@nf_saida_id ," +

                                     "         historico_id = @historico_id " +
                                     "   WHERE conta_movimentacao_id = @conta_movimentacao_id";

                    comm.Parameters.Add("@conta_movimentacao_transferencia_id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_transferencia_id;
                    comm.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    comm.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                    comm.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = model.nf_saida_id;
                    comm.Parameters.Add("@data_competencia", System.Data.SqlDbType.DateTime).Value = model.data_competencia;
                    comm.Parameters.Add("@plano_conta_id", System.Data.SqlDbType.Int).Value = model.plano_conta_id;
                    comm.Parameters.Add("@conta_bancaria_id", System.Data.SqlDbType.Int).Value = model.conta_bancaria_id;

                    comm.Parameters.Add("@centro_receita_id", System.Data.SqlDbType.Int).Value = model.centro_receita_id;
                    comm.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = model.centro_custo_id;
                    comm.Parameters.Add("@data_lancamento", System.Data.SqlDbType.DateTime).Value = model.data_lancamento;
                    comm.Parameters.Add("@valor_debito", System.Data.SqlDbType.Decimal).Value = model.valor_debito;
                    comm.Parameters.Add("@valor_credito", System.Data.SqlDbType.Decimal).Value = model.valor_credito;
                    comm.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.observacao;
                    comm.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    comm.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    comm.Parameters.Add("@historico_id", System.Data.SqlDbType.Int).Value = model.historico_id;

                    comm.Parameters.Add("@conta_movimentacao_id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_id;

                    if (tran != null)
                    {
                        comm.Transaction = tran;
                    }
                    // The affected-row count is discarded, so an update whose key is 0 or matches
                    // no row returns normally and changes nothing.
                    comm.ExecuteNonQuery();

                }


            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : ContaMovimentacaoDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw (err);
            }


        }

        /// <summary>
        /// Deletes every movement whose conta_movimentacao_transferencia_id equals the model's,
        /// which can be more than one row, and returns true when at least one was removed. The
        /// model's own conta_movimentacao_id plays no part, so a row goes only if its transfer link
        /// matches.
        /// </summary>
        public bool ExcluirContaMovimentacaoTransferencia(POJOS.ContaMovimentacao model, SqlTransaction tran)
        {

            bool Excluido = false;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = "DELETE FROM conta_movimentacao "
                                        + " WHERE conta_movimentacao_transferencia_id=@Id";

                    comm.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_transferencia_id;


                    // A transfer id of 0 or less sends nothing to the database and returns false;
                    // the parameter built above is then simply discarded with the command.
                    if (model.conta_movimentacao_transferencia_id > 0)
                    {
                        if (tran != null)
                        {
                            comm.Transaction = tran;
                        }

                        if (comm.ExecuteNonQuery() > 0)
                        {
                            Excluido = true;
                        }

                    }

                }
            }

            catch (Exception err)
            {
                throw (err);
            }


            return Excluido;
        }

        /// <summary>
        /// Deletes all movements tied to model.conta_pagar_receber_id and reports whether any row
        /// went. As with the other deletes, an id of 0 or below skips the database and returns
        /// false.
        /// </summary>
        public bool ExcluirContaPagar(POJOS.ContaMovimentacao model, SqlTransaction tran)
        {

            bool Excluido = false;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = "DELETE FROM conta_movimentacao "
                                        + " WHERE conta_pagar_receber_id=@Id";

                    comm.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;


                    if (model.conta_pagar_receber_id > 0)
                    {
                        if (tran != null)
                        {
                            comm.Transaction = tran;
                        }

                        if (comm.ExecuteNonQuery() > 0)
                        {
                            Excluido = true;
                        }

                    }

                }
            }

            catch (Exception err)
            {
                throw (err);
            }


            return Excluido;

        }

        /// <summary>
        /// Deletes the single row whose key is model.conta_movimentacao_id. It does not touch rows
        /// that refer to it through the transfer, payable/receivable, invoice or payment columns;
        /// the other delete methods here remove those by their own keys.
        /// </summary>
        public bool ExcluirRegistro(POJOS.ContaMovimentacao model, SqlTransaction tran)
        {

            bool Excluido = false;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = "DELETE FROM conta_movimentacao "
                                        + " WHERE conta_movimentacao_id=@Id";

                    comm.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_id;


                    if (model.conta_movimentacao_id > 0)
                    {
                        if (tran != null)
                        {
                            comm.Transaction = tran;
                        }

                        // ExecuteNonQuery returns the affected-row count, so false here means no
                        // row had that key. Database errors arrive as exceptions instead.
                        if (comm.ExecuteNonQuery() > 0)
                        {
                            Excluido = true;
                        }

                    }

                }
            }

            catch (Exception err)
            {
                throw (err);
            }


            return Excluido;
        }

        /// <summary>
        /// Removes every movement with nf_saida_id equal to IdNfSaida in one statement and returns
        /// true if any existed. An id of 0 or less returns false without running the DELETE.
        /// </summary>
        public bool EstornaLancamento(int IdNfSaida, SqlTransaction Tran)
        {

            bool Excluido = false;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = "DELETE FROM conta_movimentacao "
                                        + " WHERE nf_saida_id=@nf_saida_id";

                    comm.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = IdNfSaida;


                    if (IdNfSaida > 0)
                    {
                        if (Tran != null)
                        {
                            comm.Transaction = Tran;
                        }

                        if (comm.ExecuteNonQuery() > 0)
                        {
                            Excluido = true;
                        }

                    }

                }
            }

            catch (Exception err)
            {
                throw (err);
            }


            return Excluido;

        }

        /// <summary>
        /// Deletes all movements carrying model.pagamento_id. FormaPagamentos selects by the same
        /// column, so after this call it yields nothing for that id.
        /// </summary>
        public bool ExcluirContaMovimentoPagamento(POJOS.ContaMovimentacao model, SqlTransaction tran)
        {

            bool Excluido = false;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = "DELETE FROM conta_movimentacao "
                                        + " WHERE pagamento_id=@Id";

                    comm.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.pagamento_id;


                    if (model.pagamento_id > 0)
                    {
                        if (tran != null)
                        {
                            comm.Transaction = tran;
                        }

                        if (comm.ExecuteNonQuery() > 0)
                        {
                            Excluido = true;
                        }

                    }

                }
            }

            catch (Exception err)
            {
                throw (err);
            }


            return Excluido;

        }

        /// <summary>
        /// Looks up one movement by the key in Keys[0]. Further elements are ignored, an empty Keys
        /// throws IndexOutOfRangeException, and null comes back when no row matches. No transaction
        /// is attached, so SqlClient refuses this command while the connection has a pending local
        /// transaction.
        /// </summary>
        public POJOS.ContaMovimentacao LocalizarRegistro(params object[] Keys)
        {
            POJOS.ContaMovimentacao conta_movimentacao = null;
            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = sSqlPadrao + " WHERE conta_movimentacao_id=@Id";

                    // Keys[0] is assigned as an object, and SqlClient converts it to int when the
                    // command runs, so a non-numeric key fails at ExecuteReader rather than here.
                    comm.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        // Only the first returned row is mapped; any further rows are left unread
                        // when the reader is disposed.
                        if (reader.HasRows)
                        {
                            conta_movimentacao = new POJOS.ContaMovimentacao();
                            reader.Read();
                            // Ordinals follow sSqlPadrao; columns 18 and 19 are selected but not
                            // copied into the result. Only data_lancamento, forma_pagamento_id and
                            // data_competencia tolerate NULL here, and a NULL in any other column
                            // makes its Get call throw SqlNullValueException.
                            conta_movimentacao.conta_movimentacao_id = reader.GetInt32(0);
                            conta_movimentacao.plano_conta_id = reader.GetInt32(1);
                            conta_movimentacao.conta_bancaria_id = reader.GetInt32(2);
                            conta_movimentacao.pagamento_id = reader.GetInt32(3);
                            conta_movimentacao.centro_receita_id = reader.GetInt32(4);
                            conta_movimentacao.centro_custo_id = reader.GetInt32(5);
                            conta_movimentacao.data_lancamento = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            conta_movimentacao.valor_debito = reader.GetDecimal(7);
                            conta_movimentacao.valor_credito = reader.GetDecimal(8);
                            conta_movimentacao.observacao = reader.GetString(9);
                            conta_movimentacao.historico_id = reader.GetInt32(10);
                            conta_movimentacao.conta_pagar_receber_id = reader.GetInt32(11);
                            conta_movimentacao.nf_entrada_id = reader.GetInt32(12);
                            conta_movimentacao.nf_saida_id = reader.GetInt32(13);

                            // A NULL forma_pagamento_id becomes 0, so callers cannot tell a NULL
                            // from a stored 0.
                            conta_movimentacao.forma_pagamento_id = (!reader.IsDBNull(14)) ? reader.GetInt32(14) : 0;
                            conta_movimentacao.data_competencia = reader.IsDBNull(15) ? (DateTime?)null : reader.GetDateTime(15);

                            conta_movimentacao.conta_movimentacao_transferencia_id = reader.GetInt32(16);
                            conta_movimentacao.empresa_id = reader.GetInt32(17);


                        }

                    }

                }


            }
            catch (Exception err)
            {
                throw (err);
            }


            return conta_movimentacao;

        }

        /// <summary>
        /// Returns one bank account's balance before Data: total credits minus total debits over
        /// every movement dated strictly earlier. For example, earlier credits of 500 and 200 and a
        /// debit of 150 give 550. Movements at Data itself are excluded, and a Data that carries a
        /// time of day counts only movements before that exact instant.
        /// </summary>
        public decimal SaldoInicial(DateTime Data, int IdContaBancaria, int IdEmpresa)
        {
            decimal Saldo = 0;

            try
            {
                using (var comm = _connection.CreateCommand())
                {
                    // ISNULL turns the NULL that the expression yields when no rows match into 0,
                    // so an account with no earlier movement starts at 0.
                    string cWHERE = "SELECT ISNULL(SUM(valor_credito) - SUM(valor_debito),0) AS saldoanterior " +
                             " FROM conta_movimentacao WHERE data_lancamento < @Data and conta_bancaria_id =  @conta_bancaria_id";


                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = cWHERE;

                    comm.Parameters.Add("@Data", System.Data.SqlDbType.DateTime).Value = Data;
                    comm.Parameters.Add("@conta_bancaria_id", System.Data.SqlDbType.Int).Value = IdContaBancaria;

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always returns exactly one row, so this
                        // branch runs every time and the initial 0 in Saldo only stands if the
                        // query yields no row.
                        if (reader.HasRows)
                        {

                            reader.Read();
                            Saldo = (decimal)reader.GetDecimal(0);

                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw (err);
            }

            return Saldo;
        }


        /// <summary>
        /// Runs the caller's SQL text unchanged and maps each row to a MovimentacaoContaCorrente.
        /// The query must return eleven columns in this order: three ints, a nullable datetime, two
        /// decimals and five non-null strings. As an iterator, nothing executes until the first
        /// MoveNext, and the reader and command stay open until enumeration finishes or the
        /// enumerator is disposed.
        /// </summary>
        public IEnumerable<POJOS.MovimentacaoContaCorrente> GeraMovimento(string SQL)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                command.CommandText =SQL;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.MovimentacaoContaCorrente()
                        {
                            IdMovimentacaoContaCorrente = reader.GetInt32(0),
                            IdPlanoConta = reader.GetInt32(1),
                            IdContaBancaria = reader.GetInt32(2),
                            Data = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            Debito = reader.GetDecimal(4),
                            Credito = reader.GetDecimal(5),
                            Historico = reader.GetString(6),
                            ContaBancaria = reader.GetString(7),
                            CentroCusto = reader.GetString(8),
                            CentroReceita = reader.GetString(9),
                            Nome_Historico = reader.GetString(10)
                        };

                    }

                }

            }
        }








        /// <summary>
        /// Maps rows exactly as GeraMovimento does, so the same eleven-column order and null rules
        /// apply to _sql.
        /// </summary>
        public IEnumerable<POJOS.MovimentacaoContaCorrente> RelGeraMovimento(string _sql)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = _sql;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.MovimentacaoContaCorrente()
                        {
                            IdMovimentacaoContaCorrente = reader.GetInt32(0),
                            IdPlanoConta = reader.GetInt32(1),
                            IdContaBancaria = reader.GetInt32(2),
                            Data = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            Debito = reader.GetDecimal(4),
                            Credito = reader.GetDecimal(5),
                            Historico = reader.GetString(6),
                            ContaBancaria = reader.GetString(7),
                            CentroCusto = reader.GetString(8),
                            CentroReceita = reader.GetString(9),
                            Nome_Historico = reader.GetString(10)
                        };

                    }
                }

            }
        }


        /// <summary>
        /// Maps each row of _sql to a DRE: strings at 0 and 1, decimals at 2 and 3. None is checked
        /// for NULL, so a NULL in any of them throws when that row is reached, after the earlier
        /// rows have already been yielded to the caller.
        /// </summary>
        public IEnumerable<POJOS.DRE> RelBalancete(string _sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = _sql;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.DRE()
                        {
                            codigo_conta = reader.GetString(0),
                            nome_conta = reader.GetString(1),
                            valor_debito = reader.GetDecimal(2),
                            valor_credito = reader.GetDecimal(3)

                        };

                    }


                }

            }

        }

        /// <summary>
        /// Totals debits and credits per bank account and data_lancamento across the whole table,
        /// with no company or date filter, yielding one item per distinct pair. For example, two
        /// movements on account 3 with the same data_lancamento and debits of 10 and 30 yield one
        /// item with ValorDebito 40. Values of data_lancamento that differ only in time of day form
        /// separate groups, and with no ORDER BY the item order is unspecified.
        /// </summary>
        public IEnumerable<POJOS.RelContaMovimento> RelContaMovimento()
        {
            string _sql = " select conta_bancaria_id , data_lancamento , sum(valor_debito) as Debito , sum(valor_credito) as Credito from conta_movimentacao group by  conta_bancaria_id , data_lancamento";
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = _sql;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.RelContaMovimento()
                        {
                            IdContaBancaria = reader.GetInt32(0),
                            DataLancamento = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1),
                            ValorDebito = reader.GetDecimal(2),
                            ValorCredito = reader.GetDecimal(3)

                        };

                    }


                }
            }
        }
        /// <summary>
        /// Lists movements from sSqlPadrao with cWHERE appended as written, so cWHERE must begin
        /// with WHERE or another clause valid after the joins. Each item carries all twenty
        /// columns, including the payment-method name and account number.
        /// </summary>
        public IEnumerable<POJOS.ContaMovimentacao> TodosRegistros(string cWHERE)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                // A null cWHERE fails this test and reaches the else branch, where concatenating
                // null adds nothing, so it also gives the unfiltered query.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.ContaMovimentacao()
                        {
                            conta_movimentacao_id = reader.GetInt32(0),
                            plano_conta_id = reader.GetInt32(1),
                            conta_bancaria_id = reader.GetInt32(2),
                            pagamento_id = reader.GetInt32(3),
                            centro_receita_id = reader.GetInt32(4),
                            centro_custo_id = reader.GetInt32(5),
                            data_lancamento = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            valor_debito = reader.GetDecimal(7),
                            valor_credito = reader.GetDecimal(8),
                            observacao = reader.GetString(9),
                            historico_id = reader.GetInt32(10),
                            conta_pagar_receber_id = reader.GetInt32(11),
                            nf_entrada_id = reader.GetInt32(12),
                            nf_saida_id = reader.GetInt32(13),
                            forma_pagamento_id = (!reader.IsDBNull(14)) ? reader.GetInt32(14) : 0,

                            data_competencia = reader.IsDBNull(15) ? (DateTime?)null : reader.GetDateTime(15),

                            conta_movimentacao_transferencia_id = reader.GetInt32(16),
                            empresa_id = reader.GetInt32(17),
                            nome_forma_pagamento = reader.GetString(18),
                            numero_conta = reader.GetString(19)


                        };

                    }

                }

            }
        }

        /// <summary>
        /// Runs cSQL and copies three columns into ContaBancaria objects: the strings at 0 and 1
        /// into numero_conta and agencia, and the decimal at 2 into valor_multa, with NULL read as
        /// 0. Only those three properties are set; the rest keep their defaults.
        /// </summary>
        public IEnumerable<POJOS.ContaBancaria> SaldoContas(string cSQL)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.ContaBancaria()
                        {
                            numero_conta = reader.GetString(0),
                            agencia = reader.GetString(1),
                            valor_multa = (((!reader.IsDBNull(2))) ? reader.GetDecimal(2) : 0)
                        };

                    }

                }

            }
        }

        public IEnumerable<POJOS.ContaMovimentacao> TodosRegistros_Tabela(string cWHERE)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.ContaMovimentacao()
                        {
                            conta_movimentacao_id = reader.GetInt32(0),
                            plano_conta_id = reader.GetInt32(1),
                            conta_bancaria_id = reader.GetInt32(2),
                            pagamento_id = reader.GetInt32(3),
                            centro_receita_id = reader.GetInt32(4),
                            centro_custo_id = reader.GetInt32(5),
                            data_lancamento = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            valor_debito = reader.GetDecimal(7),
                            valor_credito = reader.GetDecimal(8),
                            observacao = reader.GetString(9),
                            historico_id = reader.GetInt32(10),
                            conta_pagar_receber_id = reader.GetInt32(11),
                            nf_entrada_id = reader.GetInt32(12),
                            nf_saida_id = reader.GetInt32(13),
                            forma_pagamento_id = (!reader.IsDBNull(14)) ? reader.GetInt32(14) : 0,

                            data_competencia = reader.IsDBNull(15) ? (DateTime?)null : reader.GetDateTime(15),
                            conta_movimentacao_transferencia_id = reader.GetInt32(16),
                            empresa_id = reader.GetInt32(17)
                        };

                    }
                }

            }
        }




        /// <summary>
        /// Yields, for one pagamento_id, each movement's payment-method name, account number,
        /// launch date, amounts and observacao, read by sSqlPadrao ordinals. Because of the INNER
        /// JOINs, movements whose payment method or bank account has no matching row are not
        /// returned. The id is bound as a parameter, and the query runs only when enumeration
        /// begins, against the connection as it is at that moment.
        /// </summary>
        public IEnumerable<POJOS.ContaMovimentacaoFormaPagamento> FormaPagamentos(int IdPagamento)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = this.sSqlPadrao + " WHERE CM.pagamento_id =@Id ";

                command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdPagamento;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.ContaMovimentacaoFormaPagamento()
                        {
                            FormaPagamento = reader.GetString(18),
                            NomeContaBancaria = reader.GetString(19),
                            DataLancamento = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            ValorDebito = reader.GetDecimal(7),
                            ValorCredito = reader.GetDecimal(8),
                            Observacao = reader.GetString(9)
                        };

                    }

                }
            }
        }


    }
}
