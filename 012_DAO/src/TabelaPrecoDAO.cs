using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    using POJOS;

    public class TabelaPrecoDAO : IDao<TabelaPreco>, IDisposable
    {
        private SqlConnection _connection;

        #region QUERY
        //Query SQL 
        private string sSqlPadrao = "SELECT tabela_preco_id" +
                                    "         ,nome" +
                                    "         ,percentual" +
                                    "         ,data_cadastro" +
                                    "         ,usuario_cadastro_id" +
                                    "         ,data_ultima_alteracao" +
                                    "         ,usuario_alteracao_id" +
                                    "     FROM tabela_preco (NOLOCK) ";
        #endregion

        public TabelaPrecoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public TabelaPreco InserirRegistro(TabelaPreco model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The semicolon separates the INSERT from the SET in one batch, so
                    // SCOPE_IDENTITY sees the id generated by this insert.
                    cmd.CommandText = "INSERT INTO tabela_preco( nome,percentual,usuario_cadastro_id ) " +
                                      " VALUES(@nome,@percentual,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.nome;
                    cmd.Parameters.Add("@percentual", SqlDbType.Decimal).Value = model.percentual;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Seeded with 0 so the inferred type is int. As an Output parameter it
                    // receives the new key, which is then stored on the model that is returned.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.tabela_preco_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TabelaPrecoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        public void AtualizarRegistro(TabelaPreco model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Only the name, percentual and the alteration audit columns change.
                    // data_ultima_alteracao comes from the model, so the caller sets it. An
                    // unknown tabela_preco_id updates nothing and raises no error.
                    cmd.CommandText = " UPDATE tabela_preco " +
                                      "     SET nome = @nome," +
                                      "           percentual=@percentual," +
                                      "          data_ultima_alteracao=@DataUltimaAlteracao," +
                                      "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                                      "   WHERE tabela_preco_id = @tabela_preco_id";
                    cmd.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.nome;
                    cmd.Parameters.Add("@percentual", SqlDbType.Decimal).Value = model.percentual;
                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value =
                        model.data_ultima_alteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@tabela_preco_id", SqlDbType.Int).Value = model.tabela_preco_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TabelaPrecoDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        public void Dispose()
        {
            throw new NotSupportedException();
        }

        public bool ExcluirRegistro(TabelaPreco model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM tabela_preco" +
                                      " WHERE tabela_preco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.tabela_preco_id;
                    // True only when a row was deleted, so an id that no longer exists gives
                    // false.
                    if (cmd.ExecuteNonQuery() > 0)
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

        public List<TabelaPreco> ListaTodosRegistros(TabelaPreco model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys[0] is the produto_id and Keys[1] the tabela_preco_id, in that order, and fewer than
        /// two keys throws IndexOutOfRangeException. Returns null when the price table exists but
        /// is not linked to that product. For example, product 12 with table 3 returns null unless
        /// produto_tabela_preco has a row for that pair.
        /// </summary>
        public TabelaPreco TabelaPreco(params object[] Keys)
        {
            TabelaPreco retorno = null;

            string lSql = "SELECT TP.tabela_preco_id , TP.nome ,  TP.percentual " +
                          " FROM tabela_preco TP (NOLOCK) " +
                          " INNER JOIN produto_tabela_preco PT (NOLOCK) ON (PT.tabela_preco_id = TP.tabela_preco_id) " +
                          "  WHERE PT.produto_id = @produto_id and  TP.tabela_preco_id = @tabela_preco_id";

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = lSql;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = Keys[0];
                    cmd.Parameters.Add("@tabela_preco_id", SqlDbType.Int).Value = Keys[1];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // If several link rows match, only the first one read is mapped, and the
                        // audit fields keep their defaults.
                        if (dr.HasRows)
                        {
                            retorno = new TabelaPreco();
                            dr.Read();
                             
                            retorno.tabela_preco_id = dr.GetInt32(0);
                            retorno.nome = dr.GetString(1);
                            retorno.percentual = dr.GetDecimal(2);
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
        /// Keys[0] is the tabela_preco_id; returns null when no row matches. The shared select
        /// returns seven columns, but only the first three are copied here.
        /// </summary>
        public TabelaPreco LocalizarRegistro(params object[] Keys)
        {
            TabelaPreco retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE tabela_preco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            retorno = new TabelaPreco();
                            dr.Read();
                          
                            retorno.tabela_preco_id = dr.GetInt32(0);
                            retorno.nome = dr.GetString(1);
                            retorno.percentual = dr.GetDecimal(2);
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
        /// Runs any SQL text and buffers all rows in a DataTable. SqlDataAdapter.Fill opens a
        /// closed connection for the call and closes it afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return (dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The query runs on the first MoveNext, and the reader keeps the connection busy until
        /// enumeration ends or the enumerator is disposed. An empty cWHERE returns every price
        /// table; otherwise it is appended after the trailing space of the select, for example
        /// "WHERE percentual &gt; 0".
        /// </summary>
        public IEnumerable<TabelaPreco> TodosRegistros(string cWHERE)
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
                        // Positions are 0 id, 1 nome, 2 percentual, 3 data_cadastro, 4
                        // usuario_cadastro_id, 5 data_ultima_alteracao and 6 usuario_alteracao_id.
                        // nome and percentual must be non-NULL, while NULL audit dates become null
                        // and NULL user ids become 0.
                        yield return new TabelaPreco
                        {
                            tabela_preco_id = reader.GetInt32(0),
                            nome = reader.GetString(1),
                            percentual = reader.GetDecimal(2),
                            data_cadastro = (reader.IsDBNull(3) ? (DateTime?) null : reader.GetDateTime(3)),
                            usuario_cadastro_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                            data_ultima_alteracao = (reader.IsDBNull(5) ? (DateTime?) null : reader.GetDateTime(5)),
                            usuario_alteracao_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6),
                        };
                    }
                }
            }
        }
    }
}
