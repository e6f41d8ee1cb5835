/*
 * Reads and writes rows of the produto_partes_boi table, which links a product (produto_id) to
 * part products (produto_id2) with a percentage. Every method uses the one SqlConnection passed to
 * the constructor. Each method builds a parameterised SqlCommand, runs it, and maps the result
 * into a ProdutoPartesBoi, a DataTable or a decimal total. Parts whose product name is 'PERDA' are
 * handled apart: the sales queries exclude them and RetornaTotalPerdas_partesboi returns their
 * percentage. Methods using ExecuteReader or ExecuteNonQuery need the connection already open,
 * while SqlDataAdapter.Fill opens and closes a closed connection itself.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class ProdutoPartesBoiDAO
    {
        /// <summary>
        /// Owned by the caller; this class never opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Base query for the single and per-product lookups. It joins produto on produto_id2, so
        /// nome_produto names the part rather than the parent, and LocalizarRegistro reads its
        /// columns by ordinals 0 to 4 in this order.
        /// </summary>
        private string SqlPadrao = "SELECT pb.produto_partes_boi_id,             pb.produto_id,                        pb.produto_id2,              P.nome_produto,                       pb.porcentagem                     FROM produto_partes_boi pb          INNER JOIN produto P ON (P.produto_id = pb.produto_id2) ";

        public ProdutoPartesBoiDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public ProdutoPartesBoi InserirRegistro(ProdutoPartesBoi model)
        {

            try
            {

                using (SqlCommand comando = _connection.CreateCommand())
                {
                    /***************************************************************************
                    Prepara a linha de comando e armazena na propriedade CommandText do comando
                    ****************************************************************************/
                    comando.CommandType = CommandType.Text;
                    // Only produto_id, produto_id2 and porcentagem are written; the new
                    // produto_partes_boi_id is not read back, so the returned model keeps whatever
                    // id it came in with.
                    comando.CommandText = " INSERT INTO produto_partes_boi    (produto_id,      produto_id2 ,     porcentagem )  VALUES    (@produto_id,   @produto_id2 ,   @porcentagem) ";

                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    comando.Parameters.Add("@produto_id2", SqlDbType.Int).Value = model.produto_id2;
                    comando.Parameters.Add("@porcentagem", SqlDbType.Decimal).Value = model.porcentagem;

                    comando.ExecuteNonQuery();
                }
                }
            catch (Exception ex)
            {

                throw ex;
            }
            return model;
        }
        public void AtualizarRegistro(ProdutoPartesBoi model)
        {
            try
            {

                using (SqlCommand comando = _connection.CreateCommand())
                {
                    /***************************************************************************
                    Prepara a linha de comando e armazena na propriedade CommandText do comando
                    ****************************************************************************/
                    comando.CommandType = CommandType.Text;

                    // produto_id is not in the SET list, so an update can change the part and its
                    // percentage but not move the row to another parent product; the row is picked
                    // by produto_partes_boi_id alone.
                    comando.CommandText = "UPDATE produto_partes_boi  SET produto_id2 = @produto_id2,  porcentagem = @porcentagem              WHERE produto_partes_boi_id = @produto_partes_boi_id";


                    comando.Parameters.Add("@produto_id2", SqlDbType.Int).Value = model.produto_id2;
                    comando.Parameters.Add("@porcentagem", SqlDbType.Decimal).Value = model.porcentagem;
                    comando.Parameters.Add("@produto_partes_boi_id", SqlDbType.Int).Value = model.produto_partes_boi_id;

                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool ExcluirRegistro(ProdutoPartesBoi model)
        {
            bool exito = false;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    /***************************************************************************
                    Prepara a linha de comando e armazena na propriedade CommandText do comando
                    ****************************************************************************/
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText = "DELETE FROM produto_partes_boi WHERE produto_partes_boi_id=@Id";
                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_partes_boi_id;

                    // Returns true when at least one row was deleted, so an id that matches
                    // nothing gives false rather than an error.
                    if (comando.ExecuteNonQuery() > 0) exito = true;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return exito;
        }


        public ProdutoPartesBoi LocalizarRegistro(params object[] Keys)
        {
            ProdutoPartesBoi model = null;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    /***************************************************************************
                    Prepara a linha de comando e armazena na propriedade CommandText do comando
                    ****************************************************************************/
                    comando.CommandType = System.Data.CommandType.Text;
                    comando.CommandText = SqlPadrao + "  WHERE produto_partes_boi_id=@Id";
                    // Only the first key is used, as the row id; calling with no keys throws
                    // IndexOutOfRangeException before any query runs.
                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];


                    /***************************************************************************
                    Executa a linha de comando para pesquisa no banco de dados
                    ****************************************************************************/
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        // With no match the method returns null; otherwise only the first row is
                        // mapped, and Descricao takes the part's product name from the join.
                        if (reader.HasRows)
                        {
                            model = new ProdutoPartesBoi();
                            reader.Read();
                            model.produto_partes_boi_id = reader.GetInt32(0);
                            model.produto_id = reader.GetInt32(1);
                            model.produto_id2 = reader.GetInt32(2);
                            model.Descricao = reader.GetString(3);
                            model.porcentagem = reader.GetDecimal(4);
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



        public DataTable getDataTable(int IdProduto)
        {
            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = CommandType.Text;
                // Returns every part row of one parent product with the columns of SqlPadrao; an
                // unknown id gives an empty table.
                comando.CommandText = SqlPadrao + " WHERE pb.produto_id=@Id ";
                comando.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                try
                {
                    SqlDataAdapter adpPesq = new SqlDataAdapter(comando);
                    DataTable tabela = new DataTable();
                    adpPesq.Fill(tabela);
                    return tabela;
                }
                catch (Exception e)
                {

                    throw e;
                }
            }
        }
        /// <summary>
        /// Cost is spread over parts in proportion to their share of sales, so passing as
        /// TotalVenda the sum returned by RetornaTotalVendasParteBoi for the same product, quantity
        /// and company makes the perc column add up to 100. A TotalVenda of 0 makes SQL Server
        /// raise a divide-by-zero error.
        /// </summary>
        public DataTable getDataTableSemPerda(int IdProduto, decimal Quantidade, int empresaId, decimal TotalVenda, decimal TotalCusto)
        {
            using (SqlCommand comando = _connection.CreateCommand())
            {
                // Each column builds on the previous one: quantidade = porcentagem * @Quantidade /
                // 100, totalvenda = quantidade * preco_venda, perc = totalvenda / @TotalVenda *
                // 100, pcusto = perc * @TotalCusto / 100, lucro = totalvenda - pcusto, margem =
                // lucro * 100 / pcusto, or 0 when lucro is 0. For porcentagem 20, Quantidade 500,
                // preco_venda 10, TotalVenda 4000, TotalCusto 2000: quantidade 100, totalvenda
                // 1000, perc 25, pcusto 500, lucro 500, margem 100. 'PERDA' parts and parts
                // without a produto_custo row for @empresaId are left out.
                string SqlPadrao = "SELECT pb.produto_partes_boi_id, pb.produto_id, pb.produto_id2,  P.nome_produto,  pb.porcentagem, (pb.porcentagem * @Quantidade) / 100 as quantidade,   (((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) as totalvenda,  (((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) / @TotalVenda) * 100) as perc,   (((((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) / @TotalVenda) * 100) * @TotalCusto) / 100) as pcusto,  (((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) - (((((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) / @TotalVenda) * 100) * @TotalCusto) / 100)  as lucro,  CASE WHEN (((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) - (((((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) / @TotalVenda) * 100) * @TotalCusto) / 100) <> 0 THEN  (((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) - (((((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) / @TotalVenda) * 100) * @TotalCusto) / 100)) * 100) / (((((((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) / @TotalVenda) * 100) * @TotalCusto) / 100)    ELSE 0 END as margem  FROM produto_partes_boi pb  INNER JOIN produto P ON(P.produto_id = pb.produto_id2)  INNER JOIN produto_custo PC ON(PC.produto_id = pb.produto_id2 and PC.empresa_id = @empresaId)  where pb.produto_id=@Id and p.nome_produto <> 'PERDA'";

                comando.CommandType = CommandType.Text;
                // This is the local query declared above, which hides the class field of the same
                // name.
                comando.CommandText = SqlPadrao;
                comando.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                comando.Parameters.Add("@Quantidade", SqlDbType.Decimal).Value = Quantidade;
                comando.Parameters.Add("@empresaId", SqlDbType.Int).Value = empresaId;
                comando.Parameters.Add("@TotalVenda", SqlDbType.Decimal).Value = TotalVenda;
                comando.Parameters.Add("@TotalCusto", SqlDbType.Decimal).Value = TotalCusto;

                try
                {
                    SqlDataAdapter adpPesq = new SqlDataAdapter(comando);
                    DataTable tabela = new DataTable();
                    adpPesq.Fill(tabela);
                    return tabela;
                }
                catch (Exception e)
                {

                    throw e;
                }
            }
        }

        public decimal RetornaTotalPerdas_partesboi(int IdProduto)
        {
            decimal total = 0;
            // Also a local that hides the field; it selects the percentage of parts whose product
            // is named 'PERDA'.
            string SqlPadrao = "SELECT pb.porcentagem FROM produto_partes_boi pb  INNER JOIN produto P ON(P.produto_id = pb.produto_id2)  where p.nome_produto = 'PERDA'";
            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = CommandType.Text;
                comando.CommandText = SqlPadrao + " AND pb.produto_id=@Id";
                comando.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                try
                {
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        // Only the first matching row is read, so with several 'PERDA' parts the
                        // result is one of their percentages rather than their sum; with none it
                        // stays 0.
                        if (reader.HasRows)
                        {

                            reader.Read();
                            total = reader.GetDecimal(0);
                        }
                    }
                }
                catch (Exception e)
                {

                    throw e;
                }
            }
            return total;
        }

        public decimal RetornaTotalVendasParteBoi(int IdProduto, decimal Quantidade, int empresaId)
        {
            decimal total = 0;
            // Computes totalvenda per part exactly as getDataTableSemPerda does, with the same
            // joins and filters, so both see the same set of rows.
            string SqlPadrao = "SELECT  (((pb.porcentagem * @Quantidade) / 100) * PC.preco_venda) as totalvenda  FROM produto_partes_boi pb  INNER JOIN produto P ON(P.produto_id = pb.produto_id2)  INNER JOIN produto_custo PC ON(PC.produto_id = pb.produto_id2 and PC.empresa_id = @empresaId)  where pb.produto_id=@Id and p.nome_produto <> 'PERDA'";

            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = CommandType.Text;
                comando.CommandText = SqlPadrao;
                comando.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                comando.Parameters.Add("@Quantidade", SqlDbType.Decimal).Value = Quantidade;
                comando.Parameters.Add("@empresaId", SqlDbType.Int).Value = empresaId;
                try
                {
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        
                        // Adds up totalvenda over all returned rows: with porcentagem 20 and 30,
                        // Quantidade 500 and prices 10 and 8, the rows give 1000 and 1200 and the
                        // total is 2200; no rows leave the total at 0.
                        while (reader.Read())
                        {
                            if (reader.HasRows)
                            {
                                total += reader.GetDecimal(0);
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    throw e;
                }
            }
            return total;
        }
    }
}
