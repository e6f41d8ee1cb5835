using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    public class PastoDAO : IDao<Pasto>, IDisposable
    {
        /// <summary>
        /// The connection is never opened, closed or disposed here, so it must already be open
        /// before any call.
        /// </summary>
        private SqlConnection _connection;
         private string sSqlPadrao = "SELECT pasto_id"+
        ",nome_pasto "+
        ",tipo "+
        ",empresa_id"+
        ",data_cadastro"+
        ",data_ultima_alteracao"+
        ",usuario_cadastro_id"+
        ",usuario_alteracao_id"+
        " FROM pasto (NOLOCK) ";

        public PastoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Pasto InserirRegistro(Pasto model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO pasto(nome_pasto,tipo,empresa_id,usuario_cadastro_id )" +
                        " VALUES(" +
                        "@nome_pasto,@tipo,@empresa_id,@usuario_cadastro_id); " +
                        "SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@nome_pasto", System.Data.SqlDbType.NVarChar).Value = model.nome_pasto;
                    command.Parameters.Add("@tipo", System.Data.SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id; 
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue infers the parameter type from the int 0. Setting Direction to
                    // Output makes SqlClient copy back the value set in the batch after execution.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    // The generated key is written into the same model instance that is returned,
                    // so the caller sees the new id: an insert that generates identity 42 returns
                    // the model with pasto_id 42.
                    model.pasto_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The message names the method and carries the database error text, and the
                // exception is rethrown afterwards, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : PastoDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }


        /// <summary>
        /// Rewrites every editable column of the row matching model.pasto_id. The affected-row
        /// count is ignored, so an id with no row passes without error.
        /// </summary>
        public void AtualizarRegistro(Pasto model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE pasto " +
                    "      SET nome_pasto = @nome_pasto," +
                    "           tipo=@tipo," +
                    "          empresa_id=@empresa_id,"+
                    "          data_ultima_alteracao=@data_ultima_alteracao," +
                    "          usuario_alteracao_id=@usuario_alteracao_id" +
 "   WHERE pasto_id = @pasto_id";
                    command.Parameters.Add("@nome_pasto", System.Data.SqlDbType.NVarChar).Value = model.nome_pasto;
                    command.Parameters.Add("@tipo", System.Data.SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id; 
                    command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // Parameters bind by name, so it does not matter that the key parameter is
                    // added last.
                    command.Parameters.Add("@pasto_id", System.Data.SqlDbType.Int).Value = model.pasto_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                 MsgErroException.GeraMsgException("Metodo : PastoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                 throw ex;
            }
        }

        /// <summary>
        /// Releases nothing; closing the connection remains the caller's job.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when the delete removed at least one row with the model's pasto_id.
        /// </summary>
        public bool ExcluirRegistro(Pasto model)
        {
            Boolean ok = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM pasto" +
                                  " WHERE pasto_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.pasto_id; 
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ok;
        }

        /// <summary>
        /// Uses only Keys[0], as the pasto_id. An empty Keys array throws IndexOutOfRangeException,
        /// and a missing row gives null.
        /// </summary>
        public Pasto LocalizarRegistro(params Object[] Keys)
        {
            Pasto reg = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = this.sSqlPadrao + " WHERE pasto_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first row is mapped, and only id, name, tipo and empresa_id;
                        // the dates and user ids stay at their defaults. A NULL in any of these
                        // four columns makes the typed getter throw.
                        if (reader.HasRows)
                        {
                            reg = new Pasto();
                            reader.Read();
                            reg.pasto_id = reader.GetInt32(0);
                            reg.nome_pasto = reader.GetString(1);
                            reg.tipo = reader.GetString(2);
                            reg.empresa_id = reader.GetInt32(3);  
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return reg;
        }

        /// <summary>
        /// Runs as an iterator: the query runs when enumeration starts, and the command and reader
        /// stay open on the connection until enumeration finishes or is disposed.
        /// </summary>
        public IEnumerable<Pasto> TodosRegistros(String cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // cWHERE is appended as given: "WHERE empresa_id = 3" yields "... FROM pasto
                // (NOLOCK) WHERE empresa_id = 3". A null cWHERE concatenates as empty and gives
                // the plain select.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                      
                        yield return new Pasto()
                        {
                            pasto_id = reader.GetInt32(0),
                            nome_pasto = reader.GetString(1),
                            tipo = reader.GetString(2),
                            empresa_id = reader.GetInt32(3),
                            data_cadastro = reader.IsDBNull(4) ? null : (DateTime?)reader.GetDateTime(4),
                            data_ultima_alteracao = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5),
                            usuario_cadastro_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6),
                            usuario_alteracao_id = reader.IsDBNull(7) ? 0 : reader.GetInt32(7)
                        };
                    }
                }
            }
        }

       
    }
}
