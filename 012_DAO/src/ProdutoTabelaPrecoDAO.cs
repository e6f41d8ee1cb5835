/*
 * Links products to price tables in produto_tabela_preco and reads the links back with each
 * table's name, its percentage and the resulting selling price. That price is computed in SQL from
 * the base price in produto_custo and the table's percentage, so it is never stored here. Writes
 * run on the caller's connection without a transaction.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class ProdutoTabelaPrecoDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// PrecoVenda adds percentual percent of preco_venda, rounded by the NUMERIC(12,2) cast.
        /// For example, 9.99 at 15 gives 1.4985, cast to 1.50, for 11.49; -10 on 10.00 gives 9.00.
        /// The produto_custo join has no company filter, so a product with several cost rows
        /// returns one row per cost row.
        /// </summary>
        private string SqlPadrao = @"SELECT p.produto_tabela_preco_id, 
       p.produto_id , 
                       p.tabela_preco_id , 
       tp.nome , 
        tp.percentual ,
		   pc.preco_venda +  cast(((pc.preco_venda * tp.percentual) / 100) AS NUMERIC(12,2)) as PrecoVenda
  FROM produto_tabela_preco p (NOLOCK)
     INNER JOIN tabela_preco TP (NOLOCK) ON (tp.tabela_preco_id = p.tabela_preco_id)
     INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = p.produto_id) ";

        public ProdutoTabelaPrecoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The generated id is not read back; the method returns the model that was passed in.
        /// </summary>
        public ProdutoTabelaPreco InserirRegistro(ProdutoTabelaPreco model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    
                    cmd.CommandText = @" INSERT INTO produto_tabela_preco
    (tabela_preco_id , 
 produto_id) 
 VALUES
    (@tabela_preco_id , 
    @produto_id) ";
                    cmd.Parameters.Add("@tabela_preco_id", SqlDbType.Int).Value = model.tabela_preco_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;

                    cmd.ExecuteNonQuery();
                }

                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Rewrites both foreign keys of the row identified by produto_tabela_preco_id. If that id
        /// does not exist, nothing changes.
        /// </summary>
        public void AtualizarRegistro(ProdutoTabelaPreco model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"UPDATE produto_tabela_preco
 SET tabela_preco_id = @tabela_preco_id, 
 produto_id = @produto_id               
 WHERE produto_tabela_preco_id = @produto_tabela_preco_id";

                    cmd.Parameters.Add("@tabela_preco_id", SqlDbType.Int).Value = model.tabela_preco_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@produto_tabela_preco_id", SqlDbType.Int).Value = model.produto_tabela_preco_id;

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Returns true when a row was deleted and false when the id matched nothing.
        /// </summary>
        public Boolean ExcluirRegistro(ProdutoTabelaPreco model)
        {
            Boolean Retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_tabela_preco " +
                                       " WHERE produto_tabela_preco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_tabela_preco_id;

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


        /// <summary>
        /// Only the three ids are copied; the name, percentage and computed PrecoVenda are selected
        /// but dropped. Because of the inner join on produto_custo, a link whose product has no
        /// cost row returns null here.
        /// </summary>
        public ProdutoTabelaPreco LocalizarRegistro(params object[] Keys)
        {
            ProdutoTabelaPreco model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE p.produto_tabela_preco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            model = new ProdutoTabelaPreco();

                            rdr.Read();

                            model.produto_tabela_preco_id = rdr.GetInt32(0);
                            model.produto_id = rdr.GetInt32(1);
                            model.tabela_preco_id = rdr.GetInt32(2);
                           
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
        /// Returns every price table linked to the product, with the computed PrecoVenda, as a
        /// DataTable. Fill opens the connection if it was closed and restores it afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(int IdProduto)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE p.produto_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                try
                {
                    var adapter = new SqlDataAdapter(cmd);
                    var retorno = new DataTable();
                    adapter.Fill(retorno);

                    return retorno;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }


        }

    }
}
