/*
 * Reads and writes rows of caixa_turnos_cancelamneto_nfce_aberto through a SqlConnection the
 * caller supplies, and computes sums per caixa_turnos_id from that table and from caixa_movimento
 * joined with nf_saida. The instance methods share that one connection and never open or close it,
 * while the static Total and TipoMovimento methods open their own connection through ConexaoSql,
 * show any error in a MessageBox and return 0. Every reading method maps columns by position from
 * sSqlPadrao, so the select list and the reader ordinals must change together. For
 * synchronization, AtualizaSincronizacao marks a caixa_turnos_id's rows with 'S' and
 * limpaNFSaida_localDb deletes marked rows, so marking has to happen first.
 */
using DB;
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace DAO
{
    public class CaixaTurnosCancelamentoNfceAbertaDAO
    {
        /// <summary>
        /// Shared by every instance method. It must already be open before commands run, except in
        /// getDataTable, whose Fill opens a closed connection itself.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Marks all rows of one caixa_turnos_id as synchronized. _id is a caixa_turnos_id, not a
        /// row key, so one call can touch many rows, or none without any error.
        /// </summary>
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE caixa_turnos_cancelamneto_nfce_aberto " +
                            " SET sincronizado = 'S' " +
                            "  WHERE caixa_turnos_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;
                    // When a local transaction is pending on the connection, SqlCommand will not
                    // execute unless Transaction is set to it. Callers inside a transaction must
                    // therefore pass it, and null runs the update outside any transaction.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                // Errors reach the caller. Nothing is rolled back here; that is left to whoever
                // owns Tran.
                throw ex;
            }
        }

        private string sSqlPadrao = "SELECT  " +
            " caixa_turnos_cancelamneto_nfce_aberto_id , " +
            " caixa_turnos_id , " +
            "   produto_id , " +
            "   quantidade , " +
            "   valor , " +
            "   operador_id , " +
            "   supervisor_id , " +
            "   tipo , " +
            "   data_hora_cancelamento , numero_nota , serie " +
            "  " +
            "  " +
            "  " +
            "  " +
            "   " +
            "  FROM caixa_turnos_cancelamneto_nfce_aberto(NOLOCK)";

        /// <summary>
        /// Keeps the caller's connection without opening it. The class never disposes it.
        /// </summary>
        public CaixaTurnosCancelamentoNfceAbertaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Método responsável por inserir o registro de caixaturnoscancelamentonfceaberta na base de dados
        /// </summary>
        /// <param name="model">Recebe o registro a ser salvo</param>
        /// <returns>Retorna o registro salvo</returns>
        public CaixaTurnosCancelamentoNfceAberta InserirRegistro(CaixaTurnosCancelamentoNfceAberta model, SqlTransaction Tran)
        {
            try
            {
                // The method returns the same instance it was given, with its identity column
                // filled in.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // SCOPE_IDENTITY returns the identity generated by this INSERT in the same
                    // batch and scope, so inserts done by triggers on other tables do not change
                    // it. The value travels back in the @id output parameter.
                    command.CommandText = "INSERT INTO caixa_turnos_cancelamneto_nfce_aberto(caixa_turnos_id, produto_id , quantidade ,  valor, "
                        + " operador_id , supervisor_id ,tipo , data_hora_cancelamento , numero_nota , serie) " 
                        + " VALUES( @caixa_turnos_id, @produto_id , @quantidade ,  @valor, "
                        + "  @operador_id , @supervisor_id , @tipo , @data_hora_cancelamento, @numero_nota , @serie) "
                        + "SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    command.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@operador_id", SqlDbType.Int).Value = model.operador_id;
                    command.Parameters.Add("@supervisor_id", SqlDbType.Int).Value = model.supervisor_id;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    // Only the cancellation time maps null to DBNull. A null DateTime? boxes to a
                    // null object, so ?? chooses DBNull.Value.
                    command.Parameters.Add("@data_hora_cancelamento", SqlDbType.DateTime).Value = (object)model.data_hora_cancelamento ?? DBNull.Value;
                    // AddWithValue with 0 types @id as Int. Marked Output, its Value is replaced
                    // by the server's value when the command completes.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // Same transaction rule as in AtualizaSincronizacao: pass Tran whenever one is
                    // pending on _connection.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                    // Convert.ToInt32 accepts whichever numeric type comes back in the parameter.
                    // The id is written into the caller's model, which is also the return value.
                    model.caixa_turnos_cancelamneto_nfce_aberto_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Método que atualiza o registro de caixaturnoscancelamentonfceaberta na base de dados
        /// </summary>
        public void AtualizarRegistro(CaixaTurnosCancelamentoNfceAberta model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    // Overwrites every editable column of the single row matched by its own id.
                    // caixa_turnos_id and sincronizado are not in the SET list, so they keep their
                    // stored values.
                    command.CommandText = 
                        " UPDATE caixa_turnos_cancelamneto_nfce_aberto " +
                        "     SET produto_id = @produto_id, " +
                        "          quantidade = @quantidade , " +
                        "          valor = @valor , " +
                        "          operador_id = @operador_id , " +
                        "          supervisor_id=@supervisor_id, " +
                        "          numero_nota=@numero_nota , " +
                        "          serie=@serie, " +
                        "          tipo=@tipo , " +
                        "          data_hora_cancelamento=@data_hora_cancelamento " +
                        "  WHERE caixa_turnos_cancelamneto_nfce_aberto_id = @caixa_turnos_cancelamneto_nfce_aberto_id";

                    command.CommandType = CommandType.Text;

                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    command.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@operador_id", SqlDbType.Int).Value = model.operador_id;
                    command.Parameters.Add("@supervisor_id", SqlDbType.Int).Value = model.supervisor_id;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@data_hora_cancelamento", SqlDbType.DateTime).Value = (object)model.data_hora_cancelamento ?? DBNull.Value;
                    command.Parameters.Add("@caixa_turnos_cancelamneto_nfce_aberto_id", SqlDbType.Int).Value = model.caixa_turnos_cancelamneto_nfce_aberto_id;
                    // No Transaction is set, so this only runs while no local transaction is
                    // pending on the connection. A model whose id matches no row updates nothing
                    // and raises no error.
                    command.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método responsável por excluir o registro de caixaturnoscancelamentonfceaberta na base de dados
        /// </summary>
        /// <param name="model">Recebe o registro a ser excluido</param>
        /// <returns>Retorna verdadeiro se o registro for excluido</returns>
        public bool ExcluirRegistro(CaixaTurnosCancelamentoNfceAberta model)
        {
            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Deletes by primary key, so at most one row is removed.
                    command.CommandText = "DELETE FROM caixa_turnos_cancelamneto_nfce_aberto " +
                        " WHERE caixa_turnos_cancelamneto_nfce_aberto_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.caixa_turnos_cancelamneto_nfce_aberto_id;

                    // ExecuteNonQuery returns the number of affected rows. An id with no row gives
                    // 0, and the method returns false instead of throwing.
                    if (command.ExecuteNonQuery() > 0)
                        bRetorno = true;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return bRetorno;
        }

        public bool limpaNFSaida_localDb()
        {
            // Removes only rows already marked 'S' by AtualizaSincronizacao, so unmarked rows
            // stay.
            string sql = "DELETE FROM caixa_turnos_cancelamneto_nfce_aberto WHERE SINCRONIZADO='S'";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported only as false, so the caller gets no
                // detail about the failure.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Total cancelamento
        /// </summary>
        public static decimal TotalCancelamento(int IdCaixaTurnos)
        {
            decimal decRetorno = 0.00m;

            // Example: rows of caixa_turnos_id 7 with valor 5.00 and 2.50 give 7.50. With no rows,
            // SUM is NULL and ISNULL turns it into 0.
            string SQL = "SELECT ISNULL(SUM(valor),0) AS valor FROM caixa_turnos_cancelamneto_nfce_aberto " +
                " WHERE caixa_turnos_id = @caixa_turnos_id ";
            try
            {
                // Uses a fresh connection rather than _connection, which is why the method can be
                // static. The using block disposes it when the query ends.
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = Connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = SQL;

                        command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdCaixaTurnos;

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // An aggregate without GROUP BY always returns exactly one row, even
                            // when nothing matches, so this branch runs whenever the query
                            // succeeds.
                            if (reader.HasRows)
                            {
                                reader.Read();
                                decRetorno = reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of thrown, and the method then returns 0. A
                // failed query and an empty total therefore look the same to the caller.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return decRetorno;

        }

        /// <summary>
        /// Looks up one row by the primary key in Keys[0] and ignores any further keys. An empty
        /// array throws IndexOutOfRangeException, and no matching row returns null.
        /// </summary>
        public CaixaTurnosCancelamentoNfceAberta LocalizarRegistro(params object[] Keys)
        {
            CaixaTurnosCancelamentoNfceAberta model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE caixa_turnos_cancelamneto_nfce_aberto_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CaixaTurnosCancelamentoNfceAberta();

                            reader.Read();
                            // Ordinals follow the select list in sSqlPadrao. Only
                            // data_hora_cancelamento is checked for NULL; a NULL in any other
                            // column makes its Get call throw.
                            model.caixa_turnos_cancelamneto_nfce_aberto_id = reader.GetInt32(0);
                            model.caixa_turnos_id = reader.GetInt32(1);
                            model.produto_id = reader.GetInt32(2);
                            model.quantidade = reader.GetDecimal(3);
                            model.valor = reader.GetDecimal(4);
                            model.operador_id = reader.GetInt32(5);
                            model.supervisor_id = reader.GetInt32(6);
                            model.tipo = reader.GetString(7);
                            model.data_hora_cancelamento = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8);
                            model.numero_nota = reader.GetInt32(9);
                            model.serie = reader.GetString(10);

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
        /// Runs the given SQL text unchanged on the shared connection and buffers the whole result
        /// in a new DataTable. No Transaction is set, so it fails if a local transaction is
        /// pending.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {

                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }

                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// This is an iterator, so the query runs only when enumeration starts. The reader holds
        /// _connection until enumeration ends or the enumerator is disposed, and without MARS
        /// another command on that connection fails during the loop.
        /// </summary>
        public IEnumerable<CaixaTurnosCancelamentoNfceAberta> Relatorio()
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Same ordinal mapping and NULL handling as LocalizarRegistro.
                        CaixaTurnosCancelamentoNfceAberta model = new CaixaTurnosCancelamentoNfceAberta
                        {
                            caixa_turnos_cancelamneto_nfce_aberto_id = reader.GetInt32(0),
                            caixa_turnos_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            quantidade = reader.GetDecimal(3),
                            valor = reader.GetDecimal(4),
                            operador_id = reader.GetInt32(5),
                            supervisor_id = reader.GetInt32(6),
                            tipo = reader.GetString(7),
                            data_hora_cancelamento = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8),
                            numero_nota = reader.GetInt32(9),
                            serie = reader.GetString(10)
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Returns rows filtered by text appended to sSqlPadrao. Like Relatorio, it runs lazily and
        /// keeps the reader open while the caller enumerates.
        /// </summary>
        public IEnumerable<CaixaTurnosCancelamentoNfceAberta> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // The condition is appended as is, so it must start with a space and include the
                // WHERE keyword, as in " WHERE caixa_turnos_id = 5". An empty string gives every
                // row, and so does null, because concatenating null adds nothing.
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CaixaTurnosCancelamentoNfceAberta model = new CaixaTurnosCancelamentoNfceAberta
                        {
                            caixa_turnos_cancelamneto_nfce_aberto_id = reader.GetInt32(0),
                            caixa_turnos_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            quantidade = reader.GetDecimal(3),
                            valor = reader.GetDecimal(4),
                            operador_id = reader.GetInt32(5),
                            supervisor_id = reader.GetInt32(6),
                            tipo = reader.GetString(7),
                            data_hora_cancelamento = reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8),
                            numero_nota = reader.GetInt32(9),
                            serie = reader.GetString(10)
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Total desconto
        /// </summary>
        public static decimal TotalDesconto(int IdCaixaTurnos)
        {
            decimal decRetorno = 0.00m;

            // Each caixa_movimento row of the caixa_turnos_id contributes the valor_desconto of
            // its linked nf_saida. A note reached by two movement rows is added twice, and
            // movements without a matching note are dropped by the inner join.
            string SQL = "SELECT ISNULL(SUM(S.valor_desconto),0) as valor_desconto " +
                "   FROM caixa_movimento C(nolock) " +
                "       INNER JOIN nf_saida S (nolock)on(s.nf_saida_id = c.nf_saida_id) " +
                " WHERE c.caixa_turnos_id = @caixa_turnos_id ";
            try
            {
                // Same connection, single-row and error handling as TotalCancelamento.
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = Connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = SQL;

                        command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdCaixaTurnos;

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                decRetorno = reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return decRetorno;
        }

        /// <summary>
        /// Total liquido
        /// </summary>
        public static decimal TotalLiquido(int IdCaixaTurnos)
        {
            decimal decRetorno = 0.00m;

            // Sums valor_nf over the same join but counts only notes whose status_sefaz equals
            // 100. The discount and surcharge totals apply no such filter.
            string SQL = "SELECT ISNULL(SUM(S.valor_nf),0) as valor_nf " +
                "   FROM caixa_movimento C(nolock) " +
                "       INNER JOIN nf_saida S (nolock)on(s.nf_saida_id = c.nf_saida_id) " +
                " WHERE c.caixa_turnos_id = @caixa_turnos_id AND S.status_sefaz = 100";
            try
            {
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = Connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = SQL;

                        command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdCaixaTurnos;

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                decRetorno = reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On error it shows a message and returns 0, like the other totals.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return decRetorno;
        }

        /// <summary>
        /// Total Acrescimo
        /// </summary>
        public static decimal TotalAcrescimo(int IdCaixaTurnos)
        {
            decimal decRetorno = 0.00m;

            // Sums valor_despesas over the caixa_movimento to nf_saida join, with no status
            // filter. Example: two linked notes with 1.00 and 0.50 give 1.50.
            string SQL = "SELECT ISNULL(SUM(S.valor_despesas),0) as Valor_despesa " +
                "   FROM caixa_movimento C(nolock) " +
                "       INNER JOIN nf_saida S (nolock)on(s.nf_saida_id = c.nf_saida_id) " +
                " WHERE c.caixa_turnos_id = @caixa_turnos_id ";
            try
            {
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = Connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = SQL;

                        command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdCaixaTurnos;

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                decRetorno = reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return decRetorno;
        }

        /// <summary>
        /// Totais por meios de pagamento
        /// </summary>
        public static decimal TipoMovimento(int IdCaixaTurnos, int TipoMovimento)
        {
            decimal decRetorno = 0.00m;

            // Sums valor_movimento directly from caixa_movimento for one caixa_turnos_id and one
            // tipo_movimento. Example: movements of 10.00 and 20.00 with the requested tipo give
            // 30.00, and no match gives 0.
            string SQL =
                " SELECT ISNULL(SUM(valor_movimento),0) AS valor " +
                "   FROM caixa_movimento C(nolock)" +
                "  WHERE caixa_turnos_id = @caixa_turnos_id " +
                "  AND tipo_movimento = @tipo_movimento";
            try
            {
                using (SqlConnection Connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = Connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;

                        command.CommandText = SQL;

                        command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = IdCaixaTurnos;
                        // The parameter shares its name with the method. Inside the method,
                        // TipoMovimento refers to the int argument, which is the value sent here.
                        command.Parameters.Add("@tipo_movimento", SqlDbType.Int).Value = TipoMovimento;

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                reader.Read();
                                decRetorno = reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return decRetorno;
        }
    }
}
