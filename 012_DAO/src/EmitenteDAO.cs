using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using POJOS;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace DAO
{
    public class EmitenteDAO : IDao<Emitente>, IDisposable {
        private SqlConnection _connection;
        private string sSqlPadrao = " SELECT emitente_id,  cpfcnpj_emitente ,  nome_emitente   FROM emitente (NOLOCK) ";
        public EmitenteDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Emitente InserirRegistro(Emitente model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // T-SQL accepts the SET without a separating semicolon. SCOPE_IDENTITY is read
                    // in the same batch so it refers to this INSERT.
                    command.CommandText = " INSERT INTO emitente (cpfcnpj_emitente ,  nome_emitente )  VALUES (@cpfcnpj_emitente ,  @nome_emitente ) SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@cpfcnpj_emitente", SqlDbType.NVarChar).Value = model.CpfCnpjEmitente;
                    command.Parameters.Add("@nome_emitente", SqlDbType.NVarChar).Value = model.NomeEmitente;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.IdEmitente = Convert.ToInt32((command.Parameters["@id"].Value));
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites both text columns of the row named by model.IdEmitente. If that id does not
        /// exist, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(Emitente model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE emitente SET cpfcnpj_emitente = @cpfcnpj_emitente,  nome_emitente = @nome_emitente  WHERE emitente_id = @emitente_id";
                    command.Parameters.Add("@cpfcnpj_emitente", SqlDbType.NVarChar).Value = model.CpfCnpjEmitente;
                    command.Parameters.Add("@nome_emitente", SqlDbType.NVarChar).Value = model.NomeEmitente;
                    command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.IdEmitente;
                    command.ExecuteNonQuery();
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Only model.IdEmitente is used. Returns true when a row was deleted and false when the id
        /// does not exist.
        /// </summary>
        public bool ExcluirRegistro(Emitente model)
        {
            bool oRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM emitente WHERE emitente_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdEmitente;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        oRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return oRetorno;
        }

        /// <summary>
        /// ToList reads every row before returning, so the reader is closed by the time the list
        /// comes back.
        /// </summary>
        public List<Emitente> ListaTodosRegistros(Emitente model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Only Keys[0] is read, and it must convert to an int id. Passing no keys throws
        /// IndexOutOfRangeException. Returns null when no row matches.
        /// </summary>
        public Emitente LocalizarRegistro(params object[] Keys)
        {
            Emitente model = null;   
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText =sSqlPadrao + " WHERE emitente_id=@Id" ;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            model = new Emitente();
                            reader.Read();
                            model.IdEmitente = reader.GetInt32(0);
                            // GetString throws if cpfcnpj_emitente or nome_emitente is NULL.
                            model.CpfCnpjEmitente = reader.GetString(1);
                            model.NomeEmitente = reader.GetString(2);

                        };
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
        /// Runs any SQL text and returns the full result as a DataTable. SqlDataAdapter.Fill opens
        /// a closed connection for the call and leaves it in the state it found it.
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
        /// cWHERE is appended as raw text. For example, " WHERE emitente_id &gt; 10" gives "...FROM
        /// emitente (NOLOCK)  WHERE emitente_id &gt; 10". An empty string returns the whole table.
        /// The query runs only when enumeration begins.
        /// </summary>
        public IEnumerable<Emitente> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                if(cWHERE=="")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao+cWHERE;
                }


                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Emitente()
                        {
                           IdEmitente=reader.GetInt32(0),
                           CpfCnpjEmitente=reader.GetString(1),
                           NomeEmitente=reader.GetString(2),

                        };
                    }
                }
            }
        }
    }
}
