/*
 * Reads and writes rows of the agendador_tarefa table over a SqlConnection handed in by the
 * caller, mapping each row to an AgendadorTarefa model. Every method creates its own SqlCommand on
 * that shared connection and disposes it when done. The class never opens, closes or disposes the
 * connection, so the caller must open it first and remains its owner. Inserts report the new
 * identity back into the model. Lookups and listings read columns by position from one shared
 * SELECT text. Failures are rethrown to the caller, and insert and update first pass a message to
 * MsgErroException.GeraMsgException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Classe que implementa os métodos de acesso para a classe AgendadorTarefa
    /// </summary>
    public class AgendadorTarefaDAO : IDao<AgendadorTarefa>, IDisposable
    {

        /// <summary>
        /// Set once in the constructor and used by every method. Commands run on it in whatever
        /// state the caller left it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// String de SELECT padrão
        /// </summary>
        private string sSqlPadrao = @"SELECT agendador_tarefa_id
         ,nome_tarefa
         ,comando 
         ,data_tarefa
         ,hora_tarefa
         ,data_cadastro
         ,data_ultima_alteracao
         ,usuario_cadastro_id
         ,usuario_alteracao_id
     FROM agendador_tarefa (NOLOCK) ";

        /// <summary>
        /// Only stores the reference; no query runs and the connection's state is not checked here.
        /// </summary>
        public AgendadorTarefaDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Método que insere o registro passado como parâmetro no Banco de Dados
        /// </summary>
        /// <param name="model">AgendadorTarefa model</param>
        /// <returns>Registro inserido com o id gerado</returns>
        public AgendadorTarefa InserirRegistro(AgendadorTarefa model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The new id comes back through an output parameter set from SCOPE_IDENTITY in
                    // the same batch, which returns the identity generated in this scope rather
                    // than one created by a trigger or another session. data_cadastro,
                    // data_ultima_alteracao and usuario_alteracao_id are not in the column list,
                    // so their values on a new row come from the table itself.
                    cmd.CommandText =    "INSERT INTO agendador_tarefa"  +
                        "(nome_tarefa"  +
                        ",comando" +
                        ", data_tarefa" +
                        ", hora_tarefa" +
                        ", usuario_cadastro_id ) "  +
                        " VALUES"  +
                        "(@nome_tarefa" +
                        ", @comando" +
                         ", @data_tarefa" +
                         ", @hora_tarefa" +
                        ", @usuario_cadastro_id)" + 
                        " SET @id = SCOPE_IDENTITY()";
                    // Parameters are matched by name, so the order they are added in does not need
                    // to follow the column list.
                    cmd.Parameters.Add("@comando", SqlDbType.NVarChar).Value = model.comando;
                    cmd.Parameters.Add("@nome_tarefa", SqlDbType.NVarChar).Value = model.nome_tarefa;
                    cmd.Parameters.Add("@data_tarefa", SqlDbType.DateTime).Value = model.data_tarefa;
                    cmd.Parameters.Add("@hora_tarefa", SqlDbType.Time).Value = model.hora_tarefa;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // AddWithValue with 0 gives the parameter an int type; marking it Output lets
                    // the server overwrite it with the value assigned to @id in the batch.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // The output value exists only after ExecuteNonQuery returns. It is written
                    // into the same model object that is returned, so the caller's reference also
                    // carries the new id.
                    model.agendador_tarefa_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception error)
            {
                // The message names the method and the error text. The exception is then thrown
                // again, so the caller still sees the failure and no model is returned.
                MsgErroException.GeraMsgException("Metodo : AgendadorTarefaDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;
        }

        /// <summary>
        /// Método que atuliza o registro passado como parâmetro no Banco de Dados
        /// </summary>
        /// <param name="model">AgendadorTarefa model</param>
        /// <returns></returns>
        public void AtualizarRegistro(AgendadorTarefa model)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // All editable columns and the two alteration columns are overwritten from the
                    // model. data_ultima_alteracao and usuario_alteracao_id are not computed here,
                    // so the caller must fill them before calling. The affected-row count is not
                    // checked, so an id with no matching row leaves the table unchanged and the
                    // method returns normally.
                    cmd.CommandText =  " UPDATE agendador_tarefa "  +
                     "     SET comando = @comando, " +
                    "          nome_tarefa = @nome_tarefa,  " +
                    "          data_tarefa=@data_tarefa, "  +
                   "          hora_tarefa=@hora_tarefa, "  +
                    "          data_ultima_alteracao=@DataUltimaAlteracao, " +
                     "         usuario_alteracao_id=@UsuarioAlteracaoId "  +
                     "   WHERE agendador_tarefa_id = @agendador_tarefa_id";

                    cmd.Parameters.Add("@comando", SqlDbType.NVarChar).Value = model.comando;
                    cmd.Parameters.Add("@nome_tarefa", SqlDbType.NVarChar).Value = model.nome_tarefa;
                    cmd.Parameters.Add("@data_tarefa", SqlDbType.DateTime).Value = model.data_tarefa;
                    cmd.Parameters.Add("@hora_tarefa", SqlDbType.Time).Value = model.hora_tarefa;
                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@agendador_tarefa_id", SqlDbType.Int).Value = model.agendador_tarefa_id;

                    cmd.ExecuteNonQuery();

                    
                   
                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : AgendadorTarefaDAO.AtualizarRegistro\n Erro :" + error.Message);
                throw error;
            }
        }

        /// <summary>
        /// Has no body: the connection belongs to the caller, so a using block around this DAO
        /// leaves the connection open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Método que exclui o registro
        /// </summary>
        /// <param name="model">AgendadorTarefa model</param>
        /// <returns></returns>
        public bool ExcluirRegistro(AgendadorTarefa model)
        {
            // Stays false unless the DELETE reports at least one affected row, so an id with no
            // matching row yields false rather than an error. Only agendador_tarefa_id of the
            // model is used.
            bool tFoiExcluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM agendador_tarefa WHERE agendador_tarefa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.agendador_tarefa_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        tFoiExcluido = true;
                    }
                }
            }
            catch (Exception error)
            {
                // Rethrown without passing a message to MsgErroException, unlike insert and
                // update.
                throw error;
            }

            return tFoiExcluido;
        }


        /// <summary>
        /// Only Keys[0] is used, as agendador_tarefa_id; further keys are ignored. An empty array
        /// fails when Keys[0] is read, and that failure is rethrown by the catch.
        /// </summary>
        public AgendadorTarefa LocalizarRegistro(params Object[] Keys)
        {
            AgendadorTarefa model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE agendador_tarefa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, so model stays null when nothing
                        // matches. If several rows came back, only the first would be mapped.
                        if (reader.HasRows)
                        {
                            model = new AgendadorTarefa();
                            reader.Read();

                            model.agendador_tarefa_id = reader.GetInt32(0);
                            // nome_tarefa and comando are read without an IsDBNull check. The date
                            // and time columns map NULL to null, and the two user id columns map
                            // NULL to 0.
                            model.nome_tarefa = reader.GetString(1);
                            model.comando = reader.GetString(2);
                            model.data_tarefa = reader.IsDBNull(3) ? null : (DateTime?)reader.GetDateTime(3);
                            model.hora_tarefa = reader.IsDBNull(4) ? null : (TimeSpan?)reader.GetTimeSpan(4);
                            model.data_cadastro = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5);
                            model.data_ultima_alteracao = reader.IsDBNull(6) ? null : (DateTime?)reader.GetDateTime(6);
                            model.usuario_cadastro_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0;
                            model.usuario_alteracao_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0;

                        }

                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
            return model;
        }

       
        /// <summary>
        /// Método que retorna os todos os registros de acordo com a cláusula WHERE
        /// </summary>
        /// <param name="cWHERE">string com a clausula WHERE</param>
        /// <returns></returns>
        public IEnumerable<AgendadorTarefa> TodosRegistros(String cWHERE)
        {
            // Because the method uses yield return, nothing here runs until the caller starts
            // enumerating. The command and reader stay open until enumeration ends or the
            // enumerator is disposed. While the reader is open it holds the shared connection, so
            // running other commands on that connection inside the loop fails unless multiple
            // active result sets are enabled.
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                // cWHERE is appended verbatim after the table hint, so it must start with its own
                // keyword, for example WHERE data_tarefa IS NOT NULL. An empty string runs the
                // bare SELECT, and null concatenates as empty, giving the same query.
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
                        // Each row gets the same mapping and NULL handling as LocalizarRegistro,
                        // so both must change together if sSqlPadrao changes.
                        yield return new AgendadorTarefa
                        {
                            agendador_tarefa_id = reader.GetInt32(0),
                            nome_tarefa = reader.GetString(1),
                            comando = reader.GetString(2),
                            data_tarefa = reader.IsDBNull(3) ? null : (DateTime?)reader.GetDateTime(3),
                            hora_tarefa = reader.IsDBNull(4) ? null : (TimeSpan?)reader.GetTimeSpan(4),
                            data_cadastro = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5),
                            data_ultima_alteracao = reader.IsDBNull(6) ? null : (DateTime?)reader.GetDateTime(6),
                             usuario_cadastro_id = !reader.IsDBNull(7) ?  reader.GetInt32(7) : 0,
                            usuario_alteracao_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0

                        }; 
                    }
                }
            }


        }

        public List<AgendadorTarefa> ListaTodosRegistros(AgendadorTarefa model)
        {
            return new List<AgendadorTarefa>();
        }
    }
}
