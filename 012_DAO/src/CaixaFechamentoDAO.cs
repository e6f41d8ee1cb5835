/*
 * Reads and writes rows of the caixa_fechamento table over a SqlConnection supplied by the caller,
 * mapping each row to and from a CaixaFechamento object. Insert and update can join a caller's
 * SqlTransaction, while delete and the lookups run on the bare connection. The single-row lookup
 * and the filtered listing share one SELECT text, so both fill the same eleven fields in the same
 * column order, including a difference column computed by the database. The class never opens or
 * closes the connection, so it must already be open for any call other than getDataTable.
 */
using System;
using POJOS;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Data.SqlClient;

namespace DAO
{
    public class CaixaFechamentoDAO
    {
        /// <summary>
        /// Connection shared by every command this instance creates; it is only stored, never
        /// opened, closed or disposed here.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT caixa_fechamento_id, caixa_turnos_id , data_movimento,totalizador, valor_movimento, valor_conferido, data_cadastro,      data_ultima_alteracao,  usuario_cadastro_id, usuario_alteracao_id, (valor_movimento -  valor_conferido) as diferenca  FROM caixa_fechamento (NOLOCK) ";

        public CaixaFechamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        //INSERE OBJETO
        public CaixaFechamento InserirRegistro(CaixaFechamento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    // The INSERT and the SET run as one batch so SCOPE_IDENTITY returns the
                    // identity made by this INSERT, not one from a trigger or another session.
                    // data_cadastro, data_ultima_alteracao and usuario_alteracao_id are not sent.
                    SqlComando.CommandText = "INSERT INTO caixa_fechamento(caixa_turnos_id, data_movimento , totalizador, valor_movimento, valor_conferido,  usuario_cadastro_id )  VALUES(  @caixa_turnos_id, @data_movimento , @totalizador, @valor_movimento, @valor_conferido, @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";

                    SqlComando.Parameters.Add("@caixa_turnos_id", System.Data.SqlDbType.Int).Value = model.caixa_turnos_id;
                    SqlComando.Parameters.Add("@totalizador", System.Data.SqlDbType.NVarChar).Value = model.totalizador;
                    SqlComando.Parameters.Add("@data_movimento", System.Data.SqlDbType.DateTime).Value = model.data_movimento;
                    SqlComando.Parameters.Add("@valor_movimento", System.Data.SqlDbType.Decimal).Value = model.valor_movimento;
                    SqlComando.Parameters.Add("@valor_conferido", System.Data.SqlDbType.Decimal).Value = model.valor_conferido;

                    SqlComando.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // Output parameter that carries the new key back; the initial 0 only fixes its
                    // type as int.
                    SqlComando.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // A null transaction runs the command on its own; when the connection already
                    // has a pending transaction, SqlClient requires that transaction to be set
                    // here.
                    if (Tran != null)
                    {
                        SqlComando.Transaction = Tran;
                    }
                    SqlComando.ExecuteNonQuery();

                    // The new key is written into the same model instance that is returned, so
                    // either reference can be used. Convert.ToInt32 turns the numeric identity
                    // value into an int.
                    model.caixa_fechamento_id = Convert.ToInt32(SqlComando.Parameters["@id"].Value);


                }
            }
            catch (Exception ex)
            {
                // The error is shown through GeraMsgException and then rethrown, so the caller
                // still sees the failure and can roll back its transaction.
                MsgErroException.GeraMsgException("Metodo : CaixaFechamentoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        //ATUALIZA OBJETO
        public void AtualizarRegistro(CaixaFechamento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    // Every editable column is overwritten from the model, so fields left unset on
                    // the model replace the stored values; data_cadastro and usuario_cadastro_id
                    // are left untouched. The row count is not checked, so an unknown
                    // caixa_fechamento_id changes nothing without error.
                    SqlComando.CommandText = " UPDATE caixa_fechamento " +
                                    "     SET caixa_turnos_id = @caixa_turnos_id, " +
                                    "          data_movimento = @data_movimento , " +
                                    "         totalizador = @totalizador , " +
                                    "         valor_movimento = @valor_movimento , " +
                                    "         valor_conferido = @valor_conferido , " +
                                    "         data_ultima_alteracao=@data_ultima_alteracao, " +
                                    "         usuario_alteracao_id=@usuario_alteracao_id  " +
                                    "  WHERE caixa_fechamento_id = @caixa_fechamento_id";

                    SqlComando.Parameters.Add("@caixa_turnos_id", System.Data.SqlDbType.Int).Value = model.caixa_turnos_id;
                    SqlComando.Parameters.Add("@totalizador", System.Data.SqlDbType.NVarChar).Value = model.totalizador;
                    SqlComando.Parameters.Add("@data_movimento", System.Data.SqlDbType.DateTime).Value = model.data_movimento;
                    SqlComando.Parameters.Add("@valor_movimento", System.Data.SqlDbType.Decimal).Value = model.valor_movimento;
                    SqlComando.Parameters.Add("@valor_conferido", System.Data.SqlDbType.Decimal).Value = model.valor_conferido;
                    SqlComando.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    SqlComando.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    SqlComando.Parameters.Add("@caixa_fechamento_id", System.Data.SqlDbType.Int).Value = model.caixa_fechamento_id;

                    if (Tran != null)
                    {
                        SqlComando.Transaction = Tran;
                    }

                    SqlComando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CorDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        //EXCLUI OBJETO
        public bool ExcluirRegistro(CaixaFechamento model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    // Rows are matched by caixa_turnos_id, not by caixa_fechamento_id, so every
                    // closing row of that turno is removed in one call.
                    SqlComando.CommandText = "DELETE FROM caixa_fechamento  WHERE caixa_turnos_id=@Id";
                    SqlComando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.caixa_turnos_id;

                    // Returns true when at least one row was removed and false when none matched.
                    if (SqlComando.ExecuteNonQuery() > 0)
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

        //LOCALIZA OBJETO
        public CaixaFechamento LocalizarRegistro(params object[] Keys)
        {
            CaixaFechamento model = null;
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    SqlComando.CommandText = sSqlPadrao + " WHERE caixa_fechamento_id=@Id";
                    // Only the first key is used, sent as an int; an empty Keys array throws
                    // IndexOutOfRangeException before any query runs.
                    SqlComando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader SqlLendo = SqlComando.ExecuteReader())
                    {
                        // No row leaves model null, which is what the caller gets back; if several
                        // rows matched, only the first is read.
                        if (SqlLendo.HasRows)
                        {
                            model = new CaixaFechamento();
                            SqlLendo.Read();
                            // The two key columns are read without a null check; the remaining
                            // columns fall back to null, an empty string or zero when NULL.
                            model.caixa_fechamento_id = SqlLendo.GetInt32(0);
                            model.caixa_turnos_id = SqlLendo.GetInt32(1);
                            model.data_movimento = (SqlLendo.IsDBNull(2) ? (DateTime?)null : SqlLendo.GetDateTime(2));
                            model.totalizador = (SqlLendo.IsDBNull(3) ? "" : SqlLendo.GetString(3));
                            model.valor_movimento = (SqlLendo.IsDBNull(4) ? 0.0M : SqlLendo.GetDecimal(4));
                            model.valor_conferido = (SqlLendo.IsDBNull(5) ? 0.0M : SqlLendo.GetDecimal(5));
                            model.data_cadastro = (SqlLendo.IsDBNull(6) ? (DateTime?)null : SqlLendo.GetDateTime(6));
                            model.data_ultima_alteracao = (SqlLendo.IsDBNull(7) ? (DateTime?)null : SqlLendo.GetDateTime(7));
                            model.usuario_cadastro_id = (SqlLendo.IsDBNull(8) ? 0 : SqlLendo.GetInt32(8));
                            model.usuario_alteracao_id = (SqlLendo.IsDBNull(9) ? 0 : SqlLendo.GetInt32(9));
                            model.diferenca = (SqlLendo.IsDBNull(10) ? 0.0M : SqlLendo.GetDecimal(10));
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

        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand SqlComando = _connection.CreateCommand())
            {
                SqlComando.CommandType = System.Data.CommandType.Text;
                SqlComando.CommandText = sqlConsulta;

                try
                {
                    // Runs sqlConsulta exactly as given; Fill opens the connection if it is closed
                    // and closes it again afterwards, leaving an already open connection open.
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(SqlComando);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        //CONSULTA OBJETO
        /// <summary>
        /// TODOS REGISTROS
        /// </summary>
        public IEnumerable<CaixaFechamento> TodosRegistros(string cWHERE)
        {
            // This is an iterator: nothing here runs until the caller starts enumerating, and the
            // command and reader stay alive until enumeration finishes or the enumerator is
            // disposed, so the connection must be open at that time and is busy with this reader
            // meanwhile.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // cWHERE is appended as raw text, so it must carry its own keyword: "WHERE
                // caixa_turnos_id = 5" produces "... FROM caixa_fechamento (NOLOCK) WHERE
                // caixa_turnos_id = 5". An empty string returns every row.
                if (cWHERE == "") { command.CommandText = sSqlPadrao; } else { command.CommandText = sSqlPadrao + cWHERE; }

                using (SqlDataReader SqlLendo = command.ExecuteReader())
                {
                    while (SqlLendo.Read())
                    {
                        // Columns are mapped exactly as in LocalizarRegistro, with one new object
                        // yielded per row.
                        CaixaFechamento model = new CaixaFechamento()
                        {
                            caixa_fechamento_id = SqlLendo.GetInt32(0),
                            caixa_turnos_id = SqlLendo.GetInt32(1),
                            data_movimento = (SqlLendo.IsDBNull(2) ? (DateTime?)null : SqlLendo.GetDateTime(2)),
                            totalizador = (SqlLendo.IsDBNull(3) ? "" : SqlLendo.GetString(3)),
                            valor_movimento = (SqlLendo.IsDBNull(4) ? 0.0M : SqlLendo.GetDecimal(4)),
                            valor_conferido = (SqlLendo.IsDBNull(5) ? 0.0M : SqlLendo.GetDecimal(5)),
                            data_cadastro = (SqlLendo.IsDBNull(6) ? (DateTime?)null : SqlLendo.GetDateTime(6)),
                            data_ultima_alteracao = (SqlLendo.IsDBNull(7) ? (DateTime?)null : SqlLendo.GetDateTime(7)),
                            usuario_cadastro_id = (SqlLendo.IsDBNull(8) ? 0 : SqlLendo.GetInt32(8)),
                            usuario_alteracao_id = (SqlLendo.IsDBNull(9) ? 0 : SqlLendo.GetInt32(9)),
                            diferenca = (SqlLendo.IsDBNull(10) ? 0.0M : SqlLendo.GetDecimal(10))
                        };
                        yield return model;
                    }
                }
            }
        }

    }
}
