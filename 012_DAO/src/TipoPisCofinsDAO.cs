/*
 * Reads and writes rows of the tipo_piscofins table through ADO.NET commands built on one
 * SqlConnection supplied by the caller, mapping each row to and from a TipoPisCofins object. Most
 * lookups start from the shared sSqlPadrao select and read columns by position, so the select list
 * and the reader code must keep the same order. Writes go through parameterized INSERT, UPDATE and
 * DELETE statements. The insert and the full update choose their SQL and their date handling from
 * the global DB.ConexaoSql.SetarConexao flag. Every method except getDataTable expects the
 * connection to be open already, and the caller owns its lifetime, since Dispose does nothing.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class TipoPisCofinsDAO : IDao<TipoPisCofins>, IDisposable
    {
        /// <summary>
        /// Shared by every command in this class and never opened, closed or disposed here, so the
        /// caller owns its state and any transaction on it.
        /// </summary>
        SqlConnection _connection;
        string sSqlPadrao = "SELECT T.tipo_piscofins_id " +
                                " ,  T.nome_tipo " +
                                " ,   T.aliq_pis " +
                                " ,  T.aliq_cofins " +
                                " ,  T.cst_entrada " +
                                " ,  T.cst_saida " +
                                "  " +
                                " ,  T.data_cadastro " +
                                " ,  T.hora_cadastro " +
                                " ,  T.usuario_cadastro_id " +
                                "  , T.data_ultima_alteracao " +
                                "  , T.hora_ultima_alteracao " +
                                "  , T.usuario_alteracao_id " +
                                " , " +
                                " T.data_tabela_sped ,  T.hora_tabela_sped , " +
                                " T.datahorarquivo , " +
                                " E.cod_cst , " +
                                " S.cod_cst  , " +
                                " T.aliq_pis_credito , " +
                                " T.aliq_cofins_credito  " +
                                "   FROM tipo_piscofins T (NOLOCK) " +
                                "     INNER JOIN cst_piscofins E(NOLOCK)ON(E.cst_piscofins_id = T.cst_entrada) " +
                                "     INNER JOIN cst_piscofins S(NOLOCK)ON(S.cst_piscofins_id = T.cst_saida) ";
        /// <summary>
        /// Only stores the connection; nothing is queried until a method is called.
        /// </summary>
        public TipoPisCofinsDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the model and returns the same instance with tipo_piscofins_id set to the key
        /// stored in the row. Neither statement sends data_cadastro, hora_cadastro or the
        /// alteration columns.
        /// </summary>
        public TipoPisCofins InserirRegistro(TipoPisCofins model)
        {
            try
            {
                // Each call creates and disposes its own command, so the methods share nothing but
                // the connection.
                using (var Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    // With the flag at "1", the database generates the key and SCOPE_IDENTITY()
                    // writes it back into @id. Any other value sends the caller's
                    // tipo_piscofins_id as the key, so the model must already carry an id not used
                    // by another row.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        Cmd.CommandText = "INSERT INTO tipo_piscofins( nome_tipo,aliq_pis,aliq_cofins,cst_entrada,cst_saida,usuario_cadastro_id , aliq_pis_credito , aliq_cofins_credito)  VALUES(@nome_tipo,@aliq_pis,@aliq_cofins,@cst_entrada,@cst_saida,@usuario_cadastro_id , @aliq_pis_credito , @aliq_cofins_credito ) ; SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        Cmd.CommandText = "INSERT INTO tipo_piscofins(tipo_piscofins_id, nome_tipo,aliq_pis,aliq_cofins,cst_entrada,cst_saida,usuario_cadastro_id , aliq_pis_credito , aliq_cofins_credito , plano_conta_contabil_id)  VALUES(@id,@nome_tipo,@aliq_pis,@aliq_cofins,@cst_entrada,@cst_saida,@usuario_cadastro_id , @aliq_pis_credito , @aliq_cofins_credito, @plano_conta_contabil_id);";
                    }

                    // SqlClient matches parameters to the @ placeholders by name, so the order
                    // they are added in does not matter for either statement.
                    Cmd.Parameters.Add("@aliq_pis_credito", SqlDbType.Decimal).Value = model.aliq_pis_credito;
                    Cmd.Parameters.Add("@aliq_cofins_credito", SqlDbType.Decimal).Value = model.aliq_cofins_credito;

                    Cmd.Parameters.Add("@nome_tipo", SqlDbType.NVarChar).Value = model.nome_tipo;
                    Cmd.Parameters.Add("@aliq_pis", SqlDbType.Decimal).Value = model.aliq_pis;
                    Cmd.Parameters.Add("@aliq_cofins", SqlDbType.Decimal).Value = model.aliq_cofins;
                    Cmd.Parameters.Add("@cst_entrada", SqlDbType.Int).Value = model.cst_entrada;
                    Cmd.Parameters.Add("@cst_saida", SqlDbType.Int).Value = model.cst_saida;
                    Cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with 0 makes @id an int output parameter. ExecuteNonQuery
                        // then fills its Value from SCOPE_IDENTITY(): a new identity of 42 gives
                        // model.tipo_piscofins_id = 42.
                        Cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        Cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    }
                    Cmd.ExecuteNonQuery();
                    // In the generated-key branch this copies the new identity. In the other
                    // branch @id still holds the id the caller sent, so the assignment leaves it
                    // unchanged.
                    model.tipo_piscofins_id = Convert.ToInt32(Cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception Erro)
            {
                // The error text is passed to MsgErroException.GeraMsgException and the exception
                // is then rethrown, so the caller still receives it after that report.
                MsgErroException.GeraMsgException("Metodo : TipoPisCofinsDAO.InsereRegistro\n Erro :" + Erro.Message);
                throw Erro;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row whose key is model.tipo_piscofins_id. The
        /// affected row count is ignored, so if no row matches, nothing changes and no error is
        /// raised.
        /// </summary>
        public void AtualizarRegistro(TipoPisCofins model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE tipo_piscofins" +
                  "     SET nome_tipo = @nome_tipo, " +
                  "          aliq_pis=@aliq_pis, " +
                  "         aliq_cofins=@aliq_cofins, " +
                  "         aliq_pis_credito=@aliq_pis_credito, " +
                  "         aliq_cofins_credito=@aliq_cofins_credito, " +
                  "         cst_entrada = @cst_entrada, " +
                  "          cst_saida=@cst_saida, " +
                  "         data_ultima_alteracao=@data_ultima_alteracao, " +
                  "         hora_ultima_alteracao=@hora_ultima_alteracao, " +
                  "         data_tabela_sped=@data_tabela_sped, " +
                  "         hora_tabela_sped=@hora_tabela_sped, " +
                  "         usuario_alteracao_id=@usuario_alteracao_id  " +
                  "  WHERE tipo_piscofins_id = @tipo_piscofins_id";
                    cmd.Parameters.Add("@nome_tipo", SqlDbType.NVarChar).Value = model.nome_tipo;
                    cmd.Parameters.Add("@aliq_pis", SqlDbType.Decimal).Value = model.aliq_pis;
                    cmd.Parameters.Add("@aliq_cofins", SqlDbType.Decimal).Value = model.aliq_cofins;
                    cmd.Parameters.Add("@cst_entrada", SqlDbType.Int).Value = model.cst_entrada;
                    cmd.Parameters.Add("@cst_saida", SqlDbType.Int).Value = model.cst_saida;

                    cmd.Parameters.Add("@aliq_pis_credito", SqlDbType.Decimal).Value = model.aliq_pis_credito;
                    cmd.Parameters.Add("@aliq_cofins_credito", SqlDbType.Decimal).Value = model.aliq_cofins_credito;
                    // With the flag at "1", the alteration and sped dates and times come from the
                    // model, so the caller must fill them. Otherwise both pairs are stamped with
                    // the same current local time and the model's values are ignored.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                        cmd.Parameters.Add("@data_tabela_sped", SqlDbType.DateTime).Value = model.data_tabela_sped;
                        cmd.Parameters.Add("@hora_tabela_sped", SqlDbType.Time).Value = model.hora_tabela_sped;
                        cmd.Parameters.Add("@hora_ultima_alteracao", SqlDbType.Time).Value = model.hora_ultima_alteracao;
                    }
                    else
                    {
                        var DataHoraAtual = DateTime.Now;
                        cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = DataHoraAtual;
                        cmd.Parameters.Add("@data_tabela_sped", SqlDbType.DateTime).Value = DataHoraAtual;
                        // Going through the short time string keeps only hours and minutes. With a
                        // format such as "14:37", a time of 14:37:52 becomes "14:37" and is stored
                        // as 14:37:00.
                        cmd.Parameters.Add("@hora_tabela_sped", SqlDbType.Time).Value = TimeSpan.Parse(DataHoraAtual.ToShortTimeString());
                        cmd.Parameters.Add("@hora_ultima_alteracao", SqlDbType.Time).Value = TimeSpan.Parse(DataHoraAtual.ToShortTimeString());
                    }
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : TipoPisCofinsDAO.AtualizarRegistro\n Erro :" + Erro.Message);
                throw Erro;
            }
        }

        /// <summary>
        /// Writes only datahorarquivo for the given key, leaving every other column untouched; only
        /// those two model values are read.
        /// </summary>
        public void AtualizarDataHora(TipoPisCofins model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE tipo_piscofins" +
                  "     SET " +
                  "          datahorarquivo=@datahorarquivo " +
                  "  WHERE tipo_piscofins_id = @tipo_piscofins_id";
                    // The model's string is sent as NChar and written as given.
                    cmd.Parameters.Add("@datahorarquivo", SqlDbType.NChar).Value = model.datahorarquivo;
                    cmd.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception Erro)
            {
                // Rethrown without the error report that the insert and full update make.
                throw Erro;
            }
        }
        /// <summary>
        /// Empty, so wrapping this DAO in a using block releases nothing and leaves the connection
        /// as it was.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row with the model's id was deleted and false when none
        /// matched. Any database error propagates as an exception instead of returning false.
        /// </summary>
        public bool ExcluirRegistro(TipoPisCofins model)
        {
            bool Excluido = false;
            try
            {
                using (var Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = "DELETE FROM tipo_piscofins WHERE tipo_piscofins_id=@Id";
                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    if (Cmd.ExecuteNonQuery() > 0)
                    {
                        Excluido = true;
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return Excluido;
        }

        /// <summary>
        /// Looks up one record by the id passed as Keys[0] and returns null when no row matches;
        /// calling it with no keys throws before any query runs. NULL audit dates map to null and
        /// NULL user ids to 0. Name, rates, cst ids and credit rates are read without a null check,
        /// so a NULL in those columns throws.
        /// </summary>
        public TipoPisCofins LocalizarRegistro(params object[] Keys)
        {
            TipoPisCofins model = null;
            try
            {
                using (var Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;

                    // Keys holds objects but the id is sent as an int parameter, so a value that
                    // cannot be converted fails when the command executes.
                    Cmd.CommandText = sSqlPadrao + " WHERE T.tipo_piscofins_id=@Id";
                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader Dr = Cmd.ExecuteReader())
                    {
                        if (Dr.HasRows)
                        {
                            model = new TipoPisCofins();
                            // HasRows ensures this Read succeeds; only the first row is mapped.
                            Dr.Read();
                            model.tipo_piscofins_id = Dr.GetInt32(0);
                            model.nome_tipo = Dr.GetString(1);
                            model.aliq_pis = Dr.GetDecimal(2);
                            model.aliq_cofins = Dr.GetDecimal(3);
                            model.cst_entrada = Dr.GetInt32(4);
                            model.cst_saida = Dr.GetInt32(5);
                            model.data_cadastro = !Dr.IsDBNull(6) ? Dr.GetDateTime(6) : (DateTime?)null;
                            model.hora_cadastro = !Dr.IsDBNull(7) ? Dr.GetTimeSpan(7) : (TimeSpan?)null;
                            model.usuario_cadastro_id = !Dr.IsDBNull(8) ? Dr.GetInt32(8) : 0;
                            model.data_ultima_alteracao = !Dr.IsDBNull(9) ? Dr.GetDateTime(9) : (DateTime?)null;
                            model.hora_ultima_alteracao = !Dr.IsDBNull(10) ? Dr.GetTimeSpan(10) : (TimeSpan?)null;
                            model.usuario_alteracao_id = !Dr.IsDBNull(11) ? Dr.GetInt32(11) : 0;
                            model.data_tabela_sped = !Dr.IsDBNull(12) ? Dr.GetDateTime(12) : (DateTime?)null;
                            model.hora_tabela_sped = !Dr.IsDBNull(13) ? Dr.GetTimeSpan(13) : (TimeSpan?)null;
                            // datahorarquivo and the two cst codes become empty strings, not null,
                            // when their column is NULL.
                            model.datahorarquivo = !Dr.IsDBNull(14) ? Dr.GetString(14) : "";
                            model.cod_cst_entrada = !Dr.IsDBNull(15) ? Dr.GetString(15) : "";
                            model.cod_cst_saida = !Dr.IsDBNull(16) ? Dr.GetString(16) : "";
                            model.aliq_pis_credito = Dr.GetDecimal(17);
                            model.aliq_cofins_credito = Dr.GetDecimal(18);

                        }
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }


        /// <summary>
        /// Returns the id of the first row whose nome_tipo equals NomeTipo, or 0 when none does.
        /// With no ORDER BY, the database decides which row comes first among duplicate names. Only
        /// column 0 is used, but the full sSqlPadrao joins still apply, so a type with an unmatched
        /// cst also yields 0.
        /// </summary>
        public int LocalizarIdTipoPisCofins(string NomeTipo)
        {
            int Retorno = 0;
            try
            {
                using (var Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;

                    Cmd.CommandText = sSqlPadrao + " WHERE T.nome_tipo=@nome_tipo";

                    Cmd.Parameters.Add("@nome_tipo", SqlDbType.NVarChar).Value = NomeTipo;
                    using (SqlDataReader dr = Cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            Retorno = dr.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return Retorno;
        }

        /// <summary>
        /// Fetches the cst ids, cst codes, credit rates and name for the type given in Keys[0],
        /// leaving every other property of the returned object at its default. Returns null when
        /// the id is not found.
        /// </summary>
        public TipoPisCofins LocalizarCst(params object[] Keys)
        {
            string C = "  SELECT  cpE.cst_piscofins_id " +
                                                          ",  cpS.cst_piscofins_id " +
                                                          ", CPS.cod_cst " +
                                                          ", cpE.cod_cst " +
                                                          ", TP.aliq_pis_credito , tp.aliq_cofins_credito , TP.nome_tipo  " +
                                                          " FROM tipo_piscofins TP (NOLOCK) " +
                                                          "   INNER JOIN  cst_piscofins cpE (NOLOCK) ON (cpE.cst_piscofins_id = tp.cst_entrada) " +
                                                          "    INNER JOIN  cst_piscofins cpS (NOLOCK) ON (cpS.cst_piscofins_id = tp.cst_saida) " +
                                                          "  WHERE tp.tipo_piscofins_id = @tipo_piscofins_id ";

            TipoPisCofins Cst = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = C;
                    cmd.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader Dr = cmd.ExecuteReader())
                    {
                        if (Dr.HasRows)
                        {
                            Cst = new TipoPisCofins();
                            Dr.Read();
                            Cst.cst_entrada = Dr.GetInt32(0);
                            Cst.cst_saida = Dr.GetInt32(1);
                            // Column 2 is the exit code and column 3 the entry code, the reverse
                            // of the id columns above. NomeCstSaida and NomeCstEntrada receive
                            // these codes, not descriptions.
                            Cst.NomeCstSaida = Dr.GetString(2);
                            Cst.NomeCstEntrada = Dr.GetString(3);
                            Cst.aliq_pis_credito = Dr.GetDecimal(4);
                            Cst.aliq_cofins_credito = Dr.GetDecimal(5);
                            Cst.nome_tipo = Dr.GetString(6);
                        }
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return Cst;
        }

        /// <summary>
        /// Same lookup and mapping as the params overload, but it takes a typed id and runs inside
        /// the caller's transaction.
        /// </summary>
        public TipoPisCofins LocalizarCst(int idPisCofins, SqlTransaction Tran)
        {
            string C = "  SELECT  cpE.cst_piscofins_id " +
                                                          ",  cpS.cst_piscofins_id " +
                                                          ", CPS.cod_cst " +
                                                          ", cpE.cod_cst " +
                                                          ", TP.aliq_pis_credito , tp.aliq_cofins_credito , TP.nome_tipo  " +
                                                          " FROM tipo_piscofins TP (NOLOCK) " +
                                                          "   INNER JOIN  cst_piscofins cpE (NOLOCK) ON (cpE.cst_piscofins_id = tp.cst_entrada) " +
                                                          "    INNER JOIN  cst_piscofins cpS (NOLOCK) ON (cpS.cst_piscofins_id = tp.cst_saida) " +
                                                          "  WHERE tp.tipo_piscofins_id = @tipo_piscofins_id ";

            TipoPisCofins Cst = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = C;
                    cmd.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = idPisCofins;

                    // SqlClient refuses to run a command on a connection with a pending local
                    // transaction unless the command is assigned to it. Code that opened a
                    // transaction must therefore use this overload, passing that transaction.
                    cmd.Transaction = Tran;

                    using (SqlDataReader Dr = cmd.ExecuteReader())
                    {
                        if (Dr.HasRows)
                        {
                            Cst = new TipoPisCofins();
                            Dr.Read();
                            Cst.cst_entrada = Dr.GetInt32(0);
                            Cst.cst_saida = Dr.GetInt32(1);
                            Cst.NomeCstSaida = Dr.GetString(2);
                            Cst.NomeCstEntrada = Dr.GetString(3);
                            Cst.aliq_pis_credito = Dr.GetDecimal(4);
                            Cst.aliq_cofins_credito = Dr.GetDecimal(5);
                            Cst.nome_tipo = Dr.GetString(6);
                        }
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return Cst;
        }

        /// <summary>
        /// Runs whatever SQL text it is given and returns all result rows in a new DataTable.
        /// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
        /// afterwards, so this method also works before the connection is opened.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    DataTable tabela = new DataTable();
                    adapter.Fill(tabela);
                    return tabela;
                }
                catch (Exception erro)
                {
                    throw erro;
                }
            }
        }

        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated. The command and reader stay
        /// open until enumeration ends or the enumerator is disposed, so the connection must remain
        /// open and free of other readers for that whole span. Each row is mapped as in
        /// LocalizarRegistro.
        /// </summary>
        public IEnumerable<TipoPisCofins> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended directly after the joins, so it must begin with a space and
                // its own clause, e.g. " WHERE T.aliq_pis > 0". A null cWHERE takes the else
                // branch, where concatenating null adds nothing, so it also returns every row.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new object yielded at once rather than collected into
                        // a list. A consumer that stops early leaves the remaining rows unread and
                        // ends the reader on disposal.
                        yield return new TipoPisCofins()
                        {
                            tipo_piscofins_id = reader.GetInt32(0),
                            nome_tipo = reader.GetString(1),
                            aliq_pis = reader.GetDecimal(2),
                            aliq_cofins = reader.GetDecimal(3),
                            cst_entrada = reader.GetInt32(4),
                            cst_saida = reader.GetInt32(5),
                            data_cadastro = !reader.IsDBNull(6) ? reader.GetDateTime(6) : (DateTime?)null,
                            hora_cadastro = !reader.IsDBNull(7) ? reader.GetTimeSpan(7) : (TimeSpan?)null,
                            usuario_cadastro_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0,
                            data_ultima_alteracao = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null,
                            hora_ultima_alteracao = !reader.IsDBNull(10) ? reader.GetTimeSpan(10) : (TimeSpan?)null,
                            usuario_alteracao_id = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0,
                            data_tabela_sped = !reader.IsDBNull(12) ? reader.GetDateTime(12) : (DateTime?)null,
                            hora_tabela_sped = !reader.IsDBNull(13) ? reader.GetTimeSpan(13) : (TimeSpan?)null,
                            datahorarquivo = !reader.IsDBNull(14) ? reader.GetString(14) : "",
                            cod_cst_entrada = !reader.IsDBNull(15) ? reader.GetString(15) : "",
                            cod_cst_saida = !reader.IsDBNull(16) ? reader.GetString(16) : "",
                            aliq_pis_credito = reader.GetDecimal(17),
                            aliq_cofins_credito = reader.GetDecimal(18),
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the rates and cst ids of one type without touching its name, datahorarquivo or
        /// audit columns. The Saida rates fill aliq_pis and aliq_cofins, and the Entrada rates go
        /// to the _credito columns.
        /// </summary>
        public void AtualizarDadosTipoPisCofins(decimal AliquotaPisSaida, decimal AliquotaCofinsSaida, decimal AliquotaPisEntrada, decimal AliquotaCofinsEntrada, int IdTipoPisCofins, int CstEntrada, int CstSaida, SqlTransaction Tran)
        {

            string SqlSaida = "   UPDATE tipo_piscofins" +
                                                    " SET aliq_pis = @aliq_pis , aliq_cofins = @aliq_cofins," +
                                                    " aliq_pis_credito = @aliq_pis_credito ," +
                                                    " aliq_cofins_credito = @aliq_cofins_credito , " +
                                                    " cst_entrada = @cst_entrada , cst_saida = @cst_saida  " +
                                                    "  WHERE tipo_piscofins_id = @tipo_piscofins_id ";
            try
            {
                using (var Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = SqlSaida;
                    Cmd.Parameters.Add("@aliq_pis", SqlDbType.Decimal).Value = AliquotaPisSaida;
                    Cmd.Parameters.Add("@aliq_cofins", SqlDbType.Decimal).Value = AliquotaCofinsSaida;
                    Cmd.Parameters.Add("@aliq_pis_credito", SqlDbType.Decimal).Value = AliquotaPisEntrada;
                    Cmd.Parameters.Add("@aliq_cofins_credito", SqlDbType.Decimal).Value = AliquotaCofinsEntrada;
                    Cmd.Parameters.Add("@cst_entrada", SqlDbType.Int).Value = CstEntrada;
                    Cmd.Parameters.Add("@cst_saida", SqlDbType.Int).Value = CstSaida;
                    Cmd.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = IdTipoPisCofins;

                    // Tran is optional. With null, the update runs outside any transaction, which
                    // only works when the connection has no pending one.
                    if (Tran != null)
                    {
                        Cmd.Transaction = Tran;
                    }

                    // The affected row count is ignored, so an id with no row completes without
                    // error and without any change.
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }
    }
}
