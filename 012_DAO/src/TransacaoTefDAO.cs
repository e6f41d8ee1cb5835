using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public partial class TransacaoTefDAO
    {


        /// <summary>
        /// Every command this DAO builds is created on this connection, so all methods share its
        /// state, including any local transaction the caller has begun on it.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// Column list reused by LocalizarRegistro and the three iterator methods, which read
        /// fields by ordinal, so the order here must match their reader indexes: 0 is
        /// transacao_tef_id, 16 forma_pagamento_id, 17 and 18 the two comprovante columns, 19
        /// terminal_id. status_transacao appears at both ordinal 5 and ordinal 20. The NOLOCK hint
        /// reads without taking shared locks, so rows from uncommitted transactions can be
        /// returned. Callers append their WHERE clause after the trailing space.
        /// </summary>
        string sSqlPadrao = " SELECT transacao_tef_id " +
                                    ",  data_transacao " +
                                    ",  hora_transacao " +
                                    ",  numcupom " +
                                    ",  valor " +
                                    ",  status_transacao " +
                                    ",  cod_modalidade " +
                                    ",  tipo_modalidade " +
                                    ",  cod_rede " +
                                    ",  cod_bandeira " +
                                    ",  nsu_host " +
                                    ",  nsu " +
                                    ",  cod_autorizacao " +
                                    ",  nome_rede " +
                                    ",  desconto_cartao " +
                                    ",  valor_transacao " +
                                    ",  forma_pagamento_id " +
                                    "   " +
                                    ",  comprovante_cliente " +
                                    ",  comprovante_estabelecimento " +
                                    ",  terminal_id" +
                                    ",  status_transacao " +
                             " FROM transacao_tef (NOLOCK) ";

        /// <summary>
        /// Only stores the connection; no query runs until a method is called.
        /// </summary>
        public TransacaoTefDAO(SqlConnection connection)
        {
            _connection = connection;
        }

      
        // rotina para deleta se existir algo na tabela
        public bool ExcluirRegistro(int  IdTerminal)
        {
            // Returns true only when the DELETE removed at least one row, so a terminal with no
            // 'T' rows yields false rather than an error. Rows of other terminals and rows in any
            // other status are left alone.
            bool bRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // No transaction is attached, so this must not be called while a local
                    // transaction is pending on the connection; ADO.NET rejects commands that are
                    // not enlisted in it.
                    command.CommandText = "DELETE FROM transacao_tef  WHERE status_transacao= 'T' and  terminal_id=@terminal_id";
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = IdTerminal;
                
                    if (command.ExecuteNonQuery() > 0)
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
        /// Deletes every row already flagged sincronizado 'S', across all terminals, with no
        /// parameter. Any exception is swallowed and reported as false; true only means the
        /// statement ran, even when it deleted nothing. A row whose sincronizado is NULL is never
        /// matched, since NULL compared with 'S' is not true.
        /// </summary>
        public bool limpa_localDb()
        {
            string sql = "DELETE FROM transacao_tef  WHERE SINCRONIZADO='S'";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception e)
            {
                return false;
            }


                  
            return true;
        }

        /// <summary>
        /// Inserts every field of model except the id and the date and time columns, then copies
        /// the identity into model.IdTransacaoTef and returns the same object it was given. A
        /// property left as a C# null leaves its parameter without a value, so SQL Server reports
        /// the parameter as not supplied and the insert fails; string fields must therefore be set,
        /// to an empty string if nothing else.
        /// </summary>
        public TransacaoTef InserirRegistro(TransacaoTef model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // The trailing SET runs in the same batch as the INSERT, so SCOPE_IDENTITY
                    // returns the identity created by this insert rather than one produced in
                    // another scope, such as by a trigger.
                    command.CommandText = "INSERT INTO transacao_tef" +
                             "(numcupom" +
                             ", valor " +
                             ", cod_modalidade "+
                             ", tipo_modalidade" +
                             ",  cod_rede " +
                             ", cod_bandeira " +
                             ", nsu_host" +
                             ", nsu " +
                             ",  cod_autorizacao" +
                             ", nome_rede " +
                             ", desconto_cartao "+
                             ",  valor_transacao " +
                             ", forma_pagamento_id " +
                             ", comprovante_cliente " +
                             ", comprovante_estabelecimento " +
                             ", terminal_id "+
                             ", status_transacao " +
                             ") " +
                             " VALUES (@numcupom" +
                            ", @valor " +
                            ", @cod_modalidade " +
                            ", @tipo_modalidade" +
                            ",  @cod_rede " +
                            ", @cod_bandeira " +
                            ", @nsu_host" +
                            ", @nsu " +
                            ",  @cod_autorizacao" +
                            ", @nome_rede " +
                            ", @desconto_cartao " +
                            ",  @valor_transacao " +
                            ", @forma_pagamento_id " +
                            ", @comprovante_cliente " +
                            ", @comprovante_estabelecimento " +
                            ", @terminal_id " +
                             ", @status_transacao " +
                             ") " +
                             " SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@numcupom", SqlDbType.Int).Value = model.NumCupom;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    command.Parameters.Add("@cod_modalidade", SqlDbType.NVarChar).Value = model.CodModalidade;
                    command.Parameters.Add("@tipo_modalidade", SqlDbType.NVarChar).Value = model.TipoModalidade;
                    command.Parameters.Add("@cod_rede", SqlDbType.NVarChar).Value = model.CodRede;
                    command.Parameters.Add("@cod_bandeira", SqlDbType.NVarChar).Value = model.CodBandeira;
                    command.Parameters.Add("@nsu_host", SqlDbType.NVarChar).Value = model.NsuHost;
                    command.Parameters.Add("@nsu", SqlDbType.NVarChar).Value = model.Nsu;
                    command.Parameters.Add("@cod_autorizacao", SqlDbType.NVarChar).Value = model.CodAutorizacao;
                    command.Parameters.Add("@nome_rede", SqlDbType.NVarChar).Value = model.NomeRede;
                    command.Parameters.Add("@desconto_cartao", SqlDbType.Decimal).Value = model.DescontoCartao;
                    command.Parameters.Add("@valor_transacao", SqlDbType.Decimal).Value = model.ValorTransacao;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@comprovante_cliente", SqlDbType.NVarChar).Value = model.ComprovanteCliente;
                    command.Parameters.Add("@comprovante_estabelecimento", SqlDbType.NVarChar).Value = model.ComprovanteEstabelecimento;
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.IdTerminal;
                    command.Parameters.Add("@status_transacao", SqlDbType.NVarChar).Value = model.StatusTransacao;
                    // AddWithValue with 0 types the parameter as Int; as an output parameter its
                    // value is replaced after execution, e.g. 0 becomes 57 when the new row gets
                    // id 57.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    
                    // A null Tran runs the insert on its own; when the caller has a transaction
                    // pending on this connection it must be passed here, or the command is
                    // rejected, and the row then commits or rolls back with the rest of that work.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    
                    command.ExecuteNonQuery();
                    // Convert.ToInt32 turns the returned output value into the int id; the
                    // caller's own model instance is the one updated and returned.
                    model.IdTransacaoTef = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Creates a row holding only status_transacao and terminal_id and sets the new identity on
        /// model the same way InserirRegistro does. It takes no transaction, so it must not run
        /// while one is pending on the connection. Only those two properties of model are read; the
        /// rest of the object is returned unchanged apart from IdTransacaoTef.
        /// </summary>
        public TransacaoTef InserirStatus(TransacaoTef model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO transacao_tef" +
                             "(status_transacao , terminal_id) " +
                             " VALUES (@status_transacao" +
                            ",  @terminal_id )" +
                             " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@status_transacao", SqlDbType.NVarChar).Value = model.StatusTransacao;
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.IdTerminal;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();
                    model.IdTransacaoTef = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }
        /// <summary>
        /// Overwrites the stored row matched by IdTransacaoTef with the model's fields; an id that
        /// matches no row updates nothing and raises no error. The date, time and sincronizado
        /// columns are not in the SET list and keep their stored values.
        /// </summary>
        public void AtualizarRegistro(TransacaoTef model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE transacao_tef" +
                                     "  SET numcupom = @numcupom," +
                                     "      valor = @valor ," +
                                      "     cod_modalidade = @cod_modalidade ," +
                                      "     tipo_modalidade = @tipo_modalidade ," +
                                      "     cod_rede=@cod_rede," +
                                      "     cod_bandeira=@cod_bandeira," +
                                      "     nsu_host=@nsu_host ," +
                                      "     cod_autorizacao=@cod_autorizacao ," +
                                      
                                      "     nome_rede = @nome_rede ," +
                                      "     desconto_cartao=@desconto_cartao," +
                                      "     valor_transacao=@valor_transacao," +
                                      "     forma_pagamento_id=@forma_pagamento_id ," +
                                      "     comprovante_cliente = @comprovante_cliente ," +
                                      "     comprovante_estabelecimento = @comprovante_estabelecimento ," +
                                      "     status_transacao = @status_transacao ," +
                                      "     terminal_id = @terminal_id  " +
                                      " WHERE transacao_tef_id = @transacao_tef_id";

                    // Parameters are bound by name, so their order here need not follow the SET
                    // list.
                    command.Parameters.Add("@status_transacao", SqlDbType.NVarChar).Value = model.StatusTransacao;
                    command.Parameters.Add("@comprovante_cliente", SqlDbType.NVarChar).Value = model.ComprovanteCliente;
                    command.Parameters.Add("@comprovante_estabelecimento", SqlDbType.NVarChar).Value = model.ComprovanteEstabelecimento;
                    command.Parameters.Add("@numcupom", SqlDbType.Int).Value = model.NumCupom;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    command.Parameters.Add("@cod_modalidade", SqlDbType.NVarChar).Value = model.CodModalidade;
                    command.Parameters.Add("@tipo_modalidade", SqlDbType.NVarChar).Value = model.TipoModalidade;
                    command.Parameters.Add("@cod_rede", SqlDbType.NVarChar).Value = model.CodRede;
                    command.Parameters.Add("@cod_bandeira", SqlDbType.NVarChar).Value = model.CodBandeira;
                    command.Parameters.Add("@nsu_host", SqlDbType.NVarChar).Value = model.NsuHost;
                    command.Parameters.Add("@nsu", SqlDbType.NVarChar).Value = model.Nsu;
                    command.Parameters.Add("@cod_autorizacao", SqlDbType.NVarChar).Value = model.CodAutorizacao;
                    command.Parameters.Add("@nome_rede", SqlDbType.NVarChar).Value = model.NomeRede;
                    command.Parameters.Add("@desconto_cartao", SqlDbType.Decimal).Value = model.DescontoCartao;
                    command.Parameters.Add("@valor_transacao", SqlDbType.Decimal).Value = model.ValorTransacao;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.IdTerminal;
                    command.Parameters.Add("@transacao_tef_id", SqlDbType.Int).Value = model.IdTransacaoTef;

                    command.ExecuteNonQuery();

                    
                    


                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Changes only status_transacao. Both the id and the terminal must match, so a model whose
        /// IdTerminal differs from the stored row changes nothing, with no error. No transaction is
        /// attached.
        /// </summary>
        public void AtualizarStatus(TransacaoTef model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE transacao_tef" +
                                     "  SET " +
                                     "      status_transacao = @status_transacao " +
                                     " WHERE transacao_tef_id = @transacao_tef_id and terminal_id = @terminal_id ";

                    command.Parameters.Add("@status_transacao", SqlDbType.NVarChar).Value = model.StatusTransacao;
                    command.Parameters.Add("@transacao_tef_id", SqlDbType.Int).Value = model.IdTransacaoTef;
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.IdTerminal;
                    command.ExecuteNonQuery();




                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
      
        /// <summary>
        /// Binds Keys[0] as the id; an empty Keys array throws IndexOutOfRangeException before any
        /// query runs. Returns null when no row matches, and reads only the first row when the
        /// query returns more than one.
        /// </summary>
        public TransacaoTef LocalizarRegistro(params object[] Keys)
        {
            TransacaoTef model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE transacao_tef_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new TransacaoTef();
                            reader.Read();


                            model.IdTransacaoTef = reader.GetInt32(0);
                            // Date, time, numcupom, valor, forma_pagamento_id, terminal_id and the
                            // second status column fall back to null, zero or an empty string when
                            // NULL; the other string columns and the two decimal columns at
                            // ordinals 14 and 15 are read directly and must hold values, since the
                            // typed getters throw on NULL.
                            model.DataTransacao = reader.IsDBNull(1) ? new Nullable<DateTime>() : reader.GetDateTime(1);
                            model.HoraTransacao = reader.IsDBNull(2) ? new Nullable<TimeSpan>() : reader.GetTimeSpan(2);
                            model.NumCupom = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);
                            model.Valor = reader.IsDBNull(4) ? 0 : reader.GetDecimal(4);
                            // StatusTransacao is set from ordinal 5 here and set again from
                            // ordinal 20 below; both ordinals name the same column, so the second
                            // read wins and turns NULL into an empty string.
                            model.StatusTransacao = reader.GetString(5);
                            model.CodModalidade = reader.GetString(6);
                            model.TipoModalidade = reader.GetString(7);
                            model.CodRede = reader.GetString(8); ;
                            model.CodBandeira = reader.GetString(9);
                            model.NsuHost = reader.GetString(10);
                            model.Nsu = reader.GetString(11);
                            model.CodAutorizacao = reader.GetString(12);
                            model.NomeRede = reader.GetString(13);
                            model.DescontoCartao = reader.GetDecimal(14);
                            model.ValorTransacao = reader.GetDecimal(15);
                            model.IdFormaPagamento = reader.IsDBNull(16) ? 0 : reader.GetInt32(16);
                            model.ComprovanteCliente = reader.GetString(17);
                            model.ComprovanteEstabelecimento = reader.GetString(18);
                            model.IdTerminal = reader.IsDBNull(19) ? 0 : reader.GetInt32(19);
                            model.StatusTransacao = reader.IsDBNull(20) ? "" : reader.GetString(20);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }
        /// <summary>
        /// Executes the caller's complete SQL text as given, with no parameters, and loads the
        /// whole result into a new DataTable. SqlDataAdapter.Fill opens the connection itself if it
        /// was closed and closes it again afterwards; an open connection is left open.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);
                    return dataTable;
                }
                catch (Exception erro)
                {

                    throw erro;
                }


            }

        }
        /// <summary>
        /// Yields the terminal's rows with status 'N', highest id first. As an iterator, it does
        /// not run the query until enumeration starts, and the reader stays open on the shared
        /// connection until the loop finishes or the enumerator is disposed. Unlike
        /// LocalizarRegistro, ordinals 3, 4, 16 and 19 are read without NULL checks, so a NULL in
        /// any of them throws part way through enumeration.
        /// </summary>
        public IEnumerable<TransacaoTef> TransacaoPendente(int IdTerminal)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao + "  WHERE  status_transacao = 'N' and terminal_id = @terminal_id ORDER BY transacao_tef_id DESC ";

                command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = IdTerminal;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    TransacaoTef model = null;
                    while (reader.Read())
                    {
                        // A new object is created for every row, so items already yielded keep
                        // their values as the loop moves on.
                        model = new TransacaoTef() { IdTransacaoTef = reader.GetInt32(0) };
                        model.DataTransacao = reader.IsDBNull(1) ? new Nullable<DateTime>() : reader.GetDateTime(1);
                        model.HoraTransacao = reader.IsDBNull(2) ? new Nullable<TimeSpan>() : reader.GetTimeSpan(2);
                        model.NumCupom = reader.GetInt32(3);
                        model.Valor = reader.GetDecimal(4);
                        model.StatusTransacao = reader.GetString(5);
                        model.CodModalidade = reader.GetString(6);
                        model.TipoModalidade = reader.GetString(7);
                        model.CodRede = reader.GetString(8); ;
                        model.CodBandeira = reader.GetString(9);
                        model.NsuHost = reader.GetString(10);
                        model.Nsu = reader.GetString(11);
                        model.CodAutorizacao = reader.GetString(12);
                        model.NomeRede = reader.GetString(13);
                        model.DescontoCartao = reader.GetDecimal(14);
                        model.ValorTransacao = reader.GetDecimal(15);
                        model.IdFormaPagamento = reader.GetInt32(16);
                        model.ComprovanteCliente = reader.GetString(17);
                        model.ComprovanteEstabelecimento = reader.GetString(18);
                        // Ordinal 20 is not read, so StatusTransacao here comes from ordinal 5
                        // only.
                        model.IdTerminal = reader.GetInt32(19);
                        yield return model;
                    }
                }
            }
        }

        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE transacao_tef" +
                                     "  SET sincronizado = 'S'  " +
                                     " WHERE terminal_id = @id";

                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    // Passing the caller's transaction makes this update commit or roll back
                    // together with the other work in that transaction.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();




                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// Yields the terminal's rows whose sincronizado is 'N', in no stated order; a NULL
        /// sincronizado matches neither this filter nor the 'S' filter in limpa_localDb. Deferred
        /// execution and the NULL rules match TransacaoPendente.
        /// </summary>
        public IEnumerable<TransacaoTef> TodosRegistrosLOCALDB(int IdTerminal)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;                command.CommandText = sSqlPadrao + "  WHERE sincronizado = 'N' AND terminal_id = @terminal_id";

                command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = IdTerminal;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    TransacaoTef model = null;
                    while (reader.Read())
                    {
                        model = new TransacaoTef() { IdTransacaoTef = reader.GetInt32(0) };
                        model.DataTransacao = reader.IsDBNull(1) ? new Nullable<DateTime>() : reader.GetDateTime(1);
                        model.HoraTransacao = reader.IsDBNull(2) ? new Nullable<TimeSpan>() : reader.GetTimeSpan(2);
                        model.NumCupom = reader.GetInt32(3);
                        model.Valor = reader.GetDecimal(4);
                        model.StatusTransacao = reader.GetString(5);
                        model.CodModalidade = reader.GetString(6);
                        model.TipoModalidade = reader.GetString(7);
                        model.CodRede = reader.GetString(8); ;
                        model.CodBandeira = reader.GetString(9);
                        model.NsuHost = reader.GetString(10);
                        model.Nsu = reader.GetString(11);
                        model.CodAutorizacao = reader.GetString(12);
                        model.NomeRede = reader.GetString(13);
                        model.DescontoCartao = reader.GetDecimal(14);
                        model.ValorTransacao = reader.GetDecimal(15);
                        model.IdFormaPagamento = reader.GetInt32(16);
                        model.ComprovanteCliente = reader.GetString(17);
                        model.ComprovanteEstabelecimento = reader.GetString(18);
                        model.IdTerminal = reader.GetInt32(19);
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Yields every row of the terminal whatever its status or sync flag, in no stated order,
        /// mapping columns exactly as TransacaoPendente does.
        /// </summary>
        public IEnumerable<TransacaoTef> TodosRegistros(int IdTerminal)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao + "  WHERE terminal_id = @terminal_id";

                command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = IdTerminal;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    TransacaoTef model = null;
                    while (reader.Read())
                    {
                        model = new TransacaoTef() { IdTransacaoTef = reader.GetInt32(0) };
                        model.DataTransacao = reader.IsDBNull(1) ? new Nullable<DateTime>() : reader.GetDateTime(1);
                        model.HoraTransacao = reader.IsDBNull(2) ? new Nullable<TimeSpan>() : reader.GetTimeSpan(2);
                        model.NumCupom = reader.GetInt32(3);
                        model.Valor = reader.GetDecimal(4);
                        model.StatusTransacao = reader.GetString(5);
                        model.CodModalidade = reader.GetString(6);
                        model.TipoModalidade = reader.GetString(7);
                        model.CodRede = reader.GetString(8); ;
                        model.CodBandeira = reader.GetString(9);
                        model.NsuHost = reader.GetString(10);
                        model.Nsu = reader.GetString(11);
                        model.CodAutorizacao = reader.GetString(12);
                        model.NomeRede = reader.GetString(13);
                        model.DescontoCartao = reader.GetDecimal(14);
                        model.ValorTransacao = reader.GetDecimal(15);
                        model.IdFormaPagamento = reader.GetInt32(16);
                        model.ComprovanteCliente = reader.GetString(17);
                        model.ComprovanteEstabelecimento = reader.GetString(18);
                        model.IdTerminal = reader.GetInt32(19);
                        yield return model;
                    }
                }
            }
        }

    }
}
