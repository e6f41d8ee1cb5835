/*
 * Reads and writes rows of the caixa_turnos table, which holds the shifts of a cash register
 * opening, through a SqlConnection supplied by the caller. Each method builds its own SqlCommand
 * on that shared connection, runs it and maps the result into POJOS objects, so the connection
 * must already be open when a method runs. Writes accept an optional SqlTransaction, which lets a
 * caller group several of them into one unit of work. The report and listing methods run SQL text
 * built by the caller and read its columns by position. Those methods are lazy iterators and keep
 * a data reader open on the connection while they are being enumerated.
 */
using System;
using System.Collections.Generic;
using POJOS;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace DAO
{
    /// <summary>
    /// Holds no state except the connection, so one instance can serve many calls, but only in the
    /// order the connection itself permits.
    /// </summary>
    public class CaixaTurnosDAO
    {
        /// <summary>
        /// Shared by every method; the class neither opens, closes nor disposes it, so its lifetime
        /// belongs to whoever passed it in.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = @" SELECT T.caixa_turnos_id , T.caixa_abertura_fechamento_id, T.operador_id, T.supervisor_id, T.turno,
                                                         T.hora_abertura, T.hora_fechamento , L.nome_login
	                                        FROM caixa_turnos T(NOLOCK)
                                     INNER JOIN LOGIN L (NOLOCK)
                                             ON (L.pessoa_id = T.operador_id) ";

        /// <summary>
        /// Stores the connection as given; nothing is checked or opened here.
        /// </summary>
        public CaixaTurnosDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Returns the next shift number for an opening/closing id: the highest existing turno plus
        /// one, or 1 when there are none yet.
        /// </summary>
        public int retornaTurno(int IdCaixaAberturaFechamento)
        {
            // An aggregate with no GROUP BY always yields exactly one row, so when no turns exist
            // MAX gives NULL, NULL + 1 is NULL, and the read below maps that to 1. With turns 1
            // and 2 already stored, the result is 3.
            string cSQL = " SELECT MAX(turno) + 1 AS turno   FROM caixa_turnos where caixa_abertura_fechamento_id = @caixa_abertura_fechamento_id ";
            int id = 0;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@caixa_abertura_fechamento_id", SqlDbType.Int).Value = IdCaixaAberturaFechamento;

                    command.CommandText = cSQL;

                    using (SqlDataReader _reader = command.ExecuteReader())
                    {
                        if (_reader.HasRows)
                        {
                            _reader.Read();
                            // The HasRows branch is always taken given the aggregate, which leaves
                            // the initial 0 as a value that is only seen if no row comes back at
                            // all.
                            id = ((_reader.IsDBNull(0))) ? 1 : _reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any database error is passed on to the caller; no default turn number is
                // returned on failure.
                throw Ex;
            }

            return id;
        }

        /// <summary>
        /// Marks every turn of one opening/closing as synchronized ('S'). The _id here is a
        /// caixa_abertura_fechamento_id, not a turn id.
        /// </summary>
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE caixa_turnos  SET sincronizado = 'S'   WHERE caixa_abertura_fechamento_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    // SqlClient refuses to execute a command on a connection with a pending local
                    // transaction unless the command is enlisted in it, so callers inside a
                    // transaction must pass it here.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Counterpart of AtualizaSincronizacao: it flags one turn as unsynchronized ('N') so that
        /// it can be sent again. Unlike that method, _id is matched against caixa_turnos_id, so it
        /// affects at most a single row.
        /// </summary>
        public void ReenviarTurno(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE caixa_turnos  SET sincronizado = 'N'   WHERE caixa_turnos_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Deletes every row of caixa_turnos with no filter and no transaction. It reports the
        /// result as a bool instead of throwing.
        /// </summary>
        public bool limpaNFSaida_localDb()
        {
            string cSQL = "DELETE FROM caixa_turnos";

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Any error, including a closed connection, is turned into false and the exception
                // itself is discarded.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts a turn and returns the same model object with IdCaixaTurnos set. How the key is
        /// obtained depends on DB.ConexaoSql.SetarConexao.
        /// </summary>
        public POJOS.CaixaTurnos InserirRegistro(POJOS.CaixaTurnos model, SqlTransaction Tran)
        {            
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // When SetarConexao is "1", the database generates the key and
                    // SCOPE_IDENTITY() returns it through the @id output parameter. SCOPE_IDENTITY
                    // only reports identities created in the current scope, so a trigger that
                    // inserts elsewhere does not change the value returned.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = @"INSERT INTO caixa_turnos(caixa_abertura_fechamento_id, operador_id , supervisor_id ,
                                                                         hora_abertura  ,turno , hora_fechamento   ) 
                                                VALUES(@caixa_abertura_fechamento_id, @operador_id , @supervisor_id ,
                                                                                     @hora_abertura , @turno, @hora_fechamento ) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        // Any other SetarConexao value writes caixa_turnos_id explicitly, so the
                        // caller must have set model.IdCaixaTurnos beforehand.
                        command.CommandText = @"INSERT INTO caixa_turnos(caixa_turnos_id,caixa_abertura_fechamento_id, operador_id , supervisor_id ,
                                                                         hora_abertura  ,turno, hora_fechamento )
                                                             VALUES(@id, @caixa_abertura_fechamento_id, @operador_id , @supervisor_id ,
                                                                         @hora_abertura , @turno, @hora_fechamento )";
                    }

                    command.Parameters.Add("@caixa_abertura_fechamento_id", SqlDbType.Int).Value = model.IdCaixaAberturaFechamento;
                    command.Parameters.Add("@operador_id", SqlDbType.Int).Value = model.IdOperador;
                    command.Parameters.Add("@supervisor_id", SqlDbType.Int).Value = model.IdSupervisor;
                    command.Parameters.Add("@hora_abertura", SqlDbType.Time).Value = model.HoraAbertura;
                    // A SqlParameter whose Value is null counts as not supplied, so a missing
                    // closing time is sent as DBNull.Value to store SQL NULL.
                    if (model.HoraFechamento != null)
                    {
                        command.Parameters.Add("@hora_fechamento", SqlDbType.Time).Value = model.HoraFechamento;
                    }
                    else
                    {
                        command.Parameters.Add("@hora_fechamento", SqlDbType.Time).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@turno", SqlDbType.Int).Value = model.Turno;

                    // This must match the branch chosen above: the "1" statement assigns @id and
                    // needs an output parameter, while the other statement reads @id as an input.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with the int 0 makes @id an Int parameter, so the numeric
                        // value produced by SCOPE_IDENTITY() is converted to int when it comes
                        // back.
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        command.Parameters.Add("@id", SqlDbType.Int).Value = model.IdCaixaTurnos;
                    }


                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    // Both modes read @id back. In mode "1" it holds the new identity, and
                    // otherwise it echoes the id that was sent, leaving the model's id as it was.
                    model.IdCaixaTurnos = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return model;
        }

        /// <summary>
        /// Updates only the closing time and the sincronizado flag of the turn identified by
        /// model.IdCaixaTurnos. The other columns stay as they are.
        /// </summary>
        public void AtualizarRegistro(POJOS.CaixaTurnos model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE caixa_turnos 
                                                SET hora_fechamento = @hora_fechamento,
                                                    sincronizado = @sincronizado
                                              WHERE caixa_turnos_id = @caixa_turnos_id ";

                    // model.sincronizado is written exactly as held, so the caller decides whether
                    // the closed turn counts as synchronized.
                    command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    command.Parameters.Add("@hora_fechamento", SqlDbType.Time).Value = model.HoraFechamento;
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.IdCaixaTurnos;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Records a cash check for one turn: it sets conferido to 'S' and stores the register
        /// total and the counted total.
        /// </summary>
        public void AtualizarRegistroConferido(int IdCaixaTurno, decimal TotalCaixa, decimal TotalConferido, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE caixa_turnos 
                                                SET conferido = 'S',
                                                    total_caixa = @TotalCaixa,
                                                    total_conferido = @TotalConferido
                                              WHERE caixa_turnos_id = @caixa_turnos_id ";

                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdCaixaTurno;
                    command.Parameters.Add("@TotalCaixa", SqlDbType.Decimal).Value = TotalCaixa;
                    command.Parameters.Add("@TotalConferido", SqlDbType.Decimal).Value = TotalConferido;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        
        /// <summary>
        /// Runs caller-supplied SQL for the cash-check report. Columns are read by position: 0 turn
        /// id (int), 1 operator name, 2 movement date, 3 terminal id (int), then 4 to 6 as decimals
        /// for total, counted and difference.
        /// </summary>
        public IEnumerable<POJOS.ConferenciaCaixa> RelConferenciaCaixa(string Sql)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                // As an iterator, nothing runs until enumeration starts, and this reader stays
                // open until enumeration ends or the enumerator is disposed. Without multiple
                // active result sets, the shared connection cannot run another command in the
                // meantime.
                using (SqlDataReader _reader = command.ExecuteReader())
                {
                    while (_reader.Read())
                    {
                        // NULLs become 0 or an empty string, except the date, which stays null. A
                        // count mismatch or a column type other than the one expected throws at
                        // read time.
                        yield return new POJOS.ConferenciaCaixa()
                        {
                            caixa_turnos_id = ((_reader.IsDBNull(0))) ? 0 : _reader.GetInt32(0),
                            nome_operador = ((_reader.IsDBNull(1))) ? "" : _reader.GetString(1),
                            data_movimento = (_reader.IsDBNull(2)) ? (DateTime?)null : _reader.GetDateTime(2),
                            terminal_id = ((_reader.IsDBNull(3))) ? 0 : _reader.GetInt32(3),
                            total_caixa = ((_reader.IsDBNull(4))) ? 0 : _reader.GetDecimal(4),
                            total_conferido = ((_reader.IsDBNull(5))) ? 0 : _reader.GetDecimal(5),
                            total_diferenca = ((_reader.IsDBNull(6))) ? 0 : _reader.GetDecimal(6)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one turn by model.IdCaixaTurnos, without a transaction.
        /// </summary>
        public bool ExcluirRegistro(POJOS.CaixaTurnos model)
        {
            bool ret = false;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"DELETE FROM caixa_turnos 
                                             WHERE caixa_turnos_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdCaixaTurnos;

                    // Returns true only when at least one row was actually removed, so a missing
                    // id gives false instead of an error.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return ret;
        }

        /// <summary>
        /// Looks up a turn by id, with Keys[0] as caixa_turnos_id, and returns null when there is
        /// no match. An empty Keys array throws before any query runs.
        /// </summary>
        public POJOS.CaixaTurnos LocalizarRegistro(params object[] Keys)
        {
            POJOS.CaixaTurnos model = null;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE t.caixa_turnos_id=@Id";

                    // Keys[0] is an object, so its value is sent as given to an Int parameter and
                    // must be convertible to int.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader _reader = command.ExecuteReader())
                    {
                        if (_reader.HasRows)
                        {
                            model = new CaixaTurnos();

                            _reader.Read();

                            // Columns 0 to 4 and 7 are read without a NULL check, so a NULL in any
                            // of them makes the Get call throw instead of yielding a default.
                            model.IdCaixaTurnos = _reader.GetInt32(0);
                            model.IdCaixaAberturaFechamento = _reader.GetInt32(1);
                            model.IdOperador = _reader.GetInt32(2);
                            model.IdSupervisor = _reader.GetInt32(3);
                            model.Turno = _reader.GetInt32(4);
                            model.HoraAbertura = (_reader.IsDBNull(5)) ? (TimeSpan?)null : _reader.GetTimeSpan(5);
                            model.HoraFechamento = (_reader.IsDBNull(6)) ? (TimeSpan?)null : _reader.GetTimeSpan(6);
                            model.NomeOperador = _reader.GetString(7);

                        }                       
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return model;
        }

        /// <summary>
        /// Reads the conferido flag of one turn. Returns null when the turn does not exist.
        /// </summary>
        public POJOS.CaixaTurnos VerificarConferencia(int idTurno)
        {
            POJOS.CaixaTurnos model = null;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" SELECT 
                                                    conferido
                                                FROM caixa_turnos (NOLOCK)
                                                WHERE
                                                   caixa_turnos_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = idTurno;

                    using (SqlDataReader _reader = command.ExecuteReader())
                    {
                        if (_reader.HasRows)
                        {
                            model = new CaixaTurnos();

                            _reader.Read();

                            // The conferido value is returned in the model's sincronizado
                            // property, and NULL is reported as "N". Callers must read
                            // sincronizado to get the check status.
                            model.sincronizado = (_reader.IsDBNull(0)) ? "N" : _reader.GetString(0);

                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return model;
        }

        /// <summary>
        /// Finds a turn only while it is still open, meaning hora_fechamento is NULL. It takes
        /// Keys[0] as the turn id and Keys[1] as the opening/closing id.
        /// </summary>
        public POJOS.CaixaTurnos LocalizarRegistro_LocalDB(params object[] Keys)
        {
            POJOS.CaixaTurnos model = null;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Because of the IS NULL filter, a turn that has already been closed gives
                    // null here even when both ids match. As a result, HoraFechamento in a
                    // returned model is always null.
                    command.CommandText = sSqlPadrao + @" WHERE t.hora_fechamento IS NULL 
AND t.caixa_abertura_fechamento_id=@IdCaixaAberturaFechamento and t.caixa_turnos_id=@Id";

                    // The order of the keys matters: swapping the two ids makes the match fail
                    // unless the values happen to coincide.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    command.Parameters.Add("@IdCaixaAberturaFechamento", SqlDbType.Int).Value = Keys[1];

                    using (SqlDataReader _reader = command.ExecuteReader())
                    {
                        if (_reader.HasRows)
                        {
                            model = new CaixaTurnos();

                            _reader.Read();

                            model.IdCaixaTurnos = _reader.GetInt32(0);
                            model.IdCaixaAberturaFechamento = _reader.GetInt32(1);
                            model.IdOperador = _reader.GetInt32(2);
                            model.IdSupervisor = _reader.GetInt32(3);
                            model.Turno = _reader.GetInt32(4);
                            model.HoraAbertura = (_reader.IsDBNull(5)) ? (TimeSpan?)null : _reader.GetTimeSpan(5);
                            model.HoraFechamento = (_reader.IsDBNull(6)) ? (TimeSpan?)null : _reader.GetTimeSpan(6);
                            model.NomeOperador = _reader.GetString(7);

                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return model;
        }

        /// <summary>
        /// Runs caller-supplied SQL and returns the whole result in memory as a DataTable.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter _adapter = new SqlDataAdapter(command);
                    DataTable _table = new DataTable();

                    // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
                    // afterwards. If it is already open, Fill leaves it open.
                    _adapter.Fill(_table);

                    return _table;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        

        /// <summary>
        /// Maps caller-supplied SQL into CaixaTurnos rows for the movement listing. It expects 12
        /// columns in this order: turn id, movement date, terminal id, terminal name, operator
        /// name, turno, opening time, closing time, coupon count, cancellations, register total and
        /// closing date.
        /// </summary>
        public IEnumerable<POJOS.CaixaTurnos> ListaMovimentoCaixaValviRia(string cSQL)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader _reader = command.ExecuteReader())
                {
                    while (_reader.Read())
                    {
                        // Every column is NULL-guarded: numbers fall back to 0, strings to "", and
                        // dates and times to null. The column types must still match the Get
                        // calls.
                        yield return new POJOS.CaixaTurnos()
                        {
                            IdCaixaTurnos = ((_reader.IsDBNull(0))) ? 0 : _reader.GetInt32(0),
                            data_movimento = (_reader.IsDBNull(1)) ? (DateTime?)null : (DateTime?)_reader.GetDateTime(1),
                            IdTerminal = ((_reader.IsDBNull(2))) ? 0 : _reader.GetInt32(2),
                            NomeTerminal = ((_reader.IsDBNull(3))) ? "" : _reader.GetString(3),
                            NomeOperador = ((_reader.IsDBNull(4))) ? "" : _reader.GetString(4),
                            Turno = ((_reader.IsDBNull(5))) ? 0 : _reader.GetInt32(5),
                            HoraAbertura = (_reader.IsDBNull(6)) ? (TimeSpan?)null : _reader.GetTimeSpan(6),
                            HoraFechamento = (_reader.IsDBNull(7)) ? (TimeSpan?)null : _reader.GetTimeSpan(7),
                            total_cupons = ((_reader.IsDBNull(8))) ? 0 : _reader.GetInt32(8),
                            total_cancelamento = ((_reader.IsDBNull(9))) ? 0 : _reader.GetDecimal(9),
                            total_caixa = ((_reader.IsDBNull(10))) ? 0 : _reader.GetDecimal(10),
                            data_fechamento = (_reader.IsDBNull(11)) ? (DateTime?)null : (DateTime?)_reader.GetDateTime(11)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lazily maps caller-supplied SQL into CaixaMovimento rows, reading four columns by
        /// position: turn id, terminal id, observation and value. NULLs become 0 or "".
        /// </summary>
        public IEnumerable<POJOS.CaixaMovimento> ListaMovimentoCaixaDetalhesValviRia(string cSQL)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader _reader = command.ExecuteReader())
                {
                    while (_reader.Read())
                    {
                        yield return new POJOS.CaixaMovimento()
                        {
                            IdCaixaTurnos = ((_reader.IsDBNull(0))) ? 0 : _reader.GetInt32(0),
                            IdTerminal = ((_reader.IsDBNull(1))) ? 0 : _reader.GetInt32(1),
                            Observacao = ((_reader.IsDBNull(2))) ? "" : _reader.GetString(2),
                            Valor = ((_reader.IsDBNull(3))) ? 0 : _reader.GetDecimal(3)
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Lazily maps caller-supplied SQL into ValviRiaMovimentoCaixaPagamentos rows, reading five
        /// columns by position: terminal id, turn id, payment method, then sales and receipts as
        /// decimals.
        /// </summary>
        public IEnumerable<POJOS.ValviRiaMovimentoCaixaPagamentos> ListaMovimentoCaixaPagamentosValviRia(string cSQL)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader _reader = command.ExecuteReader())
                {
                    while (_reader.Read())
                    {
                        yield return new POJOS.ValviRiaMovimentoCaixaPagamentos()
                        {
                            terminal_id = ((_reader.IsDBNull(0))) ? 0 : _reader.GetInt32(0),
                            turno_id = ((_reader.IsDBNull(1))) ? 0 : _reader.GetInt32(1),
                            forma_pagamento = ((_reader.IsDBNull(2))) ? "" : _reader.GetString(2),
                            vendas = ((_reader.IsDBNull(3))) ? 0 : _reader.GetDecimal(3),
                            recebimentos = ((_reader.IsDBNull(4))) ? 0 : _reader.GetDecimal(4)
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Lists turns from the base query, with cWHERE appended as the full filter text. The
        /// filter must therefore include the WHERE keyword itself, for example " WHERE T.turno =
        /// 1".
        /// </summary>
        public IEnumerable<POJOS.CaixaTurnos> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty cWHERE gives the unfiltered query. A null cWHERE takes the else branch,
                // but concatenating null adds nothing, so it behaves the same as "".
                if (cWHERE == "")
                {

                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader _reader = command.ExecuteReader())
                {
                    while (_reader.Read())
                    {
                        // Columns 0 to 4 must be non-NULL. NomeOperador is not filled even though
                        // the base query selects the login name in column 7.
                        yield return new POJOS.CaixaTurnos()
                        {
                            IdCaixaTurnos = _reader.GetInt32(0),
                            IdCaixaAberturaFechamento = _reader.GetInt32(1),
                            IdOperador = _reader.GetInt32(2),
                            IdSupervisor = _reader.GetInt32(3),
                            Turno = _reader.GetInt32(4),
                            HoraAbertura = (_reader.IsDBNull(5)) ? (TimeSpan?)null : _reader.GetTimeSpan(5),
                            HoraFechamento = (_reader.IsDBNull(6)) ? (TimeSpan?)null : _reader.GetTimeSpan(6)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Finds the id of a turn that belongs to the opening/closing of a given terminal, operator
        /// and movement date. It returns 0 when none matches.
        /// </summary>
        public int RetornaIdTurnoEnviadoServidor(int TerminalId, int OperadorId, string DataMovimento)
        {
            int idCaixaTurno = 0;

            string cSQL = @"  select CT.caixa_turnos_id from caixa_abertura_fechamento (NOLOCK) CA
                                                               INNER JOIN caixa_turnos CT on(CA.caixa_abertura_fechamento_id = CT.caixa_abertura_fechamento_id)
                                                                        WHERE CA.terminal_id = @terminal_id AND CA.operador_id = @operador_id AND CA.data_movimento = @data_movimento ";

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;

                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = TerminalId;
                    command.Parameters.Add("@operador_id", SqlDbType.Int).Value = OperadorId;
                    // The date is passed as NVarChar, so SQL Server converts the string to match
                    // data_movimento. The string must be in a format the server accepts for that
                    // conversion.
                    command.Parameters.Add("@data_movimento", SqlDbType.NVarChar).Value = DataMovimento;

                    using (SqlDataReader _reader = command.ExecuteReader())
                    {
                        // Only the first row is read. The query has no ORDER BY, so when several
                        // turns match, which id comes back is up to the server.
                        if (_reader.HasRows)
                        {
                            _reader.Read();
                            idCaixaTurno = ((_reader.IsDBNull(0))) ? 0 : _reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return idCaixaTurno;
        }

        /// <summary>
        /// Returns the newest open turn of an opening/closing, meaning the highest caixa_turnos_id
        /// whose closing time is still NULL. It returns 0 when every turn is closed or none exists.
        /// </summary>
        public int getCaixaTurno(int IdCaixaAberturaFechamento)
        {
            int idCaixaTurnos = 0;

            // For example, with turn 10 closed and turns 11 and 12 open, the filter keeps 11 and
            // 12, and TOP 1 with DESC order picks 12.
            string cSQL = @"  SELECT TOP 1 caixa_turnos_id   FROM caixa_turnos WHERE caixa_abertura_fechamento_id = @caixa_abertura_fechamento_id
   AND hora_fechamento IS NULL ORDER BY caixa_turnos_id DESC    ";

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;

                    command.Parameters.Add("@caixa_abertura_fechamento_id", SqlDbType.Int).Value = IdCaixaAberturaFechamento;

                    using (SqlDataReader _reader = command.ExecuteReader())
                    {
                        if (_reader.HasRows)
                        {
                            _reader.Read();
                            idCaixaTurnos = ((_reader.IsDBNull(0))) ? 0 : _reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return idCaixaTurnos;
        }

    }
}
