/*
 * Stores and reads tarefa_executada rows (task name, station name, company id and a registration
 * date) as TarefaExecutada objects. Every method uses a caller-supplied SqlConnection that all of
 * them share and none opens or closes. Besides insert, update, delete, lookup by id and a filtered
 * listing, UltimaDataMovimento returns the date part of the newest row for a company and task
 * name. Reads use sSqlPadrao, whose column order fixes the reader ordinals. Insert and update
 * errors are also passed to MsgErroException.GeraMsgException before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class TarefaExecudadaDAO : IDao<TarefaExecutada>, IDisposable
    {
        /// <summary>
        /// Shared by every command; assigned only in the constructor.
        /// </summary>
        SqlConnection _connection;

        private string sSqlPadrao = "SELECT tarefa_executada_id, tarefa_executada_nome, nome_estacao, data_cadastro " +
                                    " FROM tarefa_executada (NOLOCK)";

        public TarefaExecudadaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts name, station and company id, then writes the new identity into
        /// model.tarefa_executada_id and returns the same instance. This statement does not supply
        /// data_cadastro.
        /// </summary>
        public TarefaExecutada InserirRegistro(TarefaExecutada model)
        {
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch yields the id created by this INSERT, which
                    // is returned through the @id output parameter.
                    com.CommandText = "INSERT INTO tarefa_executada" +
                                       "(tarefa_executada_nome, nome_estacao, empresa_id)" +
                                       " VALUES" +
                                       "(" +
                                       "@tarefa_executada_nome" +
                                       ", @nome_estacao" +
                                       ", @empresa_id" +
                                       ")" +
                                       " SET @id = SCOPE_IDENTITY()";

                    com.Parameters.Add("@tarefa_executada_nome", SqlDbType.NVarChar).Value = model.tarefa_executada_nome;
                    com.Parameters.Add("@nome_estacao", SqlDbType.NVarChar).Value = model.nome_estacao;
                    com.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    com.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    com.ExecuteNonQuery();

                    model.tarefa_executada_id = Convert.ToInt32(com.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // The error text goes to MsgErroException.GeraMsgException, and the exception is
                // then rethrown so callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : ANPDAO.InserirRegistro\n Erro :" + ex.Message);

                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Changes only the name and station of the row with model.tarefa_executada_id. empresa_id
        /// and data_cadastro stay as stored, and an unmatched id updates nothing without raising an
        /// error.
        /// </summary>
        public void AtualizarRegistro(TarefaExecutada model)
        {
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = " UPDATE tarefa_executada " +
                         "     SET tarefa_executada_nome = @tarefa_executada_nome, " +
                          "          nome_estacao = @nome_estacao " +
                          "   WHERE tarefa_executada_id = @tarefa_executada_id";

                    com.Parameters.Add("@tarefa_executada_nome", SqlDbType.NVarChar).Value = model.tarefa_executada_nome;
                    com.Parameters.Add("@nome_estacao", SqlDbType.NVarChar).Value = model.nome_estacao;
                    com.Parameters.Add("@tarefa_executada_id", SqlDbType.Int).Value = model.tarefa_executada_id;

                    com.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ANPDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so a using block around an instance raises
        /// at its end; the connection is not released here.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the date of the row with the highest tarefa_executada_id for the given company
        /// and task name. Returns null when there is no such row or its data_cadastro is NULL.
        /// </summary>
        public DateTime? UltimaDataMovimento(int EmpresaId, string nome)
        {
            DateTime? retorno = null;
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    // The CAST to date drops the time, so the DateTime read back always has a
                    // midnight time. Ordering by id rather than by date picks the last inserted
                    // row, even if an older date was stored in it.
                    string querySQL = "SELECT TOP 1  cast(data_cadastro as date)" +
                                      " FROM tarefa_executada (nolock) " +
                                      " WHERE empresa_id = @Id AND tarefa_executada_nome=@Nome " +
                                      " order by tarefa_executada_id desc";
                    com.CommandText = querySQL;
                    com.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    com.Parameters.Add("@Nome", SqlDbType.NVarChar).Value = nome;
                    using (SqlDataReader Rs = com.ExecuteReader())
                    {
                        if (Rs.HasRows)
                        {
                            Rs.Read();
                            retorno = Rs.IsDBNull(0) ? null : (Nullable<DateTime>)Rs.GetDateTime(0);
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
        /// Deletes by model.tarefa_executada_id. Returns true when a row was removed and false when
        /// none had that id.
        /// </summary>
        public bool ExcluirRegistro(TarefaExecutada model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = "DELETE FROM tarefa_executada WHERE tarefa_executada_id=@Id";
                    com.Parameters.Add("@Id", SqlDbType.Int).Value = model.tarefa_executada_id;
                    if (com.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Loads one row by the id in Keys[0], returning null when none matches. An empty Keys
        /// array throws IndexOutOfRangeException before the query runs.
        /// </summary>
        public TarefaExecutada LocalizarRegistro(params object[] Keys)
        {
            TarefaExecutada retorno = null;
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = sSqlPadrao + " WHERE tarefa_executada_id=@Id";
                    com.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader Rs = com.ExecuteReader())
                    {
                        if (Rs.HasRows)
                        {
                            retorno = new TarefaExecutada();
                            Rs.Read();
                            retorno.tarefa_executada_id = Rs.GetInt32(0);
                            retorno.tarefa_executada_nome = Rs.GetString(1);
                            retorno.nome_estacao = Rs.GetString(2);
                            // Only data_cadastro is checked for NULL; name and station must be
                            // non-NULL or GetString throws.
                            retorno.data_cadastro = Rs.IsDBNull(3) ? null : (Nullable<DateTime>)Rs.GetDateTime(3);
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
        /// The query runs only on the first MoveNext, and the reader holds the connection until
        /// enumeration ends. An empty cWHERE runs the bare SELECT; other text is appended verbatim,
        /// so " WHERE empresa_id = 3" needs its leading space.
        /// </summary>
        public IEnumerable<TarefaExecutada> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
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
                        yield return new TarefaExecutada()
                        {
                            tarefa_executada_id = reader.GetInt32(0)
                            ,
                            tarefa_executada_nome = reader.GetString(1)
                            ,
                            nome_estacao = reader.GetString(2)
                            ,
                            data_cadastro = reader.IsDBNull(3) ? null : (Nullable<DateTime>)reader.GetDateTime(3)
                        };
                    }
                }
            }
        }

        public List<TarefaExecutada> ListaTodosRegistros(TarefaExecutada model)
        {
            throw new NotSupportedException();
        }
    }
}
