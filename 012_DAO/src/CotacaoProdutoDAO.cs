/*
 * Reads and writes cotacao_produto rows, each holding a product and quantity requested in a
 * quotation, through a caller-owned SqlConnection that must already be open. Every method creates
 * and disposes its own command. Only InserirRegistro can take part in a transaction, and it writes
 * the generated key back into its model. LocalizarRegistro maps the base SELECT by position, and
 * EnviarJSonProduto streams rows from a query the caller supplies.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class CotacaoProdutoDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// LocalizarRegistro reads these columns by position, so the order must not change. NOLOCK
        /// can return uncommitted rows.
        /// </summary>
        private const string sSqlPadrao = "SELECT cotacao_produto_id, cotacao_id, produto_id, quantidade " +
                                    "     FROM cotacao_produto (NOLOCK)";
        public CotacaoProdutoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        public CotacaoProduto InserirRegistro(CotacaoProduto model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch returns the key generated by this INSERT.
                    cmd.CommandText = "INSERT INTO cotacao_produto(cotacao_id, produto_id, quantidade) " +
                                        " VALUES( @cotacao_id, @produto_id , @quantidade ) " +
                                        "SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@cotacao_id", SqlDbType.Int).Value = model.cotacao_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // When the connection has a pending local transaction, SqlClient requires the
                    // command to carry it.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // If the server generated 31, model.cotacao_produto_id becomes 31 on the
                    // instance returned.
                    model.cotacao_produto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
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
        /// Rewrites produto_id and quantidade of the row with this cotacao_produto_id. cotacao_id
        /// is left unchanged, and no transaction is attached.
        /// </summary>
        public void AtualizarRegistro(CotacaoProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE cotacao_produto" +
                                      "     SET produto_id= @produto_id, " +
                                      "          quantidade = @quantidade " +
                                      "  WHERE cotacao_produto_id = @cotacao_produto_id";
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@cotacao_produto_id", SqlDbType.Int).Value = model.cotacao_produto_id;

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
        /// Returns true when at least one row was deleted, false when the key matches nothing.
        /// </summary>
        public bool ExcluirRegistro(CotacaoProduto model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cotacao_produto " +
                                      "WHERE cotacao_produto_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.cotacao_produto_id;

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
        /// Keys[0] is the cotacao_produto_id. Returns null when no row matches; otherwise only the
        /// first row is read.
        /// </summary>
        public CotacaoProduto LocalizarRegistro(params object[] Keys)
        {
            CotacaoProduto cotacao_produto = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE cotacao_produto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            cotacao_produto = new CotacaoProduto();

                            dr.Read();

                            cotacao_produto.cotacao_produto_id = dr.GetInt32(0);
                            cotacao_produto.cotacao_id = dr.GetInt32(1);
                            cotacao_produto.produto_id = dr.GetInt32(2);
                            cotacao_produto.quantidade = dr.GetDecimal(3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cotacao_produto;
        }
        /// <summary>
        /// The caller's SQL must return string, int, string, string, decimal, int, int in that
        /// order. Because of yield return, the query runs only on the first MoveNext, and the
        /// connection must stay open until enumeration ends.
        /// </summary>
        public IEnumerable<CotacaoProdutoJson> EnviarJSonProduto(string sql)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = sql;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        CotacaoProdutoJson model = new CotacaoProdutoJson(); 
                        model.cnpj_fornecedor   = dr.GetString(0);
                        model.produto_id        = dr.GetInt32(1);
                        model.ean               = dr.GetString(2);
                        model.nome_produto      = dr.GetString(3);
                        // A NULL in this column or any other read here makes the typed getter
                        // throw.
                        model.quantidade        = dr.GetDecimal(4);
                        model.fornecedor_id     = dr.GetInt32(5);
                        model.cotacao_id        = dr.GetInt32(6);

                        yield return model;
                    }
                }
            }
        }
    }
}
