/*
 * Reads, writes and totals rows of caixa_movimento through a caller-supplied SqlConnection and
 * maps each row to CaixaMovimento. It also maps caller-built report queries to RelFechamentoTurno.
 * Inserts, deletes by invoice or by payment, and the sync-flag updates take an optional
 * SqlTransaction; lookups, totals and report readers run without one. The sincronizado column
 * links the methods: AtualizaSincronizacao flags a turno 'S', ReenviarMovimento resets it to 'N',
 * retornaValorNaoSincroizado totals what is still 'N' for a cash opening, and limpa_localDb
 * deletes every row already at 'S'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using POJOS;

namespace DAO
{
    public class CaixaMovimentoDAO
    {
        #region Construtor
        /// <summary>
        /// Every command shares this connection. The class never opens, closes or disposes it; only
        /// the data-adapter fill will open a closed connection on its own.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT caixa_movimento_id , caixa_turnos_id , tipo_movimento, operador_id, supervisor_id, forma_pagamento_id,   valor_movimento, observacao , nf_saida_id, sincronizado, numero_nota, serie, modelo      FROM caixa_movimento (NOLOCK)";

        public CaixaMovimentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        #endregion

        #region CRUD Padrão
        /// <summary>
        /// Inserts one movement and writes the new identity into model.IdCaixaMovimento, returning
        /// the same instance. The pagamento_id and nf_saida_id stored here are the keys that
        /// ExcluirPagamento and ExcluirRegistroPorNota later delete by.
        /// </summary>
        public CaixaMovimento InserirRegistro(CaixaMovimento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch returns this insert's identity, which the
                    // output parameter @id carries back.
                    command.CommandText = "INSERT INTO caixa_movimento(caixa_turnos_id, tipo_movimento , operador_id , supervisor_id ,   forma_pagamento_id , valor_movimento , observacao , nf_saida_id, sincronizado, pagamento_id, numero_nota, serie, modelo) " +
                        " VALUES(@caixa_turnos_id, @tipo_movimento , @operador_id , @supervisor_id ,   @forma_pagamento_id , @valor_movimento , @observacao , @nf_saida_id, @sincronizado, @pagamento_id, @numero_nota, @serie, @modelo) " +
                        " SET @id = SCOPE_IDENTITY()";
                    // Parameters are bound by name, so the order of these Add calls does not have
                    // to follow the column list in the INSERT.
                    command.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.IdCaixaTurnos;
                    command.Parameters.Add("@operador_id", SqlDbType.Int).Value = model.IdOperador;
                    command.Parameters.Add("@supervisor_id", SqlDbType.Int).Value = model.IdSupervisor;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@valor_movimento", SqlDbType.Decimal).Value = model.Valor;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.Observacao;
                    command.Parameters.Add("@tipo_movimento", SqlDbType.Int).Value = model.Tipo;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.IdNfSaida;
                    command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // With a pending local transaction on the connection, SqlClient requires it on
                    // the command, so callers inside one must pass it.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    model.IdCaixaMovimento = Convert.ToInt32(command.Parameters["@id"].Value);
                }
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// _id is a caixa_turnos_id. Every movement of that turno returns to 'N', so
        /// retornaValorNaoSincroizado counts it again and limpa_localDb no longer deletes it.
        /// </summary>
        public void ReenviarMovimento(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE caixa_movimento " +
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
        /// Deletes one movement by primary key, without a transaction, using only
        /// model.IdCaixaMovimento. Returns false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(CaixaMovimento model)
        {
            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM caixa_movimento " +
                                            " WHERE caixa_movimento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdCaixaMovimento;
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

        public bool ExcluirRegistroPorNota(int idNota, SqlTransaction Tran)
        {
            // A zero id returns false before any query, so movements stored with nf_saida_id 0 are
            // never deleted here. Otherwise every movement of the invoice is removed, and true
            // means at least one was.
            if (idNota == 0) return false;

            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM caixa_movimento " +
                                            " WHERE nf_saida_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = idNota;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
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
        public bool ExcluirPagamento(int idPagamento, SqlTransaction Tran)
        {

            // The same zero guard applies to pagamento_id. For example, ExcluirPagamento(0, tran)
            // returns false, while ExcluirPagamento(7, tran) deletes every movement stored with
            // pagamento_id 7.
            if (idPagamento == 0) return false;

            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM caixa_movimento " +
                                            " WHERE pagamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = idPagamento;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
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
        /// Only Keys[0] is used, as the primary key; an empty call throws IndexOutOfRangeException.
        /// Returns null when no row matches, otherwise maps the first row.
        /// </summary>
        public CaixaMovimento LocalizarRegistro(params Object[] Keys)
        {
            CaixaMovimento model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE caixa_movimento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CaixaMovimento();
                            reader.Read();
                            // Columns 0 to 8 are read without NULL checks and must be non-null.
                            // Columns 9 to 12 fall back to "" or 0 when NULL.
                            model.IdCaixaMovimento = reader.GetInt32(0);
                            model.IdCaixaTurnos = reader.GetInt32(1);
                            model.Tipo = reader.GetInt32(2);
                            model.IdOperador = reader.GetInt32(3);
                            model.IdSupervisor = reader.GetInt32(4);
                            model.IdFormaPagamento = reader.GetInt32(5);
                            model.Valor = reader.GetDecimal(6);
                            model.Observacao = reader.GetString(7);
                            model.IdNfSaida = reader.GetInt32(8);
                            model.sincronizado = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            model.numero_nota = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                            model.serie = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                            model.modelo = !reader.IsDBNull(12) ? reader.GetString(12) : "";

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

        /// <summary>
        /// Deletes every movement flagged 'S' in every turno, without a transaction. Any exception
        /// is caught and reported only as false. The result is true otherwise, even when no row was
        /// deleted.
        /// </summary>
        public bool limpa_localDb()
        {
            string sSQL = "DELETE FROM caixa_movimento WHERE SINCRONIZADO='S'";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSQL;
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the per-turno total in CaixaFormaPagamentosDAO, this takes a
        /// caixa_abertura_fechamento_id. It joins movimento to turnos to abertura_fechamento and
        /// adds the unsynced movements of every turno under that opening.
        /// </summary>
        public decimal retornaValorNaoSincroizado(int idCaixa)
        {
            // ISNULL turns the NULL that SUM gives for no matches into 0. For example, two turnos
            // of one opening with 'N' movements of 40.00 and 60.00 give 100.00.
            string sSQL = "" +
                        " select ISNULL(sum(a.valor_movimento), 0) from caixa_movimento (NOLOCK) a INNER JOIN caixa_turnos (NOLOCK) b on a.caixa_turnos_id = b.caixa_turnos_id " +
                        " INNER JOIN caixa_abertura_fechamento (NOLOCK)  c ON b.caixa_abertura_fechamento_id = c.caixa_abertura_fechamento_id where a.sincronizado = 'N' AND c.caixa_abertura_fechamento_id =  @caixa_abertura_fechamento_id";

            decimal dRetorno = 0;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@caixa_abertura_fechamento_id", SqlDbType.Int).Value = idCaixa;

                    command.CommandText = sSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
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
        /// Adds every valor_movimento of the turno exactly as stored, whatever its tipo_movimento;
        /// this query applies no sign by type. Movements of 100.00 and 25.00 give 125.00, and a
        /// turno with no movements gives NULL, returned as 0.
        /// </summary>
        public decimal RetornaSaldoCaixaTurno(int idCaixaTurno)
        {
            string sSQL = " SELECT SUM(valor_movimento) AS valor " +
                          " FROM caixa_movimento (nolock) " +
                          " WHERE caixa_turnos_id = @idCaixaTurno ";

            decimal dRetorno = 0;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@idCaixaTurno", SqlDbType.Int).Value = idCaixaTurno;

                    command.CommandText = sSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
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
        /// Same total, but only over rows that match the turno, the tipo_movimento and the
        /// forma_pagamento_id together. Any combination with no rows returns 0.
        /// </summary>
        public decimal RetornaSaldoOperacaoPorFormaPagamento(int idCaixaTurno, int Idtipo_movimento, int Idforma_pagamento)
        {
            string sSQL = " SELECT SUM(valor_movimento) AS valor " +
                          " FROM caixa_movimento (nolock) " +
                          " WHERE caixa_turnos_id = @idCaixaTurno and " +
                          " tipo_movimento = @tipo_movimento and forma_pagamento_id=@forma_pagamento_id";

            decimal dRetorno = 0;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@idCaixaTurno", SqlDbType.Int).Value = idCaixaTurno;
                    command.Parameters.Add("@tipo_movimento", SqlDbType.Int).Value = Idtipo_movimento;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = Idforma_pagamento;

                    command.CommandText = sSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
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
        /// Returns two totals for one turno and payment form: ValorVenda from
        /// caixa_forma_pagamentos, and ValorRec from the caixa_movimento rows whose tipo_movimento
        /// is '4'.
        /// </summary>
        public CaixaFechamento RetornaTotalVendaPorFormaPagamento(int idCaixaTurno, int Idforma_pagamento)
        {
            // Neither subquery refers to FP, so the outer FROM forma_pagamento only repeats the
            // same pair once per row of that table, and just the first row is read. If
            // forma_pagamento has no rows, nothing comes back and the method returns null.
            string sSQL = " SELECT ISNULL((SELECT SUM(CP1.valor_forma_pagamentos) AS valor " +
                          " FROM caixa_forma_pagamentos CP1 " +
                          " where CP1.caixa_turnos_id = @idCaixaTurno and cp1.forma_pagamento_id = @forma_pagamento_id),0) as ValorVenda, " +
                          " ISNULL((SELECT SUM(CP2.valor_movimento) AS valor " +
                          " FROM caixa_movimento CP2 " +
                          " where CP2.tipo_movimento = '4' AND CP2.caixa_turnos_id = @idCaixaTurno  and cp2.forma_pagamento_id = @forma_pagamento_id),0) as ValorRec " +
                          " FROM forma_pagamento  FP(NOLOCK) ";

            CaixaFechamento ReotornOBJ = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@idCaixaTurno", SqlDbType.Int).Value = idCaixaTurno;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = Idforma_pagamento;

                    command.CommandText = sSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ReotornOBJ = new CaixaFechamento();
                            reader.Read();
                            // ValorVenda goes into valor_movimento and ValorRec into
                            // valor_conferido. For example, payments of 50.00 and 30.00 plus a
                            // type-'4' movement of 20.00 give valor_movimento 80.00 and
                            // valor_conferido 20.00.
                            ReotornOBJ.valor_movimento = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
                            ReotornOBJ.valor_conferido = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ReotornOBJ;
        }

        #endregion

        #region getDataTable
        /// <summary>
        /// Runs the caller's SQL text unchanged and returns the result in a new DataTable.
        /// SqlDataAdapter.Fill opens and then closes the connection if it was closed.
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
        /// Iterator: the query runs only once enumeration starts, and the reader holds the shared
        /// connection until enumeration finishes or is disposed. cWHERE is appended straight after
        /// the FROM clause and needs a leading space; null behaves like "".
        /// </summary>
        public IEnumerable<CaixaMovimento> TodosRegistros(string cWHERE)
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
                        // Here sincronizado (column 9) is read with GetString and no NULL check,
                        // so a NULL in it throws during enumeration. Columns 10 to 12 fall back to
                        // 0 or "".
                        yield return new CaixaMovimento()
                        {
                            IdCaixaMovimento = reader.GetInt32(0),
                            IdCaixaTurnos = reader.GetInt32(1),
                            Tipo = reader.GetInt32(2),
                            IdOperador = reader.GetInt32(3),
                            IdSupervisor = reader.GetInt32(4),
                            IdFormaPagamento = reader.GetInt32(5),
                            Valor = reader.GetDecimal(6),
                            Observacao = reader.GetString(7),
                            IdNfSaida = reader.GetInt32(8),
                            sincronizado = reader.GetString(9),
                            numero_nota = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0,
                            serie = !reader.IsDBNull(11) ? reader.GetString(11) : "",
                            modelo = !reader.IsDBNull(12) ? reader.GetString(12) : ""
                        };
                    }

                }
            }
        }

        /// <summary>
        /// Flags every movement of the turno (_id is a caixa_turnos_id) as 'S'. From then on
        /// retornaValorNaoSincroizado skips those rows and limpa_localDb deletes them.
        /// </summary>
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE caixa_movimento " +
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

        /// <summary>
        /// IEnumerable para Relatório de Fechamento de Caixa por Turno Sintético.
        /// </summary>
        /// <param name="Sql">Instrução SQL do relatório.</param>
        /// <returns>IEnumerable.</returns>
        public IEnumerable<RelFechamentoTurno> RelFechamentoTurnoSintetico(string Sql)
        {
            // The caller's SQL runs only when enumeration begins, and the reader stays open on the
            // shared connection until it ends.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Positions 0 to 2 must be tipo as text, nf_saida as int and valor as
                        // decimal. NULLs become "", 0 and 0, while a different column type makes
                        // the typed Get call throw.
                        yield return new RelFechamentoTurno()
                        {
                            tipo = reader.IsDBNull(0) ? "" : reader.GetString(0),
                            nf_saida = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                            valor = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                        };
                    }

                }
            }
        }

        /// <summary>
        /// IEnumerable para Relatório de Fechamento de Caixa por Turno Operação.
        /// </summary>
        /// <param name="Sql">Instrução SQL.</param>
        /// <returns>IEnumerable.</returns>
        public IEnumerable<RelFechamentoTurno> RelFechamentoTurnoOperacao(string Sql)
        {
            // Lazy like the other report readers: nothing executes until the first MoveNext.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same first three positions as the synthetic report, plus
                        // observacao and hora. Both are read as text, so the query must return
                        // hora already as a string.
                        yield return new RelFechamentoTurno()
                        {
                            tipo = reader.IsDBNull(0) ? "" : reader.GetString(0),
                            nf_saida = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                            valor = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                            observacao = reader.IsDBNull(3) ? "" : reader.GetString(3),
                            hora = reader.IsDBNull(4) ? "" : reader.GetString(4)
                        };
                    }

                }
            }
        }

        /// <summary>
        /// IEnumerable para Relatório de Fechamento de Caixa por Turno por Periodo.
        /// </summary>
        /// <param name="Sql">Instrução SQL.</param>
        /// <returns>IEnumerable.</returns>
        public IEnumerable<RelFechamentoTurno> RelFechamentoTurnoPeriodo(string Sql)
        {
            // The statement runs on first enumeration, and the connection is held until the loop
            // finishes.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Position 0 must be a non-null datetime, because GetDateTime is called
                        // without a NULL check. Then come terminal as text, turno as int, and the
                        // cash and sale totals as decimals, with NULLs mapped to "" or 0.
                        yield return new RelFechamentoTurno()
                        {
                            DataMovimento = reader.GetDateTime(0),
                            Terminal = reader.IsDBNull(1) ? "" : reader.GetString(1),
                            turno = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                            valorCaixa = reader.IsDBNull(3) ? 0 : reader.GetDecimal(3),
                            valorVenda = reader.IsDBNull(4) ? 0 : reader.GetDecimal(4)
                        };
                    }

                }
            }
        }

        /// <summary>
        /// IEnumerable para Relatório de Fechamento de Caixa por Turno Analítico.
        /// </summary>
        /// <param name="Sql">Instrução SQL.</param>
        /// <returns>IEnumerable.</returns>
        public IEnumerable<RelFechamentoTurno> RelFechamentoTurnoAnalitico(string Sql)
        {
            // Executed lazily on enumeration, like the other report readers.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only two positions are mapped, tipo as text and valor as decimal. Any
                        // further columns the query returns are ignored.
                        yield return new RelFechamentoTurno()
                        {
                            tipo = reader.IsDBNull(0) ? "" : reader.GetString(0),
                            valor = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),
                        };
                    }

                }
            }
        }
        #endregion
    }
}
