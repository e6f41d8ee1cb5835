/*
 * Stores and looks up mappings between a supplier's item (code, description, EAN, NCM) and an
 * internal produto_id in ia_mapeamento_produtos. The three Buscar lookups each return one best row
 * for a supplier by a single key, or null when there is none. They prefer rows confirmed by a user
 * and then the most used. BuscarExemplosConfirmados lists only confirmed rows. IncrementarUso and
 * ConfirmarMapeamento change the columns that drive that ordering, so calling them changes which
 * row later lookups return. Reads run without a transaction; writes join the one passed in, if
 * any.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    public class IAMapeamentoProdutoDAO
    {
        /// <summary>
        /// Every command uses this connection. Nothing here opens or closes it, so the caller must
        /// keep it open.
        /// </summary>
        private SqlConnection _connection;

        public IAMapeamentoProdutoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the mapping, writes the generated identity into model.id and returns that same
        /// instance. A null origem is stored as IA. Null code, EAN, NCM, internal name and internal
        /// EAN values are stored as SQL NULL. vezes_utilizado and data_aprendizado are not in the
        /// column list, so the table decides their values.
        /// </summary>
        public IAMapeamentoProduto InserirRegistro(IAMapeamentoProduto model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The new id comes back through the output parameter @id, set from
                    // SCOPE_IDENTITY(), not through a result set, which is why ExecuteNonQuery is
                    // enough.
                    command.CommandText = "INSERT INTO ia_mapeamento_produtos " +
                        "(fornecedor_id, codigo_fornecedor, descricao_fornecedor, ean_fornecedor, ncm_fornecedor, " +
                        " produto_id, nome_produto_interno, ean_produto_interno, confianca, confirmado_por_usuario, origem) " +
                        "VALUES (@fornecedor_id, @codigo_fornecedor, @descricao_fornecedor, @ean_fornecedor, @ncm_fornecedor, " +
                        " @produto_id, @nome_produto_interno, @ean_produto_interno, @confianca, @confirmado_por_usuario, @origem) " +
                        " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = model.fornecedor_id;
                    command.Parameters.Add("@codigo_fornecedor", System.Data.SqlDbType.NVarChar).Value = model.codigo_fornecedor ?? (object)DBNull.Value;
                    command.Parameters.Add("@descricao_fornecedor", System.Data.SqlDbType.NVarChar).Value = model.descricao_fornecedor;
                    command.Parameters.Add("@ean_fornecedor", System.Data.SqlDbType.NVarChar).Value = model.ean_fornecedor ?? (object)DBNull.Value;
                    command.Parameters.Add("@ncm_fornecedor", System.Data.SqlDbType.NVarChar).Value = model.ncm_fornecedor ?? (object)DBNull.Value;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@nome_produto_interno", System.Data.SqlDbType.NVarChar).Value = model.nome_produto_interno ?? (object)DBNull.Value;
                    command.Parameters.Add("@ean_produto_interno", System.Data.SqlDbType.NVarChar).Value = model.ean_produto_interno ?? (object)DBNull.Value;
                    command.Parameters.Add("@confianca", System.Data.SqlDbType.Decimal).Value = model.confianca;
                    command.Parameters.Add("@confirmado_por_usuario", System.Data.SqlDbType.Bit).Value = model.confirmado_por_usuario;
                    command.Parameters.Add("@origem", System.Data.SqlDbType.NVarChar).Value = model.origem ?? "IA";
                    // AddWithValue with 0 makes @id an Int parameter. Marking it Output lets the
                    // server write the id back into Parameters["@id"].Value after execution.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    // Any point before ExecuteNonQuery works for this assignment; with null, the
                    // insert runs outside any transaction.
                    if (tran != null) command.Transaction = tran;

                    command.ExecuteNonQuery();
                    model.id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Database errors are rethrown to the caller; nothing is handled here.
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Looks up a row by supplier and EAN. The ORDER BY puts confirmed rows before unconfirmed
        /// ones, then the most used first. Example: an unconfirmed row used 10 times and a
        /// confirmed row used 2 times give the confirmed one. Returns null when no row matches.
        /// </summary>
        public IAMapeamentoProduto BuscarPorEan(int fornecedorId, string ean)
        {
            IAMapeamentoProduto mapeamento = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "SELECT TOP 1 * FROM ia_mapeamento_produtos (NOLOCK) " +
                        "WHERE fornecedor_id = @fornecedor_id AND ean_fornecedor = @ean " +
                        "ORDER BY confirmado_por_usuario DESC, vezes_utilizado DESC";

                    command.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = fornecedorId;
                    command.Parameters.Add("@ean", System.Data.SqlDbType.NVarChar).Value = ean;

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                            mapeamento = Mapear(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return mapeamento;
        }

        /// <summary>
        /// Same lookup and ordering as BuscarPorEan, keyed by the supplier's own item code; returns
        /// null when the code has no row.
        /// </summary>
        public IAMapeamentoProduto BuscarPorCodigoFornecedor(int fornecedorId, string codigoFornecedor)
        {
            IAMapeamentoProduto mapeamento = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "SELECT TOP 1 * FROM ia_mapeamento_produtos (NOLOCK) " +
                        "WHERE fornecedor_id = @fornecedor_id AND codigo_fornecedor = @codigo " +
                        "ORDER BY confirmado_por_usuario DESC, vezes_utilizado DESC";

                    command.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = fornecedorId;
                    command.Parameters.Add("@codigo", System.Data.SqlDbType.NVarChar).Value = codigoFornecedor;

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                            mapeamento = Mapear(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return mapeamento;
        }

        /// <summary>
        /// Lists up to top confirmed mappings of one supplier, most used first and, on ties, most
        /// recently used. Unconfirmed rows never appear.
        /// </summary>
        public List<IAMapeamentoProduto> BuscarExemplosConfirmados(int fornecedorId, int top)
        {
            List<IAMapeamentoProduto> lista = new List<IAMapeamentoProduto>();

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // TOP (@top) takes the limit as a bound parameter instead of text joined into
                    // the SQL.
                    command.CommandText = "SELECT TOP (@top) * FROM ia_mapeamento_produtos (NOLOCK) " +
                        "WHERE fornecedor_id = @fornecedor_id AND confirmado_por_usuario = 1 " +
                        "ORDER BY vezes_utilizado DESC, data_ultima_utilizacao DESC";

                    command.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = fornecedorId;
                    command.Parameters.Add("@top", System.Data.SqlDbType.Int).Value = top;

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                            lista.Add(Mapear(dr));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lista;
        }

        /// <summary>
        /// Exact-match lookup on the full description text, with the same ordering as the other
        /// lookups. Returns null unless some row has exactly this description.
        /// </summary>
        public IAMapeamentoProduto BuscarPorDescricao(int fornecedorId, string descricao)
        {
            IAMapeamentoProduto mapeamento = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "SELECT TOP 1 * FROM ia_mapeamento_produtos (NOLOCK) " +
                        "WHERE fornecedor_id = @fornecedor_id AND descricao_fornecedor = @descricao " +
                        "ORDER BY confirmado_por_usuario DESC, vezes_utilizado DESC";

                    command.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = fornecedorId;
                    command.Parameters.Add("@descricao", System.Data.SqlDbType.NVarChar).Value = descricao;

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                            mapeamento = Mapear(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return mapeamento;
        }

        /// <summary>
        /// Adds one to vezes_utilizado and stamps data_ultima_utilizacao; both feed the ordering of
        /// the lookups and of BuscarExemplosConfirmados. The increment happens inside the UPDATE
        /// itself, not by reading the count and writing it back.
        /// </summary>
        public void IncrementarUso(int id, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "UPDATE ia_mapeamento_produtos SET vezes_utilizado = vezes_utilizado + 1, " +
                        "data_ultima_utilizacao = GETDATE() WHERE id = @id";

                    command.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = id;

                    if (tran != null) command.Transaction = tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks the mapping confirmed and sets confianca to 100.00. The row then sorts ahead of
        /// unconfirmed rows in the lookups and can appear in BuscarExemplosConfirmados.
        /// </summary>
        public void ConfirmarMapeamento(int id, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "UPDATE ia_mapeamento_produtos SET confirmado_por_usuario = 1, confianca = 100.00 WHERE id = @id";

                    command.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = id;

                    if (tran != null) command.Transaction = tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a model from the current row. Unlike the log mapper, nullable text columns become
        /// null rather than empty. id, fornecedor_id, produto_id, confianca, confirmado_por_usuario
        /// and vezes_utilizado are converted without a DBNull check and need values.
        /// descricao_fornecedor and origem use ToString, which yields an empty string for NULL.
        /// </summary>
        private IAMapeamentoProduto Mapear(SqlDataReader dr)
        {
            return new IAMapeamentoProduto
            {
                id = Convert.ToInt32(dr["id"]),
                fornecedor_id = Convert.ToInt32(dr["fornecedor_id"]),
                codigo_fornecedor = dr["codigo_fornecedor"] == DBNull.Value ? null : dr["codigo_fornecedor"].ToString(),
                descricao_fornecedor = dr["descricao_fornecedor"].ToString(),
                ean_fornecedor = dr["ean_fornecedor"] == DBNull.Value ? null : dr["ean_fornecedor"].ToString(),
                ncm_fornecedor = dr["ncm_fornecedor"] == DBNull.Value ? null : dr["ncm_fornecedor"].ToString(),
                produto_id = Convert.ToInt32(dr["produto_id"]),
                nome_produto_interno = dr["nome_produto_interno"] == DBNull.Value ? null : dr["nome_produto_interno"].ToString(),
                ean_produto_interno = dr["ean_produto_interno"] == DBNull.Value ? null : dr["ean_produto_interno"].ToString(),
                confianca = Convert.ToDecimal(dr["confianca"]),
                confirmado_por_usuario = Convert.ToBoolean(dr["confirmado_por_usuario"]),
                origem = dr["origem"].ToString(),
                vezes_utilizado = Convert.ToInt32(dr["vezes_utilizado"]),
                data_aprendizado = dr["data_aprendizado"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["data_aprendizado"]),
                data_ultima_utilizacao = dr["data_ultima_utilizacao"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["data_ultima_utilizacao"])
            };
        }
    }
}
