/*
 * Reads and writes rows of transferencia_itens as TransferenciaItens models over a SqlConnection
 * that the caller supplies; no method here opens or closes it. The IDao members insert, update,
 * delete and look up single items by id, and the insert writes the generated id back into the
 * model it returns. RetornaQuantidadelancada totals the quantity of one product leaving one stock
 * location in transfers with status 'A'. The four Listar methods stream one day's items joined
 * with their transfer and the product cost, split by incoming or outgoing side. The listing
 * methods are iterators, so their SQL runs only when the result is enumerated, and the connection
 * must still be open at that time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using POJOS;

namespace DAO
{
    public class TransferenciaItensDAO : IDao<TransferenciaItens>
    {
        /// <summary>
        /// Shared by every command this class creates; Dispose leaves it alone, so its lifetime
        /// belongs to whoever passed it in.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT transferencia_itens_id"+
                                    "   ,transferencia_id" +
                                    "   , produto_id "+
                                    "  ,quantidade " +
                                    "   FROM transferencia_itens (NOLOCK) ";

        public TransferenciaItensDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Metodo que insere um registro na tabela
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public TransferenciaItens InserirRegistro (TransferenciaItens model)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    // Inserts the item and, in the same batch, copies SCOPE_IDENTITY() into the
                    // @id output parameter, so the value read back is the identity created by this
                    // insert and not one from another scope.
                    comando.CommandText = "INSERT INTO transferencia_itens(transferencia_id,produto_id,quantidade, data_validade) " +
                        " VALUES(@transferencia_id,@produto_id,@quantidade, @data_validade); SET @id = SCOPE_IDENTITY()";

                    comando.Parameters.Add("@transferencia_id", SqlDbType.Int).Value = model.transferencia_id;
                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;

                    comando.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    // A null data_validade has to be sent as DBNull.Value; the column then stores
                    // NULL instead of the command failing for a missing value.
                    if (model.data_validade.HasValue)
                    {
                        comando.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        comando.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    

            

                    // AddWithValue with 0 makes @id an Int parameter; marking it Output lets the
                    // batch fill it, and it is read only after ExecuteNonQuery returns.
                    comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    comando.ExecuteNonQuery();

                    // The new key is written into the same model instance that is returned, so the
                    // caller's original object holds it too.
                    model.transferencia_itens_id = Convert.ToInt32(comando.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The method name and error text go to MsgErroException.GeraMsgException, and the
                // exception is then rethrown, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : CargoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Metodo que atualiza o registo na tabela 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void AtualizarRegistro(TransferenciaItens model)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    // Overwrites every editable column of the row chosen by
                    // transferencia_itens_id; an id that matches no row updates nothing and raises
                    // no error.
                    comando.CommandText = " UPDATE transferencia_itens " +
                                          " SET quantidade = @quantidade,  " +
                                          "   produto_id=@produto_id, "+
                                          "  transferencia_id=@transferencia_id, "+
                                          " data_validade=@data_validade  " +
                                          " WHERE transferencia_itens_id = @transferencia_itens_id";

                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    comando.Parameters.Add("@transferencia_id", SqlDbType.Int).Value = model.transferencia_id;
                    comando.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

                    // Same null rule as in InserirRegistro: an empty date is stored as NULL,
                    // clearing any previous value.
                    if (model.data_validade.HasValue)
                    {
                        comando.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        comando.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    comando.Parameters.Add("@transferencia_itens_id", SqlDbType.Int).Value = model.transferencia_itens_id;


                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }            
        }

        /// <summary>
        /// Does nothing; the connection given to the constructor is not closed here, so its owner
        /// must close it.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by transferencia_itens_id only; every other property of the model is ignored.
        /// </summary>
        public bool ExcluirRegistro(TransferenciaItens model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText = "DELETE FROM transferencia_itens WHERE transferencia_itens_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.transferencia_itens_id;

                    // True when at least one row was removed; false when the id matched nothing.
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

        public List<TransferenciaItens> ListaTodosRegistros(TransferenciaItens model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only Keys[0] is used, as the transferencia_itens_id; an empty Keys array throws
        /// IndexOutOfRangeException before any query is sent.
        /// </summary>
        public TransferenciaItens LocalizarRegistro(params object[] Keys)
        {
            TransferenciaItens model = null;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText =  sSqlPadrao +  " WHERE transferencia_itens_id=@Id";


                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = comando.ExecuteReader())
                    {
                        // Leaves model null when no row matches; otherwise fills it from the first
                        // row read.
                        if (dr.HasRows)
                        {
                            model = new TransferenciaItens();
                            dr.Read();

                             
                            model.transferencia_itens_id = dr.GetInt32(0);
                            model.transferencia_id= dr.GetInt32(1);
                            model.produto_id = dr.GetInt32(2);
                            model.quantidade = dr.GetDecimal(3);
                            
                           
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
        /// Totals ti.quantidade for ProdutoId across transfers whose status_transferencia is 'A'
        /// and whose local_estoque_origem equals localEstoque.
        /// </summary>
        public decimal RetornaQuantidadelancada(int ProdutoId,int localEstoque)
        {
            string sSql = " select sum(ti.quantidade) from transferencia_itens (nolock) ti inner join transferencia(nolock) t on(ti.transferencia_id =t.transferencia_id ) " +
            " where t.status_transferencia ='A' ";


            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText = sSql + " AND ti.produto_id = @Id AND t.local_estoque_origem = @LocalEstoque";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = ProdutoId;
                    comando.Parameters.Add("@LocalEstoque", SqlDbType.Int).Value = localEstoque;

                    using (SqlDataReader dr = comando.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();

                            // SUM returns one row even when nothing matches, holding NULL, and
                            // that case gives 0; items of 2.5 and 4 for the same product and
                            // location give 6.5.
                            return dr.IsDBNull(0) ? 0 : dr.GetDecimal(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Reached only if the reader returned no row at all.
            return 0;
        }
        /// <summary>
        /// Retorna todas as transferências do dia de entrada para determina­do produto e local de estoque
        /// </summary>
        /// <param name="local_estoqueid"></param>
        /// <param name="idProduto"></param>
        /// <param name="DataInicial"></param>
        /// <returns></returns>
        public IEnumerable<TransferenciaItens> ListarTransferenciasItens_entrada(int empresaId, int local_estoqueid, int idProduto, DateTime DataInicial)
        {
            // Joins each item with its transfer and with produto_custo for the product and
            // empresaId, so every matching produto_custo row yields its own result. Incoming items
            // are chosen by local_estoque_destino. data_transferencia must equal DataInicial
            // exactly, so a time of day on either side narrows the match.
            string sql = "SELECT a.produto_id, a.quantidade, pc.custo_liquido, b.data_transferencia,  b.transferencia_id " +
            "from transferencia_itens (nolock)  a  INNER JOIN transferencia (nolock) b on a.transferencia_id = b.transferencia_id " +
            " INNER JOIN produto_custo (nolock) pc on a.produto_id = pc.produto_id " +
            " WHERE pc.empresa_id = @IdEmpresa and b.data_transferencia =  @DataInicial and " +
            " b.local_estoque_destino=@IdLocalEstoque and a.produto_id=@IdProduto";

            
            // Iterator: nothing runs until enumeration starts, and the command and reader stay
            // open until enumeration ends or the enumerator is disposed.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@IdLocalEstoque", SqlDbType.Int).Value = local_estoqueid;
                command.Parameters.Add("@idProduto", SqlDbType.Int).Value = idProduto;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                       
                        // custo_liquido is copied into preco_custo and data_transferencia into
                        // data_cadastro; NULL amounts and ids become 0, while a NULL date stays
                        // null.
                        yield return new TransferenciaItens()
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),
                            preco_custo = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            transferencia_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4)
                        };
                    }
                }
            }     
        }

        /// <summary>
        /// Retorna todas as transferências do dia de saída para determina­do produto e local de estoque
        /// </summary>
        /// <param name="local_estoqueid"></param>
        /// <param name="idProduto"></param>
        /// <param name="DataInicial"></param>
        /// <returns></returns>
        public IEnumerable<TransferenciaItens> ListarTransferenciasItens_saida(int empresaId,int local_estoqueid, int idProduto, DateTime DataInicial)
        {
           

            // Same query as ListarTransferenciasItens_entrada except that the location is matched
            // on local_estoque_origem, which selects the outgoing items.
            string sql = "SELECT a.produto_id, a.quantidade, pc.custo_liquido, b.data_transferencia,  b.transferencia_id " +
            " from transferencia_itens (nolock)  a  INNER JOIN transferencia(nolock) b on a.transferencia_id = b.transferencia_id " +
            "INNER JOIN produto_custo(nolock) pc on a.produto_id = pc.produto_id " +
            "WHERE pc.empresa_id =  @IdEmpresa and b.data_transferencia =  @DataInicial and " +
            " b.local_estoque_origem=@IdLocalEstoque and a.produto_id=@IdProduto";

           
            // Runs lazily like the other listing methods; the connection must be open when the
            // caller starts enumerating.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@IdLocalEstoque", SqlDbType.Int).Value = local_estoqueid;
                command.Parameters.Add("@idProduto", SqlDbType.Int).Value = idProduto;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        yield return new TransferenciaItens()
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),
                            preco_custo = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            transferencia_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4)
                        };
                    }
                }
            }     
        }

        /// <summary>
        /// Retorna todas as transferências do dia de saída da empresa
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <param name="DataInicial"></param>
        /// <returns></returns>
        public IEnumerable<TransferenciaItens> ListarTransferenciasItens_saida_todas(int idEmpresa,  DateTime DataInicial)
        {


             // All items leaving idEmpresa on DataInicial, at any stock location. The same id also
             // filters produto_custo, so costs are those of the sending company.
             // local_estoque_origem comes back as column 5.
             string sql = "SELECT a.produto_id, a.quantidade, pc.custo_liquido, b.data_transferencia,  b.transferencia_id, b.local_estoque_origem " +
            " from transferencia_itens (nolock)  a  INNER JOIN transferencia(nolock) b on a.transferencia_id = b.transferencia_id " +
            " INNER JOIN produto_custo(nolock) pc on a.produto_id = pc.produto_id " +
            " WHERE b.data_transferencia =  @DataInicial and " +
            " b.empresa_origem=@idEmpresa and  pc.empresa_id=@idEmpresa  ";

           
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.Parameters.Add("@idEmpresa", SqlDbType.Int).Value = idEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // local_estoque_id holds the origin location, with NULL read as 0.
                        yield return new TransferenciaItens()
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),
                            preco_custo = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            transferencia_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                            local_estoque_id= reader.IsDBNull(5) ? 0 : reader.GetInt32(5)
                        };
                    }
                }
            }     
        }


        /// <summary>
        /// Retorna todas as transferências do dia de entrada na empresa
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <param name="DataInicial"></param>
        /// <returns></returns>
        public IEnumerable<TransferenciaItens> ListarTransferenciasItens_entrada_todas(int idEmpresa, DateTime DataInicial)
        {


            // Receiving-side counterpart of ListarTransferenciasItens_saida_todas: it matches
            // empresa_destino, reads costs for idEmpresa and returns local_estoque_destino as
            // column 5.
            string sql = "SELECT a.produto_id, a.quantidade, pc.custo_liquido, b.data_transferencia,  b.transferencia_id, " +
           " b.local_estoque_destino from transferencia_itens (nolock)  a  INNER JOIN transferencia(nolock) b on a.transferencia_id = b.transferencia_id " +
           "INNER JOIN produto_custo(nolock) pc on a.produto_id = pc.produto_id " +
           "WHERE b.data_transferencia =  @DataInicial and " +
           " b.empresa_destino=@idEmpresa and  pc.empresa_id=@idEmpresa ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                command.Parameters.Add("@idEmpresa", SqlDbType.Int).Value = idEmpresa;
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // local_estoque_id here holds the destination location.
                        yield return new TransferenciaItens()
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = reader.IsDBNull(1) ? 0 : reader.GetDecimal(1),
                            preco_custo = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            transferencia_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                             local_estoque_id= reader.IsDBNull(5) ? 0 : reader.GetInt32(5)
                        };
                    }
                }
            }     
        }





        /// <summary>
        /// cWHERE is appended verbatim after sSqlPadrao, so it must carry its own keyword, as in
        /// "WHERE transferencia_id = 5". An empty string lists the whole table, and null gives the
        /// same text, because concatenating null adds nothing.
        /// </summary>
        public IEnumerable<TransferenciaItens>  TodosRegistros(string cWHERE)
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
                    comando.CommandText = sSqlPadrao +  cWHERE ;
                }

                using (SqlDataReader dr = comando.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Fields are read without NULL checks, in the column order of sSqlPadrao.
                        yield return new TransferenciaItens()
                        {
                            transferencia_itens_id = dr.GetInt32(0),
                            transferencia_id = dr.GetInt32(1),
                            produto_id = dr.GetInt32(2),
                            quantidade = dr.GetDecimal(3)
                            
                        };
                    }
                }
            }
        }

    }
}
