/*
 * Reads and writes rows of the local_estoque table over a SqlConnection supplied by the caller,
 * which must already be open for the reader-based methods. Inserts and updates branch on
 * DB.ConexaoSql.SetarConexao. With "1", the database assigns the id through SCOPE_IDENTITY and the
 * model's own change date is stored. With any other value, the caller's id is inserted and this
 * machine's current local time becomes the change date. Lookups and listings share the sSqlPadrao
 * SELECT and map only its first three columns back into LocalEstoque objects, while getDataTable
 * runs any SQL text into a DataTable.
 */
using POJOS;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;


namespace DAO
{
    public class LocalEstoqueDAO
    {



        /// <summary>
        /// Set once by the constructor; every command in this class is created on it and nothing
        /// here disposes it.
        /// </summary>
        SqlConnection _connection;
        /// <summary>
        /// Column order matters because the readers below fetch by position (0 = local_estoque_id,
        /// 1 = nome, 2 = empresa_id), so reordering columns breaks them; the trailing space lets a
        /// WHERE clause be appended directly.
        /// </summary>
        String sSqlPadrao = "SELECT local_estoque_id " +
                         "        ,nome " +
                         "        ,empresa_id " +
                         "        ,data_cadastro " +
                         "        ,usuario_cadastro_id " +
                         "        ,data_ultima_alteracao " +
                         "        ,usuario_alteracao_id " +
                         "    FROM local_estoque (NOLOCK) ";
        public LocalEstoqueDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        // inserir um novo registro local_estoque
        public LocalEstoque InserirRegistro(LocalEstoque model,SqlTransaction Tran = null)
        {
                // Returns the same model instance with local_estoque_id filled in. Tran must be
                // passed when the connection has an open transaction, because SqlCommand will not
                // execute on such a connection without being enlisted in it.
                try
                {
                    using (SqlCommand cmd = _connection.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        // In mode "1" the id column is left out of the insert and read back
                        // afterwards via SCOPE_IDENTITY, which returns the identity generated in
                        // this batch's scope only.
                        if (DB.ConexaoSql.SetarConexao == "1")
                        {
                            cmd.CommandText = "INSERT INTO local_estoque(" +
                               " nome," +
                              "empresa_id," +
                              "usuario_cadastro_id " +
                              ") " +
          " VALUES(@nome,@empresa_id,@usuario_cadastro_id);" +
          " SET @id = SCOPE_IDENTITY()";

                        }
                        else
                        {
                            // Any other mode inserts the id the caller already placed on the
                            // model.
                            cmd.CommandText = "INSERT INTO local_estoque(" +
                               "local_estoque_id," +
                               " nome," +
                              "empresa_id," +
                              "usuario_cadastro_id " +
                              ") " +
          " VALUES(@id,@nome,@empresa_id,@usuario_cadastro_id);";
                        }
                        cmd.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.nome;
                        cmd.Parameters.Add("@empresa_id", SqlDbType.Decimal).Value = model.empresa_id;
                        cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                        if (DB.ConexaoSql.SetarConexao == "1")
                        {
                            // Declared as output and seeded with 0, which also makes its inferred
                            // type Int; after execution it holds the generated id, e.g. 42.
                            cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        }
                        else
                        {
                            // Here @id is only an input, so the read-back below returns the same
                            // value it was given, e.g. 7 stays 7.
                            cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.local_estoque_id;
                        }


                        if (Tran != null)
                        {
                            cmd.Transaction = Tran;
                        }
                        cmd.ExecuteNonQuery();
                        // Works in both modes because both branches define @id.
                        model.local_estoque_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                    }
                }
                catch (Exception ex)
                {
                    // Logs through MsgErroException with a method label before rethrowing, so the
                    // caller still receives the exception.
                    MsgErroException.GeraMsgException("Metodo : LocalEstoqueDAO.InsereRegistro\n" +
                                                       " Erro :" + ex.Message);
                    throw ex;
                }
                return model;
            
        }

        // atualizar registro local_estoque
        public void AtualizarRegistro(LocalEstoque model)
        {
            // Writes nome, empresa_id and the change stamp for the row whose id matches; an id
            // that does not exist updates zero rows without raising an error.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE local_estoque " +
                                      "     SET nome = @nome, " +
                                      "          empresa_id=@empresa_id, " +
                                      "         data_ultima_alteracao=@DataUltimaAlteracao, " +
                                      "         usuario_alteracao_id=@UsuarioAlteracaoId " +
                                      "  WHERE local_estoque_id = @local_estoque_id";


                    cmd.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.nome;
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Decimal).Value = model.empresa_id;
                    
                    // Mode "1" stores whatever data_ultima_alteracao the model carries; other
                    // modes ignore it and use this machine's local clock instead.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime sDataHojeUniq = System.DateTime.Now;
                        cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = sDataHojeUniq;
                    }

                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;

                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : LocalEstoqueDAO.AtualizarRegistro\n" +
                                                       " Erro :" + ex.Message);
                throw ex;
            }
        }

        // deletar registro local_estoque
        public bool ExcluirRegistro(LocalEstoque model)
        {
            // Returns true only when at least one row was deleted, false for an id that is not
            // present.
            bool Retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM local_estoque WHERE local_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.local_estoque_id;
                    if (cmd.ExecuteNonQuery()>0)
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

        // localizar registro local_estoque
        public LocalEstoque LocalizarRegistro(params object[] Keys)
        {
            // Only Keys[0] is used as the id, and an empty Keys array throws
            // IndexOutOfRangeException before the query runs. Returns null when no row matches.
            LocalEstoque Retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE local_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Reads just the first row and fills only id, nome and empresa_id; the
                        // audit columns selected by sSqlPadrao are left at their defaults.
                        if (reader.HasRows)
                        {
                            Retorno = new LocalEstoque();
                            reader.Read();
                            Retorno.local_estoque_id = reader.GetInt32(0);
                            Retorno.nome = reader.GetString(1);
                            Retorno.empresa_id = reader.GetInt32(2);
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
        /// Executes sqlConsulta verbatim and buffers every row into a new DataTable; Fill opens the
        /// connection itself if it is closed and closes it again afterwards.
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
        /// Iterator method: no command runs until enumeration starts, and the open reader occupies
        /// the connection until enumeration ends or the enumerator is disposed, so the sequence
        /// should be consumed before other commands use the same connection.
        /// </summary>
        public IEnumerable<LocalEstoque> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty cWHERE returns every row. Any other text is appended as-is, so it must
                // carry its own WHERE keyword, e.g. "WHERE empresa_id = 1". A null cWHERE also
                // ends up as the bare query, since concatenating null adds nothing.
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

                        yield return new LocalEstoque
                        {
                            local_estoque_id = reader.GetInt32(0),
                            nome = reader.GetString(1),
                            empresa_id = reader.GetInt32(2)
                        };

                    }

                }
            }
        }




    }

}
