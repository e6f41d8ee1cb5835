using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Dispose is empty, so disposing the DAO leaves the shared connection open and in the caller's
    /// hands.
    /// </summary>
    public class TransferenciaDAO : IDao<Transferencia>, IDisposable
    {
        SqlConnection _connection;
        string sSqlPadrao = "SELECT transferencia_id         " +
                                     ",data_transferencia        " +
                                     ",empresa_origem        " +
                                     ",empresa_destino        " +
                                     ",local_estoque_origem        " +
                                     ",local_estoque_destino        " +
                                     ",status_transferencia        " +
                                     ",usuario_cadastro_id     FROM transferencia (NOLOCK) ";

        public TransferenciaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        
        public Transferencia InserirRegistro(Transferencia model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                command.CommandType = CommandType.Text;
                command.CommandText = "INSERT INTO transferencia" +
                                 "(data_transferencia,empresa_origem,empresa_destino,local_estoque_origem,local_estoque_destino,status_transferencia,usuario_cadastro_id " +
                                 ") " +
                                 " VALUES(@data_transferencia,@empresa_origem,@empresa_destino,@local_estoque_origem,@local_estoque_destino,@status_transferencia,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";

                command.Parameters.Add("@data_transferencia", SqlDbType.DateTime).Value = model.data_transferencia;
                command.Parameters.Add("@empresa_origem", SqlDbType.Int).Value = model.empresa_origem_id;
                command.Parameters.Add("@empresa_destino", SqlDbType.Int).Value = model.empresa_destino_id;
                command.Parameters.Add("@local_estoque_origem", SqlDbType.Int).Value = model.local_estoque_origem_id;
                command.Parameters.Add("@local_estoque_destino", SqlDbType.Int).Value = model.local_estoque_destino_id;
                command.Parameters.Add("@status_transferencia", SqlDbType.NVarChar).Value = model.status_transferencia;
                command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                command.ExecuteNonQuery();
                model.transferencia_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // The message is built from e.Message, and the same exception is then rethrown to
                // the caller.
                MsgErroException.GeraMsgException("Metodo : CargoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }

            return model;
        }
        /// <summary>
        /// Rewrites the row with the matching transferencia_id; usuario_cadastro_id is not in the
        /// SET list and keeps the value stored at insert. No error is raised when no row matches.
        /// </summary>
        public void AtualizarRegistro(Transferencia model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                command.CommandType = CommandType.Text;
                command.CommandText = " UPDATE transferencia" +
                                   " SET data_transferencia = @data_transferencia, " +
                                   "  empresa_origem=@empresa_origem, " +
                                   "  empresa_destino=@empresa_destino, " +
                                   "  local_estoque_origem=@local_estoque_origem, " +
                                   "  local_estoque_destino=@local_estoque_destino, " +
                                   "  status_transferencia=@status_transferencia " +
                                   " WHERE transferencia_id = @transferencia_id";

                command.Parameters.Add("@data_transferencia", SqlDbType.DateTime).Value = model.data_transferencia;
                command.Parameters.Add("@empresa_origem", SqlDbType.Int).Value = model.empresa_origem_id;
                command.Parameters.Add("@empresa_destino", SqlDbType.Int).Value = model.empresa_destino_id;
                command.Parameters.Add("@local_estoque_origem", SqlDbType.Int).Value = model.local_estoque_origem_id;
                command.Parameters.Add("@local_estoque_destino", SqlDbType.Int).Value = model.local_estoque_destino_id;
                command.Parameters.Add("@status_transferencia", SqlDbType.NVarChar).Value = model.status_transferencia;
                command.Parameters.Add("@transferencia_id", SqlDbType.Int).Value = model.transferencia_id;
                command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Changes only status_transferencia for the given id; a non-null Tran lets the status
        /// change commit or roll back together with the other commands in that transaction, and
        /// null runs it on its own.
        /// </summary>
        public void AtualizarStatus(Transferencia model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE transferencia" +
                                       " SET status_transferencia=@status_transferencia " +
                                       "   WHERE transferencia_id = @transferencia_id";

                    command.Parameters.Add("@status_transferencia", SqlDbType.NVarChar).Value = model.status_transferencia;
                    command.Parameters.Add("@transferencia_id", SqlDbType.Int).Value = model.transferencia_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        public void Dispose()
        {
        }
        /// <summary>
        /// Deletes by model.transferencia_id only; returns true when at least one row went away and
        /// false when the id was absent. Unlike the insert and update methods it rethrows without
        /// calling GeraMsgException.
        /// </summary>
        public bool ExcluirRegistro(Transferencia model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM transferencia WHERE transferencia_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.transferencia_id;
                
                    if (command.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }

                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return bRetorno;
        }

        /// <summary>
        /// The model argument is not used; an empty filter selects every row, and copying into a
        /// List drains the iterator so its reader is closed before the list is returned.
        /// </summary>
        public List<Transferencia> ListaTodosRegistros(Transferencia model)
        {
            return new List<Transferencia>(TodosRegistros(""));
        }

        /// <summary>
        /// Keys[0] is bound as the id, so an empty Keys throws before the query runs. Returns null
        /// on no match and maps only the first row otherwise; every column is read without a NULL
        /// check, so a NULL in any of ordinals 1 to 6 throws.
        /// </summary>
        public Transferencia LocalizarRegistro(params object[] Keys)
        {
            Transferencia model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =  sSqlPadrao + " WHERE transferencia_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Transferencia();
                            reader.Read();

                            model.transferencia_id = reader.GetInt32(0);
                            model.data_transferencia = reader.GetDateTime(1);
                            model.empresa_origem_id = reader.GetInt32(2);
                            model.empresa_destino_id = reader.GetInt32(3);
                            model.local_estoque_origem_id = reader.GetInt32(4);
                            model.local_estoque_destino_id = reader.GetInt32(5);
                            model.status_transferencia = reader.GetString(6);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }

        /// <summary>
        /// cWHERE is appended as raw SQL right after the FROM clause, so it must carry its own
        /// keyword and leading space, e.g. " WHERE empresa_origem = 3" yields only rows whose
        /// origin company is 3. An empty string returns all rows; null takes the else branch, and
        /// concatenating null adds nothing, so it too returns all rows. The query runs only once
        /// enumeration begins, and the reader holds the connection until enumeration ends.
        /// </summary>
        public IEnumerable<Transferencia> TodosRegistros(string cWHERE)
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
                        // Each row becomes a new object; usuario_cadastro_id is not assigned
                        // because ordinal 7 is never read.
                        yield return new Transferencia()
                        {
                            transferencia_id = reader.GetInt32(0),
                            data_transferencia = reader.GetDateTime(1),
                            empresa_origem_id = reader.GetInt32(2),
                            empresa_destino_id = reader.GetInt32(3),
                            local_estoque_origem_id = reader.GetInt32(4),
                            local_estoque_destino_id = reader.GetInt32(5),
                            status_transferencia = reader.GetString(6),
                            
                            
                        };
                    }
                }
            }
        }
     

       
                
       


    }
}
