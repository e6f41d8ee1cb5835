using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;


namespace DAO
{
    public class MovimentaEstoqueDAO
    {
        /// <summary>
        /// Used by every command here; no method in this class opens, closes or disposes it, so the
        /// caller owns its lifetime and must open it before calls that use ExecuteReader or
        /// ExecuteNonQuery.
        /// </summary>
        private SqlConnection _connection;

        #region sqlBase
        String sSqlPadrao = " SELECT movimenta_estoque_id ,  empresa_id ,  local_estoqueid ,  produto_id ,  operacao_movimenta_estoque_id ,  estoque_anterior ,  quantidade ,  preco_custo ,  historico ,  data_cadastro ,  hora_cadastro ,  usuario_cadastro_id   FROM movimenta_estoque (NOLOCK) ";
        #endregion

        #region CONSTRUTOR

        public MovimentaEstoqueDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        #endregion

        #region DAO-Comandos

        /// <summary>
        /// Returns the first movement matching company, stock location and product, or null when
        /// none matches; with several matches only one row is mapped, and without ORDER BY which
        /// one is not fixed.
        /// </summary>
        public MovimentaEstoque LocalizarRegistro(int IdEmpresa, int IdLocalEstoque, int IdProduto)
        {
            MovimentaEstoque model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE empresa_id=@empresa_id AND local_estoqueid = @local_estoqueid AND produto_id = @produto_id ";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new MovimentaEstoque();

                            reader.Read();
                            // Each value is turned into a string and parsed back, so a NULL column
                            // becomes an empty string and makes int.Parse or Convert.ToDecimal
                            // throw, which reaches the caller through the catch below.
                            model.IdMovimentaEstoque = int.Parse(reader["movimenta_estoque_id"].ToString());
                            model.IdEmpresa = int.Parse(reader["empresa_id"].ToString());
                            model.IdLocalEstoque = int.Parse(reader["local_estoqueid"].ToString());
                            model.IdProduto = int.Parse(reader["produto_id"].ToString());
                            model.IdOperacaoMovimentaEstoque = int.Parse(reader["operacao_movimenta_estoque_id"].ToString());
                            model.EstoqueAnterior = Convert.ToDecimal(reader["estoque_anterior"].ToString());
                            model.Quantidade = Convert.ToDecimal(reader["quantidade"].ToString());
                            model.PrecoCusto = Convert.ToDecimal(reader["preco_custo"].ToString());
                            model.Historico = reader["historico"].ToString();
                            Convert.ToDateTime(reader["data_cadastro"].ToString());
                            model.DataCadastro = null;
                            Convert.ToDateTime(reader["hora_cadastro"].ToString());
                            model.HoraCadastro = null;
                            model.IdUsuarioCadastro = int.Parse(reader["usuario_cadastro_id"].ToString());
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
        /// Deletes movements of one stock location, for all products or for one, and reports the
        /// outcome as a boolean instead of throwing.
        /// </summary>
        public bool ApagarMovimento(int localEstoqueId, int idProduto, SqlTransaction tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Zero means every product: localEstoqueId 3 with idProduto 0 removes all rows
                    // of location 3, while idProduto 8 removes only product 8 there.
                    if (idProduto == 0)
                    {
                        command.CommandText = "DELETE FROM  movimenta_estoque WHERE local_estoqueid=@localEstoqueId";
                    }
                    else
                    {
                        command.CommandText = "DELETE FROM  movimenta_estoque WHERE local_estoqueid=@localEstoqueId and produto_id=@produto_id";
                    }

                    command.Parameters.Add("@localEstoqueId", SqlDbType.Int).Value = localEstoqueId;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = idProduto;

                    // A connection with a pending local transaction rejects commands not enlisted
                    // in it, so a caller inside a transaction must pass it here; any such failure
                    // only shows up as a false result.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets the cost on this company's movements of the product only where the stored cost is
        /// still 0: with rows costing 0 and 5.20 and PrecoCusto 4.50, only the first becomes 4.50.
        /// Returns false on any error.
        /// </summary>
        public bool AtualizaPrecoCusto(int idEmpresa, int idProduto, decimal PrecoCusto)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                   
                        command.CommandText = "UPDATE movimenta_estoque SET preco_custo =  @preco_custo WHERE preco_custo = 0 and empresa_id=@empresa_id and produto_id=@produto_id";
                    

                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = idEmpresa;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = idProduto;
                    command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = PrecoCusto;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lazy iterator: the query runs only when enumeration starts, and the reader keeps the
        /// connection busy until enumeration ends or is disposed, so another command on the same
        /// connection meanwhile fails unless multiple active result sets are enabled.
        /// </summary>
        public IEnumerable<MovimentaEstoque> TodosRegistros(String cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended verbatim, so it must be a complete clause such as "WHERE
                // empresa_id = 1"; an empty string, or null, lists every row.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Nullable columns fall back to 0, an empty string or null; columns 0 and
                        // 1 are read without a null check and throw if NULL.
                        yield return new MovimentaEstoque()
                        {
                            IdMovimentaEstoque = reader.GetInt32(0),
                            IdEmpresa = reader.GetInt32(1),
                            IdLocalEstoque = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            IdProduto = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            IdOperacaoMovimentaEstoque = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                            EstoqueAnterior = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            Quantidade = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            PrecoCusto = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            Historico = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            DataCadastro = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null,
                            HoraCadastro = !reader.IsDBNull(10) ? reader.GetTimeSpan(10) : (TimeSpan?)null,
                            IdUsuarioCadastro = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Groups this company's zero-cost movements by product and supplier cost; products without
        /// a produto_custo row are dropped by the inner join.
        /// </summary>
        public IEnumerable<MovimentaEstoque> TodosRegistrosPrecoCustoZerado(int idEmpresa)
        {
            String xSqlConsulta = "select count(*), a.produto_id, b.custo_fornecedor2 from movimenta_estoque a (nolock) "; 
                       xSqlConsulta += " INNER JOIN produto_custo b on a.produto_id = b.produto_id WHERE empresa_id = @empresa_id";
                   xSqlConsulta += " and a.preco_custo = 0 group by a.produto_id, b.custo_fornecedor2 ";
            
           
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = xSqlConsulta;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = idEmpresa;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The model is reused as a carrier and IdMovimentaEstoque holds the row
                        // count, not an id: product 10 with three zero-cost movements and
                        // custo_fornecedor2 4.50 yields IdMovimentaEstoque 3, IdProduto 10,
                        // PrecoCusto 4.50. A product with two different supplier costs appears
                        // twice.
                        yield return new MovimentaEstoque()
                        {
                            IdMovimentaEstoque = reader.GetInt32(0),
                            IdProduto = reader.GetInt32(1),
                            PrecoCusto = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Buffers the whole result into a DataTable; Fill opens the connection if it is closed and
        /// closes it again afterwards, and leaves an already open connection open.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable result = new DataTable();

                    adapter.Fill(result);

                    return result;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        #endregion

    }
}
