/*
 * Maps rows of the setor table to POJOS.Setor objects and back, running parameterized SQL text
 * commands on a SqlConnection supplied by the caller. Each operation creates and disposes its own
 * SqlCommand, but the connection itself is never opened, closed or disposed here, so it must
 * already be open before any method is called. Read paths fill only setor_id and nome_setor,
 * although the shared SELECT returns six columns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class SetorDAO : IDao<POJOS.Setor>, IDisposable
    {
        /// <summary>
        /// Owned by the caller; Dispose below leaves it untouched.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Ends with a space so that a WHERE clause can be appended directly. Readers use column
        /// ordinals, so the first two columns must stay setor_id and nome_setor.
        /// </summary>
        private readonly string sSqlPadrao = "SELECT setor_id" +
         "         ,nome_setor" +
         "          ,data_cadastro" +
         "         ,data_ultima_alteracao" +
         "         ,usuario_cadastro_id" +
         "         ,usuario_alteracao_id" +
         "     FROM setor (NOLOCK) ";

        public SetorDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the same instance it received, with setor_id set to the identity value SQL
        /// Server generated for the new row.
        /// </summary>
        public POJOS.Setor InserirRegistro(POJOS.Setor model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY returns the identity created in this batch's scope, which is
                    // passed back through the @id output parameter.
                    cmd.CommandText = "INSERT INTO setor" +
                                                "(nome_setor," +
                                                 "usuario_cadastro_id )" +
                                   "  VALUES" +
                                        "(@nome_setor," +
                                         "@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                      cmd.Parameters.Add("@nome_setor", SqlDbType.NVarChar).Value = model.nome_setor;
                      cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The value 0 only lets AddWithValue infer an integer type for the output
                    // parameter. It is overwritten when the command runs.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    // For example, if the new row receives identity 15, model.setor_id becomes 15.
                    model.setor_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception excessao)
            {

                // Passes the method name and error text to MsgErroException.GeraMsgException, then
                // rethrows so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : SetorDAO.InsereRegistro" + "\n" +
                                                    " Erro :" + excessao.Message);
                throw excessao;
            }
            return model;
        }

        /// <summary>
        /// The affected row count is not checked, so an id that matches no row passes silently.
        /// </summary>
        public void AtualizarRegistro(POJOS.Setor model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE setor" +
                                      "      SET " +
                                      "           nome_setor = @nome_setor," +
                                     "            data_ultima_alteracao=@DataUltimaAlteracao," +
                                      "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                                      "   WHERE setor_id = @setor_id";


                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@nome_setor", SqlDbType.NVarChar).Value = model.nome_setor;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception excessao)
            {

                MsgErroException.GeraMsgException("Metodo : SetorDAO.AtualizarRegistro" + "\n" +
                                                    " Erro :" + excessao.Message);
                throw excessao;
            }
        }

        /// <summary>
        /// Has no body, so disposing this object does not close the shared connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Only setor_id is read from the model. Returns false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(POJOS.Setor model)
        {
            bool excluido = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM setor WHERE setor_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.setor_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        excluido = true;
                    }
                }
            }
            catch (Exception excessao)
            {

                throw excessao;
            }
            return excluido;
        }

        public List<POJOS.Setor> ListaTodosRegistros(POJOS.Setor model)
        {
            // Any call to this IDao member throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses only Keys[0] as setor_id. An empty Keys array throws IndexOutOfRangeException,
        /// which is rethrown.
        /// </summary>
        public POJOS.Setor LocalizarRegistro(params object[] Keys)
        {
            POJOS.Setor model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE setor_id=@Id";
                    

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {

                        // When no row matches, model stays null and null is returned.
                        if (reader.HasRows)
                        {
                            model = new POJOS.Setor();
                            // Reads only the first row, which is the single match for the id.
                            reader.Read();

                            model.setor_id = reader.GetInt32(0);
                            model.nome_setor = reader.GetString(1);

                        }

                    }
                }
            }
            catch (Exception excessao)
            {
                throw excessao;
            }
            return model;
        }


        /// <summary>
        /// As an iterator, it runs no SQL until enumeration starts. The reader stays open on the
        /// connection until the loop ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<POJOS.Setor> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE also yields the bare SELECT, because concatenating null adds
                // nothing. Otherwise cWHERE is appended as written, so it must begin with WHERE or
                // another clause.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }
              
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row produces a new Setor with only id and name set.
                        yield return new POJOS.Setor
                        {
                          setor_id = reader.GetInt32(0),
                          nome_setor = reader.GetString(1)
                        };
                    }
                }
            }
        }
    }
}
