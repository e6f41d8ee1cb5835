/*
 * Reads and writes rows of the caixa_forma_pagamentos table through one SqlConnection supplied by
 * the caller, and maps each row to a CaixaFormaPagamentos object. The insert, the two sync-flag
 * updates and the delete by invoice take an optional SqlTransaction and enlist their command in
 * it. The lookup, the delete by key and the query helpers run without a transaction. The
 * sincronizado column is the shared state: ReenviarMovimento sets it to 'N' for a whole turno,
 * AtualizaSincronizacao sets it to 'S', and retornaValorNaoSincroizado adds up the rows still at
 * 'N'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class CaixaFormaPagamentosDAO
    {
        #region Construtor
        /// <summary>
        /// Every command shares this connection. The class never opens, closes or disposes it, so
        /// each call except the data-adapter fill needs it already open.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT caixa_forma_pagamentos_id , caixa_movimento_id , forma_pagamento_id , nf_saida_id, valor_forma_pagamentos , caixa_turnos_id, sincronizado " +
                                         "     FROM caixa_forma_pagamentos (NOLOCK)";

        public CaixaFormaPagamentosDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        #endregion

        #region CRUD Padrão
        /// <summary>
        /// Inserts the model and writes the generated identity into model.IdCaixaFormaPagamentos,
        /// then returns that same instance. When a transaction is given, the insert commits or
        /// rolls back together with the caller's other statements.
        /// </summary>
        public CaixaFormaPagamentos InserirRegistro(CaixaFormaPagamentos model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch as the INSERT, so it returns this
                    // row's identity and not one created by a trigger in another scope.
                    command.CommandText = "INSERT INTO caixa_forma_pagamentos(caixa_movimento_id, forma_pagamento_id , nf_saida_id , valor_forma_pagamentos  , caixa_turnos_id , sincronizado) " +
                        " VALUES(@caixa_movimento_id, @forma_pagamento_id , @nf_saida_id , @valor_forma_pagamentos , @caixa_turnos_id, @sincronizado) " +
                        " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@caixa_movimento_id", SqlDbType.Int).Value = model.IdCaixaMovimento;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.IdNfSaida;
                    command.Parameters.Add("@valor_forma_pagamentos", SqlDbType.Decimal).Value = model.Valor;
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.IdCaixaTurnos;
                    command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.Sincronizado;

                    // AddWithValue with 0 types the output parameter as Int. The server then
                    // overwrites its value with the new identity.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // SqlClient rejects a command whose Transaction is unset while the connection
                    // has a pending local transaction, so callers inside a transaction must pass
                    // it here.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    // Example: if the last identity in the table was 41, this row gets 42 and the
                    // model comes back with IdCaixaFormaPagamentos = 42.
                    model.IdCaixaFormaPagamentos = Convert.ToInt32(command.Parameters["@id"].Value);
                }
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Despite its name, _id is a caixa_turnos_id. Every payment row of that turno returns to
        /// sincronizado 'N', so retornaValorNaoSincroizado counts it again; AtualizaSincronizacao
        /// does the reverse.
        /// </summary>
        public void ReenviarMovimento(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE caixa_forma_pagamentos " +
                                          " SET sincronizado = 'N' " +
                                          "  WHERE caixa_turnos_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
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
        /// Sums valor_forma_pagamentos over the turno's rows still flagged 'N'. The method sets no
        /// transaction, so it can run only while no local transaction is pending on the connection.
        /// </summary>
        public decimal retornaValorNaoSincroizado(int idTurno)
        {
            string sSQL = "" +
                        " SELECT sum(valor_forma_pagamentos) AS tValor FROM caixa_forma_pagamentos (NOLOCK) where sincronizado = 'N' AND caixa_turnos_id = @caixa_turnos_id";

            decimal dRetorno = 0;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = idTurno;

                    command.CommandText = sSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always returns one row, and SUM gives NULL
                        // when nothing matches, which becomes 0 here. For example, unsynced rows
                        // of 10.00 and 5.50 give 15.50, and no rows give 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            dRetorno = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dRetorno;
        }

        /// <summary>
        /// Deletes every payment row of the invoice (nf_saida_id), inside the optional transaction.
        /// It returns true if at least one row was removed and false when the invoice had none.
        /// </summary>
        public bool EstornaLancamento(int IdNfSaida, SqlTransaction Tran)
        {

            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM caixa_forma_pagamentos " +
                                            " WHERE nf_saida_id=@nf_saida_id";
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    if (Tran != null) command.Transaction = Tran;
                    if (command.ExecuteNonQuery() > 0)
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
        /// Uses only model.IdCaixaFormaPagamentos to delete one row by primary key, with no
        /// transaction. A result of false means no row had that id.
        /// </summary>
        public bool ExcluirRegistro(CaixaFormaPagamentos model)
        {
            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM caixa_forma_pagamentos " +
                                            " WHERE caixa_forma_pagamentos_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdCaixaFormaPagamentos;
                    if (command.ExecuteNonQuery() > 0)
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
        /// Only Keys[0] is used, as the primary key, and an empty call throws
        /// IndexOutOfRangeException before any query runs. Returns null when no row matches,
        /// otherwise maps the first row.
        /// </summary>
        public CaixaFormaPagamentos LocalizarRegistro(params Object[] Keys)
        {
            CaixaFormaPagamentos model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE caixa_forma_pagamentos_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CaixaFormaPagamentos();
                            reader.Read();
                            // All seven columns are read without NULL checks, so a NULL in any of
                            // them makes its Get call throw.
                            model.IdCaixaFormaPagamentos = reader.GetInt32(0);
                            model.IdCaixaMovimento = reader.GetInt32(1);
                            model.IdFormaPagamento = reader.GetInt32(2);
                            model.IdNfSaida = reader.GetInt32(3);
                            model.Valor = reader.GetDecimal(4);
                            model.IdCaixaTurnos = reader.GetInt32(5);
                            model.Sincronizado = reader.GetString(6);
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

        #endregion

        #region Metodos Personalizados
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE caixa_forma_pagamentos " +
                                          " SET sincronizado = 'S' " +
                                          "  WHERE caixa_turnos_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region getDataTable
        /// <summary>
        /// Runs the given SQL text unchanged and returns its result set in a new DataTable.
        /// SqlDataAdapter.Fill opens the connection itself if it is closed, and closes it again
        /// afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adpt = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    adpt.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

        }

        /// <summary>
        /// Iterator: no SQL runs until the caller starts enumerating, and the reader holds the
        /// shared connection until enumeration ends or the enumerator is disposed. cWHERE is
        /// appended straight after the FROM clause, so it must start with a space, e.g. " WHERE
        /// sincronizado = 'N'". A null cWHERE concatenates as nothing and returns the whole table.
        /// </summary>
        public IEnumerable<CaixaFormaPagamentos> TodosRegistros(string cWHERE)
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

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CaixaFormaPagamentos()
                        {
                            IdCaixaFormaPagamentos = reader.GetInt32(0),
                            IdCaixaMovimento = reader.GetInt32(1),
                            IdFormaPagamento = reader.GetInt32(2),
                            IdNfSaida = reader.GetInt32(3),
                            Valor = reader.GetDecimal(4),
                            IdCaixaTurnos = reader.GetInt32(5),
                            Sincronizado = reader.GetString(6)
                        };
                    }

                }
            }
        }

        #endregion
    }
}
