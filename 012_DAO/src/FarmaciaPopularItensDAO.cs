/*
 * Handles persistence for the farmacia_popular_itens rows tied to a farmacia_popular header, plus
 * one product lookup. Insert, update, delete and read each create their own SqlCommand on the
 * shared connection. Insert and update can enlist a caller's transaction. Both readers map columns
 * by the ordinal order of sSqlPadrao. LocalizarRegistroMedicamento reads product tables instead
 * and returns a partly filled FarmaciaPopularItens that carries only a name, EAN and price.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    public class FarmaciaPopularItensDAO
    {
        /// <summary>
        /// The caller provides and manages this connection. Every method expects it to be open
        /// already.
        /// </summary>
        private SqlConnection _connection;    
        /// <summary>
        /// Readers depend on this ordinal order: 0 is the item id, 1 the header id, 2 the product,
        /// 3 the price, 4 the prescribed quantity, 5 the authorized total and 6 the requested
        /// quantity. It stops at FROM so a WHERE can be appended.
        /// </summary>
        private string sSqlPadrao = 
            "SELECT farmacia_popular_itens_id ," +
            "         farmacia_popular_id " +
            " ,"+
            "        produto_id ," +
            "        preco_venda ," +
            "        quantidade_prescrita ," +
            "        total_autorizado ," +
            "        quantidade_solicitada " +                                                           
            "     FROM farmacia_popular_itens (NOLOCK) ";

        public FarmaciaPopularItensDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one item and returns the same model with farmacia_popular_itens_id set. A caller
        /// saving a header and its items in one transaction must pass it here too, and must set
        /// model.farmacia_popular_id from the header insert first.
        /// </summary>
        public FarmaciaPopularItens InserirRegistro(FarmaciaPopularItens model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // total_autorizado is not in the column list, so the table supplies its value
                    // at insert. The trailing SET returns the new identity in the same batch.
                    cmd.CommandText = "INSERT INTO farmacia_popular_itens(farmacia_popular_id, produto_id "+
                     ", preco_venda , quantidade_solicitada , quantidade_prescrita "+
                     ") "+
                     " VALUES(@farmacia_popular_id, @produto_id "+
                     ", @preco_venda , @quantidade_solicitada , @quantidade_prescrita "+
                     "); SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@farmacia_popular_id", System.Data.SqlDbType.Int).Value = model.farmacia_popular_id;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_venda", System.Data.SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@quantidade_solicitada", System.Data.SqlDbType.Decimal).Value = model.quantidade_solicitada;
                    cmd.Parameters.Add("@quantidade_prescrita", System.Data.SqlDbType.Decimal).Value = model.quantidade_prescrita;             

                    // @id is typed Int by its initial 0 and marked Output so that SCOPE_IDENTITY
                    // can be read back after execution.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // The identity read back from @id replaces whatever id the model carried. For
                    // example, an output value of 12 leaves model.farmacia_popular_itens_id at 12.
                    model.farmacia_popular_itens_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

            }
            catch (Exception er)
            {

                // The failure is recorded through MsgErroException and then rethrown to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : FarmaciaPopularItensDAO.InsereRegistro\n Erro :" + er.Message);
                throw er;
            }
            return model;
        }
        /// <summary>
        /// Overwrites the header link, product, price and both quantities of the item found by
        /// farmacia_popular_itens_id. total_autorizado is not touched. An id that matches no row
        /// changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(FarmaciaPopularItens model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The statement can move an item to another header, because
                    // farmacia_popular_id is part of the SET list and not the WHERE.
                    cmd.CommandText =
                        " UPDATE farmacia_popular_itens " +
                        "     SET farmacia_popular_id = @farmacia_popular_id,"+
                        "        produto_id = @produto_id, "+
                        "            preco_venda=@preco_venda, " +
                        "           quantidade_solicitada=@quantidade_solicitada, " +
                        "           quantidade_prescrita =@quantidade_prescrita "+                        
                        "  WHERE farmacia_popular_itens_id = @farmacia_popular_itens_id";
                      


                    cmd.Parameters.Add("@farmacia_popular_id", SqlDbType.Int).Value = model.farmacia_popular_id;
                   cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                   cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                   cmd.Parameters.Add("@quantidade_solicitada", SqlDbType.Decimal).Value = model.quantidade_solicitada;                    
                   cmd.Parameters.Add("@farmacia_popular_itens_id", SqlDbType.Int).Value = model.farmacia_popular_itens_id;
            // This parameter's SqlDbType is NVarChar, not Decimal like the one for the same column
            // in InserirRegistro.
            cmd.Parameters.Add("@quantidade_prescrita", SqlDbType.NVarChar).Value = model.quantidade_prescrita;
                    
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();


                }

            }
            catch (Exception er)
            {

                MsgErroException.GeraMsgException("Metodo : FarmaciaPopularItensDAO.AtualizarRegistro\n Erro :" + er.Message);
                throw er;
            }
        }

        /// <summary>
        /// Removes a single item by its own id, outside any transaction. It returns true if a row
        /// was deleted and false if none matched.
        /// </summary>
        public bool ExcluirRegistro(FarmaciaPopularItens model)
        {
            bool Ret = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM farmacia_popular_itens WHERE farmacia_popular_itens_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.farmacia_popular_itens_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }
                }
            }
            catch (Exception er)
            {

                throw er;
            }

            return Ret;
        }

        /// <summary>
        /// Only Keys[0] is used as the item id, and an empty array throws. Without a match the
        /// result is null. With a match, only the first row is read.
        /// </summary>
        public FarmaciaPopularItens LocalizarRegistro(params object[] Keys)
        {
            FarmaciaPopularItens model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE farmacia_popular_itens_id=@Id";
                 

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader read = cmd.ExecuteReader())
                    {
                        if (read.HasRows)
                        {
                            model = new FarmaciaPopularItens();
                            read.Read();
                            model.farmacia_popular_itens_id = read.GetInt32(0);
// None of these seven columns is checked with IsDBNull, so a NULL in any of them, total_autorizado
// included, makes the reader throw.
model.farmacia_popular_id = read.GetInt32(1);
model.produto_id = read.GetInt32(2);
model.preco_venda = read.GetDecimal(3);
model.quantidade_prescrita = read.GetDecimal(4);
model.total_autorizado = read.GetDecimal(5);
model.quantidade_solicitada = read.GetDecimal(6);

                           


                        }
                    }

                }

            }
            catch (Exception er)
            {

                throw er;
            }

            return model;
        }

        /// <summary>
        /// Yields one FarmaciaPopularItens per row as the caller enumerates. Execution is deferred
        /// until the first MoveNext, and the reader stays open on the connection until enumeration
        /// finishes.
        /// </summary>
        public IEnumerable<FarmaciaPopularItens> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                // The filter is appended as given, so it must include its own leading space and
                // WHERE, for example " WHERE farmacia_popular_id = 5". Passing null gives the same
                // SQL as passing "".
                if (cWHERE == "")
                {
                    cmd.CommandText =   sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }


                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        yield return new FarmaciaPopularItens()
                        {
               farmacia_popular_itens_id = read.GetInt32(0),
farmacia_popular_id = read.GetInt32(1),
produto_id = read.GetInt32(2),
preco_venda = read.GetDecimal(3),
quantidade_prescrita = read.GetDecimal(4),
total_autorizado = read.GetDecimal(5),
quantidade_solicitada = read.GetDecimal(6),
                          

                        };
                    }
                }

            }
        }
        /// <summary>
        /// Returns price and identification data for a product only when it has a
        /// produto_medicamento row flagged 'S' in farmacia_popular. Otherwise it returns null. The
        /// result has nome_produto, ean_principal and preco_venda set, and its ids are left at
        /// their defaults.
        /// </summary>
        public FarmaciaPopularItens LocalizarRegistroMedicamento(int IdProduto)
        {
            POJOS.FarmaciaPopularItens model = null;

            // Both joins are INNER, so a product with no medicine row or no cost row gives no
            // result. If produto_custo has several rows for the product, only the first row read
            // is used.
            string sWhere = "SELECT P.nome_produto , p.ean_principal ,  PC.preco_venda " +
                "  FROM produto P (NOLOCK) " +
                " INNER JOIN produto_medicamento M (NOLOCK)ON(M.produto_id = P.produto_id) " +
                " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                " WHERE P.produto_id = @produto_id AND M.farmacia_popular = 'S' ";

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sWhere;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;

                    using (SqlDataReader read = cmd.ExecuteReader())
                    {
                        if (read.HasRows)
                        {
                            model = new POJOS.FarmaciaPopularItens();
                            read.Read();
                            // NULLs here become empty strings or a zero price instead of throwing.
                            model.nome_produto = !read.IsDBNull(0) ? read.GetString(0) : "";
                            model.ean_principal = !read.IsDBNull(1) ? read.GetString(1) : "";
                            model.preco_venda = !read.IsDBNull(2) ? read.GetDecimal(2) : 0;
                          


                        }
                    }

                }

            }
            catch (Exception er)
            {

                throw er;
            }

            return model;
        }

    }
}
