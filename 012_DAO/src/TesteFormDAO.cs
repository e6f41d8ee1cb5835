/*
 * Maps rows of the teste_form table to TesteForm objects through the IDao contract, using a
 * connection the caller supplies and owns. Each operation creates its own SqlCommand on that
 * connection with typed parameters, and none accepts a transaction. Insert and update pass a
 * message built from a method label and the exception text to MsgErroException.GeraMsgException
 * before rethrowing; delete and lookup rethrow directly. Dispose releases nothing, so the
 * connection outlives this object.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class TesteFormDAO : IDao<TesteForm>, IDisposable
    {

        /// <summary>
        /// All commands share this connection. It is never opened or closed here.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT teste_form_id ,   teste_form_nome,   data_cadastro,   usuario_cadastro_id,   data_ultima_alteracao,   usuario_alteracao_id    FROM teste_form (NOLOCK) ";




        public TesteFormDAO(SqlConnection connection)
        {
            this._connection = connection;
        }


        /// <summary>
        /// Inserts only the name and creator and returns model with teste_form_id taken from
        /// SCOPE_IDENTITY. AddWithValue(0) creates the output parameter as Int, so the identity
        /// arrives as an integer; for example, identity 8 gives teste_form_id 8.
        /// </summary>
        public TesteForm InserirRegistro(TesteForm model)
        {
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = "INSERT INTO teste_form( teste_form_nome , usuario_cadastro_id  )  VALUES(@teste_form_nome , @usuario_cadastro_id ) SET @id = SCOPE_IDENTITY()";
                    comand.Parameters.Add("@teste_form_nome", System.Data.SqlDbType.NVarChar).Value = model.teste_form_nome;
                    comand.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    comand.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    comand.ExecuteNonQuery();
                    model.teste_form_id = Convert.ToInt32(comand.Parameters["@id"].Value);
                }

            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TesteFormDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }

            return model;

        }

        /// <summary>
        /// Rewrites name, change date and changer of the row with model.teste_form_id, taking the
        /// change date from the model rather than the clock. A missing id updates nothing and
        /// raises no error.
        /// </summary>
        public void AtualizarRegistro(TesteForm model)
        {
            
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = @" UPDATE teste_form 
     SET teste_form_nome = @teste_form_nome, 
          data_ultima_alteracao=@data_ultima_alteracao,
         usuario_alteracao_id=@usuario_alteracao_id  
   WHERE teste_form_id = @teste_form_id";

                    comand.Parameters.Add("@teste_form_nome", System.Data.SqlDbType.NVarChar).Value = model.teste_form_nome;
                    comand.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    comand.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;


                    comand.Parameters.Add("@teste_form_id", System.Data.SqlDbType.Int).Value = model.teste_form_id;
                    comand.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TesteFormDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Does nothing, so disposing this object neither closes nor disposes the shared
        /// connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true if at least one row with that id was deleted, false otherwise.
        /// </summary>
        public bool ExcluirRegistro(TesteForm model)
        {
            bool isOk = false;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = "DELETE FROM teste_form  WHERE teste_form_id=@Id";
                    comand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.teste_form_id;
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
        /// Reads the row whose id is Keys[0] and returns null when none matches. teste_form_nome is
        /// read without a NULL check, so a NULL name throws.
        /// </summary>
        public TesteForm LocalizarRegistro(params object[] Keys)
        {
            TesteForm obj = null;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = sSqlPadrao + " WHERE teste_form_id=@Id";
                    comand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = comand.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            obj = new TesteForm();
                            reader.Read();
                            obj.teste_form_id = reader.GetInt32(0);
                            obj.teste_form_nome = reader.GetString(1);
                            obj.data_cadastro = reader.IsDBNull(2) ? new DateTime?() : reader.GetDateTime(2);
                            // Two assignments share this line: the creator defaults to 0 and the
                            // change date to null when the column is NULL.
                            obj.usuario_cadastro_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0; obj.data_ultima_alteracao = reader.IsDBNull(4) ? new DateTime?() : reader.GetDateTime(4);
                            obj.usuario_alteracao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;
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
        /// Enumeration is lazy: the query runs when iteration starts and the reader stays open
        /// until it ends. cWHERE must carry its own WHERE keyword because it is appended right
        /// after the trailing space of sSqlPadrao. A null cWHERE behaves like an empty one.
        /// </summary>
        public IEnumerable<TesteForm> TodosRegistros(string cWHERE)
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
                        TesteForm model = new TesteForm()
                        {
                            teste_form_id = reader.GetInt32(0),
                            teste_form_nome = reader.GetString(1),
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
