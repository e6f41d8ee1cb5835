using POJOS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class CotacaoFornecedorProdutoDAO
    {
        /// <summary>
        /// Shared by every command; this class never opens or closes it.
        /// </summary>
        private SqlConnection _connection;
        private const string sSqlPadrao = "SELECT a.cotacao_fornecedor_id, a.produto_id, pp.ean_principal , pp.nome_produto, a.preco_custo, b.fornecedor_id, P.nome_pessoa, b.cotacao_id " +
                                     "     FROM cotacao_fornecedor_produto a (NOLOCK) " +
                                     " INNER JOIN cotacao_fornecedor b (NOLOCK) " +
                                     " on a.cotacao_fornecedor_id = b.cotacao_fornecedor_id " +
                                     " INNER JOIN produto pp (NOLOCK) " +
                                     " on pp.produto_id = a.produto_id " +
                                     " INNER JOIN pessoa p (NOLOCK) " +
                                     " on p.pessoa_id = b.fornecedor_id ";
        public CotacaoFornecedorProdutoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        public CotacaoFornecedorProduto InserirRegistro(CotacaoFornecedorProduto model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET share one batch, so SCOPE_IDENTITY returns the key
                    // this INSERT generated.
                    cmd.CommandText = "INSERT INTO cotacao_fornecedor_produto(cotacao_fornecedor_id, produto_id, preco_custo) " +
                                      " VALUES( @cotacao_fornecedor_id, @produto_id, @preco_custo ) " +
                                      "SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@cotacao_fornecedor_id", SqlDbType.Int).Value = model.cotacao_fornecedor_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // Attaching the caller's transaction lets this insert commit or roll back
                    // together with the related inserts.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // The new key is written into the model that is returned.
                    model.cotacao_fornecedor_produto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ANPDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }
        /// <summary>
        /// Changes only preco_custo of the row with this cotacao_fornecedor_produto_id. A key with
        /// no row updates nothing and raises no error, and no transaction is attached.
        /// </summary>
        public void AtualizarRegistro(CotacaoFornecedorProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE cotacao_fornecedor_produto " +
                                      "     SET preco_custo = @preco_custo  " +
                                      "  WHERE cotacao_fornecedor_produto_id = @cotacao_fornecedor_produto_id";
                    cmd.Parameters.Add("@cotacao_fornecedor_produto_id", SqlDbType.Int).Value = model.cotacao_fornecedor_produto_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ANPDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Returns true only when at least one row was deleted.
        /// </summary>
        public bool ExcluirRegistro(CotacaoFornecedorProduto model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cotacao_fornecedor_produto " +
                                      "WHERE cotacao_fornecedor_produto_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.cotacao_fornecedor_produto_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Keys[0] is the cotacao_id and Keys[1] the fornecedor_id; fewer than two keys throw
        /// IndexOutOfRangeException. Only cotacao_fornecedor_id is copied from the first matching
        /// row, and every other field keeps its default. Null means the supplier has no price row
        /// in that quotation.
        /// </summary>
        public CotacaoFornecedorProduto LocalizarRegistro(params object[] Keys)
        {
            CotacaoFornecedorProduto cotacao_fornecedor_produto = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE b.cotacao_id=@Id " +
                                      "AND b.fornecedor_id=@FornecedorId";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    cmd.Parameters.Add("@FornecedorId", SqlDbType.Int).Value = Keys[1];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            cotacao_fornecedor_produto = new CotacaoFornecedorProduto();

                            dr.Read();

                            cotacao_fornecedor_produto.cotacao_fornecedor_id = dr.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cotacao_fornecedor_produto;
        }
        /// <summary>
        /// cWHERE is appended verbatim, so it must be a complete clause such as "WHERE b.cotacao_id
        /// = 3". A null cWHERE fails the == "" test but concatenates as empty, which gives the same
        /// unfiltered query.
        /// </summary>
        public IEnumerable<CotacaoFornecedorProduto> TodosRegistros(string cWHERE)
        {
            // Deferred by yield return: nothing runs until enumeration starts, and the connection
            // must stay open until the enumerator finishes or is disposed.
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        CotacaoFornecedorProduto model = new CotacaoFornecedorProduto();
                        model.cotacao_fornecedor_id = dr.GetInt32(0);
                        model.produto_id            = dr.GetInt32(1);
                        model.ean                   = dr.GetString(2);
                        model.nome_produto          = dr.GetString(3);
                        // This column and every other column read here must be non-NULL, or the
                        // typed getter throws.
                        model.preco_custo           = dr.GetDecimal(4);
                        model.fornecedor_id         = dr.GetInt32(5);
                        model.nome_pessoa           = dr.GetString(6);
                        model.cotacao_id            = dr.GetInt32(7);

                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Returns one row for each product listed in cotacao_produto for idCotacao, with its
        /// quantity, unit, EAN, name and best offer, ordered by produto_id. idCotacao is an int, so
        /// concatenating it inserts only digits. DISTINCT merges repeated cotacao_produto rows only
        /// when all selected values match.
        /// </summary>
        public IEnumerable<CotacaoResultado> Resultado(int idCotacao)
        {
            // Column 5 is the lowest preco_custo above zero among this quotation's price rows for
            // the product, or 0 when none is positive. Column 6 is the link id of a row at that
            // minimum, or 0. With no positive price the minimum is NULL, the equality never holds,
            // and ISNULL returns 0. For example, offers of 0, 12.50 and 10.00 give 10.00 and the
            // link of the 10.00 row. On a tie, TOP 1 has no ORDER BY, so the row returned is not
            // fixed.
            string cSql = "SELECT DISTINCT CP.produto_id , CP.quantidade, P.unidade_medida_id, P.ean_principal , P.nome_produto,  " +
                         "   ISNULL((select min(b.preco_custo) from cotacao_fornecedor_produto b (nolock) " +
                         "  INNER JOIN cotacao_fornecedor CF2(NOLOCK) ON(CF2.cotacao_fornecedor_id = b.cotacao_fornecedor_id)" +
                         "  WHERE b.preco_custo > 0 and b.produto_id = CP.produto_id " +
                         "AND CF2.cotacao_id = " + idCotacao.ToString() + "),0), " +
                         "ISNULL((select top 1 c.cotacao_fornecedor_id from cotacao_fornecedor_produto c (nolock) " +
                         " INNER JOIN cotacao_fornecedor CF2(NOLOCK) ON(CF2.cotacao_fornecedor_id = c.cotacao_fornecedor_id) " +
                         " WHERE c.produto_id = CP.produto_id " +
                         "AND CF2.cotacao_id = " + idCotacao.ToString() +
                         " and c.preco_custo = " + 
                         " (select min(b.preco_custo) from cotacao_fornecedor_produto b (nolock) " +
                         "  INNER JOIN cotacao_fornecedor CF2(NOLOCK) ON(CF2.cotacao_fornecedor_id = b.cotacao_fornecedor_id) " +
                         "  WHERE b.preco_custo > 0 " +
                         "and CF2.cotacao_id = " + idCotacao.ToString() + " " +
                         "AND b.produto_id = CP.produto_id)),0) " +
                         "   FROM cotacao_produto CP (NOLOCK) " +
                         " INNER JOIN produto P(NOLOCK) " +
                         "ON(P.produto_id = CP.produto_id) " +
                         " WHERE CP.cotacao_id = " + idCotacao.ToString() +
                        " order by CP.produto_id";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSql;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        CotacaoResultado model = new CotacaoResultado();
                        model.produto_id                = dr.GetInt32(0);
                        model.quantidade                = dr.GetDecimal(1);
                        model.unidade_medida_id         = dr.GetInt32(2);
                        model.ean                       = dr.GetString(3);
                        model.nome_produto              = dr.GetString(4); 
                        // A 0 here together with cotacao_fornecedor_id 0 means no supplier gave a
                        // positive price.
                        model.preco_custo               = dr.GetDecimal(5);
                        model.cotacao_fornecedor_id     = dr.GetInt32(6); 
                       
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Maps a cotacao_fornecedor_id, such as one Resultado returns, to the supplier's id and
        /// pessoa name. The query starts from cotacao_fornecedor_produto, so a link with no price
        /// rows, or the id 0, gives null. A link with several price rows repeats the same supplier,
        /// and only the first row is read.
        /// </summary>
        public CotacaoResultado RetornaFornecedorCotacao(int cotacao_fornecedor_id)
        {
            CotacaoResultado cotacao_resultado = null;
            string           sql = "SELECT b.fornecedor_id, p.nome_pessoa " +
                                   "from cotacao_fornecedor_produto a (nolock) " +
                                   " INNER JOIN cotacao_fornecedor b (nolock) ON a.cotacao_fornecedor_id = b.cotacao_fornecedor_id " +
                                   " INNER JOIN pessoa p ON b.fornecedor_id = p.pessoa_id ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql + " WHERE a.cotacao_fornecedor_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = cotacao_fornecedor_id;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            cotacao_resultado = new CotacaoResultado();

                            dr.Read();

                            cotacao_resultado.fornecedor_id  = dr.GetInt32(0);
                            cotacao_resultado.nome_pessoa    = dr.GetString(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cotacao_resultado;
        }
        /// <summary>
        /// Returns the link id for a quotation and supplier pair, or 0 when none exists. If
        /// duplicates exist, only the first row read is used.
        /// </summary>
        public int RetornaCotacaoFornecedorId(int cotacao_id, int fornecedor_id)
        {
            int cotacao_fornecedor_id = 0;
            
            string sql = "SELECT cotacao_fornecedor_id " +
                          "from cotacao_fornecedor (nolock) ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql + " WHERE fornecedor_id=@Id and cotacao_id=@CotacaId";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = fornecedor_id;
                    cmd.Parameters.Add("@CotacaId", SqlDbType.Int).Value = cotacao_id;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();

                            cotacao_fornecedor_id = dr.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cotacao_fornecedor_id;
        }
        /// <summary>
        /// Returns the price row id for a link and product, or 0 when that supplier has no price
        /// row for the product.
        /// </summary>
        public int RetornaCotacaoFornecedorProdutoId(int cotacao_fornecedor_id, int produto_id)
        {
            int cotacao_fornecedor_produto_id = 0;

            string sql = "SELECT cotacao_fornecedor_produto_id " +
                          "from cotacao_fornecedor_produto (nolock)  ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql + " WHERE cotacao_fornecedor_id=@Id and produto_id=@produto_id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = cotacao_fornecedor_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = produto_id;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();

                            cotacao_fornecedor_produto_id = dr.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cotacao_fornecedor_produto_id;
        }
    }
}
