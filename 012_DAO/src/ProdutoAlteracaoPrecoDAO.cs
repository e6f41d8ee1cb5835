/*
 * Records product price changes in produto_alteracao_preco and reads them back, all on an open
 * SqlConnection supplied by the caller. Only the insert takes an optional transaction; the delete
 * and both reads run on the connection alone. Reads go through one shared SELECT and map only the
 * key, the product and the two prices.
 */
using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class ProdutoAlteracaoPrecoDAO
    {
        private SqlConnection _connection = null;

        /// <summary>
        /// Readers use these indexes: 0 key, 1 product, 2 previous price, 3 current price. The date
        /// and user columns are selected, but no reader here copies them into the model.
        /// </summary>
        private string sSqlPadrao = @"SELECT produto_alteracao_preco_id ,    produto_id,   preco_anterior , preco_atual, data_cadastro,   usuario_cadastro_id      FROM produto_alteracao_preco (NOLOCK)";

        public ProdutoAlteracaoPrecoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Writes empresa_id and origem, which no read in this class returns. data_cadastro is not
        /// supplied here. The generated key is written into the given model, which is then
        /// returned.
        /// </summary>
        public ProdutoAlteracaoPreco InserirRegistro(ProdutoAlteracaoPreco model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch returns the key of this insert only, not
                    // one created by another session.
                    cmd.CommandText = @"INSERT INTO produto_alteracao_preco(empresa_id,   produto_id,   preco_anterior , preco_atual,  usuario_cadastro_id, origem) 
 VALUES(@empresa_id, @produto_id,   @preco_anterior , @preco_atual, @usuario_cadastro_id, @origem ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_anterior", SqlDbType.Decimal).Value = model.preco_anterior;
                    cmd.Parameters.Add("@preco_atual", SqlDbType.Decimal).Value = model.preco_atual;
                    cmd.Parameters.Add("@origem", SqlDbType.NVarChar).Value = model.origem;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // An Int output parameter created from the literal 0. Convert.ToInt32 reads
                    // the identity from it after execution.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null) { cmd.Transaction = Tran; }

                    cmd.ExecuteNonQuery();
                    model.produto_alteracao_preco_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The message names this method, and then the original exception is rethrown to
                // the caller.
                MsgErroException.GeraMsgException("Metodo : ProdutoAlteracaoPrecoDAO.InserirRegistro\n Erro :" + ex.Message);
                throw (ex);
            }

            return model;
        }

        /// <summary>
        /// Returns true only when a row with the model's key was removed. A missing key returns
        /// false and does not throw.
        /// </summary>
        public bool ExcluirRegistro(ProdutoAlteracaoPreco model)
        {
            bool Ret = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_alteracao_preco  WHERE produto_alteracao_preco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_alteracao_preco_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    { Ret = true; }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return Ret;
        }

        /// <summary>
        /// Only Keys[0] is read, and it is matched against the change record's own key. Returns
        /// null when no such row exists.
        /// </summary>
        public ProdutoAlteracaoPreco LocalizarRegistro(params object[] Keys)
        {
            ProdutoAlteracaoPreco ret = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + " WHERE produto_alteracao_preco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows == true)
                        {
                            ret = new ProdutoAlteracaoPreco();
                            reader.Read();

                            ret.produto_alteracao_preco_id = reader.GetInt32(0);
                            ret.produto_id = reader.GetInt32(1);
                            ret.preco_anterior = reader.GetDecimal(2);
                            ret.preco_atual = reader.GetDecimal(3);                          
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return ret;
        }


        /// <summary>
        /// Runs lazily when enumeration starts. cWHERE is appended as is and must bring a leading
        /// space and its own WHERE clause. An empty or null value lists every change record.
        /// </summary>
        public IEnumerable<ProdutoAlteracaoPreco> TodosRegistros(string cWHERE)
        {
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

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoAlteracaoPreco
                        {
                            produto_alteracao_preco_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            preco_anterior = reader.GetDecimal(2),
                            preco_atual = reader.GetDecimal(3)                          
                        };
                    }
                }
            }
        }


    }
}
