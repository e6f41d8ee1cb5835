using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    public class PelagemDAO : IDao<Pelagem>, IDisposable
    {
        /// <summary>
        /// Supplied by the caller and used by every command here; this class never opens or closes
        /// it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The readers below rely on this column order: 0 id, 1 name, 2 and 3 dates, 4 and 5 user
        /// ids. Reordering it shifts every GetXxx index. Filters are appended after the trailing
        /// space.
        /// </summary>
        string sSqlPadrao = @"SELECT pelagem_id         ,nome_pelagem         ,data_cadastro         ,data_ultima_alteracao         ,usuario_cadastro_id         ,usuario_alteracao_id " +
                             "FROM pelagem (NOLOCK) ";
        public PelagemDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Pelagem InserirRegistro(Pelagem model)
        {

            try
            {
               using (SqlCommand cmd = _connection.CreateCommand())
                {
                    
                    cmd.CommandType = CommandType.Text;
                    // The batch inserts the row and then copies SCOPE_IDENTITY() into @id. That
                    // yields the key generated by this insert in this scope, not one produced by a
                    // trigger.
                    cmd.CommandText = "INSERT INTO pelagem(nome_pelagem,usuario_cadastro_id ) " +
                                    " VALUES(@nome_pelagem,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    // Only the name and the creator id are sent. The other columns get whatever
                    // the table supplies on insert.
                    cmd.Parameters.Add("@nome_pelagem", SqlDbType.NVarChar).Value = model.nome_pelagem;
                   
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 types @id as Int. Marking it Output lets ExecuteNonQuery
                    // fill it, and the new key is then stored on the same model instance that is
                    // returned.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    model.pelagem_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // A message naming the method and the error text goes to
                // MsgErroException.GeraMsgException, and then the exception is rethrown, so
                // callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : PelagemDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(Pelagem model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Only the name and the two change-audit columns are rewritten; the creation
                    // date and creator stay as stored. A pelagem_id that matches no row updates
                    // nothing and raises no error.
                    cmd.CommandText = " UPDATE pelagem " +
                                     "  SET nome_pelagem = @nome_pelagem," +
                                          "     data_ultima_alteracao=@DataUltimaAlteracao, " +
                                     "         usuario_alteracao_id=@UsuarioAlteracaoId " +
                                     "  WHERE pelagem_id = @pelagem_id";
                    cmd.Parameters.Add("@nome_pelagem", SqlDbType.NVarChar).Value = model.nome_pelagem;
                    
                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@pelagem_id", SqlDbType.Int).Value = model.pelagem_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PelagemDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Pelagem model)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM pelagem WHERE pelagem_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.pelagem_id;
                    // Returns true only when at least one row was removed, so an id that matches
                    // no row gives false.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public List<Pelagem> ListaTodosRegistros(Pelagem model)
        {
            // An empty filter lists the whole table. ToList enumerates to the end, which also
            // closes the reader before returning.
            return TodosRegistros("").ToList();
        }

        public Pelagem LocalizarRegistro(params object[] Keys)
        {
            Pelagem model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE pelagem_id=@Id";
                    // Keys[0] is the id. An empty Keys array throws IndexOutOfRangeException
                    // before the query runs.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // With no match the method returns null. Otherwise only the first row is
                        // read, and only the id and name are filled; the dates and user ids keep
                        // their defaults.
                        if (reader.HasRows)
                        {
                            model = new Pelagem();
                            reader.Read();

                            model.pelagem_id = reader.GetInt32(0);
                            model.nome_pelagem = reader.GetString(1);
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
        /// This is an iterator, so the query runs only when enumeration starts. The reader then
        /// holds the connection until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Pelagem> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // A non-empty cWHERE is appended as written, so it must carry its own keyword, as
                // in " WHERE pelagem_id > 10". A null cWHERE fails the test but concatenates to
                // the same text as "".
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // NULL dates become null and NULL user ids become 0. nome_pelagem is read
                        // with GetString and no NULL check, so that column is expected to hold
                        // text.
                        yield return new Pelagem
                         {
                            pelagem_id = reader.GetInt32(0),
                            nome_pelagem = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            usuario_cadastro_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                            usuario_alteracao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0


                    };
                    }
                }
            }
        }
    }
}
