/*
 * Stores and reads recount records in produto_recontagem_estoque, each holding a product, a stock
 * location, the quantity before and after, a unit cost and the registering user. Insertion returns
 * the model with the database-generated id, read back through an output parameter. The listing
 * methods are lazy iterators that keep a reader open on the caller's connection while enumerated.
 * Nothing here opens or closes that connection, so it must be open before any call and stay open
 * until enumeration ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DAO
{
    public class ProdutoRecontagemEstoqueDAO
    {
        /// <summary>
        /// Supplied by the caller and shared by all methods; it is never opened, closed or disposed
        /// here.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = @"SELECT produto_recontagem_estoque_id , 
   produto_id, local_estoque_id , 
 quantidade_anterior , quantidade_atual, preco_custo, data_cadastro,  
  usuario_cadastro_id
     FROM produto_recontagem_estoque (NOLOCK)";

        public ProdutoRecontagemEstoqueDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Tran has no default but may be null, in which case the insert runs without a
        /// transaction. data_cadastro is not in the column list, so its value comes from the
        /// database.
        /// </summary>
        public ProdutoRecontagemEstoque InserirRegistro(ProdutoRecontagemEstoque model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // SCOPE_IDENTITY returns the identity produced by this INSERT in the same
                    // scope and batch. It is copied into @id before the command returns.
                    cmd.CommandText = @"INSERT INTO produto_recontagem_estoque(produto_id, local_estoque_id , 
 quantidade_anterior , quantidade_atual, preco_custo, 
  usuario_cadastro_id) 
 VALUES
    (@produto_id,
    @local_estoque_id , 
 @quantidade_anterior , @quantidade_atual, @preco_custo,
 @usuario_cadastro_id ) SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade_anterior", SqlDbType.Decimal).Value = model.quantidade_anterior;
                    cmd.Parameters.Add("@quantidade_atual", SqlDbType.Decimal).Value = model.quantidade_atual;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The initial value 0 makes the parameter an int. After ExecuteNonQuery it
                    // holds the new identity, which is copied into the model for the caller.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                    model.produto_recontagem_estoque_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // The error is shown through MsgErroException and then rethrown, so callers still
                // receive the exception.
                MsgErroException.GeraMsgException("Metodo : AcompanhamentoDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Returns true when a row with that id was deleted and false when none matched.
        /// </summary>
        public Boolean ExcluirRegistro(ProdutoRecontagemEstoque model)
        {
            Boolean Retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_recontagem_estoque " +
                                       " WHERE produto_recontagem_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_recontagem_estoque_id;

                    if (cmd.ExecuteNonQuery() > 0)
                        Retorno = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Retorno;
        }

        public IEnumerable<ProdutoRecontagemEstoque> ListarRecontagem(int local_estoqueid, int idProduto, DateTime DataInicial)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"SELECT a.produto_id, quantidade_atual , a.preco_custo, a.data_cadastro from produto_recontagem_estoque (nolock) 
						a WHERE CAST(a.data_cadastro AS date) 
= cast(@DataInicial  as date) and  a.local_estoque_id=@IdLocalEstoque and a.produto_id=@IdProduto";
                   

                cmd.Parameters.Add("@IdLocalEstoque", SqlDbType.Int).Value = local_estoqueid;
                cmd.Parameters.Add("@idProduto", SqlDbType.Int).Value = idProduto;
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;


                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return
                            new ProdutoRecontagemEstoque
                            {
                                produto_id = reader.GetInt32(0),
                                quantidade_atual = (!reader.IsDBNull(1)) ? reader.GetDecimal(1) : 0,
                                preco_custo = (!reader.IsDBNull(2)) ? reader.GetDecimal(2) : 0,
                                data_cadastro = (!reader.IsDBNull(3)) ? reader.GetDateTime(3) as DateTime? : null
                            };
                    }
                    
                }

            }


        }

        /// <summary>
        /// Aggregates one company's recounts for a day across all its stock locations, linked
        /// through local_estoque.empresa_id. Grouping includes the full data_cadastro timestamp, so
        /// quantities are summed and costs averaged only for rows with identical timestamps.
        /// DataMovimento is not cast to date, so it must carry no time of day; otherwise no date
        /// equals it.
        /// </summary>
        public IEnumerable<ProdutoRecontagemEstoque> ListarRecontagemPeriodo(int empresa_id, DateTime DataMovimento)
        {
            String sSql = @"SELECT a.produto_id, sum(a.quantidade_atual), avg(a.preco_custo), a.data_cadastro, b.local_estoque_id from produto_recontagem_estoque (nolock) 
						a  INNER JOIN local_estoque b ON a.local_estoque_id = b.local_estoque_id WHERE b.empresa_id=@empresa_id and cast(a.data_cadastro as date)=@DataMovimento group by a.produto_id, a.data_cadastro, b.local_estoque_id  ";
               
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSql;

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresa_id;
                cmd.Parameters.Add("@DataMovimento", SqlDbType.DateTime).Value = DataMovimento;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return
                            new ProdutoRecontagemEstoque
                            {
                                produto_id = reader.GetInt32(0),
                                quantidade_atual = (!reader.IsDBNull(1)) ? reader.GetDecimal(1) : 0,
                                preco_custo = (!reader.IsDBNull(2)) ? reader.GetDecimal(2) : 0,
                                data_cadastro = (!reader.IsDBNull(3)) ? reader.GetDateTime(3) as DateTime? : null,
                                local_estoque_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,

                            };
                    }

                }

           }

        }


        /// <summary>
        /// Only Keys[0] is used as the id: extra keys are ignored, and an empty array fails at the
        /// index. Returns null when nothing matches. Cost, date and user are selected but not
        /// copied into the model.
        /// </summary>
        public ProdutoRecontagemEstoque LocalizarRegistro(params object[] Keys)
        {
            ProdutoRecontagemEstoque model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE produto_recontagem_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];


                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            model = new ProdutoRecontagemEstoque();

                            rdr.Read();

                            model.produto_recontagem_estoque_id = rdr.GetInt32(0);
                            model.produto_id = rdr.GetInt32(1);
                            model.local_estoque_id = rdr.GetInt32(2);
                            model.quantidade_anterior = rdr.GetDecimal(3);
                            model.quantidade_atual = rdr.GetDecimal(4);
                          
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
        /// This iterator is lazy and runs only when enumeration starts. cWHERE is appended directly
        /// after "(NOLOCK)", so it needs a leading space, for example " WHERE produto_id = 10"; ""
        /// or null returns all rows. Columns 0 to 4 are read without null checks, a NULL cost
        /// becomes 0, and date and user are not mapped.
        /// </summary>
        public IEnumerable<ProdutoRecontagemEstoque> TodosRegistros(String cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                    cmd.CommandText = sSqlPadrao;
                else
                    cmd.CommandText = sSqlPadrao + cWHERE;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return
                            new ProdutoRecontagemEstoque
                            {
                                produto_recontagem_estoque_id = reader.GetInt32(0),
                                produto_id = reader.GetInt32(1),
                                local_estoque_id = reader.GetInt32(2),
                                quantidade_anterior = reader.GetDecimal(3),
                                quantidade_atual = reader.GetDecimal(4),
                                preco_custo = (!reader.IsDBNull(5)) ? reader.GetDecimal(5) : 0,

                            };
                    }
                }
            }
        }

        


    }
}
