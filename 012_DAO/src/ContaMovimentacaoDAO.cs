/*
 * Maps rows of the conta_movimentacao table to and from ContaMovimentacao and several report
 * models over one SqlConnection supplied by the caller. Writes (insert, update, the key-specific
 * deletes) take an optional SqlTransaction so a caller can group several of them into one unit.
 * Reads either run fixed SQL built on the shared sSqlPadrao select, or run SQL text handed in by
 * the caller and map its columns by position. The list methods are iterators, so their query runs
 * only when enumeration starts, and the reader stays open until enumeration ends. Every method
 * needs the connection already open.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Data access class for conta_movimentacao; it opens no connection itself and keeps no state
    /// besides the connection and the shared select text.
    /// </summary>
    public class ContaMovimentacaoDAO
    {
        /// <summary>
        /// Connection shared by every command this instance creates; the caller owns it, opens it
        /// and disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Stores the connection as given, with no check for null or open state, so problems
        /// surface only on the first command.
        /// </summary>
        public ContaMovimentacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one movement and writes the database-generated key back into
        /// model.conta_movimentacao_id, returning the same instance it received. With tran null the
        /// INSERT runs on its own in autocommit; otherwise it joins the caller's transaction and is
        /// undone if that transaction rolls back.
        /// </summary>
        public ContaMovimentacao InserirRegistro(ContaMovimentacao model, SqlTransaction tran)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY returns the
                    // identity created by this INSERT and not one created by a trigger or another
                    // session. Columns not listed here, such as data_ultima_alteracao and
                    // usuario_alteracao_id, get whatever the table defines for them.
                    command.CommandText = "INSERT INTO conta_movimentacao (" +
                        "empresa_id, "+
                        "plano_conta_id , " +
                        "conta_bancaria_id , " +
                        "pagamento_id ,  " +
                        "centro_receita_id ,"+
                        "centro_custo_id , " +
                        "data_lancamento , "+
                        "valor_debito , "+
                        "valor_credito , "+
                        "observacao , " +
                        "historico_id , "+
                        "usuario_cadastro_id ,"+
                        "conta_pagar_receber_id , " +
                        "nf_entrada_id ,"+
                        "nf_saida_id ,"+
                        "data_competencia ," +
                        "conta_movimentacao_transferencia_id,"+
                        "forma_pagamento_id"+
                        ")" +

                        " VALUES " +
                        "(@empresa_id ,  @plano_conta_id ,  @conta_bancaria_id ,  " +
                        "@pagamento_id ,  @centro_receita_id , @centro_custo_id , " +
                        " @data_lancamento , "+
                        " @valor_debito , " +
                        "@valor_credito , @observacao , "+
                        " @historico_id  ,"+
                        "@usuario_cadastro_id , "+
                        " @conta_pagar_receber_id , " +
                        " @nf_entrada_id ,"+
                        "@nf_saida_id , "+
                        "@data_competencia ,"+
                        " @conta_movimentacao_transferencia_id,"+
                        "@forma_pagamento_id) " +
                        " SET @id = SCOPE_IDENTITY()";

                    // Parameters are bound by name, so their order here need not match the column
                    // list; each name must match a placeholder exactly or the batch fails.
                    command.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@conta_movimentacao_transferencia_id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_transferencia_id;
                    command.Parameters.Add("@data_competencia",System.Data.SqlDbType.DateTime).Value = model.data_competencia;
                    command.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    command.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = model.nf_saida_id;
                    command.Parameters.Add("@plano_conta_id", System.Data.SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@conta_bancaria_id", System.Data.SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@pagamento_id", System.Data.SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@centro_receita_id", System.Data.SqlDbType.Int).Value = model.centro_receita_id;
                    command.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = model.centro_custo_id;
                    command.Parameters.Add("@data_lancamento", System.Data.SqlDbType.DateTime).Value = model.data_lancamento;
                    command.Parameters.Add("@valor_debito", System.Data.SqlDbType.Decimal).Value = model.valor_debito;
                    command.Parameters.Add("@valor_credito", System.Data.SqlDbType.Decimal).Value = model.valor_credito;
                    command.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@historico_id", System.Data.SqlDbType.Int).Value = model.historico_id;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // Output parameter that receives SCOPE_IDENTITY; the seed value 0 only fixes
                    // its type as an integer and is overwritten when the batch runs.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    // A command on a connection with a pending transaction must be given that
                    // transaction, so passing the caller's tran keeps the insert inside the same
                    // unit as their other writes.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    // The output value is only available after ExecuteNonQuery returns, which is
                    // why the key is read on the next line and not before.
                    command.ExecuteNonQuery();
                    // Example: if the table's identity has just produced 57, @id holds 57 and the
                    // model leaves this method with conta_movimentacao_id = 57.
                    model.conta_movimentacao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception err)
            {
                // Passes a message naming the method plus the database error to GeraMsgException
                // before the exception is rethrown, so callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : ContaMovimentacaoDAO.InsereRegistro\n Erro :" + err.Message);
                throw err;
            }

            return model;
        }
        /// <summary>
        /// Sets only conta_movimentacao_transferencia_id on the row whose key is
        /// IdContaMovimentacao and leaves every other column as it was. Nothing reports how many
        /// rows changed, so an unknown IdContaMovimentacao passes without error.
        /// </summary>
        public void atualizarIdTransferencia(int IdContaMovimentacao, int IdTransferencia,SqlTransaction tran) 
        {
            try 
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The WHERE filter on the primary key limits the update to at most one row.
                    command.CommandText = " UPDATE conta_movimentacao " +
                                          "    SET conta_movimentacao_transferencia_id = @conta_movimentacao_transferencia_id " +
                                          "  WHERE conta_movimentacao_id = @conta_movimentacao_id";

                    command.Parameters.Add("@conta_movimentacao_transferencia_id", System.Data.SqlDbType.Int).Value = IdTransferencia;
                    command.Parameters.Add("@conta_movimentacao_id", System.Data.SqlDbType.Int).Value = IdContaMovimentacao;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch(Exception err) 
            {
                throw err;
            }
        }
        /// <summary>
        /// Rewrites the editable columns of the row identified by model.conta_movimentacao_id from
        /// the model. empresa_id, pagamento_id, forma_pagamento_id and usuario_cadastro_id are not
        /// in the SET list, so they keep the values written at insert time no matter what the model
        /// holds.
        /// </summary>
        public void AtualizarRegistro(ContaMovimentacao model,SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // data_ultima_alteracao and usuario_alteracao_id come straight from the model,
                    // so the caller must fill data_ultima_alteracao and IdUsuarioAlteracao before
                    // calling; this method sets no timestamp itself.
                    command.CommandText = " UPDATE conta_movimentacao " +
                                          "    SET plano_conta_id = @plano_conta_id," +
                                          "          conta_bancaria_id = @conta_bancaria_id ," +
                                          "        data_competencia = @data_competencia ," +
                                          "          centro_receita_id = @centro_receita_id ," +
                                          "          centro_custo_id = @centro_custo_id ," +
                                          "        data_lancamento = @data_lancamento ," +
                                          "        valor_debito = @valor_debito ," +
                                          "        valor_credito = @valor_credito ," +
                                          "        observacao = @observacao ," +
                                          "        data_ultima_alteracao=@DataUltimaAlteracao, " +
                                          "         usuario_alteracao_id=@UsuarioAlteracaoId , " +
                                          "         conta_movimentacao_transferencia_id=@conta_movimentacao_transferencia_id , " +
                                          "         conta_pagar_receber_id=@conta_pagar_receber_id , " +
                                          "         nf_entrada_id=@nf_entrada_id , " +
                                          "         nf_saida_id=@nf_saida_id , " +
                                          "         historico_id = @historico_id " +
                                         " WHERE conta_movimentacao_id = @conta_movimentacao_id";

                    // Every placeholder in the UPDATE needs its parameter here;
                    // @conta_movimentacao_id, bound last, is the one that picks the row.
                    command.Parameters.Add("@conta_movimentacao_transferencia_id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_transferencia_id;
                    command.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    command.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = model.nf_saida_id;
                    command.Parameters.Add("@data_competencia", System.Data.SqlDbType.DateTime).Value = model.data_competencia;
                    command.Parameters.Add("@plano_conta_id", System.Data.SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@conta_bancaria_id", System.Data.SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@centro_receita_id", System.Data.SqlDbType.Int).Value = model.centro_receita_id;
                    command.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = model.centro_custo_id;
                    command.Parameters.Add("@data_lancamento", System.Data.SqlDbType.DateTime).Value = model.data_lancamento;
                    command.Parameters.Add("@valor_debito", System.Data.SqlDbType.Decimal).Value = model.valor_debito;
                    command.Parameters.Add("@valor_credito", System.Data.SqlDbType.Decimal).Value = model.valor_credito;
                    command.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.observacao;

                    // The parameter names @DataUltimaAlteracao and @UsuarioAlteracaoId differ from
                    // their column names, so a change to either side must be made to both the SET
                    // text and these lines.
                    command.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    command.Parameters.Add("@historico_id", System.Data.SqlDbType.Int).Value = model.historico_id;
                    command.Parameters.Add("@conta_movimentacao_id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_id;



                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : ContaMovimentacaoDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw err;
            }
        }
        /// <summary>
        /// Deletes every movement carrying the model's transfer id, which can be more than one row,
        /// and returns true when at least one row went away. A transfer id of zero or below skips
        /// the database call entirely and returns false.
        /// </summary>
        public bool ExcluirContaMovimentacaoTransferencia(ContaMovimentacao model, SqlTransaction tran)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The filter is on the transfer link column, not on the row key, so all rows
                    // sharing that link are removed together.
                    command.CommandText = "DELETE FROM conta_movimentacao " +
                                          " WHERE conta_movimentacao_transferencia_id=@Id";


                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_transferencia_id;

                    // Guard placed after the parameter setup: for an id of 0, the command is built
                    // and disposed without running.
                    if (model.conta_movimentacao_transferencia_id > 0)
                    {
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }

                        // ExecuteNonQuery returns the affected row count; example: two linked rows
                        // deleted gives 2, so Ok becomes true, while 0 rows leaves it false.
                        if (command.ExecuteNonQuery() > 0)
                        {
                            Ok = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return Ok;
        }
        /// <summary>
        /// Removes every movement tied to model.conta_pagar_receber_id, following the same pattern:
        /// no call for ids of zero or below, true only if some row was deleted.
        /// </summary>
        public bool ExcluirContaPagar(ContaMovimentacao model, SqlTransaction tran)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Matches on conta_pagar_receber_id, so all movements tied to that id are
                    // deleted in one statement, not just the one the model represents.
                    command.CommandText = "DELETE FROM conta_movimentacao " +
                                          " WHERE conta_pagar_receber_id=@Id";


                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    // A model whose conta_pagar_receber_id is 0 returns false without touching the
                    // table.
                    if (model.conta_pagar_receber_id > 0)
                    {
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }

                        if (command.ExecuteNonQuery() > 0)
                        {
                            Ok = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return Ok;
        }
        /// <summary>
        /// Deletes one movement by its primary key and reports whether a row existed to delete.
        /// </summary>
        public bool ExcluirRegistro(ContaMovimentacao model, SqlTransaction tran)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM conta_movimentacao " +
                                          " WHERE conta_movimentacao_id=@Id";


                    // The key comes from the model, so the model must carry the id assigned at
                    // insert (or loaded by LocalizarRegistro) for this to match anything.
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.conta_movimentacao_id;

                    // A model never inserted still has conta_movimentacao_id 0, so it returns
                    // false here without running the delete.
                    if (model.conta_movimentacao_id > 0)
                    {
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }

                        if (command.ExecuteNonQuery() > 0)
                        {
                            Ok = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return Ok;
        }
        /// <summary>
        /// Deletes all movements recorded against the given nf_saida_id and returns true if any
        /// existed. Unlike the other deletes it takes the id directly instead of a model.
        /// </summary>
        public bool EstornaLancamento(int IdNfSaida, SqlTransaction Tran)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Every row with this nf_saida_id goes, so a document that produced several
                    // movements has all of them removed in one statement.
                    command.CommandText = "DELETE FROM conta_movimentacao " +
                                          " WHERE nf_saida_id=@nf_saida_id";

                    command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = IdNfSaida;

                    // Ids of zero or below return false without running the DELETE.
                    if (IdNfSaida > 0)
                    {
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }

                        if (command.ExecuteNonQuery() > 0)
                        {
                            Ok = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return Ok;
        }
        /// <summary>
        /// Deletes every movement whose pagamento_id equals the model's, returning true when at
        /// least one row was removed.
        /// </summary>
        public bool ExcluirContaMovimentoPagamento(ContaMovimentacao model, SqlTransaction tran)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM conta_movimentacao " +
                                          " WHERE pagamento_id=@Id";


                    // Bound before the guard below; the value only matters if the guard lets the
                    // command run.
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.pagamento_id;

                    // A pagamento_id of 0 returns false without a database call.
                    if (model.pagamento_id > 0)
                    {
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }

                        if (command.ExecuteNonQuery() > 0)
                        {
                            Ok = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return Ok;
        }
        /// <summary>
        /// Loads one movement by key, using only Keys[0]; the array must hold at least one element
        /// or indexing it throws. Returns null when no row matches. The command is given no
        /// transaction, so it can only run while no SqlTransaction is pending on the connection.
        /// </summary>
        public ContaMovimentacao LocalizarRegistro(params object[] Keys)
        {
            ContaMovimentacao model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Reuses the shared select, whose INNER JOINs to forma_pagamento and
                    // conta_bancaria drop any movement lacking a matching row in either table, so
                    // such a movement also yields null here.
                    command.CommandText = sSqlPadrao + " WHERE conta_movimentacao_id=@Id";

                    // Keys[0] is assigned as an object and sent as an Int parameter, so it must be
                    // convertible to an integer.
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows decides between returning null and building a model; the key
                        // filter means at most one row is expected, and only the first is read.
                        if (reader.HasRows)
                        {
                            model = new ContaMovimentacao();
                            // Read must come before any GetXxx call; the indexes below follow the
                            // column order of sSqlPadrao, 0 through 17.
                            reader.Read();
                            model.conta_movimentacao_id = reader.GetInt32(0);
                            model.plano_conta_id = reader.GetInt32(1);
                            model.conta_bancaria_id = reader.GetInt32(2);
                            model.pagamento_id = reader.GetInt32(3);
                            model.centro_receita_id = reader.GetInt32(4);
                            model.centro_custo_id = reader.GetInt32(5);
                            // Only columns 6, 14 and 15 are checked for DBNull; the other Get
                            // calls throw on a NULL value, so those columns must be filled in
                            // every row read.
                            model.data_lancamento = (reader.IsDBNull(6)) ? (DateTime?)null : reader.GetDateTime(6);
                            model.valor_debito = reader.GetDecimal(7);
                            model.valor_credito = reader.GetDecimal(8);
                            model.observacao = reader.GetString(9);
                            model.historico_id = reader.GetInt32(10);
                            model.conta_pagar_receber_id = reader.GetInt32(11);
                            model.nf_entrada_id = reader.GetInt32(12);
                            model.nf_saida_id = reader.GetInt32(13);
                            // A NULL forma_pagamento_id is mapped to 0 instead of throwing.
                            model.forma_pagamento_id = (!reader.IsDBNull(14)) ? reader.GetInt32(14) : 0;
                            model.data_competencia = (reader.IsDBNull(15)) ? (DateTime?)null : reader.GetDateTime(15);
                            model.conta_movimentacao_transferencia_id = reader.GetInt32(16);
                            model.empresa_id = reader.GetInt32(17);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return model;
        }
        /// <summary>
        /// Returns the balance of one bank account and company before Data: total credits minus
        /// total debits of all earlier movements, or 0 when there are none.
        /// </summary>
        public decimal SaldoInicial(DateTime Data, int IdContaBancaria,int IdEmpresa)
        {
            decimal Saldoanterior;

            Saldoanterior = 0;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    // SUM of no rows is NULL and NULL minus anything is NULL, so ISNULL turns "no
                    // earlier movements" into 0. Example: earlier credits 100 and 50 with a debit
                    // of 30 give 150 - 30 = 120. The comparison is strictly less than, so a
                    // movement stamped exactly at Data is excluded.
                    string sql = "SELECT ISNULL(SUM(valor_credito) - SUM(valor_debito),0) AS saldoanterior" +
                                 "  FROM conta_movimentacao WHERE data_lancamento < @Data and conta_bancaria_id =  @conta_bancaria_id and empresa_id =  @empresa_id";
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sql;
                    command.Parameters.Add("@Data", System.Data.SqlDbType.DateTime).Value = Data;
                    command.Parameters.Add("@conta_bancaria_id", System.Data.SqlDbType.Int).Value = IdContaBancaria;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always returns one row, so this branch is
                        // taken whenever the query runs; the preset 0 covers only an empty reader.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            Saldoanterior = reader.GetDecimal(0);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }


            return Saldoanterior;
        }

        /// <summary>
        /// Lista dos Movimento da conta
        /// </summary>
        public IEnumerable<MovimentacaoContaCorrente> GeraMovimento(string SQL)
        {
            // Runs the SQL text exactly as passed, with no parameters; it is executed only when
            // the caller starts enumerating, and the reader stays open until enumeration finishes
            // or is disposed.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = SQL;
                // While this reader is open, other commands on the same connection cannot run
                // unless the connection allows multiple active result sets, so the result should
                // be fully enumerated or disposed before other DAO calls.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // The caller's query must return at least eleven columns in this order: three
                    // ints, a nullable datetime, two decimals and five non-null strings; a wrong
                    // type or a NULL outside column 3 throws mid-enumeration.
                    while (reader.Read())
                    {
                        MovimentacaoContaCorrente model = new MovimentacaoContaCorrente()
                        {
                            IdMovimentacaoContaCorrente = reader.GetInt32(0),
                            IdPlanoConta = reader.GetInt32(1),
                            IdContaBancaria = reader.GetInt32(2),
                            Data = (reader.IsDBNull(3)) ? (DateTime?)null : reader.GetDateTime(3),
                            Debito = reader.GetDecimal(4),
                            Credito = reader.GetDecimal(5),
                            Historico = reader.GetString(6),
                            ContaBancaria = reader.GetString(7),
                            CentroCusto = reader.GetString(8),
                            CentroReceita = reader.GetString(9),
                            Nome_Historico = reader.GetString(10),
                        };
                       
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Same column contract and mapping as GeraMovimento: runs caller-supplied SQL lazily and
        /// yields one MovimentacaoContaCorrente per row.
        /// </summary>
        public IEnumerable<MovimentacaoContaCorrente> RelGeraMovimento(string _sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = _sql;

                // The reader is disposed when the foreach over the result ends or is abandoned,
                // which also disposes the command through the outer using.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        MovimentacaoContaCorrente model = new MovimentacaoContaCorrente()
                        {
                            IdMovimentacaoContaCorrente =reader.GetInt32(0),
                            IdPlanoConta = reader.GetInt32(1),
                            IdContaBancaria = reader.GetInt32(2),
                            Data = (reader.IsDBNull(3)) ? (DateTime?)null : reader.GetDateTime(3),
                            Debito = reader.GetDecimal(4),
                            Credito = reader.GetDecimal(5),
                            Historico = reader.GetString(6),
                            ContaBancaria = reader.GetString(7),
                            CentroCusto = reader.GetString(8),
                            CentroReceita = reader.GetString(9),
                            Nome_Historico = reader.GetString(10),
                        };

                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Runs caller-supplied SQL and yields one DRE per row, reading columns 0 to 3 as account
        /// code string, account name string, debit decimal and credit decimal.
        /// </summary>
        public IEnumerable<DRE> RelBalancete(string _sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = _sql;
               
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // None of these columns is checked for DBNull, so the query must return
                        // non-null values, for example by wrapping sums in ISNULL.
                        DRE model = new DRE()
                        {
                            codigo_conta = reader.GetString(0),
                            nome_conta = reader.GetString(1),
                            valor_debito = reader.GetDecimal(2),
                            valor_credito = reader.GetDecimal(3)
                        };

                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Yields debit and credit totals per bank account and per distinct data_lancamento value
        /// across the whole table, with no company or date filter.
        /// </summary>
        public IEnumerable<RelContaMovimento> RelContaMovimento()
        {
            // Grouping is on the full datetime, so two movements on the same day but at different
            // times form separate rows; rows with NULL data_lancamento form one group per account
            // and come back with DataLancamento null. SUM over a group where every value is NULL
            // returns NULL, which GetDecimal below cannot read.
            string sSql = " select conta_bancaria_id , data_lancamento , sum(valor_debito) as Debito , sum(valor_credito) as Credito from conta_movimentacao group by  conta_bancaria_id , data_lancamento";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sSql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        RelContaMovimento model = new RelContaMovimento()
                        {
                            IdContaBancaria = reader.GetInt32(0),
                            DataLancamento = (reader.IsDBNull(1)) ? (DateTime?)null : reader.GetDateTime(1),
                            ValorDebito = reader.GetDecimal(2),
                            ValorCredito = reader.GetDecimal(3)

                        };
                        yield return model;
                    }
                }
            }
        }
        private string sSqlPadrao = " SELECT CM.conta_movimentacao_id , " +
                                    "        CM.plano_conta_id , " +
                                    "        CM.conta_bancaria_id ," +
                                    "        CM.pagamento_id , " +
                                    "         CM.centro_receita_id ," +
                                    "        CM.centro_custo_id ," +
                                    "        CM.data_lancamento ," +
                                    "        CM.valor_debito," +
                                    "        CM.valor_credito," +
                                    "        CM.observacao ," +
                                    "        CM.historico_id," +
                                    "        CM.conta_pagar_receber_id," +
                                    "        CM.nf_entrada_id," +
                                    "        CM.nf_saida_id," +
                                    "        CM.forma_pagamento_id ," +
                                    "        CM.data_competencia," +
                                    "        CM.conta_movimentacao_transferencia_id," +
                                    "        CM.empresa_id ," +
                                    "        FP.nome_forma_pagamento ," +
                                    "        CB.numero_conta " +
                                    " FROM conta_movimentacao CM (NOLOCK) " +
                                    "        INNER JOIN forma_pagamento (NOLOCK) FP ON (FP.forma_pagamento_ID = CM.forma_pagamento_id)" +
                                    "        INNER JOIN conta_bancaria CB (NOLOCK) " +
                                    "        ON (CB.conta_bancaria_id = CM.conta_bancaria_id) ";

        /// <summary>
        /// Yields every movement from sSqlPadrao, filtered by the raw clause cWHERE appended as-is,
        /// including the forma_pagamento name and account number from the joins.
        /// </summary>
        public IEnumerable<ContaMovimentacao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // An empty string runs the unfiltered select; a null cWHERE takes the else branch,
                // where concatenating null adds nothing, so it also returns all rows. Example:
                // cWHERE " WHERE CM.empresa_id = 3" yields only that company's movements.
                if (cWHERE == "")
                {
                     command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                   
                }
                // Runs without a transaction, so it cannot be enumerated while a SqlTransaction is
                // pending on the connection.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns 18 and 19 come from the joined tables and are read without a
                        // null check.
                        ContaMovimentacao model = new ContaMovimentacao()
                        {
                            conta_movimentacao_id =reader.GetInt32(0),
                            plano_conta_id = reader.GetInt32(1),
                            conta_bancaria_id = reader.GetInt32(2),
                            pagamento_id = reader.GetInt32(3),
                            centro_receita_id = reader.GetInt32(4),
                            centro_custo_id = reader.GetInt32(5),
                            data_lancamento = (reader.IsDBNull(6)) ? (DateTime?)null : reader.GetDateTime(6),
                            valor_debito = reader.GetDecimal(7),
                            valor_credito = reader.GetDecimal(8),
                            observacao = reader.GetString(9),
                            historico_id = reader.GetInt32(10),
                            conta_pagar_receber_id = reader.GetInt32(11),
                            nf_entrada_id = reader.GetInt32(12),
                            nf_saida_id = reader.GetInt32(13),
                            forma_pagamento_id = (!reader.IsDBNull(14)) ? reader.GetInt32(14) : 0,
                            data_competencia = (reader.IsDBNull(15)) ? (DateTime?)null : reader.GetDateTime(15),
                            conta_movimentacao_transferencia_id = reader.GetInt32(16),
                            empresa_id = reader.GetInt32(17),
                            nome_forma_pagamento = reader.GetString(18),
                            numero_conta = reader.GetString(19)

                        };
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Runs caller-supplied SQL and yields a ContaBancaria per row holding only numero_conta,
        /// agencia and valor_multa; the third column, whatever the query computes, lands in
        /// valor_multa and a NULL there becomes 0.
        /// </summary>
        public IEnumerable<ContaBancaria> SaldoContas(string cSQL)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns 0 and 1 must be non-null strings; column 2 may be NULL or a
                        // decimal, anything else throws.
                        ContaBancaria model = new ContaBancaria()
                        {
                            numero_conta = reader.GetString(0),
                            agencia = reader.GetString(1),
                            valor_multa = (!reader.IsDBNull(2)) ? reader.GetDecimal(2) : 0
                        };
                        yield return model;
                    }
                }
            }
        }
        public IEnumerable<ContaMovimentacao> TodosRegistros_Tabela(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // An empty or null cWHERE gives the full select; any other text is appended
                // verbatim and must start with WHERE or another clause valid after the joins.
                if (cWHERE == "")
                {
                     command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The joins still restrict rows to movements with a matching
                        // forma_pagamento and conta_bancaria even though their columns are not
                        // read.
                        ContaMovimentacao model = new ContaMovimentacao()
                        {
                            conta_movimentacao_id = reader.GetInt32(0),
                            plano_conta_id = reader.GetInt32(1),
                            conta_bancaria_id = reader.GetInt32(2),
                            pagamento_id = reader.GetInt32(3),
                            centro_receita_id = reader.GetInt32(4),
                            centro_custo_id = reader.GetInt32(5),
                            data_lancamento = (reader.IsDBNull(6)) ? (DateTime?)null : reader.GetDateTime(6),
                            valor_debito = reader.GetDecimal(7),
                            valor_credito = reader.GetDecimal(8),
                            observacao = reader.GetString(9),
                            historico_id = reader.GetInt32(10),
                            conta_pagar_receber_id = reader.GetInt32(11),
                            nf_entrada_id = reader.GetInt32(12),
                            nf_saida_id = reader.GetInt32(13),
                            forma_pagamento_id = (!reader.IsDBNull(14)) ? reader.GetInt32(14) : 0,
                            data_competencia = (reader.IsDBNull(15)) ? (DateTime?)null : reader.GetDateTime(15),
                            conta_movimentacao_transferencia_id = reader.GetInt32(16),
                            empresa_id = reader.GetInt32(17),
                        };
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Yields the movements of one pagamento_id as ContaMovimentacaoFormaPagamento, keeping the
        /// date, amounts, note and the two joined names.
        /// </summary>
        public IEnumerable<ContaMovimentacaoFormaPagamento> FormaPagamentos(int IdPagamento)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                
                // The parameterised filter on CM.pagamento_id is appended to sSqlPadrao, so the
                // same inner-join row restrictions apply.
                command.CommandText = sSqlPadrao  + " WHERE CM.pagamento_id =@Id ";

                command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdPagamento;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only columns 6 to 9, 18 and 19 are read; NomeContaBancaria receives
                        // numero_conta from column 19, and FormaPagamento receives the payment
                        // method name from column 18.
                        ContaMovimentacaoFormaPagamento model = new ContaMovimentacaoFormaPagamento()
                        {

                            DataLancamento = (reader.IsDBNull(6)) ? (DateTime?)null : reader.GetDateTime(6),
                            ValorDebito = reader.GetDecimal(7),
                            ValorCredito = reader.GetDecimal(8),
                            Observacao = reader.GetString(9),
                            FormaPagamento = reader.GetString(18),
                            NomeContaBancaria = reader.GetString(19)
                        };
                        yield return model;
                    }
                }
            }
        }
    }
}
