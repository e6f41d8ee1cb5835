using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    public class RESTAURANTE_CardapioProdutoDAO : IDao<CardapioProduto>, IDisposable
    {
        /// <summary>
        /// Used by every command; it is never opened, closed or disposed here, so its lifetime
        /// belongs to whoever created this object.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = @"SELECT C.cardapio_produto_id,  C.cardapio_id, C.produto_id,  P.nome_produto,  C.preco_venda, C.quantidade, C.pizza , C.preco_venda_produto  FROM cardapio_produto C (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = C.produto_id) ";
        public RESTAURANTE_CardapioProdutoDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        public CardapioProduto InserirRegistro(CardapioProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY returns the
                    // identity created by this INSERT rather than one from a trigger or another
                    // session.
                    cmd.CommandText =
                        @"INSERT INTO cardapio_produto
                                            (
                                                cardapio_id ,
                                                produto_id , 
 
                                                preco_venda,  
                                                quantidade , 
                                                pizza , 
                                                preco_venda_produto 

)
                                        Values
                                            (
                                                @cardapio_id ,
                                                @produto_id , 
 
                                                @preco_venda,  
                                                @quantidade , 
                                                @pizza , 
                                                @preco_venda_produto
)
                                            SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@pizza", SqlDbType.NVarChar).Value = model.pizza;
                    cmd.Parameters.Add("@preco_venda_produto", SqlDbType.NVarChar).Value = model.preco_venda_produto;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;


                    // AddWithValue with 0 types the output parameter as Int; the batch overwrites
                    // it and it is read back after execution.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    // SCOPE_IDENTITY yields a numeric value, so Convert.ToInt32 is used instead of
                    // a cast; the passed model receives the new key and the same instance is
                    // returned.
                    model.cardapio_produto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }

            }
            catch (Exception ex)
            {
                // Failures are reported through GeraMsgException with the method name and message,
                // then rethrown so the caller still sees the error.
                MsgErroException.GeraMsgException("Metodo : CardapioProdutoDAO.InserirRegistro" +
                                                  "\n Erro :" +
                                                  ex.Message);
                throw ex;
            }

            return model;



        }

        /// <summary>
        /// Overwrites every editable column of the row whose cardapio_produto_id matches the model;
        /// an id that matches no row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(CardapioProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =@" UPDATE cardapio_produto 
                                                    SET cardapio_id = @cardapio_id,
                                                         produto_id = @produto_id , 
                                                        preco_venda = @preco_venda , 
                                                        quantidade = @quantidade , 
                                                        pizza = @pizza , 
                                                        preco_venda_produto = @preco_venda_produto

                                                     WHERE cardapio_produto_id = @cardapio_produto_id";

                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@pizza", SqlDbType.NVarChar).Value = model.pizza;
                    cmd.Parameters.Add("@preco_venda_produto", SqlDbType.NVarChar).Value = model.preco_venda_produto;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    
                    cmd.Parameters.Add("@cardapio_produto_id", SqlDbType.Int).Value = model.cardapio_produto_id;
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CardapioProdutoDAO.AtualizarRegistro" +
                                                  "\n Erro :" +
                                                  ex.Message);
                throw ex;

            }

        }

        /// <summary>
        /// Empty: the connection belongs to the caller, so disposing this object leaves it open.
        /// </summary>
        public void Dispose()
        {
        }


        /// <summary>
        /// cWHERE is appended verbatim after the join, so it must be empty or start with WHERE, for
        /// example "WHERE C.cardapio_id = 3". Because of the inner join, items whose product has no
        /// produto row are not counted.
        /// </summary>
        public int TotalProdutos(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT COUNT(*) FROM cardapio_produto C (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = C.produto_id) "+cWHERE;

                // COUNT(*) comes back as a boxed int, so the direct cast works; a filter matching
                // nothing gives 0.
                return (int)cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns true when a row with the model's cardapio_produto_id was deleted and false when
        /// none matched; database errors are rethrown.
        /// </summary>
        public bool ExcluirRegistro(CardapioProduto model)
        {
            bool Retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cardapio_produto  WHERE cardapio_produto_id=@cardapio_produto_id";

                    cmd.Parameters.Add("@cardapio_produto_id", SqlDbType.Int).Value = model.cardapio_produto_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }


                }

            }
            catch (Exception var_error)
            {
                throw var_error;

            }

            return Retorno;
           
        }

        /// <summary>
        /// Removes every item of one menu in a single DELETE; a menu with no items returns false,
        /// which is not treated as an error.
        /// </summary>
        public bool ExcluirCardapioProduto(int IdCardapio)
        {
            bool Retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cardapio_produto  WHERE cardapio_id=@cardapio_id";

                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = IdCardapio;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }


                }

            }
            catch (Exception var_error)
            {
                throw var_error;

            }

            return Retorno;
        }

        public List<CardapioProduto> ListaTodosRegistros(CardapioProduto model)
        {
            return new List<CardapioProduto>();
        }

        /// <summary>
        /// Only Keys[0] is used, and it is matched against C.cardapio_id, so the result is the
        /// first item of that menu. An empty Keys array throws IndexOutOfRangeException, and no
        /// matching row returns null.
        /// </summary>
        public CardapioProduto LocalizarRegistro(params object[] Keys)
        {
            CardapioProduto CardapioProdutoLocal = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE C.cardapio_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            CardapioProdutoLocal = new CardapioProduto();
                            // HasRows was checked first, so this Read lands on a row; any further
                            // rows are ignored, and which row comes first is up to the server.
                            reader.Read();
                            // GetInt32, GetString and GetDecimal throw on DBNull, so every column
                            // read here must be non-null in the database.
                            CardapioProdutoLocal.cardapio_produto_id = reader.GetInt32(0);
                            CardapioProdutoLocal.cardapio_id = reader.GetInt32(1);
                            CardapioProdutoLocal.produto_id = reader.GetInt32(2);
                            CardapioProdutoLocal.nome_produto = reader.GetString(3);



                            CardapioProdutoLocal.preco_venda = reader.GetDecimal(4);
                            CardapioProdutoLocal.quantidade = reader.GetDecimal(5);
                            CardapioProdutoLocal.pizza = reader.GetString(6);
                            CardapioProdutoLocal.preco_venda_produto = reader.GetString(7);
                            
                            
                        }
                    }
                }
            }
            catch (Exception ex )
            {
                throw ex;
            }
            return CardapioProdutoLocal;
        }

        /// <summary>
        /// As an iterator, the query runs only when enumeration starts, and the reader keeps the
        /// connection busy until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<CardapioProduto> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // An empty cWHERE gives the unfiltered query; otherwise the text follows the
                // trailing space of sSqlPadrao directly, so it must start with WHERE or another
                // clause valid after the join.
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }
                
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new object yielded at once, so a caller that stops
                        // early leaves the remaining rows unread.
                        yield return new CardapioProduto
                        {

                            cardapio_produto_id = reader.GetInt32(0),
                            cardapio_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            nome_produto = reader.GetString(3),
                            preco_venda = reader.GetDecimal(4),
                            quantidade = reader.GetDecimal(5),
                            pizza = reader.GetString(6),
                            preco_venda_produto = reader.GetString(7)
                        };
                    }
                }
            }
        }
    }
}
