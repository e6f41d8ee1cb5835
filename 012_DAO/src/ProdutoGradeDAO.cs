/*
 * Handles produto_grade, the size and color variants of a product, along with color lookups in the
 * cor table and a few queries whose SQL the caller supplies whole. Every method builds a command
 * on the SqlConnection kept from the constructor, and none takes a transaction. Lookups and
 * listings of variants go through SqlPadrao, joined to cor for the color name. ListaCores,
 * ListaTamanho and retornaEstoqueProdutoGrade run the caller's text and read only its first
 * column.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class ProdutoGradeDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Only cor carries the NOLOCK hint; produto_grade is read normally. The inner join hides
        /// grade rows whose cor_id has no cor row. The mappers read ordinals 0 to 4 in this order.
        /// </summary>
        private string SqlPadrao = @"SELECT pg.produto_grade_id,
         pg.produto_id,   
         pg.tamanho,     
         pg.cor_id,       
         c.nome_cor
          FROM produto_grade pg INNER JOIN cor c (NOLOCK) ON (c.cor_id = pg.cor_id)";

        public ProdutoGradeDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Adds one size/color variant; the new produto_grade_id is not read back into the returned
        /// model.
        /// </summary>
        public ProdutoGrade InserirRegistro(ProdutoGrade model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" INSERT INTO produto_grade
    (produto_id ,  tamanho, cor_id )
  VALUES
    ( @produto_id ,  @tamanho , @cor_id) ";

                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    cmd.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value = model.Tamanho;
                    cmd.Parameters.Add("@cor_id", SqlDbType.Int).Value = model.IdCor;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Changes the size and color of the row chosen by IdProdutoGrade; the product link stays.
        /// </summary>
        public void AtualizarRegistro(ProdutoGrade model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE produto_grade" +
                " SET tamanho = @tamanho, cor_id = @cor_id" +
                " WHERE produto_grade_id = @produto_grade_id";

                    cmd.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value = model.Tamanho;
                    cmd.Parameters.Add("@cor_id", SqlDbType.Int).Value = model.IdCor;
                    cmd.Parameters.Add("@produto_grade_id", SqlDbType.Int).Value = model.IdProdutoGrade;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex; 
            }
        }

        /// <summary>
        /// Filters on produto_id, not produto_grade_id, so it removes every variant of
        /// model.IdProduto at once. Returns true when at least one row was deleted.
        /// </summary>
        public bool ExcluirRegistro(ProdutoGrade model)
        {
            bool Excluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_grade WHERE produto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdProduto;
                                        
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Excluido = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Excluido;
        }

        /// <summary>
        /// Matches the exact product, color and size triple and returns the first such variant, or
        /// null. NomeCor is not filled here even though the query joins it.
        /// </summary>
        public ProdutoGrade LocalizarRegistro(ProdutoGrade model)
        {
            ProdutoGrade gride = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE pg.produto_id=@IdProduto and pg.cor_id=@IdCor and  pg.tamanho=@Tamanho";
                    cmd.Parameters.Add("@IdProduto", SqlDbType.Int).Value = model.IdProduto;
                    cmd.Parameters.Add("@IdCor", SqlDbType.Int).Value = model.IdCor;
                    cmd.Parameters.Add("@Tamanho", SqlDbType.NVarChar).Value = model.Tamanho;

                    using (SqlDataReader data = cmd.ExecuteReader())
                    {
                        if (data.HasRows == true)
                        {
                            gride = new ProdutoGrade();
                            data.Read();
                            gride.IdProdutoGrade = data.GetInt32(0);
                            gride.IdProduto = data.GetInt32(1);
                            gride.Tamanho = data.GetString(2);
                            gride.IdCor = data.GetInt32(3);                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return gride;
        }

        /// <summary>
        /// Runs cSQL as given and builds a Cor from column 0 of each row, which must be a non-null
        /// string; nothing runs until the result is enumerated.
        /// </summary>
        public IEnumerable<Cor> ListaCores( string cSQL)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSQL;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new Cor
                        {
                            nome_cor = dr.GetString(0)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for sizes: each ProdutoGrade gets only Tamanho from column 0, and no other
        /// property is assigned.
        /// </summary>
        public IEnumerable<ProdutoGrade> ListaTamanho(string cSQL)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSQL;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new ProdutoGrade 
                        {
                            Tamanho = dr.GetString(0)
                        };
                    }
                }
            }
        }//Fim Metodo

        /// <summary>
        /// cWHERE is appended verbatim, and an empty string returns every variant. A NULL size or
        /// color name makes GetString throw during enumeration.
        /// </summary>
        public IEnumerable<ProdutoGrade> ListaTodosRegistros( string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    cmd.CommandText = SqlPadrao;
                }
                else
                {
                    cmd.CommandText = SqlPadrao + cWHERE;
                }

              

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new ProdutoGrade
                        {
                             IdProdutoGrade = dr.GetInt32(0),
                              IdProduto  = dr.GetInt32(1),
                             Tamanho = dr.GetString(2),
                              IdCor = dr.GetInt32(3),
                              NomeCor = dr.GetString(4)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a color id by exact name and returns 0 when none matches; if several colors
        /// share the name, the last row read wins.
        /// </summary>
        public int retornaIdCor(string Cor)
        {
            int IdCor = 0;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"SELECT cor_id FROM cor (NOLOCK) WHERE nome_cor = @nome_cor";
                    cmd.Parameters.Add("@nome_cor", SqlDbType.NVarChar).Value = Cor;
                    using (SqlDataReader data = cmd.ExecuteReader())
                    {
                        while (data.Read())
                        {
                            IdCor = data.GetInt32(0);
                        }                       
                    }
                }

                return IdCor;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//Fim Metodo

        /// <summary>
        /// Runs the caller's query and returns the decimal in column 0 of the last row rather than
        /// a sum: rows 4 and 6 give 6, and no rows give 0. A NULL or non-decimal value makes
        /// GetDecimal throw, and that exception is rethrown.
        /// </summary>
        public decimal retornaEstoqueProdutoGrade(string cSQL)
        {
            decimal DEstoque;
            DEstoque = 0;
               
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSQL;                  
                                       
                    using (SqlDataReader data = cmd.ExecuteReader())
                    {
                        while (data.Read())
                        {
                            DEstoque = data.GetDecimal(0);
                        }
                    }
                }

                return DEstoque;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//Fim Metodo
    
    
    }
}
