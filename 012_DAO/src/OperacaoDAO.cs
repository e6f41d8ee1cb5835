using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Dispose is empty, so disposing an instance leaves the shared connection open; whoever
    /// created the connection must close it.
    /// </summary>
    public class OperacaoDAO : IDao<Operacao>, IDisposable
    {
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT operacao_id         " +
                           "    ,nome_operacao  " +
                                "        ,operacao " +
                           "    ,data_cadastro " +
                           "    ,data_ultima_alteracao " +
                           "    ,usuario_cadastro_id " +
                           "    ,usuario_alteracao_id " +
                          "    FROM operacao (NOLOCK) ";

        public OperacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public Operacao InserirRegistro(Operacao model)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = "INSERT INTO operacao" +
                                    "(nome_operacao,operacao,usuario_cadastro_id ) " +
                                    "VALUES" +
                                    "(@nome_operacao,@operacao,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";

                    sql.Parameters.Add("@nome_operacao", SqlDbType.NVarChar).Value = model.nome_operacao;
                    sql.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = model.operacao;
                    sql.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // AddWithValue with 0 types @id as Int, and setting Direction to Output lets
                    // the batch's SET @id write the value back for the read below.
                    sql.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    sql.ExecuteNonQuery();
                    model.operacao_id = Convert.ToInt32(sql.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : OperacaoDAO.InserirRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Writes name, operacao, alteration date and alteration user for the row with
        /// model.operacao_id. The alteration date comes from the model, not the server clock, and
        /// an unmatched id changes nothing without error.
        /// </summary>
        public void AtualizarRegistro(Operacao model)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {

                    sql.CommandType = CommandType.Text;
                    sql.CommandText = " UPDATE operacao " +
                                    "    SET nome_operacao = @nome_operacao,"+
                                          "     operacao = @operacao,"+
                                          "     data_ultima_alteracao=@DataUltimaAlteracao, " +
                                          "     usuario_alteracao_id=@UsuarioAlteracaoId " +
                                    "  WHERE operacao_id = @operacao_id";


                    sql.Parameters.Add("@nome_operacao", SqlDbType.NVarChar).Value = model.nome_operacao;
                    sql.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = model.operacao;
                    sql.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    sql.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    sql.Parameters.Add("@operacao_id", SqlDbType.Int).Value = model.operacao_id;


                    sql.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : OperacaoDAO.AtualizarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when the DELETE removed at least one row and false when none matched.
        /// Unlike insert and update, a failure is rethrown without going through MsgErroException.
        /// </summary>
        public bool ExcluirRegistro(Operacao model)
        {

            Boolean retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"DELETE FROM operacao WHERE operacao_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.operacao_id;

                    if (cmd.ExecuteNonQuery() > 0)
                        retorno = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// The model argument is ignored; this always returns every row of operacao as a list,
        /// which runs the whole query at once.
        /// </summary>
        public List<Operacao> ListaTodosRegistros(Operacao model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Uses only Keys[0] as operacao_id and returns null when no row matches. Only id, name and
        /// operacao are filled; the dates and user ids are left unset even though the base select
        /// returns them.
        /// </summary>
        public Operacao LocalizarRegistro(params object[] Keys)
        {
            Operacao obj = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE operacao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            obj = new Operacao();
                            reader.Read();
                            obj.operacao_id = reader.GetInt32(0);
                            obj.nome_operacao = reader.GetString(1);
                            obj.operacao = reader.GetString(2);
                        }
                    }
                }
            }
            catch (Exception ex)

            {
                throw ex;
            }
            return obj;
        }

        /// <summary>
        /// Deferred like any iterator: the query runs on the first MoveNext, so the connection must
        /// be open then. cWHERE is appended after sSqlPadrao's trailing space, so "WHERE
        /// operacao_id &gt; 5" works as given.
        /// </summary>
        public IEnumerable<Operacao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Columns 3 to 6 are null-checked. NULL dates become null, and NULL user
                        // ids become 0. Columns 0 to 2 are read directly and must not be NULL.
                        Operacao item = new Operacao()
                        {
                            operacao_id = reader.GetInt32(0),
                            nome_operacao = reader.GetString(1) ,
                            operacao = reader.GetString(2),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            data_ultima_alteracao = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            usuario_cadastro_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5),
                            usuario_alteracao_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6)

                        };

                        yield return item;
                    }
                }
            }
        }

    }
}
