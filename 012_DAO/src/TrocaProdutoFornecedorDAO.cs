using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class TrocaProdutoFornecedorDAO : IDao<TrocaProdutoFornecedor> 
    {
        /// <summary>
        /// Used by every command and never opened or closed by this class.
        /// </summary>
        private SqlConnection _connection;


        /// <summary>
        /// Shared SELECT whose column positions the readers depend on; index 5 holds
        /// p.nome_produto, which the mapping code skips. The inner join leaves out any exchange
        /// whose produto_id has no produto row. There is no trailing space, so appended clauses
        /// begin with their own space.
        /// </summary>
        private string sSqlPadrao = " SELECT  tf.troca_produto_fornecedor_id,"+
          "         tf.fornecedor_id ,"+
          "         tf.data_lancamento ," +
          "         tf.data_baixa ," +
          "         tf.produto_id ," +
          "         p.nome_produto," +
          "         tf.quantidade ," +
          "         tf.preco_custo ," +
          "         tf.observacao ," +
          "         tf.data_cadastro ," +
          "         tf.usuario_cadastro_id ," +
          "         tf.data_ultima_alteracao ," +
          "         tf.usuario_alteracao_id " +
          "  FROM troca_produto_fornecedor tf (NOLOCK) " +
          " INNER JOIN produto P ON (P.produto_id = tf.produto_id)";
        public TrocaProdutoFornecedorDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Metodo que insere um registro na tabela
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public TrocaProdutoFornecedor InserirRegistro(TrocaProdutoFornecedor model)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    // Inserts the columns the model supplies and copies SCOPE_IDENTITY() into @id.
                    // data_cadastro, data_ultima_alteracao and usuario_alteracao_id are not
                    // written here.
                    comando.CommandText = "INSERT INTO troca_produto_fornecedor" +
                                          "(fornecedor_id,"+
                                          "data_lancamento ," +
                                          "data_baixa ,"+
                                          "produto_id , " +
                                          "  quantidade,"+
                                          "preco_custo ," +
                                          "observacao," +
                                          "usuario_cadastro_id )" +

                        " VALUES (@fornecedor_id," +
                        "@data_lancamento ," +
                        "@data_baixa ,"+
                        "@produto_id , " +
                        "  @quantidade," +
                        "@preco_custo ," +
                        "@observacao," +
                        "@usuario_cadastro_id )" +
                        " SET @id = SCOPE_IDENTITY()";

           
                   
                    comando.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;

                    // Empty nullable dates are sent as DBNull.Value so the columns store NULL.
                    if (model.data_lancamento.HasValue)
                    {
                        comando.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = model.data_lancamento;
                    }
                    else
                    {
                        comando.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    if (model.data_baixa.HasValue)
                    {
                        comando.Parameters.Add("@data_baixa", SqlDbType.DateTime).Value = model.data_baixa;
                    }
                    else
                    {
                        comando.Parameters.Add("@data_baixa", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                   

                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    comando.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                   
                    comando.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    comando.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    comando.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                                     

                    // Int output parameter that brings the new key back once ExecuteNonQuery has
                    // run.
                    comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    comando.ExecuteNonQuery();

                    // Written into the same instance that is returned, so the caller's object sees
                    // the id.
                    model.troca_produto_fornecedor_id = Convert.ToInt32(comando.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The message goes to MsgErroException.GeraMsgException before the exception is
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : TrocaProdutoFornecedorDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Metodo que atualiza o registo na tabela 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void AtualizarRegistro(TrocaProdutoFornecedor model)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    // Rewrites the row chosen by troca_produto_fornecedor_id, including the
                    // alteration date and user from the model; usuario_cadastro_id keeps its
                    // inserted value.
                    comando.CommandText =  " UPDATE troca_produto_fornecedor"+
                         " SET fornecedor_id = @fornecedor_id,  " + 
                          "          data_lancamento = @data_lancamento ,"+
                          "          data_baixa = @data_baixa ,"+
                          "          produto_id = @produto_id ,"+
                          "          quantidade = @quantidade ,"+
                          "          preco_custo = @preco_custo ,"+
                          "          observacao = @observacao ,"+
                          "          data_ultima_alteracao=@DataUltimaAlteracao,"+
                          "          usuario_alteracao_id=@UsuarioAlteracaoId"+
                          "   WHERE troca_produto_fornecedor_id = @troca_produto_fornecedor_id";



                 

                    comando.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;

                    // Same NULL handling for the two dates as in InserirRegistro; an empty value
                    // clears the stored date.
                    if (model.data_lancamento.HasValue)
                    {
                        comando.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = model.data_lancamento;
                    }
                    else
                    {
                        comando.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    if (model.data_baixa.HasValue)
                    {
                        comando.Parameters.Add("@data_baixa", SqlDbType.DateTime).Value = model.data_baixa;
                    }
                    else
                    {
                        comando.Parameters.Add("@data_baixa", SqlDbType.DateTime).Value = DBNull.Value;
                    }


                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    comando.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

                    comando.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    comando.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    // data_ultima_alteracao is sent exactly as the model holds it; this method
                    // does not stamp the current time itself.
                    comando.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao ;
                    comando.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    comando.Parameters.Add("@troca_produto_fornecedor_id", SqlDbType.Int).Value = model.troca_produto_fornecedor_id;


                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TrocaProdutoFornecedorDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Empty: the connection stays with its owner, who must close it.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by troca_produto_fornecedor_id only; other properties of the model are ignored.
        /// </summary>
        public bool ExcluirRegistro(TrocaProdutoFornecedor model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText = "DELETE FROM troca_produto_fornecedor " +
                                          " WHERE troca_produto_fornecedor_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.troca_produto_fornecedor_id;

                    // True when a row was deleted, false when the id matched none.
                    if (comando.ExecuteNonQuery() > 0)
                        bRetorno = true;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRetorno;
        }

        public List<TrocaProdutoFornecedor> ListaTodosRegistros(TrocaProdutoFornecedor model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only Keys[0] is used, as troca_produto_fornecedor_id; an empty array throws, and null is
        /// returned when no row matches.
        /// </summary>
        public TrocaProdutoFornecedor LocalizarRegistro(params object[] Keys)
        {
            TrocaProdutoFornecedor model = null;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText = sSqlPadrao +  " WHERE tf.troca_produto_fornecedor_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = comando.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new TrocaProdutoFornecedor();
                            dr.Read();

                            model.troca_produto_fornecedor_id = dr.GetInt32(0);
                            model.fornecedor_id = dr.GetInt32(1);
                            model.data_lancamento = dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2);
                            model.data_baixa = dr.IsDBNull(3) ? (DateTime?)null : dr.GetDateTime(3);
                            model.produto_id = dr.GetInt32(4);
                            // Index 6 is quantidade because index 5, nome_produto, is not copied
                            // into the model.
                            model.quantidade = dr.GetDecimal(6);
                            model.preco_custo = dr.GetDecimal(7);
                            model.observacao = dr.GetString(8);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// The value passed as IdProduto is matched against tf.fornecedor_id, so the table lists
        /// one supplier's exchanges with every base column, product name included.
        /// </summary>
        public DataTable getDataTable(int IdProduto)
        {
            
            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = System.Data.CommandType.Text;
                comando.CommandText = sSqlPadrao + " WHERE tf.fornecedor_id=@Id";

                comando.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                try
                {

                    SqlDataAdapter adapter = new SqlDataAdapter(comando);
                    DataTable menuTable = new DataTable();

                    // Fill opens the connection if it is closed and closes it again afterwards; a
                    // connection that was already open is left open.
                    adapter.Fill(menuTable);
                    return menuTable;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            
            }
        }

        /// <summary>
        /// Runs sqlConsulta exactly as given, with no parameters, and returns a new DataTable whose
        /// columns follow that query.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {

            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = System.Data.CommandType.Text;
                comando.CommandText = sqlConsulta;

                try
                {

                    SqlDataAdapter adapter = new SqlDataAdapter(comando);
                    DataTable menuTable = new DataTable();

                    adapter.Fill(menuTable);
                    return menuTable;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }

        /// <summary>
        /// Iterator over the base SELECT with cWHERE appended verbatim; an empty string lists every
        /// exchange. Nothing executes until enumeration begins, and the reader stays open until it
        /// ends.
        /// </summary>
        public IEnumerable<TrocaProdutoFornecedor>  TodosRegistros(string cWHERE)
        {
            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                {
                    comando.CommandText = sSqlPadrao;
                }
                else
                {
                    comando.CommandText = sSqlPadrao +  cWHERE;
                }

                using (SqlDataReader dr = comando.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Mapping matches LocalizarRegistro: nome_produto and the audit columns
                        // are read by the query but left out of the model.
                        yield return new TrocaProdutoFornecedor()
                        {
                            troca_produto_fornecedor_id = dr.GetInt32(0),
                            fornecedor_id = dr.GetInt32(1),
                            data_lancamento = dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2),
                            data_baixa = dr.IsDBNull(3) ? (DateTime?)null : dr.GetDateTime(3),
                            produto_id = dr.GetInt32(4),
                            quantidade = dr.GetDecimal(6), 
                            preco_custo = dr.GetDecimal(7), 
                            observacao = dr.GetString(8),
                        };
                    }
                }
            }
        }


    }
}
