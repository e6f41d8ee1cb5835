using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using POJOS;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// No method here accepts a SqlTransaction, so none may be called while the connection has a
    /// pending transaction.
    /// </summary>
    public class ImpressoraDAO: IDao<POJOS.Impressora>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Readers map positions 0 to 3; the audit columns at positions 4 to 7 are selected but
        /// never read into the model.
        /// </summary>
        string sSqlPadrao = "SELECT impressora_id , nome_impressora ,   setor_id, caminho_impressora ,   data_cadastro,    data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id       FROM impressora (NOLOCK)";
        public ImpressoraDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the same model with impressora_id set from SCOPE_IDENTITY, read after the
        /// command runs; for example, a new identity of 12 sets model.impressora_id to 12. Errors
        /// are reported through MsgErroException and then rethrown.
        /// </summary>
        public Impressora InserirRegistro(Impressora model)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;

                    comando.CommandText =
                       "INSERT INTO impressora" +
                        "(nome_impressora ,  setor_id, caminho_impressora ,   usuario_cadastro_id)" +
                        " VALUES" +
                        "(@nome_impressora , @setor_id, @caminho_impressora , @usuario_cadastro_id ) SET @id = SCOPE_IDENTITY()";


                    comando.Parameters.Add("@nome_impressora", SqlDbType.NVarChar).Value = model.nome_impressora;
                    comando.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;
                    comando.Parameters.Add("@caminho_impressora", SqlDbType.NVarChar).Value = model.caminho_impressora;
                    comando.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // AddWithValue with 0 makes @id an Int; as an output parameter, its initial
                    // value is replaced by the server.
                    comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    comando.ExecuteNonQuery();
                    model.impressora_id = Convert.ToInt32(comando.Parameters["@id"].Value);
                }
            }
            catch(Exception ex) 
            {
                MsgErroException.GeraMsgException("Metodo : ImpressoraDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Rewrites the name, sector, path and audit fields of the row matching impressora_id; a
        /// missing id updates nothing and raises no error. data_ultima_alteracao always comes from
        /// the model here.
        /// </summary>
        public void AtualizarRegistro(Impressora model)
        {
            try
            {

                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = " UPDATE impressora " +
                                          "     SET setor_id = @setor_id," +
                                          "           caminho_impressora = @caminho_impressora ," +
                                          "           nome_impressora = @nome_impressora ," +
                                          "          data_ultima_alteracao=@data_ultima_alteracao," +
                                          "          usuario_alteracao_id=@usuario_alteracao_id" +
                                          "   WHERE impressora_id = @impressora_id";


                    comando.Parameters.Add("@nome_impressora", SqlDbType.NVarChar).Value = model.nome_impressora;
                    // Parameters are matched by name, so adding them in a different order from the
                    // SQL text has no effect.
                    comando.Parameters.Add("@impressora_id", SqlDbType.Int).Value = model.impressora_id;

                    comando.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;
                    comando.Parameters.Add("@caminho_impressora", SqlDbType.NVarChar).Value = model.caminho_impressora;
                    comando.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    comando.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;

                    comando.ExecuteNonQuery();


                }

            }
            catch(Exception ex) 
            {
                MsgErroException.GeraMsgException("Metodo : ImpressoraDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Releases nothing: the connection belongs to the caller, so disposing this object leaves
        /// it open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// True when a row with model.impressora_id was removed, false when none existed.
        /// </summary>
        public bool ExcluirRegistro(Impressora model)
        {
            bool excluido = false;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = "DELETE FROM impressora  WHERE impressora_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.impressora_id;

                    if (comando.ExecuteNonQuery() > 0)
                    {
                        excluido = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return excluido;

        }

        /// <summary>
        /// ToList drains the iterator, so the reader is closed before this returns and the
        /// connection is free for other commands.
        /// </summary>
        public List<Impressora> ListaTodosRegistros(Impressora model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Uses only Keys[0] as the Int key, throws on an empty array, and returns null when
        /// nothing matches. The four mapped columns are read without NULL checks, so they must hold
        /// values.
        /// </summary>
        public Impressora LocalizarRegistro(params object[] Keys)
        {
            Impressora modelRetorno = null;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sSqlPadrao + " WHERE impressora_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            modelRetorno = new Impressora();
                            reader.Read();
                            {

                                modelRetorno.impressora_id = reader.GetInt32(0);
                                modelRetorno.nome_impressora = reader.GetString(1);
                                modelRetorno.setor_id = reader.GetInt32(2);
                                modelRetorno.caminho_impressora = reader.GetString(3);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return modelRetorno;


        }

        public IEnumerable<Impressora> TodosRegistros(string cWHERE)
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
                    command.CommandText = (sSqlPadrao + cWHERE);
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Impressora model = new Impressora
                        {
                            impressora_id = reader.GetInt32(0),
                            nome_impressora = reader.GetString(1),
                            setor_id = reader.GetInt32(2),
                            caminho_impressora = reader.GetString(3),

                        };

                        yield return model;
                    }

                }
            }
        }


    }
}
