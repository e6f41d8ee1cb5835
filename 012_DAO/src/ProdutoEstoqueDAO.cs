/*
 * Reads and writes produto_estoque rows, each linking a product to a stock location with its
 * quantities, over a SqlConnection supplied by the caller and kept for every call. Each method
 * builds its own SqlCommand on that shared connection, so the connection must already be open for
 * the command-based methods. Only InserirRegistro, ZerarEstoque and ZerarEstoquePedidos can enlist
 * in a caller's transaction. The object readers share the SqlPadrao select, which joins the
 * location name, computes saldo in SQL and is mapped by column position into ProdutoEstoque. The
 * DataTable methods use a wider select that also joins the company.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ProdutoEstoqueDAO
    {
        /// <summary>
        /// Set once in the constructor and used by every command; the commands are disposed after
        /// use, but the connection itself is left to the caller.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Column order is a contract: the mappers read by ordinal, so adding or moving a column
        /// shifts every mapping. saldo is quantidade minus quantidade_reservada, e.g. 10 and 3 give
        /// 7; if either is NULL the difference is NULL and the mappers turn it into 0. NOLOCK lets
        /// reads see uncommitted changes from other transactions. The string ends with a space so a
        /// WHERE clause can be appended directly.
        /// </summary>
        private string SqlPadrao = @"SELECT pe.produto_estoque_id,   pe.produto_id,   pe.local_estoqueid,   pl.nome,   pe.quantidade ,   pe.quantidade_reservada ,  pe.quantidade_pedido ,  pe.quantidade - pe.quantidade_reservada as saldo  FROM produto_estoque pe (NOLOCK)   INNER JOIN local_estoque pl (NOLOCK) ON  (pl.local_estoque_id = pe.local_estoqueid) ";

        public ProdutoEstoqueDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts only the product and location ids, so the quantity columns get the table's
        /// defaults or NULL. The model comes back unchanged, so IdProdutoEstoque keeps whatever the
        /// caller put there.
        /// </summary>
        public ProdutoEstoque InserirRegistro(ProdutoEstoque model, SqlTransaction tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // When the global ConexaoSql.SetarConexao is "1", produto_estoque_id is left
                    // out of the insert; any other value inserts the model's IdProdutoEstoque
                    // explicitly.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText = @" INSERT INTO produto_estoque
    (produto_id ,  local_estoqueid )
  VALUES
    ( @produto_id ,        @local_estoqueid ) ";
                    }
                    else
                    {
                        cmd.CommandText = @" INSERT INTO produto_estoque
    (produto_estoque_id ,  produto_id,  local_estoqueid )
  VALUES
    ( @id ,    @produto_id  ,  @local_estoqueid ) ";
                    }

                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    cmd.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = model.IdLocalEstoque;
                    // Must stay in step with the branch above: the second text needs @id, and
                    // leaving it out makes the command fail for a missing parameter.
                    if (ConexaoSql.SetarConexao != "1")
                    {
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.IdProdutoEstoque;
                    }
                    // A null tran runs the insert outside any transaction.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The message is passed to GeraMsgException before the exception goes back to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : ProdutoEstoqueDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Moves a stock row to another location; only local_estoqueid changes and the quantities
        /// stay. No transaction is attached, so calling it while a SqlTransaction is pending on the
        /// connection makes SqlCommand throw.
        /// </summary>
        public void AtualizarRegistro(ProdutoEstoque model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE produto_estoque" +
                " SET local_estoqueid = @local_estoqueid" +

                " WHERE produto_estoque_id = @produto_estoque_id";

                    cmd.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = model.IdLocalEstoque;

                    cmd.Parameters.Add("@produto_estoque_id", SqlDbType.Int).Value = model.IdProdutoEstoque;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoEstoqueDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by produto_estoque_id and returns true when at least one row was removed. An id
        /// that matches nothing gives false rather than an error. Database errors are rethrown
        /// without the message helper that the insert and update use.
        /// </summary>
        public bool ExcluirRegistro(ProdutoEstoque model)
        {
            bool Excluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_estoque WHERE produto_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdProdutoEstoque;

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
        /// Sets quantidade to 0 at one location; idProduto 0 widens it to every product there, e.g.
        /// (5, 0, t) zeroes all rows with local_estoqueid 5, while (5, 12, t) touches only product
        /// 12. Any exception is swallowed and reported as false, so the caller must check the
        /// result before deciding to commit. True is returned even when no row matched.
        /// </summary>
        public bool ZerarEstoque(int local_estoqueid, int idProduto, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    if (idProduto == 0)
                        cmd.CommandText = "update produto_estoque set quantidade = 0 WHERE local_estoqueid=@local_estoqueid";
                    else
                        cmd.CommandText = "update produto_estoque set quantidade = 0 WHERE local_estoqueid=@local_estoqueid and produto_id=@produto_id";

                    cmd.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = local_estoqueid;
                    // Added in both branches; when idProduto is 0 the text has no @produto_id and
                    // the value is simply not referenced.
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = idProduto;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same shape as ZerarEstoque but clears quantidade_pedido, leaving quantidade and
        /// quantidade_reservada as they are. idProduto 0 again means all products at the location,
        /// and any failure again yields false.
        /// </summary>
        public bool ZerarEstoquePedidos(int local_estoqueid, int idProduto, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    if (idProduto == 0)
                        cmd.CommandText = "update produto_estoque set quantidade_pedido = 0 WHERE local_estoqueid=@local_estoqueid";
                    else
                        cmd.CommandText = "update produto_estoque set quantidade_pedido = 0 WHERE local_estoqueid=@local_estoqueid and produto_id=@produto_id";

                    cmd.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = local_estoqueid;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = idProduto;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// An iterator: nothing runs until the result is enumerated. The command and reader stay
        /// open until enumeration ends or the enumerator is disposed, so the connection cannot
        /// serve another reader meanwhile unless it allows multiple active result sets. cWHERE is
        /// appended verbatim after SqlPadrao; an empty string returns every stock row, and null
        /// also appends nothing.
        /// </summary>
        public IEnumerable<ProdutoEstoque> TodosRegistros(string cWHERE)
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
                        // NULL quantity columns become 0 here; the three id columns are read
                        // without a null check, so they must be non-null.
                        yield return new ProdutoEstoque
                        {
                            IdProdutoEstoque = dr.GetInt32(0),
                            IdProduto = dr.GetInt32(1),
                            IdLocalEstoque = dr.GetInt32(2),
                            Quantidade = ((!dr.IsDBNull(4)) ? dr.GetDecimal(4) : 0),
                            QuantidadeReservarda = ((!dr.IsDBNull(5)) ? dr.GetDecimal(5) : 0),
                            QuantidadePedido = ((!dr.IsDBNull(6)) ? dr.GetDecimal(6) : 0),
                            SALDO = ((!dr.IsDBNull(7)) ? dr.GetDecimal(7) : 0)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Finds the row for one product at one location: Keys[0] is the product id and Keys[1] the
        /// location id, and fewer than two keys throws IndexOutOfRangeException. Returns null when
        /// no row matches; when several match, only the first row read is mapped.
        /// </summary>
        public ProdutoEstoque LocalizarEstoque(params object[] Keys)
        {
            ProdutoEstoque model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE pe.produto_id = @produto_id and pe.local_estoqueid=@local_estoqueid";
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = Keys[0];
                    cmd.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = Keys[1];

                    using (SqlDataReader data = cmd.ExecuteReader())
                    {
                        if (data.HasRows == true)
                        {
                            model = new ProdutoEstoque();
                            // HasRows was true, so this Read positions on the first row.
                            data.Read();
                            model.IdProdutoEstoque = data.GetInt32(0);
                            model.IdProduto = data.GetInt32(1);
                            model.IdLocalEstoque = data.GetInt32(2);
                            model.Quantidade = ((!data.IsDBNull(4)) ? data.GetDecimal(4) : 0);
                            model.QuantidadeReservarda = ((!data.IsDBNull(5)) ? data.GetDecimal(5) : 0);
                            model.QuantidadePedido = ((!data.IsDBNull(6)) ? data.GetDecimal(6) : 0);
                            model.SALDO = ((!data.IsDBNull(7)) ? data.GetDecimal(7) : 0); ;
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
        /// Looks a row up by its own id in Keys[0]; any further keys are ignored. Returns null when
        /// there is no match.
        /// </summary>
        public ProdutoEstoque LocalizarRegistro(params object[] Keys)
        {
            ProdutoEstoque model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE pe.produto_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader data = cmd.ExecuteReader())
                    {
                        if (data.HasRows == true)
                        {
                            model = new ProdutoEstoque();
                            data.Read();
                            model.IdProdutoEstoque = data.GetInt32(0);
                            model.IdProduto = data.GetInt32(1);
                            model.IdLocalEstoque = data.GetInt32(2);
                            model.Quantidade = ((!data.IsDBNull(4)) ? data.GetDecimal(4) : 0);
                            model.QuantidadeReservarda = ((!data.IsDBNull(5)) ? data.GetDecimal(5) : 0);
                            model.QuantidadePedido = ((!data.IsDBNull(6)) ? data.GetDecimal(6) : 0);
                            model.SALDO = ((!data.IsDBNull(7)) ? data.GetDecimal(7) : 0);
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
        /// Lists one product's stock per location for one company, with razao_social and empresa_id
        /// joined in; the DataTable columns follow the order of the select. The inner joins drop
        /// stock rows whose location or company row is missing.
        /// </summary>
        public DataTable getDataTable(int IdProduto, int idEmpresa)
        {
            var SqlPadraoZero = @"SELECT   e.razao_social   , pe.local_estoqueid,   pl.nome,   pe.quantidade ,   pe.quantidade_reservada ,  pe.quantidade_pedido ,  pe.quantidade - pe.quantidade_reservada as saldo,  pl.empresa_id  FROM produto_estoque pe (NOLOCK)   INNER JOIN local_estoque pl (NOLOCK) ON  (pl.local_estoque_id = pe.local_estoqueid)  INNER JOIN empresa E (NOLOCK) ON  (pl.empresa_id = e.empresa_id)";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadraoZero + " WHERE pe.produto_id=@Id  AND pl.empresa_id=@idEmpresa";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;
                cmd.Parameters.Add("@idEmpresa", SqlDbType.Int).Value = idEmpresa;

                try
                {
                    // Fill opens the connection itself if it is closed and returns it to its
                    // earlier state, so this method also works on a closed connection.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();

                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Same select without the company filter, so a product stocked by several companies yields
        /// one row per location across all of them.
        /// </summary>
        public DataTable getDataTable_TodosEstoques(int IdProduto)
        {
            var SqlPadraoZero = @"SELECT   e.razao_social   , pe.local_estoqueid,   pl.nome,   pe.quantidade ,   pe.quantidade_reservada ,  pe.quantidade_pedido ,  pe.quantidade - pe.quantidade_reservada as saldo,  pl.empresa_id  FROM produto_estoque pe (NOLOCK)   INNER JOIN local_estoque pl (NOLOCK) ON  (pl.local_estoque_id = pe.local_estoqueid)  INNER JOIN empresa E (NOLOCK) ON  (pl.empresa_id = e.empresa_id)";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadraoZero + " WHERE pe.produto_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;
                              
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();

                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
      
      
    }
}
