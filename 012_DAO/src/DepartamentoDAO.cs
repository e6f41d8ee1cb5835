/*
 * Stores Departamento objects in the departamento table and reads them back, using a
 * caller-supplied SqlConnection and one short-lived SqlCommand per call. Insert and update branch
 * on DB.ConexaoSql.SetarConexao. With "1", the database generates departamento_id and the change
 * timestamp comes from the model; with any other value, the model's id is inserted and the local
 * time is stamped. Reads take column positions from sSqlPadrao but map only the id and the name,
 * so the audit fields of returned objects stay at their defaults.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class DepartamentoDAO : IDao<Departamento>, IDisposable
    {
        /// <summary>
        /// Never opened or closed here, so the caller must keep it open for every method except
        /// getDataTable.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Selects six columns, but readers use only ordinal 0 (departamento_id) and ordinal 1
        /// (nome_departamento). The text ends right after the table name, with no trailing space.
        /// </summary>
        private string sSqlPadrao = "SELECT departamento_id, nome_departamento, data_cadastro, " +
            " usuario_cadastro_id, data_ultima_alteracao, usuario_alteracao_id    FROM departamento";
        public DepartamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Departamento InserirRegistro(Departamento model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // When the flag is "1", departamento_id is left to the database and SET @id =
                    // SCOPE_IDENTITY() copies the new key into the output parameter. Otherwise the
                    // id is inserted from the model.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = "INSERT INTO departamento(" +
                                              "nome_departamento ," +
                                              "usuario_cadastro_id ) " +
                            " VALUES(" +
                            "  @nome_departamento, @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        command.CommandText = "INSERT INTO departamento(" +
                                              "departamento_id, nome_departamento ," +
                                              "usuario_cadastro_id ) " +
                            " VALUES(" +
                            "@id,  @nome_departamento, @usuario_cadastro_id)";
                    }
                    command.Parameters.Add("@nome_departamento", SqlDbType.NVarChar).Value = model.nome_departamento;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // In the generated case, @id is an output parameter seeded with 0; otherwise
                    // it is an Int input holding model.departamento_id. Either way it is read back
                    // after execution.
                    if (DB.ConexaoSql.SetarConexao == "1")
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    else
                        command.Parameters.Add("@id", SqlDbType.Int).Value = model.departamento_id;
                    command.ExecuteNonQuery();
                    // Writes the key back into the passed-in model, which is also the return
                    // value. SCOPE_IDENTITY returns a numeric value, so Convert.ToInt32 is needed.
                    model.departamento_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(Departamento model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE departamento " +
                                     "     SET nome_departamento = @nome_departamento," +
                                     "           data_ultima_alteracao=@data_ultima_alteracao," +
                                     "          usuario_alteracao_id=@usuario_alteracao_id" +
                                     "   WHERE departamento_id = @departamento_id";
                    command.Parameters.Add("@nome_departamento", SqlDbType.NVarChar).Value = model.nome_departamento;

                    // With the flag at "1", the caller's data_ultima_alteracao is kept; any other
                    // value replaces it with this machine's DateTime.Now at the moment of the
                    // call.
                    if (DB.ConexaoSql.SetarConexao == "1")
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    else
                    {
                        DateTime agora = DateTime.Now;
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = agora;
                    }
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // Because rows are matched on departamento_id, the key itself cannot be
                    // changed here, and an id that matches no row updates zero rows without error.
                    command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.departamento_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }

        public bool ExcluirRegistro(Departamento model)
        {
            bool retorno = false;

            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM departamento " +
                                          " WHERE departamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.departamento_id;
                    // Returns true when one or more rows were removed; an id with no match gives
                    // false.
                    if (command.ExecuteNonQuery() > 0)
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

        public List<Departamento> ListaTodosRegistros(Departamento model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Keys[0] is bound as the Int id, and a null result means no department has that id. Only
        /// the first row is read, and only the id and name are set.
        /// </summary>
        public Departamento LocalizarRegistro(params object[] Keys)
        {
            Departamento retorno = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE departamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader rdr = command.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            retorno = new Departamento();
                            rdr.Read();
                            retorno.departamento_id = rdr.GetInt32(0);
                            retorno.nome_departamento = rdr.GetString(1);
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
        /// Executes whatever SQL text it receives and returns the full result set in memory. The
        /// adapter opens a closed connection for the duration of Fill and closes it again
        /// afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    return table;
                }
                catch (Exception ex)
                {

                    throw ex;
                }

            }
        }

        /// <summary>
        /// Runs as an iterator, so nothing executes until the first MoveNext. The reader stays open
        /// on the shared connection until enumeration completes or is disposed.
        /// </summary>
        public IEnumerable<Departamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // sSqlPadrao ends with "departamento" and no space, so cWHERE must start with one.
                // For example, " WHERE departamento_id = 5" gives "...FROM departamento WHERE
                // departamento_id = 5", while "WHERE ..." would join the words together. A null
                // cWHERE acts like an empty one.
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

                        yield return new Departamento
                        {
                            departamento_id = reader.GetInt32(0),
                            nome_departamento = reader.GetString(1)
                        };
                    }
                }
            }
        }
    }
}
