/*
 * Streams product report rows, stock and cost figures out of a SQL Server database through the
 * shared `_connection` field, and updates the product load flags (`carga_produto`). Most readers
 * take a complete SQL text from the caller and map each row by column position into
 * `ProdutoRelatorio`, `Produto`, `MovimentacaoEstoqueProduto`, `SugestaoCompra`, `ProdutoCusto` or
 * `ProdutoRelatorioInventario` objects. NULL columns become 0, an empty string or a null date.
 * Every reader is a `yield` iterator, so no command runs until the caller starts enumerating. The
 * connection must be open at that point and stays tied to the open reader until enumeration ends.
 * The load methods write flags with ExecuteNonQuery, and only `AtualizarCarga` can join a caller's
 * transaction.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace DAO
{
    public partial class ProdutoDAO
    {

        /// <summary>
        /// Maps eight columns by position: id, main EAN, reference, description, cost price, sale
        /// price, unit and stock. The caller's SQL must return them in this order with matching
        /// types, because `GetInt32`, `GetString` and `GetDecimal` do not convert, and a column of
        /// another type throws InvalidCastException.
        /// </summary>
        public IEnumerable<ProdutoRelatorio> RelatorioProdutoCustoVenda(string Sql)
        {

            // Because the method is an iterator, this command is created and executed only on the
            // first `MoveNext`, not when the method is called. Breaking out of a `foreach` early
            // disposes the enumerator, and that runs these `using` blocks and closes the reader
            // and the command.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // The text runs exactly as the caller built it. No parameters are attached, so any
                // filter values must already be inside the string.
                command.CommandText = Sql;

                // The reader stays open between `yield`s. Without MARS, SqlClient rejects another
                // command on the same connection until enumeration finishes, so callers should not
                // run other queries from inside the loop.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // An empty result set ends the sequence with no items and no error.
                    while (reader.Read())
                    {
                        // A new object is produced per row, and fields this report does not read
                        // keep the defaults of `ProdutoRelatorio`.
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            Referencia = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            Descricao = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            PrecoCusto = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                            ,
                            PrecoVenda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0
                          ,
                           UnidadeMedida = !reader.IsDBNull(6) ? reader.GetString(6) : ""
                          ,
                           Estoque = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioProdutoCustoVenda

        /// <summary>
        /// Rebuilds a past stock figure per product from the caller's SQL. Columns 0 and 1 are EAN
        /// and average cost, and columns 2 to 5 are starting quantity, entries, sales returns and
        /// sales, in that order. Only EAN, average cost and the computed `estoque_atual` are filled
        /// on each `Produto`.
        /// </summary>
        public IEnumerable<Produto> GerarEstoqueRetroativo(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // These are declared outside the loop but overwritten for every row before
                    // use, so no value carries from one product to the next. A NULL column counts
                    // as 0.
                    decimal Ci = 0;
                    decimal Entradas = 0;
                    decimal Vendas = 0;
                    decimal DevolVenda = 0;

                    while (reader.Read())
                    {
                        // Note the read order: column 4 goes to DevolVenda and column 5 to Vendas,
                        // so the SQL must place sales returns before sales.
                        Ci = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0;
                        Entradas = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0;
                        DevolVenda = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                        Vendas = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                        // `estoque_atual` is `Ci - (Entradas + Vendas) + DevolVenda`. For example,
                        // Ci 100, Entradas 20, Vendas 30 and DevolVenda 5 give 100 - 50 + 5 = 55.
                        // A negative result is passed through unchanged.
                        yield return new Produto
                        {
                            ean_principal = !reader.IsDBNull(0) ? reader.GetString(0) : ""
                          ,
                            custo_medio = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                          ,
                            estoque_atual = Ci - (Entradas + Vendas) + (DevolVenda)
                        };
                    }//while
                }//using datareader
            }//using command
        }//GerarEstoqueRetroativo


        #region Relatorios

        /// <summary>
        /// Maps products without movement: id, EAN, reference, description, purchase date, a day
        /// count, stock and cost price. The columns must come in this order.
        /// </summary>
        public IEnumerable<ProdutoRelatorio> RelatorioProdutoSemMovimento(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // `DataCompra` stays null when the column is NULL instead of defaulting to
                        // `DateTime.MinValue`, so consumers must handle a missing purchase date.
                        // The day count becomes 0 when NULL.
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            Referencia = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            Descricao = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            DataCompra = !reader.IsDBNull(4) ? reader.GetDateTime(4) : (DateTime?)null
                          ,
                            QuantidadeDias = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0
                          ,
                            Estoque = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0
                          ,
                            PrecoCusto = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioProdutoSemMovimento


        /// <summary>
        /// Maps one stock movement row per product with eleven positional columns: id, EAN, name,
        /// exit code, then initial stock, entries, exits, final stock, purchases, sales and sales
        /// returns.
        /// </summary>
        public IEnumerable<MovimentacaoEstoqueProduto> RelatorioMovimentacaoEstoqueProduto(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // All quantities are copied exactly as the SQL returns them. Nothing is
                        // recomputed here, so `EstoqueFinal` is only consistent with the other
                        // totals if the query makes it so.
                        yield return new MovimentacaoEstoqueProduto
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            Ean = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            SiglaSaida = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            EstoqueInicial = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                          ,
                            Entradas = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0
                          ,
                            Saidas = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0
                          ,
                            EstoqueFinal = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0
                          ,
                            Compras = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0
                          ,
                            Vendas = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0
                          ,
                            Devol_Vendas = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioMovimentacaoEstoqueProduto


        /// <summary>
        /// Purchase suggestion based on minimum stock. Ten columns fill id, EAN, name, unit, last
        /// purchase date, cost, minimum, ideal and current stock, and the suggested quantity.
        /// </summary>
        public IEnumerable<SugestaoCompra> RelatorioSugestaoComprasEstoqueMinimo(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The suggested quantity is taken from column 9 as computed by the SQL.
                        // Fields used only by the forecast variant below, such as supplier name or
                        // `MGD`, remain at their defaults.
                        yield return new SugestaoCompra
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EAN = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            UnMedida = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            data_compra = !reader.IsDBNull(4) ? reader.GetDateTime(4) : (DateTime?)null

                         ,
                            PrecoCusto = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0

                        ,
                            estoque_minimo = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0

                         ,
                            estoque_ideal = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0

                         ,
                            estoque_atual = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0

                        ,
                            Quantidade_Sugerida = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0


                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioSugestaoComprasEstoqueMinimo

        /// <summary>
        /// Purchase suggestion based on forecast. It fills the same `SugestaoCompra` type as the
        /// minimum-stock report but with a different twelve-column layout, so the two SQL texts are
        /// not interchangeable.
        /// </summary>
        public IEnumerable<SugestaoCompra> RelatorioSugestaoComprasPrevisaoCompras(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The layout differs from the minimum-stock report: column 4 is the last
                        // purchase quantity and column 5 the date. Supplier name is at 8, current
                        // stock at 9, the pending order quantity at 10 and `MGD` at 11.
                        // `estoque_ideal` and `Quantidade_Sugerida` are not set.
                        yield return new SugestaoCompra
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EAN = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            UnMedida = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            Quantidade_Ultima_Compra = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                         ,
                            data_compra = !reader.IsDBNull(5) ? reader.GetDateTime(5) : (DateTime?)null

                         ,
                            PrecoCusto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0

                        ,
                            estoque_minimo = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0
                      ,
                            NomeFornecedor = !reader.IsDBNull(8) ? reader.GetString(8) : ""

                        ,
                            estoque_atual = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0

                        ,
                            quantidade_pedido = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0


                        ,
                            MGD = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0


                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioSugestaoComprasPrevisaoCompras



        /// <summary>
        /// Tax report with eight positional columns: id, EAN, NCM, CEST, description, ICMS rate
        /// name, PIS/COFINS type and revenue nature code.
        /// </summary>
        public IEnumerable<ProdutoRelatorio> RelatorioProdutoTributacao(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            Ncm = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            Cest = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            Descricao = !reader.IsDBNull(4) ? reader.GetString(4) : ""
                          ,
                            AliquotaICMS = !reader.IsDBNull(5) ? reader.GetString(5) : ""
                          ,
                            AliquotaPisCofins = !reader.IsDBNull(6) ? reader.GetString(6) : ""
                          ,
                            CodNaturezaReceita = !reader.IsDBNull(7) ? reader.GetString(7) : ""
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioProdutoTributacao


        /// <summary>
        /// The first eight columns are the same as `RelatorioProdutoTributacao`, so the same SQL
        /// prefix works for both. Four more follow: benefit text and code at 8 and 9, and ICMS
        /// percentage and base reduction as decimals at 10 and 11.
        /// </summary>
        public IEnumerable<ProdutoRelatorio> RelatorioProdutoTributacaoNuvem(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns 2 to 9 are read with `GetString`, so the query must return NCM,
                        // CEST and the rate columns as character types, even when they hold
                        // digits.
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            Ncm = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            Cest = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            Descricao = !reader.IsDBNull(4) ? reader.GetString(4) : ""
                          ,
                            AliquotaICMS = !reader.IsDBNull(5) ? reader.GetString(5) : ""
                          ,
                            AliquotaPisCofins = !reader.IsDBNull(6) ? reader.GetString(6) : ""
                          ,
                            CodNaturezaReceita = !reader.IsDBNull(7) ? reader.GetString(7) : ""
                          ,
                            Cbenef = !reader.IsDBNull(8) ? reader.GetString(8) : ""
                          ,
                            codCbenef = !reader.IsDBNull(9) ? reader.GetString(9) : ""
                          ,
                            percentual_icms = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0
                          ,
                            reducao_base_icms = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioProdutoTributacaoNuvem


        /// <summary>
        /// Lists id and average cost for products with `produto_uso = 'N'`, ordered by id. The
        /// query is fixed and takes no input.
        /// </summary>
        public IEnumerable<Produto> ListaProdutoCustoMedio()
        {
            // Every join is an INNER JOIN, so a product missing a row in stock, cost, ECF rate,
            // unit or stock location is left out. A product with several stock or cost rows
            // appears once per combination, so ids can repeat. NOLOCK reads without shared locks
            // and may see uncommitted data.
            string sql = "SELECT P.produto_id, P.custo_medio " +
                                                   "FROM PRODUTO as P (NOLOCK) INNER JOIN produto_estoque PE(NOLOCK) ON(p.produto_id = PE.produto_id) " +
                                                                              "INNER JOIN produto_custo PC(NOLOCK) ON(p.produto_id = PC.produto_id) " +
                                                                              "INNER JOIN aliquota_ecf AL (NOLOCK) ON (AL.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                                                                              "INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                                                                              "INNER JOIN local_estoque L(NOLOCK)ON(PE.local_estoqueid = L.local_estoque_id) " +
                               "WHERE P.produto_uso = 'N' order by P.produto_id";
            // Shares the deferred and one-open-reader behaviour of the other iterators. The
            // connection must be open when the caller starts enumerating.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only `produto_id` and `custo_medio` are set, and every other `Produto`
                        // member keeps its default.
                        yield return new Produto
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                           ,
                            custo_medio = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                        };

                    }//while
                }//using datareader
            }//using command

        }//ListaProdutoCustoMedio

        /// <summary>
        /// Four-price report with ten columns: id, EAN, reference, description, sale prices 1 to 4
        /// at columns 4 to 7, then unit and stock. A NULL price becomes 0 rather than being
        /// skipped.
        /// </summary>
        public IEnumerable<ProdutoRelatorio> RelatorioProduto4Precos(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            Referencia = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            Descricao = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,

                            PrecoVenda = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                          ,
                            PrecoVenda2 = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0
                          ,
                            PrecoVenda3 = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0
                          ,
                            PrecoVenda4 = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0
                          ,
                              UnidadeMedida = !reader.IsDBNull(8) ? reader.GetString(8) : ""
                          ,
                              Estoque = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0
                        };
                    }//while
                }//using datareader
            }//using command
        }//RelatorioProduto4Precos

        /// <summary>
        /// Maps only four columns (id, EAN, description and one sale price). Which price tier is
        /// returned depends entirely on the caller's SQL.
        /// </summary>
        public IEnumerable<ProdutoRelatorio> RelatorioProdutoTipoPreco(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""

                          ,
                            Descricao = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            PrecoVenda = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioProdutoTipoPreco

        /// <summary>
        /// Inventory report with nine positional columns: id, EAN, reference, description, unit,
        /// stock, cost, NCM and rate name.
        /// </summary>
        public IEnumerable<ProdutoRelatorioInventario> RelatorioProdutoInventario(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // `Total` and `TotalParcial` are always set to 0 here. Any inventory value
                        // must be computed by whoever consumes these objects.
                        yield return new ProdutoRelatorioInventario
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                          ,
                            Referencia = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                          ,
                            Descricao = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                          ,
                            UnidadeMedida = !reader.IsDBNull(4) ? reader.GetString(4) : ""
                          ,
                            Estoque = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0
                          ,
                            PrecoCusto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0
                          ,
                            ncm = !reader.IsDBNull(7) ? reader.GetString(7) : ""
                          ,
                            Aliquota = !reader.IsDBNull(8) ? reader.GetString(8) : ""
                          ,
                            Total = 0
                          ,
                            TotalParcial = 0
                        };
                    }//while
                }//using datareader
            }//using command

        }//RelatorioProdutoInventario

        #endregion

        /// <summary>
        /// Reads the full cost record of products. It takes a fixed column list and appends the
        /// caller's `_WHERE` text, which may also carry ORDER BY. An empty string returns every
        /// joined row.
        /// </summary>
        public IEnumerable<ProdutoCusto> TodosProdutosCusto(string _WHERE)
        {
            // Column 3 is the reduced ICMS rate, `icms - icms*reducao_base_calculo/100`, cast to
            // numeric(14,2). For example, icms 18 with a 33.33 reduction gives 18 - 5.9994 =
            // 12.0006, stored as 12.00. The INNER JOINs drop cost rows whose product or ECF rate
            // is missing.
            string sql = "SELECT   pc.produto_id  , pc.custo_liquido  , pc.despesa_operacional  , cast(AL.icms - ((AL.icms*AL.reducao_base_calculo)/100) as numeric (14,2))" +
                          " as aliquota_reduzida  , pc.ipi_debito  , pc.iss_debito  , pc.pis_debito  , pc.cofins_debito  , pc.ir_debito  , pc.cs_debito  , pc.comissao_debito  , pc.custo_final " +
                          " , pc.margem_lucro1  , pc.margem_lucro2  , pc.preco_venda  , pc.preco_venda2  , pc.preco_venda3  , pc.preco_venda4  , pc.preco_venda5  , pc.preco_minimo  , pc.preco_atacado " +
                          " ,  pc.preco_especial,  pc.custo_fornecedor2  , pc.icms_credito  , pc.pis_credito  , pc.cofins_credito  , pc.valor_frete  , pc.valor_ipi  , pc.valor_despesas " +
                          " , pc.valor_seguro  , pc.valor_antecipacaoparcial  , pc.valor_st  , pc.valor_bonificacao " +
                          " ,  pc.tipo_piscofins_id,  pc.aliquota_ecf_id,  pc.cst_pis_cofins_entrada,  pc.cst_pis_cofins_saida,  pc.cod_natureza_receita,  pc.custo_fornecedor1 " +
                          " , pc.qte_emb, pc.quantidade " +
                          ", pc.nf_entrada_id  , pc.data_compra , pc.empresa_id " +
                          " FROM produto_custo pc (NOLOCK)  INNER JOIN produto p (NOLOCK) ON (p.produto_id = pc.produto_id) " +
                          "  INNER JOIN aliquota_ecf AL (NOLOCK) ON (pc.aliquota_ecf_id = AL.aliquota_ecf_id)  ";



            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // A space is inserted so `_WHERE` does not merge with the last join condition. The
                // fragment must be valid SQL starting with a clause keyword such as WHERE.
                command.CommandText = sql + " " + _WHERE;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Forty-four columns map one to one in SELECT order. The reduced rate at
                        // column 3 lands in `icms_debito`, not in a field of its own. Adding or
                        // reordering a SELECT column shifts every index after it.
                        yield return new ProdutoCusto
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            custo_liquido = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                          ,
                            despesa_operacional = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0
                          ,
                            icms_debito = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0
                          ,
                            ipi_debito = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                          ,
                            iss_debito = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0
                          ,
                            pis_debito = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0
                          ,
                            cofins_debito = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0
                          ,
                            ir_debito = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0
                          ,
                            cs_debito = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0
                          ,
                            comissao_debito = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0
                          ,
                            custo_final = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0
                          ,
                            margem_lucro1 = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0
                          ,
                            margem_lucro2 = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0
                          ,
                            preco_venda = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0
                          ,
                            preco_venda2 = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0
                          ,
                            preco_venda3 = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0
                          ,
                            preco_venda4 = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0
                          ,
                            preco_venda5 = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0
                          ,
                            preco_minimo = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0
                          ,
                            preco_atacado = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0
                          ,
                            preco_especial = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0
                          ,
                            custo_fornecedor2 = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0
                          ,
                            icms_credito = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0
                          ,
                            pis_credito = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0
                          ,
                            cofins_credito = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0
                          ,
                            valor_frete = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0
                          ,
                            valor_ipi = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0
                          ,
                            valor_despesas = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0
                          ,
                            valor_seguro = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0
                          ,
                            valor_antecipacaoparcial = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0
                          ,
                            valor_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0
                          ,
                            valor_bonificacao = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0
                          ,
                            tipo_piscofins_id = !reader.IsDBNull(33) ? reader.GetInt32(33) : 0
                          ,
                            aliquota_ecf_id = !reader.IsDBNull(34) ? reader.GetInt32(34) : 0
                          ,
                            cst_pis_cofins_entrada = !reader.IsDBNull(35) ? reader.GetString(35) : ""
                          ,
                            cst_pis_cofins_saida = !reader.IsDBNull(36) ? reader.GetString(36) : ""
                          ,
                            cod_natureza_receita = !reader.IsDBNull(37) ? reader.GetString(37) : ""
                          ,
                            custo_fornecedor1 = !reader.IsDBNull(38) ? reader.GetDecimal(38) : 0
                          ,
                            qte_emb = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0
                          ,
                            quantidade = !reader.IsDBNull(40) ? reader.GetDecimal(40) : 0
                          ,
                            nf_entrada_id = !reader.IsDBNull(41) ? reader.GetInt32(41) : 0
                          ,
                            data_compra = !reader.IsDBNull(42) ? reader.GetDateTime(42) : (DateTime?)null
                          ,
                            empresa_id = !reader.IsDBNull(43) ? reader.GetInt32(43) : 0

                        };

                    }//while
                }//using datareader
            }//using command

        }//TodosProdutosCusto



        /// <summary>
        /// Fills only the PIS/COFINS type id and revenue nature code from the caller's two-column
        /// SQL. All other `ProdutoCusto` members stay at their defaults.
        /// </summary>
        public IEnumerable<ProdutoCusto> TodosProdutosNaturezaReceita(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoCusto
                        {
                            tipo_piscofins_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                          ,
                            cod_natureza_receita = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                        };
                    }//while
                }//using datareader
            }//using command

        }//TodosProdutosNaturezaReceita


        #region Carga

        /// <summary>
        /// Clears the load flag after a load. Every product flagged 'S' is set to 'N' and gets the
        /// current server time in `data_ultima_carga`, while products already at 'N' keep their
        /// previous load date.
        /// </summary>
        public void LimparCargaProduto()
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // It runs on its own, outside any transaction, and commits immediately. It
                    // also clears flags set by `MarcarTodosProdutosCargaProduto` or by
                    // `AtualizarCarga` with 'S'.
                    command.CommandText = " UPDATE produto SET data_ultima_carga = getdate(), carga_produto = 'N' WHERE carga_produto = 'S' ";
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Any database error reaches the caller as an exception. No message is shown here.
                throw ex;
            }
        }//LimparCargaProduto

        /// <summary>
        /// Flags every active product (`inativo = 'N'`) for the next load. Inactive products are
        /// neither set nor cleared, so an earlier 'S' on them stays.
        /// </summary>
        public void MarcarTodosProdutosCargaProduto()
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // It does not touch `data_ultima_alteracao` or `data_ultima_carga`, so the
                    // flag change leaves no date trace.
                    command.CommandText = " UPDATE produto SET carga_produto = 'S' WHERE inativo = 'N' ";
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//MarcarTodosProdutosCargaProduto


        /// <summary>
        /// Sets the load flag and the last-change date of one product, optionally inside the
        /// caller's transaction. An id that matches no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarCarga(int IdProduto, string Carga, DateTime DataAlteracao, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    // Values go in as parameters. `Carga` is sent as NVarChar with no length
                    // check, so the database column decides what is accepted.
                    command.CommandText = " UPDATE produto " +
                                             " SET carga_produto = @carga_produto " +
                                             " , data_ultima_alteracao = @data_ultima_alteracao " +
                                                 " WHERE produto_id = @produto_id ";
                    // Parameters are added in a different order than they appear in the SQL.
                    // SqlClient binds them by name, so the order does not matter.
                    command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = DataAlteracao;
                    command.Parameters.Add("@carga_produto", System.Data.SqlDbType.NVarChar).Value = Carga;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;

                    // When the connection has an open local transaction, SqlClient refuses to run
                    // a command that is not enlisted in it. In that case `Tran` must be the same
                    // transaction, and null only works when no transaction is open.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    // Runs as part of `Tran` when one is given, so a caller's rollback also undoes
                    // this update.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a message box and not rethrown. The caller
                // cannot tell that the update failed and would go on with its transaction.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the initial product load for an external system for company `IdEmpresa`. `Tipo` 0
        /// returns products sold in the last 365 days with their summed quantity, and any other
        /// value returns all active products with quantity 0.00.
        /// </summary>
        public IEnumerable<ProdutoCargaInicialFENRETEC> CargaInicialFENRETEC(int Tipo, int IdEmpresa)
        {
            string sql = "";
            // Only 0 selects the sales-based query. Negative or other positive values all fall
            // through to the full catalogue.
            if (Tipo == 0)
            {
                // Counts only exits with `status_sefaz = 100` issued within 365 days of the
                // current server time, where `GETDATE() - 365` keeps the time of day. Cost and
                // sale price are in the GROUP BY, so a product with several differing cost rows
                // for the company produces one row per distinct cost and price.
                sql = " SELECT P.ean_principal , P.nome_produto , P.produto_id , G.nome_grupo , P.ncm , " +
                      " A.nome_aliquota_ecf , T.nome_tipo " +
                      " , ISNULL(SUM(I.quantidade), 0) AS quantidade, " +
                      "  C.custo_fornecedor1 , C.preco_venda " +

                      " FROM " +
                      " nf_saida_itens I(NOLOCK) " +

                      " INNER JOIN nf_saida S ON(S.nf_saida_id = I.nf_saida_id) " +
                      " INNER JOIN produto P(NOLOCK) ON(I.produto_id = P.produto_id) " +
                      " INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = P.produto_id) " +
                      " INNER JOIN grupo G(NOLOCK) ON(G.grupo_id = P.grupo_id) " +
                      " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = C.aliquota_ecf_id) " +
                      " INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = C.tipo_piscofins_id) " +

                      " WHERE S.status_sefaz = 100 " +
                      " AND S.data_emissao >= GETDATE() - 365 AND " +
                      " I.produto_id = P.produto_id " +
                      " and P.inativo = 'N' "+
                      " and C.empresa_id=@empresa_id "+
                      " GROUP BY P.ean_principal , P.nome_produto , P.produto_id , G.nome_grupo , P.ncm , " +

                      " A.nome_aliquota_ecf , T.nome_tipo  , "+
                      " C.custo_fornecedor1 , C.preco_venda " +
                      " ORDER BY P.nome_produto ";
            }
            else
            {
                // Lists every active product of the company regardless of sales, with a literal
                // 0.00 quantity. It returns the same ten columns in the same order as the sales
                // query, so one mapping serves both.
                sql = "  SELECT P.ean_principal , P.nome_produto , P.produto_id , G.nome_grupo , P.ncm , "   +
                     " A.nome_aliquota_ecf , T.nome_tipo "  +
                     " , 0.00 AS quantidade,  " +
                     " C.custo_fornecedor1 , C.preco_venda " +

                     " FROM " +
                     " produto P(NOLOCK) " +

                     " INNER JOIN grupo G(NOLOCK) ON(G.grupo_id = P.grupo_id) " +
                     " INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = P.produto_id) " +
                     " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = C.aliquota_ecf_id) " +
                     " INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = C.tipo_piscofins_id) " +

                     " WHERE P.inativo = 'N' and C.empresa_id=@empresa_id " +
                     " ORDER BY P.nome_produto ";

            }

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // Both query texts use `@empresa_id`, so the parameter is added whichever branch
                // built the SQL. Setting it before `CommandText` is fine because binding happens
                // at execution.
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;
                command.CommandText = sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Unlike the other readers, these reads have no `IsDBNull` checks. A NULL
                        // EAN, NCM, group name, cost or price makes `GetString` or `GetDecimal`
                        // throw and ends the enumeration partway. Only quantity is guarded, by
                        // ISNULL or the literal.
                        yield return new ProdutoCargaInicialFENRETEC
                        {
                            ean_principal = reader.GetString(0)
                          ,
                            nome_produto = reader.GetString(1)
                          ,
                            produto_id = reader.GetInt32(2)
                          ,
                            nome_grupo = reader.GetString(3)
                          ,
                            ncm = reader.GetString(4)
                          ,
                            nome_aliquota_ecf = reader.GetString(5)
                          ,
                            nome_tipo_pis_cofins = reader.GetString(6)
                          ,
                            quantidade = reader.GetDecimal(7)
                          ,
                            custo = reader.GetDecimal(8)
                          ,
                            valor_venda = reader.GetDecimal(9)
                        };

                    }//while
                }//using datareader
            }//using command
        }//CargaInicialFENRETEC

        #endregion

    }//fim da classe
}
