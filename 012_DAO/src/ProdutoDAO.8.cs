/*
 * Reads and updates products in a SQL Server database through the shared _connection of the
 * partial ProdutoDAO class: single-row lookups by EAN, filter or GTIN flag, list queries that
 * stream Produto objects, a kit price calculation, and bulk and per-product tax updates on
 * produto_custo. Each method creates and disposes its own SqlCommand on _connection, so the
 * connection must already be open. The list methods are iterators, so their SQL runs only when
 * enumeration starts, and the reader holds the connection until enumeration ends. Reads use
 * NOLOCK, so they can see uncommitted rows. Several methods splice caller text into the SQL, so
 * the caller decides the filter and ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public partial class ProdutoDAO
    {
        // consulta produto pelo ean principal
        public Produto LocalizarEan(string Ean)
        {
            // The code is matched against produto_ean, so any EAN registered for a product is
            // found, not only the value in produto.ean_principal. The unidade_medida join adds the
            // output unit abbreviation and drops products whose unit id has no match.
            string cSQL = "SELECT    p.produto_id "+
                                 ",   p.nome_produto "+
                                 ", u.sigla_saida " +
              " FROM produto p(NOLOCK) " +
              " INNER JOIN produto_ean PE (NOLOCK) ON (PE.produto_id = P.produto_id)  "+
              " INNER JOIN unidade_medida U (NOLOCK)ON(U.unidade_medida_id = p.unidade_medida_id) " +
              " WHERE " +
              "   PE.ean = @ean_principal";
            // Stays null when no row matches, which is how callers tell "not found" apart from a
            // product.
            Produto pojo = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = cSQL;

                    command.Parameters.Add("@ean_principal", System.Data.SqlDbType.NVarChar).Value = Ean;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read. If the same EAN is registered on several
                        // products, which one comes back is not fixed, because the query has no
                        // ORDER BY.
                        if (reader.HasRows)
                        {
                            pojo = new Produto();
                            reader.Read();

                            // These reads have no DBNull check, so a NULL nome_produto or
                            // sigla_saida makes GetString throw instead of returning a partial
                            // product.
                            pojo.produto_id = reader.GetInt32(0);
                            pojo.nome_produto = reader.GetString(1);
                            pojo.SiglaSaida = reader.GetString(2);

                        }
                    }
                }
                return (pojo);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }


        /// <summary>
        /// Finds a product through the produto/produto_custo join using a caller-written filter and
        /// returns its id and name. Products with no produto_custo row cannot be found here.
        /// </summary>
        public Produto LocalizarIdProdutoEan(string Where)
        {
            // The text before Where already ends in a line break and spaces, so Where can begin
            // directly with the WHERE keyword. An empty string returns whichever joined row the
            // server yields first.
            string cSQL = "SELECT pc.empresa_id, pc.produto_id, p.nome_produto from produto p (nolock)\r\n"+
                                 "                                 inner join produto_custo pc (nolock) on p.produto_id = pc.produto_id\r\n"+
                                 "                                 " +
                                 Where;
            Produto pojo = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = cSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Returns null when the filter matches nothing. With several matches, such
                        // as one row per empresa in produto_custo, only the first row is read.
                        if (reader.HasRows)
                        {
                            pojo = new Produto();
                            ProdutoCusto pcusto = new ProdutoCusto();

                            reader.Read();

                            pcusto.empresa_id = reader.GetInt32(0);
                            pojo.produto_id = reader.GetInt32(1);
                            pojo.nome_produto = reader.GetString(2);

                        }
                    }
                }
                return (pojo);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Applies one company's rates to its produto_custo rows in two statements. Rows with
        /// tipo_piscofins_id = 1 get all the given PIS/COFINS values. All other rows get the same
        /// Simples, expense, IR and CS values, but their PIS/COFINS columns are forced to 0.
        /// </summary>
        public void AtualizaSimplesDespOperacionalImpRenda(ProdutoCusto model)
        {
            try
            {
                // No transaction is set on the command, so if the second UPDATE fails, the first
                // one's changes stay in the database.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE produto_custo"+
                                                        " SET simples_nacional = @simples_nacional,"+

                                                        "  despesa_operacional = @despesa_operacional , "+
                                                        "      pis_debito = @pis_debito , "+
                                                        "      cofins_debito = @cofins_debito , "+
                                                        "      pis_credito = @pis_credito , "+
                                                        "      cofins_credito = @cofins_credito , "+
                                                        "      ir_debito = @ir_debito , "+
                                                        "      cs_debito =  @cs_debito "+
                                                        " WHERE tipo_piscofins_id = 1 and empresa_id = @empresa_id ";
                    // Parameters are bound by name, so their order here does not need to follow
                    // the order in the SQL text.
                    command.Parameters.Add("@simples_nacional", System.Data.SqlDbType.Decimal).Value = model.simples_nacional;
                    command.Parameters.Add("@ir_debito", System.Data.SqlDbType.Decimal).Value = model.ir_debito;
                    command.Parameters.Add("@pis_debito", System.Data.SqlDbType.Decimal).Value = model.pis_debito;
                    command.Parameters.Add("@cofins_debito", System.Data.SqlDbType.Decimal).Value = model.cofins_debito;
                    command.Parameters.Add("@cofins_credito", System.Data.SqlDbType.Decimal).Value = model.cofins_credito;
                    command.Parameters.Add("@pis_credito", System.Data.SqlDbType.Decimal).Value = model.pis_credito;
                    command.Parameters.Add("@cs_debito ", System.Data.SqlDbType.Decimal).Value = model.cs_debito;
                    command.Parameters.Add("@despesa_operacional", System.Data.SqlDbType.Decimal).Value = model.despesa_operacional;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.NVarChar).Value = model.empresa_id;

                    command.ExecuteNonQuery();


                    // The same command and its parameter collection are reused, so the second
                    // statement takes its Simples, expense, IR, CS and empresa values from the
                    // parameters already bound above.
                    command.CommandType = System.Data.CommandType.Text;
                    // A row whose tipo_piscofins_id is NULL matches neither "= 1" nor "<> 1" under
                    // SQL comparison rules, so neither statement updates it.
                    command.CommandText = " UPDATE produto_custo" +
                                                        " SET simples_nacional = @simples_nacional," +

                                                        "  despesa_operacional = @despesa_operacional , " +
                                                        "      pis_debito = 0 , " +
                                                        "      cofins_debito = 0 , " +
                                                        "      pis_credito = 0 , " +
                                                        "      cofins_credito = 0 , " +
                                                        "      ir_debito = @ir_debito , " +
                                                        "      cs_debito =  @cs_debito " +
                                                        " WHERE tipo_piscofins_id <> 1 and empresa_id = @empresa_id ";
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Writes the six tax rates for one product in one company. If no produto_custo row has
        /// that produto_id and empresa_id, the UPDATE affects zero rows and raises no error.
        /// </summary>
        public void AtualizaPisCofins(ProdutoCusto model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE produto_custo" +
                                                        "  SET pis_credito = @pis_credito , " +
                                                        "      cofins_credito = @cofins_credito ,  " +
                                                        "      pis_debito = @pis_debito , " +
                                                        "      cofins_debito = @cofins_debito , " +
                                                        "      ir_debito = @ir_debito , " +
                                                        "      cs_debito = @cs_debito " +
                                                        " WHERE produto_id = @produto_id and empresa_id = @empresa_id ";
                    command.Parameters.Add("@pis_credito", System.Data.SqlDbType.Decimal).Value = model.pis_credito;
                    command.Parameters.Add("@cofins_credito", System.Data.SqlDbType.Decimal).Value = model.cofins_credito;
                    command.Parameters.Add("@pis_debito", System.Data.SqlDbType.Decimal).Value = model.pis_debito;
                    command.Parameters.Add("@cofins_debito", System.Data.SqlDbType.Decimal).Value = model.cofins_debito;
                    command.Parameters.Add("@ir_debito", System.Data.SqlDbType.Decimal).Value = model.ir_debito;
                    command.Parameters.Add("@cs_debito", System.Data.SqlDbType.Decimal).Value = model.cs_debito;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.NVarChar).Value = model.empresa_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Streams products with their sale price for a caller-built filter. The query runs only
        /// when enumeration starts, and the reader keeps the connection busy until enumeration
        /// finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Produto> TodosRegistros_LocalDB(string cWHERE,string Tipo)
        {
            string cSQL = "";
            // Tipo "0" returns every matching row in no fixed order. Any other value, including
            // null, returns at most 2000 rows, the most recently altered first.
            if (Tipo == "0")
            {
                cSQL = "SELECT  p.produto_id "+
                         ",   pc.preco_venda "+
                         ",  p.ean_principal"+
                         ",  p.nome_produto "+
                         "  FROM produto p (NOLOCK) "+
                         "  INNER JOIN produto_custo pc (NOLOCK) ON (pc.produto_id = p.produto_id) ";
                // cWHERE sits between the join and, in the limited form, the ORDER BY, so it may
                // hold only WHERE conditions. The join text ends with a space, so " WHERE ..." and
                // an empty string both work.
                cSQL += cWHERE;
            }
            else
            {
                cSQL = "SELECT TOP 2000  p.produto_id " +
                        ",   pc.preco_venda " +
                        ",  p.ean_principal" +
                        ",  p.nome_produto " +
                        "  FROM produto p (NOLOCK) " +
                        "  INNER JOIN produto_custo pc (NOLOCK) ON (pc.produto_id = p.produto_id) ";
                cSQL += cWHERE;
                // Sorting by data_ultima_alteracao descending makes TOP 2000 keep the newest
                // changes. For example, with 5000 matching products, the 3000 altered longest ago
                // are left out.
                cSQL += " ORDER BY P.data_ultima_alteracao DESC ";
            }

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Price, EAN and name fall back to 0 or an empty string when NULL, but
                        // produto_id is read directly and must be non-null.
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            valor_venda = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            ean_principal = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            nome_produto = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                        };
                    }
                }
            }
        }

         /// <summary>
         /// Runs only a SELECT and deletes nothing. It yields one Produto per row of produto,
         /// carrying only produto_id, with no filter or ordering.
         /// </summary>
         public IEnumerable<Produto> ApagaProdutosLocalDb()
        {
            string cSQL = "";

            cSQL = "SELECT produto_id "+
                      "  FROM produto (NOLOCK) ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0)
                        };
                    }
                }
            }
        }
        public IEnumerable<Produto> TodosRegistros_carga(string cWHERE)
        {
            string cSQL = "";

           
                cSQL = "SELECT  p.produto_id "+
                         ",   pc.preco_venda " +
                         ",  p.ean_principal" +
                         ",  p.nome_produto " +
                         ",  p.validade_balanca" +
                         ",  u.sigla_saida " +
                         "  FROM produto p (NOLOCK) "+
                         "  INNER JOIN produto_custo pc (NOLOCK) ON (pc.produto_id = p.produto_id) "+
                         "   INNER JOIN unidade_medida U (NOLOCK)ON(U.unidade_medida_id = p.unidade_medida_id)";
                // The unidade_medida join text ends in ")" with no trailing space, so cWHERE must
                // begin with a space, e.g. " WHERE p.inativo = 'N'". An empty cWHERE returns every
                // joined row.
                cSQL += cWHERE;
            

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Every column except produto_id is null-guarded, with 0 as the fallback
                        // for numbers and an empty string for text.
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            valor_venda = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            ean_principal = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            nome_produto = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            validade_balanca = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                            SiglaSaida = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns only the id and principal EAN from produto, with no join. Unlike the other list
        /// queries, it includes products without a produto_custo row.
        /// </summary>
        public IEnumerable<Produto> TodosRegistros_validarGTIN(string cWHERE)
        {
            string cSQL = "";


            cSQL = "SELECT  p.produto_id " +
                     ",   p.ean_principal" +
                     "  FROM produto p (NOLOCK) ";
            // The base text ends with a space after (NOLOCK), so cWHERE can begin directly with
            // WHERE.
            cSQL += cWHERE;


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            ean_principal = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Runs a whole statement written by the caller and maps its columns by position. The
        /// SELECT must list, in this order: an int id, EAN, name, unit abbreviation, sale price,
        /// second price, registration date and stock, with decimal types for the prices and stock.
        /// </summary>
        public IEnumerable<Produto> TodosRegistros_SUPERM(string Csql)
        {
            string cSQL = "";

            cSQL = Csql;
            
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // data_cadastro stays null when the column is NULL, whereas text falls
                        // back to "" and numbers to 0. produto_id at position 0 must be non-null.
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            ean_principal = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            SiglaSaida = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            valor_venda = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            preco_venda2 = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            data_cadastro = !reader.IsDBNull(6) ? reader.GetDateTime(6) : (DateTime?)null,
                            estoque_atual = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lists products whose produto_uso and inativo are both 'N', with price and available
        /// stock. Stock is summed over the product's produto_estoque rows as quantidade minus
        /// quantidade_reservada; e.g. rows 10/2 and 5/1 give (10-2)+(5-1)=12.
        /// </summary>
        public IEnumerable<Produto> TodosRegistros_carga_divinos(string cWHERE)
        {
            string cSQL = "";

 
            // Products with no produto_estoque row are dropped by the inner join. Because
            // preco_venda is in the GROUP BY, a product whose produto_custo rows carry different
            // prices appears once per distinct price.
            cSQL = "SELECT P.produto_id "+
                    ", P.ean_principal "+
                    ", P.referencia "+
                    ", PC.preco_venda "+
                    ", P.nome_produto "+
                    ",          SUM(E.quantidade - E.quantidade_reservada) AS quantidade " +
                    "   FROM produto P(NOLOCK)" +
                    "   INNER JOIN produto_custo PC (NOLOCK)ON(PC.produto_id = P.produto_id)" +
                    "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)" +
                    "  INNER JOIN produto_estoque E (NOLOCK) ON (E.produto_id = P.produto_id) " +
                    "   " +
                    "   WHERE P.produto_uso = 'N' AND P.inativo = 'N' GROUP BY P.produto_id , P.ean_principal , P.referencia , PC.preco_venda , P.nome_produto ";
            // cWHERE is appended after the GROUP BY list, and the row filters are fixed in the
            // base text. So cWHERE can only add something that may follow GROUP BY, such as HAVING
            // or ORDER BY, or be empty.
            cSQL += cWHERE;


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            referencia = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            ean_principal = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            valor_venda = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            nome_produto = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            estoque_atual = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                        };
                    }
                }
            }
        }




        /// <summary>
        /// count(*) always yields exactly one non-null row, even for an empty table. The result is
        /// the number of produto rows, read under NOLOCK, so it may include uncommitted inserts.
        /// </summary>
        public int retornaTotalRegistros()
        {
            string cSQL = " SELECT count(*) AS tREG FROM produto (NOLOCK)";
            int TotReg = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = cSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();

                            TotReg = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                        }
                    }
                }
                return (TotReg);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }


        /// <summary>
        /// IdGrupo is an int formatted into the SQL text, so only a number reaches the query. Rows
        /// stream in no fixed order, and nome_produto is read without a DBNull check, so a NULL
        /// name throws during enumeration.
        /// </summary>
        public IEnumerable<Produto> TodosRegistros(int IdGrupo)
        {
            string cSQL = " SELECT produto_id , nome_produto FROM produto (NOLOCK) WHERE grupo_id = " + IdGrupo.ToString();

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            nome_produto = reader.GetString(1)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns the sale price of kit idProduto for company IdEmpresa. Each component line of
        /// produto_kit counts as price × quantity less desconto_kit percent; e.g. price 10,
        /// quantity 3 and desconto 10 give 30 − 30×10/100 = 27. The lines are then summed.
        /// </summary>
        public decimal CalculaPrecoKit(int idProduto, int IdEmpresa, SqlTransaction tran = null)
        {
            // When preco_venda_padrao is 'S', the component's own preco_venda from produto_custo
            // is used; otherwise the kit line's preco_venda_kit. The query groups by that flag, so
            // a kit with mixed flags yields one row per flag value, and only the first row
            // returned is read.
            string cSQL = "   select  CASE " +
                          "  when a.preco_venda_padrao = 'S' "+
                          "  THEN  sum((b.preco_venda * a.quantidade_kit) - ((b.preco_venda * a.quantidade_kit) * a.desconto_kit) / 100)  "+
                          "  ELSE  sum((a.preco_venda_kit * a.quantidade_kit) - ((a.preco_venda_kit * a.quantidade_kit) * a.desconto_kit) / 100)   "+
                          "  end  as preco_kit "+
                          " from produto_kit (nolock) a " +
                          "  INNER JOIN produto_custo(nolock) b on a.produto_id_2 = b.produto_id " +
                          "  where b.empresa_id=@empresa_id and  a.produto_id = "+idProduto.ToString()+
                          "  group by  a.preco_venda_padrao ";

            decimal DPreco;
            DPreco = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.NVarChar).Value = IdEmpresa;
                    command.CommandText = cSQL;
                    // Passing the caller's transaction lets this read see that transaction's
                    // changes. With null, the command runs outside any transaction, which
                    // SqlClient rejects if a local transaction is pending on the connection.
                    command.Transaction = tran;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();

                            // A kit with no component rows for that company returns no rows, so
                            // the price stays 0. A NULL sum also becomes 0.
                            DPreco = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                    }
                }
                return (DPreco);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Returns null when no product has this principal EAN. Otherwise it returns a Produto
        /// carrying only gtin_valido, with a NULL flag read as "N". If several products share the
        /// EAN, only the first row is read.
        /// </summary>
        public Produto ValidarGTIN(string ean)
        {

            string cSQL = "   select  gtin_valido from produto (nolock) where ean_principal = @ean";

            Produto pojo = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.Add("@ean", System.Data.SqlDbType.NVarChar).Value = ean;
                    command.CommandText = cSQL;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            pojo = new Produto();
                            reader.Read();

                            pojo.gtin_valido= !reader.IsDBNull(0) ? reader.GetString(0) : "N";

                        }
                    }
                }
                return (pojo);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            
        }

        /// <summary>
        /// Yields the kits that contain idProduto as a component (produto_id_2). The join to
        /// produto drops kit entries whose kit id has no product row, and a kit that lists the
        /// component twice is yielded twice.
        /// </summary>
        public IEnumerable<Produto> ListarProdutosKit(int idProduto, bool Todos, SqlTransaction tran = null)
        {
            string cSQL = "select a.produto_id from produto_kit(nolock) a "+
                          " INNER JOIN produto(nolock) b on a.produto_id = b.produto_id "+
                         " where a.produto_id_2 = "+idProduto.ToString();

            if (Todos == false)
            {
                cSQL += " AND  a.preco_venda_padrao = 'S' ";
            }

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;
                // The transaction is attached when enumeration starts, not when the method is
                // called, so it must still be open while the caller iterates.
                command.Transaction = tran;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),                            
                        };
                    }
                }
            }
        }


    }
}
