/*
 * Manages producao_item rows, the products and quantities that belong to a production batch, over
 * one SqlConnection supplied by the caller. Inserts and updates can join a caller's transaction,
 * and the insert returns the new key from SCOPE_IDENTITY; the delete and the single-row lookup run
 * on their own. Reads share sSqlPadrao and map columns by position. Two reporting methods run
 * other queries: one executes caller-supplied SQL, the other lists a company's items produced on a
 * given day with their net cost. The enumerating methods are iterators, so their commands run only
 * when the result is enumerated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;

namespace DAO
{
    public class ProducaoItemDAO
    {
        /// <summary>
        /// Retorna ou define a Conexão utilizada por este objeto
        /// </summary> 
        private SqlConnection _connection;
        /// <summary>
        /// Column positions: 0 producao_item_id, 1 producao_id, 2 produto_id, 3 quantidade. Append
        /// clauses after FROM with a leading space.
        /// </summary>
        private string sSqlPadrao = "SELECT producao_item_id " +
        "        ,producao_id " +
        "        ,produto_id " +
        "        ,quantidade " +
        "   FROM producao_item (NOLOCK) ";
        public ProducaoItemDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Adds one item to a batch and stores the generated key in model.producao_item_id. A
        /// non-null Tran must belong to _connection, and the output value is read only after
        /// execution.
        /// </summary>
        public ProducaoItem InserirRegistro(ProducaoItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        "INSERT INTO producao_item(producao_id,produto_id,quantidade) " +
                        " VALUES(@producao_id,@produto_id, @quantidade); SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@producao_id", SqlDbType.Int).Value = model.producao_id;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                   
                    // Starts at 0 and is overwritten by SCOPE_IDENTITY, which sees only the
                    // identity from this statement batch.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();

                    model.producao_item_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception exc)
            {
                MsgErroException.GeraMsgException("Metodo : ProducaoItemDAO.InsereRegistro" + "\n Erro :" + exc.Message);
                throw exc;
            }
            return model;
        }


        /// <summary>
        /// Rewrites every data column of the item chosen by producao_item_id, so it can also move
        /// the item to another batch or product. Fields are written exactly as they stand on the
        /// model.
        /// </summary>
        public void AtualizarRegistro(ProducaoItem model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        " UPDATE producao_item " +
                    "      SET producao_id = @producao_id," +
                    "           produto_id = @produto_id," +
                    "           quantidade = @quantidade" +
                    "    WHERE producao_item_id = @producao_item_id";

                    command.Parameters.Add("@producao_id", SqlDbType.Int).Value = model.producao_id;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;                    
                    command.Parameters.Add("@producao_item_id", SqlDbType.Int).Value = model.producao_item_id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MsgErroException.GeraMsgException("Metodo : ProducaoItemDAO.AtualizarRegistro" + "\n Erro :" + exc.Message);
                throw exc;
            }
        }

        /// <summary>
        /// Removes one item by its own id and reports whether a row was deleted; runs without a
        /// transaction.
        /// </summary>
        public bool ExcluirRegistro(ProducaoItem model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM producao_item WHERE producao_item_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.producao_item_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }

        /// <summary>
        /// Keys[0] is the item id, and an empty array throws before the query. Returns null when
        /// nothing matches, otherwise the single matching row.
        /// </summary>
        public ProducaoItem LocalizarRegistro(params object[] Keys)
        {
            ProducaoItem ret = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE producao_item_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ret = new ProducaoItem();
                            reader.Read();
                            ret.producao_item_id = reader.GetInt32(0);
                            ret.producao_id = reader.GetInt32(1);
                            ret.produto_id = reader.GetInt32(2);
                            ret.quantidade = reader.GetDecimal(3);
                           

                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }       

       

        /// <summary>
        /// Executes caller-built SQL verbatim, with no parameters or transaction. The query must
        /// return date, producao_id, produto_id, product name and quantity, in that order. A null
        /// column becomes null, 0 or an empty string.
        /// </summary>
        public IEnumerable<ProducaoItem> RelProducao(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProducaoItem
                        {
                            data_producao = !reader.IsDBNull(0) ? reader.GetDateTime(0) : (DateTime?)null,
                            producao_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            produto_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            nome_produto = !reader.IsDBNull(3) ? reader.GetString(3) : "",                            
                            quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                          
                        };
                    }
                }
            }
        }

      
        /// <summary>
        /// cWHERE is raw SQL after FROM, such as " WHERE producao_id = 7" to list one batch's
        /// items; empty or null returns every item. The query runs only when the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<ProducaoItem> TodosRegistros(string cWHERE)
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
                        yield return new ProducaoItem
                        {
                            producao_item_id = reader.GetInt32(0),
                            producao_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            quantidade = reader.GetDecimal(3),
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lists the items one company produced on the day of DataInicial, each with its product's
        /// net cost for that same company. idProduto 0 means every product, and any other value
        /// adds a produto_id filter. Items whose product has no produto_custo row for the company
        /// are dropped by the inner join.
        /// </summary>
        public IEnumerable<ProducaoItem> ListarProducaoItens_entrada(int IdEmpresa, int idProduto, DateTime DataInicial)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                string sWhere = "";
                // Both branches share the same SELECT and joins and differ only in the trailing
                // produto_id condition.
                if (idProduto == 0)
                {
                    sWhere = "SELECT a.produto_id, a.quantidade, pc.custo_liquido, b.data_producao, b.producao_id " +
                               " from producao_item (nolock)  a " +
                               "  INNER JOIN producao (nolock) b on a.producao_id = b.producao_id " +
                               "  INNER JOIN produto_custo (nolock) pc on a.produto_id = pc.produto_id " +
                               "  WHERE cast(b.data_producao as date) =  @DataInicial and " +
                               "  b.empresa_id=@IdEmpresa and pc.empresa_id =  @IdEmpresa ";
                }
                else
                {
                    sWhere = "SELECT a.produto_id, a.quantidade, pc.custo_liquido, b.data_producao, b.producao_id " +
                           " from producao_item (nolock)  a " +
                           "  INNER JOIN producao (nolock) b on a.producao_id = b.producao_id " +
                           "  INNER JOIN produto_custo (nolock) pc on a.produto_id = pc.produto_id " +
                           "  WHERE cast(b.data_producao as date) =  @DataInicial and " +
                           "  b.empresa_id=@IdEmpresa and pc.empresa_id =  @IdEmpresa and a.produto_id=@IdProduto ";
                }
               
                command.CommandText = sWhere;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@idProduto", SqlDbType.Int).Value = idProduto;
                // data_producao is cast to date, so its time part is ignored. Passing DataInicial
                // at midnight matches every production of that day, whatever hour it was recorded.
                command.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;
               

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // produto_id is read directly; quantity, cost, date and batch id fall back
                        // to 0 or null when the column is null.
                        yield return new ProducaoItem
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            preco_custo = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            data_producao = !reader.IsDBNull(3) ? reader.GetDateTime(3) : (DateTime?)null,
                            producao_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                        };
                    }
                }
            }
        }
    }
}
