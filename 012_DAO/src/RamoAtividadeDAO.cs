/*
 * Reads and writes the ramo_atividade table as RamoAtividade objects through a SqlConnection that
 * the caller opens and manages. It offers a parameterized INSERT that returns its identity, an
 * UPDATE and a DELETE by ramo_atividade_id, a single-row lookup and a lazily streamed query. Both
 * readers copy only the id and the name, even though the shared SELECT also returns the audit
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using POJOS;

namespace DAO
{
    public class RamoAtividadeDAO: IDao<RamoAtividade>
    {
        private SqlConnection _connection;
        private string sSqlPadrao = @"SELECT ramo_atividade_id, nome_ramo_atividade ,   data_cadastro,    data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id      FROM ramo_atividade (NOLOCK)";

        //construtor        
        public RamoAtividadeDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Função para inserir um registro novo
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RamoAtividade InserirRegistro(RamoAtividade model)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Writes only the name and the creating user. SET @id = SCOPE_IDENTITY() in
                    // the same batch reports the identity from this INSERT through the output
                    // parameter added below.
                    command.CommandText = "INSERT INTO ramo_atividade(nome_ramo_atividade,   usuario_cadastro_id )"+
                                                         " VALUES(" +
                                                         " @nome_ramo_atividade,"+
                                                         " @usuario_cadastro_id"+
                                                         " ) SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@nome_ramo_atividade", SqlDbType.NVarChar).Value = model.nome_ramo_atividade;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // Must run before @id is read, because the output value is filled in only by
                    // execution.
                    command.ExecuteNonQuery();
                    //obtendo o valor ID inserido 
                    model.ramo_atividade_id =Convert.ToInt32(command.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // Rethrows without logging. On failure nothing is returned and the model's
                // ramo_atividade_id keeps its previous value.
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Função para alterar  um registro
        /// </summary>
        /// <param name="model"></param>
        public void AtualizarRegistro(RamoAtividade model)
        {
            try
            {
                
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Changes only the name and the alteration audit fields; the creation audit
                    // columns keep their inserted values.
                    command.CommandText = " UPDATE ramo_atividade  "+
                                          "     SET nome_ramo_atividade = @nome_ramo_atividade,  "+
                                          "          data_ultima_alteracao=@data_ultima_alteracao, "+
                                          "         usuario_alteracao_id=@usuario_alteracao_id  "+
                                          "   WHERE ramo_atividade_id = @ramo_atividade_id";

                    command.Parameters.Add("@nome_ramo_atividade", SqlDbType.NVarChar).Value = model.nome_ramo_atividade;
                    // The alteration time is taken from the model, not from the server clock.
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@ramo_atividade_id", SqlDbType.Int).Value = model.ramo_atividade_id;
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
             
        }

        /// <summary>
        /// Função para Limpar objeto
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Função para excluir um registro
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool ExcluirRegistro(RamoAtividade model)
        {
            // Becomes true only when the DELETE affects at least one row.
            bool exStatus = false;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = "DELETE FROM ramo_atividade  WHERE ramo_atividade_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.ramo_atividade_id;

                    if (comando.ExecuteNonQuery() > 0)
                    {
                        exStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return exStatus;
        }

        /// <summary>
        /// Função para listar Todos os registros
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<RamoAtividade> ListaTodosRegistros(RamoAtividade model)
        {
            // The model argument is ignored. ToList drains the lazy query, so the reader is closed
            // before this method returns.
            return TodosRegistros("").ToList();
        }

        /// <summary>
        ///  Função para localizar um registro
        /// </summary>
        /// <param name="Keys"></param>
        /// <returns></returns>
        public RamoAtividade LocalizarRegistro(params object[] Keys)
        {
            RamoAtividade result = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE ramo_atividade_id=@Id";
                    // Keys[0] is bound as Int and any further keys are ignored. An empty array
                    // throws before any query runs.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Reads only the first row and copies only its id and name; the other
                        // selected columns are discarded.
                        if (reader.HasRows)
                        {
                            result = new RamoAtividade();
                            reader.Read();
                            result.ramo_atividade_id = reader.GetInt32(0);
                            result.nome_ramo_atividade = reader.GetString(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Função para listar todos os registro conforme where
        /// </summary>
        /// <param name="cWHERE"></param>
        /// <returns></returns>
        public IEnumerable<RamoAtividade> TodosRegistros(String cWHERE)
        {
            // Deferred: the query runs when enumeration begins, and the reader keeps the
            // connection busy until enumeration ends.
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
                        // Objects carry only the id and the name, the same fields
                        // LocalizarRegistro fills.
                        yield return new RamoAtividade() {ramo_atividade_id = reader.GetInt32(0), nome_ramo_atividade = reader.GetString(1)};
                    }
                }
               

            }
        }
    }
}
