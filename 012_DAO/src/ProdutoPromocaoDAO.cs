/*
 * Reads and writes rows of produtos_promocao, which tie a product to a promotion with a
 * promotional price and a maximum quantity. Every method builds its own SqlCommand on the one
 * SqlConnection given to the constructor, and nothing here opens or closes that connection. The
 * reader and non-query methods therefore need it open, while the two DataTable methods go through
 * SqlDataAdapter.Fill, which opens a closed connection and restores it afterwards. Reads through
 * SqlPadrao join promotion, product and product cost so each row carries the promo price beside
 * the regular selling price. Insert and update accept an optional transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public partial class ProdutoPromocaoDAO
    {
        
        /// <summary>
        /// Shared by every method and supplied by the caller; this class never disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Readers fetch by ordinal: 0 id, 1 promotion, 2 promotion name, 3 promo price, 4 product,
        /// 5 product name, 6 EAN, 7 regular price, 8 max quantity. Reordering columns shifts every
        /// mapping below. Column 2 is selected but never mapped. The produto_custo join has no
        /// company filter, so a product with cost rows for several companies yields one row per
        /// cost row. The text ends with no WHERE, so callers can append one.
        /// </summary>
        private string SqlPadrao = @"SELECT PP.produtos_promocao_id,
          PP.promocao_id, 
                  p.nome_promocao, 
                 PP.preco_promocao , 
              pp.produto_id , 
                    pr.nome_produto, 
                    pr.ean_principal, 
                    pc.preco_venda, 
                    pp.quantidade_maxima

     FROM produtos_promocao PP

        INNER JOIN promocao P ON (p.promocao_id = pp.promocao_id)

 INNER JOIN produto PR ON (PR.produto_id = pp.produto_id)

 INNER JOIN produto_custo PC ON (PC.produto_id = pp.produto_id)";

        public ProdutoPromocaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public ProdutoPromocao InserirRegistro(ProdutoPromocao model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // When SetarConexao is "1", the id column is left out of the INSERT and its
                    // value comes from the database. Otherwise the caller's IdProdutoPromocao is
                    // written as given. In both cases the model is returned as passed, so in the
                    // first case its IdProdutoPromocao is not the new row's id.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText = @" INSERT INTO produtos_promocao
    (promocao_id ,  preco_promocao , quantidade_maxima ,produto_id) 
 VALUES
    ( @promocao_id ,     @preco_promocao,    @quantidade_maxima,    @produto_id) ";                    
                    }
                    else
                    { 
                        cmd.CommandText = @" INSERT INTO produtos_promocao
    (produtos_promocao_id , promocao_id ,  preco_promocao , quantidade_maxima ,produto_id) 
 VALUES
    (@produtos_promocao_id , @promocao_id ,     @preco_promocao,    @quantidade_maxima,    @produto_id) ";
                        cmd.Parameters.Add("@produtos_promocao_id", SqlDbType.Int).Value = model.IdProdutoPromocao;
                    }
                    cmd.Parameters.Add("@promocao_id", SqlDbType.Int).Value = model.IdPromocao;
                    cmd.Parameters.Add("@preco_promocao", SqlDbType.Decimal).Value = model.Preco;
                    cmd.Parameters.Add("@quantidade_maxima", SqlDbType.Decimal).Value = model.quantidade_maxima;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;

                    // A transaction passed in must belong to _connection. Without one, the
                    // statement runs on its own.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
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
        /// This is a lazy iterator: the query runs only when enumeration starts, and the reader
        /// stays open until enumeration ends or the enumerator is disposed, so the connection must
        /// remain open throughout. cWHERE is appended verbatim after the last join, so it needs a
        /// leading space and its own WHERE, for example " WHERE PP.promocao_id = 3".
        /// </summary>
        public IEnumerable<ProdutoPromocao> TodosRegistros(String cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // An empty string returns every row. Null does the same, since concatenating null
                // adds nothing to SqlPadrao.
                if (cWHERE == "")
                    cmd.CommandText = SqlPadrao;
                else
                    cmd.CommandText = SqlPadrao + cWHERE;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL quantidade_maxima becomes 0. The other columns are read without
                        // null checks, so a NULL in any of them makes its Get call throw.
                        yield return
                            new ProdutoPromocao
                            {
                                IdProdutoPromocao = reader.GetInt32(0),
                                IdPromocao = reader.GetInt32(1),
                                Preco = reader.GetDecimal(3),
                                IdProduto = reader.GetInt32(4),
                                NomeProduto = reader.GetString(5),
                                EAN = reader.GetString(6),
                                Preco_Normal = reader.GetDecimal(7),
                                quantidade_maxima = (!reader.IsDBNull(8)) ? reader.GetDecimal(8) : 0
                            };
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the promotion, price, quantity and product of the row whose
        /// produtos_promocao_id equals model.IdProdutoPromocao. If that id does not exist, nothing
        /// changes and nothing reports it.
        /// </summary>
        public void AtualizarRegistro(ProdutoPromocao model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"UPDATE produtos_promocao
 SET promocao_id = @promocao_id , preco_promocao = @preco_promocao,  quantidade_maxima = @quantidade_maxima,  produto_id = @produto_id
 WHERE produtos_promocao_id = @produtos_promocao_id";

                    cmd.Parameters.Add("@promocao_id", SqlDbType.Int).Value = model.IdPromocao;
                    cmd.Parameters.Add("@preco_promocao", SqlDbType.Decimal).Value = model.Preco;
                    cmd.Parameters.Add("@quantidade_maxima", SqlDbType.Decimal).Value = model.quantidade_maxima;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    cmd.Parameters.Add("@produtos_promocao_id", SqlDbType.Int).Value = model.IdProdutoPromocao;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns true when at least one row was deleted and false when no row had that id. It
        /// takes no transaction, so cmd.Transaction is never set.
        /// </summary>
        public Boolean ExcluirRegistro(ProdutoPromocao model)
        {
            Boolean Retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produtos_promocao WHERE produtos_promocao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdProdutoPromocao;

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
        /// Deletes every row of PRODUTOS_PROMOCAO. Any exception, including one from a closed
        /// connection, is caught and reported only as false. True means the statement ran, even if
        /// the table was already empty.
        /// </summary>
        public Boolean limpa_localDb()
        {
            String sSql = "DELETE FROM PRODUTOS_PROMOCAO ";

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
           

        /// <summary>
        /// Looks up one row by produtos_promocao_id through SqlPadrao and returns null when nothing
        /// matches. The transaction is attached before execution, so the lookup runs inside the
        /// caller's transaction.
        /// </summary>
        public ProdutoPromocao LocalizarRegistro(int _id, SqlTransaction Tran = null)
        {
            ProdutoPromocao model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    
                    cmd.CommandText = SqlPadrao + "  WHERE PP.produtos_promocao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = _id;

                    using (var rdr = cmd.ExecuteReader())
                    {
                        // Only the first row is read. If the produto_custo join yields several
                        // rows for this id, the query has no ORDER BY, so which cost row supplies
                        // Preco_Normal is not fixed.
                        if (rdr.HasRows)
                        {
                            model = new ProdutoPromocao();

                            rdr.Read();

                            model.IdProdutoPromocao = rdr.GetInt32(0);
                            model.IdPromocao = rdr.GetInt32(1);
                            model.Preco = rdr.GetDecimal(3);
                            model.IdProduto = rdr.GetInt32(4);
                            model.NomeProduto = rdr.GetString(5);
                            model.EAN = rdr.GetString(6);
                            model.Preco_Normal = (!rdr.IsDBNull(7))?rdr.GetDecimal(7):0;
                            model.quantidade_maxima = (!rdr.IsDBNull(8))?rdr.GetDecimal(8):0;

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
        /// Lists every promotion the product belongs to as a DataTable named by the SELECT's
        /// columns. Each row carries the promotion's date range, its seven weekday columns, and
        /// this product's promo price and maximum quantity. The NOLOCK hints read without waiting
        /// on locks, so uncommitted changes can appear.
        /// </summary>
        public DataTable getDataTable2( int ProdutoId)
        {
            using (var cmd = _connection.CreateCommand())
            {
                 string SqlPadr = @" SELECT p.promocao_id, p.nome_promocao, P.data_inicial , P.data_final , 
 pp.preco_promocao  , 
 P.domingo , P.segunda , 
          P.terca , P.quarta , P.quinta , P.sexta , P.sabado , pp.quantidade_maxima
   FROM promocao P(NOLOCK)
 INNER JOIN produtos_promocao PP(NOLOCK)ON(PP.promocao_id = P.promocao_id)
 WHERE PP.produto_id = @produto_id";

            cmd.CommandType = CommandType.Text;
            cmd.CommandText = SqlPadr;
            cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoId;

            try
            {
                // Fill opens the connection if it is closed and returns it to that state
                // afterwards, so this method does not need the caller to open it.
                var adapter = new SqlDataAdapter(cmd);
                var retorno = new DataTable();
                adapter.Fill(retorno);

                return retorno;
            }
            catch(Exception ex)
            {
                throw ex;
            }
                

            }

        }

        /// <summary>
        /// Returns one promotion's products with promo and regular prices as a DataTable. The local
        /// SqlPadrao hides the field of the same name, so the class query is not used here.
        /// Filtering pc.empresa_id limits regular prices to that company's cost rows, and the inner
        /// join leaves out products with no cost row for it.
        /// </summary>
        public DataTable getDataTable(int IdPromocao, int IdEmpresa)
        {
            using (var cmd = _connection.CreateCommand())
            {
                string SqlPadrao = @"SELECT PP.produtos_promocao_id,
          pp.produto_id , 
                    pr.EAN_PRINCIPAL , 
                  pr.nome_produto, 
                 PP.preco_promocao,
                PC.preco_venda

     FROM produtos_promocao PP

        INNER JOIN promocao P ON (p.promocao_id = pp.promocao_id)

 INNER JOIN produto PR ON (PR.produto_id = pp.produto_id) 
  INNER JOIN produto_custo PC ON (PR.produto_id = PC.produto_id) ";

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE PP.promocao_id=@Id and pc.empresa_id = @IdEmpresa";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdPromocao;
                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;

                try
                {
                    var adapter = new SqlDataAdapter(cmd);
                    var retorno = new DataTable();
                    adapter.Fill(retorno);

                    return retorno;
                }
                catch(Exception ex)
                {
                    throw ex;
                }

            }


        }


    }
}
