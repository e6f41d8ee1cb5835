/*
 * Reads and writes rows of the acompanhamento table over a SqlConnection that the caller supplies
 * and keeps owning. Each method builds its own SqlCommand on that shared connection, binds values
 * as typed parameters and runs it, so the connection must already be open whenever a method is
 * called. Insert and update pass the error text to MsgErroException.GeraMsgException before
 * rethrowing, while delete and lookup only rethrow. Lookups and listings share the column list in
 * sSqlPadrao and map only its first three columns back onto the model.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;



namespace DAO
{
    public class AcompanhamentoDAO : IDao<Acompanhamento>, IDisposable
    {
        /// <summary>
        /// Kept as given; nothing in this class opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column order here fixes the reader indexes used below: 0 is acompanhamento_id, 1
        /// grupo_id, 2 nome_acompanhamento. NOLOCK lets these reads skip shared locks, so they may
        /// see uncommitted rows. The text ends right after (NOLOCK) with no trailing space.
        /// </summary>
        private string sSqlPadrao = "SELECT acompanhamento_id " +
                               ",    grupo_id" +
                               ", nome_acompanhamento " +
                               ",   data_cadastro" +
                               ",    data_ultima_alteracao" +
                               ", usuario_cadastro_id" +
                               ", usuario_alteracao_id " +
                               "      FROM acompanhamento (NOLOCK)";



        public AcompanhamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public Acompanhamento InserirRegistro(Acompanhamento model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the
                    // identity generated by this insert in this scope. Only three columns are
                    // named here; the id and the audit columns are not listed.
                    command.CommandText = "INSERT INTO acompanhamento" +
                        "(grupo_id, nome_acompanhamento" +
                        ",  usuario_cadastro_id)" +
                        "  VALUES(@grupo_id, @nome_acompanhamento " +
                        ", @usuario_cadastro_id )" +
                        " SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@nome_acompanhamento", SqlDbType.NVarChar).Value = model.nome_acompanhamento;
                    command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The value 0 makes AddWithValue infer Int, and marking it Output lets the
                    // batch write the new identity back into it after ExecuteNonQuery.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();
                    // The model is changed in place and also returned, so the caller's object
                    // carries the new key either way.
                    model.acompanhamento_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AcompanhamentoDAO.InserirRegistro"
                         + "\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        public void AtualizarRegistro(Acompanhamento model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // data_ultima_alteracao comes from the model rather than the server clock, so
                    // the caller must set it first. The row count is not checked, so an unknown id
                    // changes nothing and raises no error.
                    command.CommandText = " UPDATE acompanhamento " +
                        "     SET nome_acompanhamento = @nome_acompanhamento" +
                        ",           grupo_id = @grupo_id " +
                        ",          data_ultima_alteracao=@data_ultima_alteracao" +
                        ",          usuario_alteracao_id=@usuario_alteracao_id" +
                        "   WHERE acompanhamento_id = @acompanhamento_id";
                    command.Parameters.Add("@nome_acompanhamento", SqlDbType.NVarChar).Value = model.nome_acompanhamento;
                    command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
                    command.Parameters.Add("@acompanhamento_id", SqlDbType.Int).Value = model.acompanhamento_id;
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AcompanhamentoDAO.AtualizarRegistro"
                         + "\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Does nothing, so disposing the DAO leaves the shared connection open and usable.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Acompanhamento model)
        {
            bool excluiu = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM acompanhamento " +
                        " WHERE acompanhamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.acompanhamento_id;
                    // True only when at least one row matched; an id with no row returns false
                    // instead of throwing.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluiu = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return excluiu;
        }

        public Acompanhamento LocalizarRegistro(params object[] Keys)
        {
            Acompanhamento modelretorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao +
                        " WHERE acompanhamento_id=@Id";
                    // Only the first key is used. Calling with no arguments makes Keys empty, so
                    // this index throws and the catch rethrows it.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // With no matching row the method returns null. Only the first row is
                        // read, and GetInt32 or GetString throw on a NULL column because no
                        // IsDBNull check is made.
                        if (reader.HasRows)
                        {
                            modelretorno = new Acompanhamento();
                            reader.Read();
                            modelretorno.acompanhamento_id = reader.GetInt32(0);
                            modelretorno.grupo_id = reader.GetInt32(1);
                            modelretorno.nome_acompanhamento = reader.GetString(2);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return modelretorno;
        }

        /// <summary>
        /// Iterator method: nothing runs until the result is enumerated, and errors surface then,
        /// without the logging the insert and update paths do. The reader stays open across yields,
        /// so the connection is busy with it until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Acompanhamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended verbatim right after (NOLOCK), so it must start with a space,
                // for example " WHERE grupo_id = 3". A null cWHERE goes to the else branch, where
                // concatenating null adds nothing and gives the same text as the empty case.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao +
                    cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Acompanhamento()
                        {
                            acompanhamento_id = reader.GetInt32(0),
                            grupo_id = reader.GetInt32(1),
                            nome_acompanhamento = reader.GetString(2)
                        };
                    }
                }
            }
        }
    }
}
