/*
 * Reads and writes rows of caixa_abertura_fechamento, mapping each to a CaixaAberturaFechamento
 * with its terminal, movement date, opening and closing times, operator, supervisor and note.
 * Instance methods run every command on the SqlConnection given to the constructor. Where they
 * take a SqlTransaction, they enlist in it when it is not null. The two static lookups open their
 * own connection through ConexaoSql instead. The static ConexaoSql.SetarConexao value decides how
 * InserirRegistro obtains the row id and whether ExcluirMovimento runs at all. The sincronizado
 * column is set to 'N' by ReinviarFechamento, to 'S' by AtualizaSincronizacao and to the model's
 * value by AtualizarRegistro.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class CaixaAberturaFechamentoDAO 
    {
        /// <summary>
        /// The constructor only stores this connection and the class never disposes it, so its
        /// lifetime and open state stay with the caller.
        /// </summary>
        private SqlConnection _connection;

        public CaixaAberturaFechamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The readers below fetch columns by position, so they rely on this exact order: 0 id, 1
        /// empresa, 2 terminal, 3 data_movimento, 4 hora_abertura, 5 data_fechamento, 6
        /// hora_fechamento, 7 operador, 8 supervisor, 9 observacao. Reordering the list breaks
        /// every GetInt32/GetString index. The trailing space after the table name is what lets
        /// callers append " WHERE ..." or a raw condition directly.
        /// </summary>
        private string sSqlPadrao = "SELECT caixa_abertura_fechamento_id, empresa_id, terminal_id, data_movimento, hora_abertura,   data_fechamento, hora_fechamento,         operador_id, supervisor_id,observacao"

+ "      FROM caixa_abertura_fechamento ";

        /// <summary>
        /// Inserts one row from the model and returns the same model instance with
        /// IdCaixaAberturaFechamento set to the id stored for the row.
        /// </summary>
        public CaixaAberturaFechamento InserirRegistro(CaixaAberturaFechamento model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    // When SetarConexao is "1", the id column is left out of the INSERT. The
                    // database generates it, and SCOPE_IDENTITY hands it back through the @id
                    // output parameter in the same batch.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        comando.CommandText = "INSERT INTO caixa_abertura_fechamento(empresa_id, terminal_id , data_movimento , hora_abertura,  operador_id , supervisor_id,observacao,data_fechamento, hora_fechamento) "
                  + " VALUES(@empresa_id, @terminal_id , @data_movimento , @hora_abertura, @operador_id , @supervisor_id,@observacao,@data_fechamento,@hora_fechamento) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        // In any other mode, the id is written explicitly from the model, so the
                        // caller must already have put a usable, non-duplicate id in
                        // IdCaixaAberturaFechamento.
                        comando.CommandText = "INSERT INTO caixa_abertura_fechamento(caixa_abertura_fechamento_id, empresa_id, terminal_id , data_movimento , hora_abertura,  operador_id , supervisor_id,observacao, data_fechamento, hora_fechamento) "
                     + " VALUES(@id, @empresa_id, @terminal_id , @data_movimento , @hora_abertura, @operador_id , @supervisor_id,@observacao,@data_fechamento,@hora_fechamento)";
                    }
                    comando.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.IdEmpresa;
                    comando.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.IdTerminal;
                    comando.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.DataMovimento;
                    comando.Parameters.Add("@hora_abertura", SqlDbType.Time).Value = model.HoraAbertura;
                    comando.Parameters.Add("@operador_id", SqlDbType.Int).Value = model.IdOperador;
                    comando.Parameters.Add("@supervisor_id", SqlDbType.Int).Value = model.IdSupervisor;
                    comando.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.Observacao;
                    // A null closing date or time is sent as DBNull, so an insert of a register
                    // that has not been closed yet stores NULL in both columns. The open-register
                    // queries below filter on that NULL.
                    if (model.DataFechamento.HasValue)
                    {
                        comando.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = model.DataFechamento; // data de fechamento/
                    }
                    else
                    {
                        comando.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.HoraFechamento.HasValue)
                    {
                        comando.Parameters.Add("@hora_fechamento", SqlDbType.Time).Value = model.HoraFechamento;
                    }
                    else
                    {
                        comando.Parameters.Add("@hora_fechamento", SqlDbType.Time).Value = DBNull.Value;//caso tenha valor nulldará esse valor.
                    }
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with the int 0 makes the parameter an Int. Marking it
                        // Output lets the server overwrite it with the SCOPE_IDENTITY value after
                        // ExecuteNonQuery.
                        comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        comando.Parameters.Add("@id", SqlDbType.Int).Value = model.IdCaixaAberturaFechamento;
                    }
                    // A command on a connection with an active transaction has to be given that
                    // transaction to run inside it. Passing null runs the insert on its own.
                    if (Tran != null)
                    {
                        comando.Transaction = Tran;
                    }
                    comando.ExecuteNonQuery();

                    // The id is read back in both modes. In mode "1", an output of 42 sets the
                    // model id to 42. Otherwise the input parameter still holds the value sent, so
                    // a model id of 7 stays 7.
                    model.IdCaixaAberturaFechamento = Convert.ToInt32(comando.Parameters["@id"].Value);
                }

            }
            catch (Exception)
            {

                // The catch only rethrows. Any rollback of Tran is left to the caller.
                throw;
            }
            return model;
        }
        /// <summary>
        /// Updates only data_fechamento, hora_fechamento and sincronizado of the row whose id
        /// matches the model. Every other column keeps its stored value. No error is raised when no
        /// row matches.
        /// </summary>
        public void AtualizarRegistro(CaixaAberturaFechamento model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText =
                " UPDATE caixa_abertura_fechamento      SET data_fechamento = @data_fechamento,           hora_fechamento = @hora_fechamento,          sincronizado = @sincronizado   WHERE caixa_abertura_fechamento_id = @caixa_abertura_fechamento_id";
                    comando.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = model.DataFechamento; //- date
                    comando.Parameters.Add("@hora_fechamento", SqlDbType.Time).Value = model.HoraFechamento; //- time
                    comando.Parameters.Add("@caixa_abertura_fechamento_id", SqlDbType.Int).Value = model.IdCaixaAberturaFechamento;
                    comando.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    if (Tran != null)
                    {
                        comando.Transaction = Tran;
                    }
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes every row whose data_movimento lies in the given range. It returns false without
        /// touching the database unless SetarConexao is "2". Otherwise it returns true only when at
        /// least one row was removed. It takes no transaction.
        /// </summary>
        public bool ExcluirMovimento(DateTime dataInicial,DateTime dataFinal)
        {
            if (ConexaoSql.SetarConexao != "2")
            {
                return false;
            }
            // BETWEEN includes both ends. A row whose data_movimento equals dataFinal exactly is
            // deleted, but with a dataFinal at midnight, rows later on that day fall outside the
            // range.
            string sql = "DELETE FROM caixa_abertura_fechamento   WHERE data_movimento between @dataInicial and @dataFinal ";
            bool Deletou = false;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sql;
                    comando.Parameters.Add("@dataInicial", SqlDbType.DateTime).Value = dataInicial;
                    comando.Parameters.Add("@dataFinal", SqlDbType.DateTime).Value = dataFinal;
                    if (comando.ExecuteNonQuery() > 0)
                    {
                        Deletou = true;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return Deletou;
        }

        /// <summary>
        /// Sets sincronizado back to 'N' for one row by id, the reverse of AtualizaSincronizacao.
        /// Other columns are untouched.
        /// </summary>
        public void ReinviarFechamento(int IdCaixaAberturaFechamento, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText =
                " UPDATE caixa_abertura_fechamento "
              + "  SET   sincronizado = 'N' "
              + "  WHERE caixa_abertura_fechamento_id = @caixa_abertura_fechamento_id";
                    comando.Parameters.Add("@caixa_abertura_fechamento_id", SqlDbType.Int).Value = IdCaixaAberturaFechamento;

                    if (Tran != null)
                    {
                        comando.Transaction = Tran;
                    }
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes by the model's id only. Its other properties are ignored. Returns true when a
        /// row was removed and false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(CaixaAberturaFechamento model)
        {
            bool Deletou = false;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = "DELETE FROM caixa_abertura_fechamento  WHERE caixa_abertura_fechamento_id=@Id";
                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdCaixaAberturaFechamento;
                    if (comando.ExecuteNonQuery() > 0)
                    {
                        Deletou = true;
                    }

                }

            }
            catch (Exception)
            {

                throw;
            }
            return Deletou;
        }

        /// <summary>
        /// Looks a row up by id, taken from the first element of Keys. Returns null when no row
        /// matches.
        /// </summary>
        public CaixaAberturaFechamento LocalizarRegistro(params object[] Keys)
        {
            CaixaAberturaFechamento model = null;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sSqlPadrao + " WHERE caixa_abertura_fechamento_id=@Id";
                    // Keys must hold at least one element, or indexing Keys[0] throws before the
                    // query runs.
                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        // HasRows guards the single Read, so only the first row is mapped. Only
                        // the date and time columns are checked for NULL. The int and string
                        // columns are read directly.
                        if (reader.HasRows)
                        {
                            model = new CaixaAberturaFechamento();
                            reader.Read();
                            model.IdCaixaAberturaFechamento = reader.GetInt32(0);
                            model.IdEmpresa = reader.GetInt32(1);
                            model.IdTerminal = reader.GetInt32(2);
                            model.DataMovimento = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3);
                            model.HoraAbertura = reader.IsDBNull(4) ? default(TimeSpan?) : reader.GetTimeSpan(4);
                            model.DataFechamento = reader.IsDBNull(5) ? default(DateTime?) : reader.GetDateTime(5);
                            model.HoraFechamento = reader.IsDBNull(6) ? default(TimeSpan?) : reader.GetTimeSpan(6);
                            model.IdOperador = reader.GetInt32(7);
                            model.IdSupervisor = reader.GetInt32(8);
                            model.Observacao = reader.GetString(9);
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return model;
        }

        /// <summary>
        /// Same mapping as LocalizarRegistro, but the row must also still be open (data_fechamento
        /// NULL) and belong to the terminal in Keys[1]. A closed register or another terminal
        /// yields null. Keys therefore needs at least two elements.
        /// </summary>
        public CaixaAberturaFechamento LocalizarRegistro_localdb(params object[] Keys)
        {
            CaixaAberturaFechamento model = null;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sSqlPadrao + " WHERE data_fechamento is null and caixa_abertura_fechamento_id=@Id and terminal_id=@IdTerminal";
                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    comando.Parameters.Add("@IdTerminal", SqlDbType.Int).Value = Keys[1];
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CaixaAberturaFechamento();
                            reader.Read();
                            model.IdCaixaAberturaFechamento = reader.GetInt32(0);
                            model.IdEmpresa = reader.GetInt32(1);
                            model.IdTerminal = reader.GetInt32(2);
                            model.DataMovimento = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3);
                            model.HoraAbertura = reader.IsDBNull(4) ? default(TimeSpan?) : reader.GetTimeSpan(4);
                            model.DataFechamento = reader.IsDBNull(5) ? default(DateTime?) : reader.GetDateTime(5);
                            model.HoraFechamento = reader.IsDBNull(6) ? default(TimeSpan?) : reader.GetTimeSpan(6);
                            model.IdOperador = reader.GetInt32(7);
                            model.IdSupervisor = reader.GetInt32(8);
                            model.Observacao = reader.GetString(9);
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return model;
        }

        /// <summary>
        /// Sets sincronizado to 'S' for the row with this id, inside Tran when one is given.
        /// </summary>
        public void AtualizaSincronizacao(int id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText =
                " UPDATE caixa_abertura_fechamento "
              + " SET sincronizado = 'S' "
              + "  WHERE caixa_abertura_fechamento_id = @id";
                    comando.Parameters.Add("@id", SqlDbType.Int).Value = id;
                    if (Tran != null)
                    {
                        comando.Transaction = Tran;
                    }
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes every row in the table with no filter and no transaction. Unlike the other
        /// methods, it catches any exception and returns false instead of rethrowing, so callers
        /// only learn of a failure through the return value.
        /// </summary>
        public bool limpaNFSaida_localDb()
        {
            string sql = "DELETE FROM caixa_abertura_fechamento";
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a summary for one turno id rather than a register id. The register row is joined
        /// to its caixa_turnos row and to the pessoa who operated that turno. Returns null when the
        /// turno is not found.
        /// </summary>
        public CaixaAberturaFechamento DadosCaixa(int IdTurno)
        {
            // The opening and closing times come from the turno (T), not from the register (C).
            // Only the terminal, movement date and closing date come from the register row.
            string sql = " SELECT C.terminal_id  , C.data_movimento , T.hora_abertura , T.turno ,  P.nome_pessoa , C.data_fechamento , T.hora_fechamento"
                       + " FROM caixa_abertura_fechamento C "
                       + " INNER JOIN caixa_turnos T ON(T.caixa_abertura_fechamento_id = C.caixa_abertura_fechamento_id) "
                       + " INNER JOIN pessoa P ON (P.pessoa_id = T.operador_id) "
                       + " WHERE T.caixa_turnos_id = @caixa_turnos_id";
            CaixaAberturaFechamento model = null;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sql;
                    comando.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdTurno;
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Only the seven selected values are filled in, including Turno and
                            // the operator's name in Operador. Ids, supervisor and note stay at
                            // their defaults.
                            model = new CaixaAberturaFechamento();
                            reader.Read();
                            model.IdTerminal = reader.GetInt32(0);
                            model.DataMovimento = reader.IsDBNull(1) ? default(DateTime?) : reader.GetDateTime(1);
                            model.HoraAbertura = reader.IsDBNull(2) ? default(TimeSpan?) : reader.GetTimeSpan(2);
                            model.Turno = reader.GetInt32(3);
                            model.Operador = reader.GetString(4);
                            model.DataFechamento = reader.IsDBNull(5) ? default(DateTime?) : reader.GetDateTime(5);
                            model.HoraFechamento = reader.IsDBNull(6) ? default(TimeSpan?) : reader.GetTimeSpan(6);
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return model;
        }

        /// <summary>
        /// Runs whatever SQL text the caller passes, unchanged and without parameters. It copies
        /// the full result into a DataTable, so no reader remains open on the connection after it
        /// returns.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter sqlData = new SqlDataAdapter(command);
                    DataTable tabela = new DataTable();
                    sqlData.Fill(tabela);

                    return tabela;
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        /// <summary>
        /// An iterator: the query does not run when the method is called but on the first MoveNext.
        /// The reader stays open on the shared connection until enumeration ends or the enumerator
        /// is disposed.
        /// </summary>
        public IEnumerable<CaixaAberturaFechamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The text is appended as is after the table name. An empty string returns all
                // rows. Null is not equal to "" and takes the else branch, but concatenating null
                // also leaves the plain query.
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

                    // Each row produces a new model yielded before the next row is read, using the
                    // same column positions as sSqlPadrao.
                    while (reader.Read())
                    {
                        CaixaAberturaFechamento model = new CaixaAberturaFechamento
                        {
                            IdCaixaAberturaFechamento = reader.GetInt32(0),
                            IdEmpresa = reader.GetInt32(1),
                            IdTerminal = reader.GetInt32(2),
                            DataMovimento = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            HoraAbertura = reader.IsDBNull(4) ? default(TimeSpan?) : reader.GetTimeSpan(4),
                            DataFechamento = reader.IsDBNull(5) ? default(DateTime?) : reader.GetDateTime(5),
                            HoraFechamento = reader.IsDBNull(6) ? default(TimeSpan?) : reader.GetTimeSpan(6),

                            IdOperador = reader.GetInt32(7),
                            IdSupervisor = reader.GetInt32(8),
                            Observacao = reader.GetString(9)
                        };
                        yield return model;
                    }
                }

            }
        }

        /// <summary>
        /// Returns the open register (data_fechamento NULL) of a terminal with the latest
        /// data_movimento, or null when the terminal has none.
        /// </summary>
        public CaixaAberturaFechamento getCaixaAbertura(SqlTransaction Tran,int idTerminal)
        {
                        CaixaAberturaFechamento model = null;
            string sql
                      = " SELECT TOP 1 C.caixa_abertura_fechamento_id  , C.terminal_id , C.data_movimento , C.hora_abertura "
                      + "  FROM caixa_abertura_fechamento C (NOLOCK) ";
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    // The transaction is attached before ExecuteReader so that the read can run on
                    // a connection that has Tran active.
                    if (Tran != null)
                    {
                        comando.Transaction = Tran;
                    }
                    // TOP 1 with ORDER BY data_movimento DESC keeps only the newest open row.
                    // Among rows with equal dates, the one chosen is not determined. NOLOCK reads
                    // without waiting on locks, so rows not yet committed by other sessions can be
                    // returned.
                    comando.CommandText = sql + " WHERE C.data_fechamento IS NULL and  terminal_id=@Id ORDER BY C.data_movimento DESC ";
                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = idTerminal;

                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            // linha de codigo importante deve ser criada em toda localizarRegistro por parametro
                            reader.Read();                           
                            model = new CaixaAberturaFechamento();
                            // Only id, terminal, movement date and opening time are mapped. A NULL
                            // id becomes 0 rather than throwing.
                            model.IdCaixaAberturaFechamento = (!reader.IsDBNull(0) ?reader.GetInt32(0): 0);
                            model.IdTerminal = reader.GetInt32(1);
                            model.DataMovimento = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2);
                            model.HoraAbertura = reader.IsDBNull(3) ? default(TimeSpan?) : reader.GetTimeSpan(3);

                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return model;
        }

        /// <summary>
        /// Static lookup that finds the register id for a movement date. It returns 0 when no row
        /// has that date.
        /// </summary>
        public static Int32 IdCaixaAberturaFechamento(DateTime Data)
        {
            Int32 IdCaixa = 0;
            string sql = " SELECT caixa_abertura_fechamento_id FROM caixa_abertura_fechamento "
                       + " WHERE data_movimento = @data_movimento";
            // Uses a new connection from ConexaoSql rather than the instance one, so it runs
            // outside any transaction the caller holds and cannot see that transaction's
            // uncommitted rows. The connection is disposed when the using block ends.
            ConexaoSql BancoDados = new ConexaoSql();
            try
            {
                using (var _connection = BancoDados.Open())
                {
                    using (SqlCommand comando = _connection.CreateCommand())
                    {
                        comando.CommandType = CommandType.Text;
                        comando.CommandText = sql;
                        // The match is exact equality on a DateTime, so the time part of Data must
                        // equal the stored value. A date carrying a different time finds nothing
                        // and returns 0.
                        comando.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = Data;                        
                        using (SqlDataReader reader = comando.ExecuteReader())
                        {
                            // Only the first returned row is read. When several registers share
                            // the date, which id comes back depends on the server's row order,
                            // since the query has no ORDER BY.
                            if (reader.HasRows)
                            {
                                reader.Read();
                                IdCaixa = reader.GetInt32(0);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return IdCaixa;
        }


        /// <summary>
        /// Same exact-date lookup as above, restricted to one terminal. Returns 0 when no row
        /// matches both values.
        /// </summary>
        public static Int32 IdCaixaAberturaFechamento_terminal(DateTime Data, Int32 IdTerminal)
        {
            Int32 IdCaixa = 0;
            string sql = " SELECT caixa_abertura_fechamento_id FROM caixa_abertura_fechamento "
                       + " WHERE data_movimento = @data_movimento and terminal_id = @terminal_id ";
            ConexaoSql BancoDados = new ConexaoSql();
            try
            {
                using (var _connection = BancoDados.Open())
                {
                    using (SqlCommand comando = _connection.CreateCommand())
                    {
                        comando.CommandType = CommandType.Text;
                        comando.CommandText = sql;
                        comando.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = Data;
                        comando.Parameters.Add("@terminal_id", SqlDbType.Int).Value = IdTerminal;
                        using (SqlDataReader reader = comando.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                IdCaixa = reader.GetInt32(0);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return IdCaixa;
        }
    }
}
