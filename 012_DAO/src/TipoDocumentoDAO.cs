/*
 * Reads and writes the tipo_documento table for the IDao contract over a caller-owned
 * SqlConnection, turning rows into TipoDocumento objects. Each method creates its own SqlCommand
 * with typed parameters, and none takes a transaction. Insert and update pass a message built from
 * a method label and the exception text to MsgErroException.GeraMsgException and then rethrow; the
 * other methods rethrow directly. getDataTable offers a free-form query path alongside the typed
 * lookups.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class TipoDocumentoDAO : IDao<TipoDocumento>, IDisposable
    {
        /// <summary>
        /// Shared connection. This class never opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT tipo_documento_id, nome_tipo_documento, data_cadastro,      usuario_cadastro_id, data_ultima_alteracao,  usuario_alteracao_id  FROM tipo_documento";

        public TipoDocumentoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Inserts the name and creator, then copies the SCOPE_IDENTITY value from the Int output
        /// parameter into model.tipo_documento_id and returns the same instance.
        /// </summary>
        public TipoDocumento InserirRegistro(TipoDocumento model)
        {
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = "INSERT INTO tipo_documento(nome_tipo_documento,  usuario_cadastro_id )  VALUES(  @nome_tipo_documento, @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";
                    comand.Parameters.Add("@nome_tipo_documento", System.Data.SqlDbType.NVarChar).Value = model.nome_tipo_documento;
                    comand.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    comand.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    comand.ExecuteNonQuery();
                    model.tipo_documento_id = Convert.ToInt32(comand.Parameters["@id"].Value);
                }

            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TipoDocumentoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }

            return model;

        }

        /// <summary>
        /// Sets name, change date and changer for the row with model.tipo_documento_id, taking the
        /// change date from the model. If no row matches, zero rows are updated and no error is
        /// raised.
        /// </summary>
        public void AtualizarRegistro(TipoDocumento model)
        {
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = @" UPDATE tipo_documento 
     SET nome_tipo_documento = @nome_tipo_documento, 
          data_ultima_alteracao=@data_ultima_alteracao,
         usuario_alteracao_id=@usuario_alteracao_id  
   WHERE tipo_documento_id = @tipo_documento_id";

                    comand.Parameters.Add("@nome_tipo_documento", System.Data.SqlDbType.NVarChar).Value = model.nome_tipo_documento;
                    comand.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    comand.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    comand.Parameters.Add("@tipo_documento_id", System.Data.SqlDbType.Int).Value = model.tipo_documento_id;
                    comand.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TipoDocumentoDAO.AtualizarRegistro\n Erro :" + e.Message);
          
                throw e;
            }
        }

        /// <summary>
        /// Does nothing, so the connection stays with its owner.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was removed and false when the id was not found.
        /// </summary>
        public bool ExcluirRegistro(TipoDocumento model)
        {
            bool isOk = false;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = "DELETE FROM tipo_documento  WHERE tipo_documento_id=@Id";
                    comand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.tipo_documento_id;
                    if (comand.ExecuteNonQuery() > 0)
                    {
                        isOk = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return isOk;
        }

        /// <summary>
        /// Looks up the row with id Keys[0]. An empty Keys array throws IndexOutOfRangeException,
        /// and no match returns null.
        /// </summary>
        public TipoDocumento LocalizarRegistro(params object[] Keys)
        {
            TipoDocumento obj = null;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = sSqlPadrao + " WHERE tipo_documento_id=@Id";
                    comand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = comand.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            obj = new TipoDocumento();
                            reader.Read();
                            obj.tipo_documento_id = reader.GetInt32(0);
                            obj.nome_tipo_documento = reader.GetString(1);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return obj;
        }

        /// <summary>
        /// Executes the supplied SQL text unchanged and buffers every row into a new DataTable.
        /// Fill opens a closed connection for the call and closes it again.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand comand = _connection.CreateCommand())
            {
                comand.CommandType = System.Data.CommandType.Text;
                comand.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(comand);
                    DataTable dataTable = new DataTable();
                    dataAdapter.Fill(dataTable);
                    return dataTable;

                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        /// <summary>
        /// Yields TipoDocumento objects lazily. The command runs when enumeration begins, and the
        /// reader holds the connection until iteration ends or the enumerator is disposed. An empty
        /// or null cWHERE returns every row.
        /// </summary>
        public IEnumerable<TipoDocumento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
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
                        TipoDocumento model = new TipoDocumento()
                        {
                            tipo_documento_id = reader.GetInt32(0),
                            nome_tipo_documento = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? new DateTime?() : reader.GetDateTime(2),
                            usuario_cadastro_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            data_ultima_alteracao = reader.IsDBNull(4) ? new DateTime?() : reader.GetDateTime(4),
                            usuario_alteracao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0
                        };
                        yield return model;
                    }

                }
            }
        }
    }
}
