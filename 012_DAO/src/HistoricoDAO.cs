using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace DAO
{
    public class HistoricoDAO : IDao<Historico>
    {
        /// <summary>
        /// Shared by every command built here; ExecuteNonQuery and ExecuteReader throw if it is not
        /// open.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The readers map columns by position: index 0 is historico_id and index 1 is
        /// nome_historico, so reordering this list changes what they read. It ends with a space
        /// after (NOLOCK), so a filter can be appended directly. NOLOCK lets these reads skip
        /// waiting on locks, at the cost of possibly seeing uncommitted rows.
        /// </summary>
        string sSqlPadrao = " SELECT historico_id  " +
                                  "  ,  nome_historico  " +
                                  "  ,  data_cadastro  " +
                                  "  ,  usuario_cadastro_id  " +
                                  "  ,  data_ultima_alteracao  " +
                                  "  ,  usuario_alteracao_id  " +
                                  "  " +
                                  "  FROM historico (NOLOCK) "
                          ;
        public HistoricoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts only the name and the creating user, then writes the generated key into
        /// model.historico_id and returns that same instance. It has no transaction parameter, and
        /// ADO.NET rejects the command if the connection has a pending local transaction.
        /// </summary>
        public Historico InserirRegistro(Historico model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch, so it returns the identity from this
                    // INSERT and not one created by a trigger in another scope.
                    cmd.CommandText = "INSERT INTO historico" +
                                      "(nome_historico" +
                                      ",usuario_cadastro_id " +
                                      ")" +

                             " VALUES(@nome_historico" +
                                   ",@usuario_cadastro_id);" +
                                   " SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nome_historico", SqlDbType.NVarChar).Value = model.nome_historico;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 makes @id an Int parameter; marking it Output lets the
                    // batch's SET fill it after execution.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // Value is typed as object, hence Convert.ToInt32; for example, a new row with
                    // identity 42 sets historico_id to 42.
                    model.historico_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // The text passed here names the method before the exception is rethrown;
                // ExcluirRegistro and LocalizarRegistro rethrow without this call.
                MsgErroException.GeraMsgException("Metodo : HistoricoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Overwrites the name, change date and changing user of the row matching historico_id. A
        /// nonexistent id updates zero rows and raises no error.
        /// </summary>
        public void AtualizarRegistro(Historico model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE historico " +
                                      "  SET nome_historico = @nome_historico" +
                                      "       ,data_ultima_alteracao=@data_ultima_alteracao" +
                                      "       ,usuario_alteracao_id=@usuario_alteracao_id" +
                                      "" +
                                      "   WHERE historico_id = @historico_id";


                    cmd.Parameters.Add("@nome_historico", SqlDbType.NVarChar).Value = model.nome_historico;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@historico_id", SqlDbType.Int).Value = model.historico_id;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Releases nothing; the connection given to the constructor stays open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was deleted, and false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(Historico model)
        {
            bool retorno = false;

            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM historico WHERE historico_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.historico_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        public List<Historico> ListaTodosRegistros(Historico model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Uses only Keys[0], sent as an Int parameter; an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches.
        /// </summary>
        public Historico LocalizarRegistro(params object[] Keys)
        {
            Historico retorno = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE historico_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {

                            retorno = new Historico();

                            // HasRows guarantees this single Read finds a row. Only the first two
                            // columns are copied, so the other properties keep their defaults.
                            dr.Read();
                            retorno.historico_id = dr.GetInt32(0);
                            retorno.nome_historico = dr.GetString(1);




                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Runs whatever SQL text is passed and returns every column of its result in a new
        /// DataTable.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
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
        /// An iterator: nothing executes until enumeration starts. The reader then holds the shared
        /// connection until enumeration ends or is disposed, so another command on it fails
        /// meanwhile unless MARS is enabled.
        /// </summary>
        public IEnumerable<Historico> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A non-empty cWHERE is appended verbatim, e.g. " WHERE historico_id > 10" gives
                // "... FROM historico (NOLOCK)  WHERE historico_id > 10". A null cWHERE
                // concatenates as empty and also yields the bare query.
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
                    while (reader.Read())
                    {
                        yield return new Historico()
                        {
                            historico_id = reader.GetInt32(0),
                            nome_historico = reader.GetString(1)

                        };
                    }
                }
            }


        }




    }
}
