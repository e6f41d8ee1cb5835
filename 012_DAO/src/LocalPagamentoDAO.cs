using POJOS;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;




namespace DAO
{
    public class LocalPagamentoDAO : IDao<LocalPagamento>, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; each command below is created on it.
        /// </summary>
        SqlConnection _connection;
        /// <summary>
        /// Positions 0 and 1 (local_pagamento_id, nome_local_pagamento) are read by index below.
        /// Unlike the LocalEstoqueDAO query, this one has no NOLOCK hint, and the trailing space
        /// lets a WHERE clause be appended.
        /// </summary>
        String sSqlPadrao = " SELECT local_pagamento_id " +
                 ",  nome_local_pagamento" +
                 ",  data_cadastro" +
                 ",  usuario_cadastro_id" +
                 ",  data_ultima_alteracao" +
                 ",  usuario_alteracao_id " +
                 " FROM local_pagamento ";
        public LocalPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public LocalPagamento InserirRegistro(LocalPagamento model)

        {
            
                // Returns the same model with local_pagamento_id set to the identity value
                // generated by the insert.
                try
                {
                    using (SqlCommand cmd = _connection.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;

                        // The SET runs in the same batch, so SCOPE_IDENTITY sees this insert;
                        // T-SQL accepts the two statements without a separating semicolon.
                        cmd.CommandText = "INSERT INTO local_pagamento(" +
                          "nome_local_pagamento," +
                          "  usuario_cadastro_id " +
                          ") " +
          " VALUES(" +
          "  @nome_local_pagamento," +
          " @usuario_cadastro_id)"
          +
          " SET @id = SCOPE_IDENTITY()";

                        cmd.Parameters.Add("@nome_local_pagamento", SqlDbType.NVarChar).Value = model.nome_local_pagamento;
                        cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                        // Output parameter seeded with 0, which also fixes its type as Int; after
                        // execution it holds the new id, e.g. 15, which Convert.ToInt32 then
                        // copies into the model.
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        model.local_pagamento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return model;
            
        }

        public void AtualizarRegistro(LocalPagamento model)
        {
            // Stores the name, the model's data_ultima_alteracao and usuario_alteracao_id as they
            // are; an unmatched id changes zero rows without raising an error.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE local_pagamento " +
                                      "     SET nome_local_pagamento = @nome_local_pagamento, " +
                                      "          data_ultima_alteracao=@data_ultima_alteracao, " +
                                      "         usuario_alteracao_id=@usuario_alteracao_id " +
                                      "  WHERE local_pagamento_id = @local_pagamento_id";
                    
                    cmd.Parameters.Add("@nome_local_pagamento", SqlDbType.NVarChar).Value = model.nome_local_pagamento;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Empty, so disposing the DAO leaves the shared connection open.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(LocalPagamento model)
        {
            // True when at least one row was removed, false when the id did not exist.
            bool Retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM local_pagamento " +
                                      " WHERE local_pagamento_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.local_pagamento_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }

        public List<LocalPagamento> ListaTodosRegistros(LocalPagamento model)
        {
            throw new NotSupportedException();
        }

        // localizar registro local_pagamento
        public LocalPagamento LocalizarRegistro(params object[] Keys)
        {
            // Uses Keys[0] as the id and returns null when no row matches; an empty Keys array
            // throws IndexOutOfRangeException, which the catch rethrows.
            LocalPagamento Retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE local_pagamento_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row and its first two columns are mapped; the audit
                        // columns stay at their defaults.
                        if (reader.HasRows)
                        {
                            Retorno = new LocalPagamento();
                            reader.Read();
                            Retorno.local_pagamento_id = reader.GetInt32(0);
                            Retorno.nome_local_pagamento = reader.GetString(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }

    


        /// <summary>
        /// Runs sqlConsulta as given and loads all rows into a fresh DataTable; Fill opens a closed
        /// connection and closes it again afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    sda.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Lazy iterator: the query runs on the first MoveNext, and the reader holds the connection
        /// until the loop finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<LocalPagamento> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty or null cWHERE lists every row. Any other text is appended verbatim
                // after "FROM local_pagamento", so it needs its own WHERE, e.g. "WHERE
                // local_pagamento_id > 10".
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

                        yield return new LocalPagamento
                        {
                            local_pagamento_id = reader.GetInt32(0),
                            nome_local_pagamento = reader.GetString(1)
                        };

                    }

                }
            }
        }



    }
}
