/*
 * Reads and writes product data for an initial product load, tax updates, stock and price changes,
 * with each method building one or two SQL statements and running them on the shared _connection
 * field. Readers that return IEnumerable are lazy iterators: nothing runs until enumeration
 * starts, and the data reader stays open until it ends. Update methods take an optional
 * SqlTransaction that is attached only when it is not null, so grouping several calls atomically
 * is up to the caller. Methods that run two statements reuse one SqlCommand and add parameters to
 * those already present. Three tax and date updates show errors in a message box and return
 * normally, while the other methods let errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DB;
using POJOS;

namespace DAO
{
    public partial class ProdutoDAO
    {
        #region CARGA INICIAL FENRETEC        

        /// <summary>
        /// Counts the rows produced by joining sale invoice items with status_sefaz 100 from the
        /// last 365 days to products whose inativo is 'N' and that have a cost row for the given
        /// company. The count is per item row, so a product on 3 invoice lines counts 3 times, and
        /// the invoice itself is not filtered by company.
        /// </summary>
        public int TotalRegistrosCargaInicialFENRETEC(int IdEmpresa)
        {
            int total = 0;

            #region COMANDO SQL

            // GETDATE() - 365 subtracts 365 days from the current date and time, so the window
            // moves with the clock. Because every join is inner, a product also needs matching
            // grupo, aliquota_ecf, tipo_piscofins and produto_custo rows to be counted.
            var SQL = " SELECT count(*) "
                    + " FROM  nf_saida_itens I(NOLOCK) "
                    + " INNER JOIN nf_saida S ON(S.nf_saida_id = I.nf_saida_id) "
                    + " INNER JOIN produto P(NOLOCK) ON(I.produto_id = P.produto_id) "
                    + " INNER JOIN grupo G(NOLOCK) ON(G.grupo_id = P.grupo_id) "
                    + " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) "
                    + " INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = P.tipo_piscofins_id) "
                    + " INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = P.produto_id) "
                    + " WHERE S.status_sefaz = 100 "
                    + " AND S.data_emissao >= GETDATE() - 365 "
                    + " AND  I.produto_id = P.produto_id "
                    + " and P.inativo = 'N' and C.empresa_id=@empresa_id ";

            #endregion   
         
            // The command runs on the shared _connection without a transaction, so the connection
            // must already be open when this is called.
            using (SqlCommand comm = _connection.CreateCommand())
            {
                comm.CommandType = System.Data.CommandType.Text;
                // The company filter applies only to produto_custo, so a product that has cost
                // rows for other companies but none for this one drops out.
                comm.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;
                comm.CommandText = SQL;
                
                // COUNT(*) without GROUP BY yields exactly one row, so the loop body runs once and
                // total takes that value.
                using (SqlDataReader reader = comm.ExecuteReader())
                {                    
                    while (reader.Read())
                    {
                        if (reader.HasRows)
                        {
                            total = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;                         
                        }
                    }
                }
            }

            return total;
        }

        /// <summary>
        /// Lazily yields products whose produto_tributacao row has status_sincronizacao 'N' and
        /// that have a cost row for the company, ordered by product name. The query runs on the
        /// first MoveNext, and the reader, and with it the connection, stays busy until enumeration
        /// finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<ProdutoCargaInicialFENRETEC> ProdutosNaoCadastrados(int IdEmpresa)
        {
            #region COMANDO SQL

            // quantidade is the literal 0.00 for every row; custo comes from custo_fornecedor1 and
            // valor_venda from preco_venda. A product with several matching produto_tributacao or
            // cost rows appears once per combination.
            var SQL = " SELECT P.ean_principal , P.nome_produto , P.produto_id , G.nome_grupo , P.ncm ,   A.nome_aliquota_ecf , T.nome_tipo  "
                    + " ,  0.00 AS quantidade,     C.custo_fornecedor1 , C.preco_venda "
                    + " FROM produto P (NOLOCK)    INNER JOIN grupo G(NOLOCK) ON(G.grupo_id = P.grupo_id) "
                    + " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) "
                    + " INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = P.tipo_piscofins_id) "
                    + " INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = P.produto_id) "
                    + " INNER JOIN produto_tributacao PT (NOLOCK) ON (PT.produto_id = P.produto_id)   "
                    + " WHERE PT.status_sincronizacao = 'N' and C.empresa_id=@empresa_id "
                    + " ORDER BY P.nome_produto";

            #endregion

            // Disposing the enumerator early, for example by breaking out of a foreach, closes the
            // reader and disposes the command through these using blocks.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by position, so the SELECT order must stay in step with
                        // these indexes; GetString throws on a NULL in any text column, which ends
                        // the enumeration with an exception.
                        yield return new ProdutoCargaInicialFENRETEC()
                        {
                            ean_principal = reader.GetString(0),
                            nome_produto = reader.GetString(1),
                            produto_id = reader.GetInt32(2),
                            nome_grupo = reader.GetString(3),
                            ncm = reader.GetString(4),
                            nome_aliquota_ecf = reader.GetString(5),
                            nome_tipo_pis_cofins = reader.GetString(6),
                            quantidade = reader.GetDecimal(7),
                            custo = reader.GetDecimal(8),
                            valor_venda = reader.GetDecimal(9)
                        };
                    } // while
                } // using       
            }
        }        

        /// <summary>
        /// Writes tax data in two statements matched by ean_principal, so every product sharing
        /// that EAN is updated: first the produto columns, then the produto_custo rows of those
        /// products for every company, since the second statement has no company filter.
        /// </summary>
        public void AtualizarDadosProdutoTributacao(string Ean, string Ncm, string Cest, int TipoPisCofins, string CodNaturezaReceita, int IdAliquotaEcf, 
                string CSTSaida, string CFOPSaida, decimal fcp, string cbenef, string cod_ajuste_cbenef, string motivo_desoneracao, decimal aliquota_icms_desoneracao,
                SqlTransaction Tran)
        {
            #region COMANDO SQL 01

            // The same CFOPSaida value is written to both cfop_saida_nfe and cfop_saida_nfce.
            var SQL = "UPDATE produto SET ncm = @ncm , cest = @cest , cst_saida = @CSTSaida , cfop_saida_nfe = @CFOPSaida , cfop_saida_nfce = @CFOPSaida , " +
                      "   aliquota_fcp = @fcp , cbenef = @cbenef, cod_ajuste_cbenef = @cod_ajuste_cbenef, aliquota_icms_desoneracao = @aliquota_icms_desoneracao, motivo_desoneracao = @motivo_desoneracao " +
                      " WHERE ean_principal = @ean_principal ";

            #endregion

            #region COMANDO SQL 02

            var SQL2 = "UPDATE a " +
                      "SET a.tipo_piscofins_id = @tipo_piscofins_id , a.cod_natureza_receita = @cod_natureza_receita  " +
                      ",a.aliquota_ecf_id = @aliquota_ecf_id from produto_custo a " +
                      " INNER JOIN produto b on a.produto_id = b.produto_id " +
                      " WHERE ean_principal = @ean_principal ";
            #endregion

            try
            {
                // One command runs both statements, and its parameter collection keeps the first
                // ten parameters, which is how SQL2 gets @ean_principal without adding it again.
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;

                    com.Parameters.Add("@motivo_desoneracao", SqlDbType.NVarChar).Value = motivo_desoneracao;
                    com.Parameters.Add("@cbenef", SqlDbType.NVarChar).Value = cbenef;
                    com.Parameters.Add("@cod_ajuste_cbenef", SqlDbType.NVarChar).Value = cod_ajuste_cbenef;
                    com.Parameters.Add("@aliquota_icms_desoneracao", SqlDbType.Decimal).Value = aliquota_icms_desoneracao;
                    com.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = Ncm;
                    com.Parameters.Add("@cest", SqlDbType.NVarChar).Value = Cest;
                    com.Parameters.Add("@CFOPSaida", SqlDbType.NVarChar).Value = CFOPSaida;
                    com.Parameters.Add("@CSTSaida", SqlDbType.NVarChar).Value = CSTSaida;
                    com.Parameters.Add("@fcp", SqlDbType.Decimal).Value = fcp;                    
                    com.Parameters.Add("@ean_principal", SqlDbType.NVarChar).Value = Ean;

                    // Without a transaction each statement commits on its own, so a failure in the
                    // second statement leaves the first one applied.
                    if (Tran != null) com.Transaction = Tran;
                    com.ExecuteNonQuery();

                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = SQL2;

                    com.Parameters.Add("@tipo_piscofins_id", System.Data.SqlDbType.Int).Value = TipoPisCofins;
                    com.Parameters.Add("@cod_natureza_receita", System.Data.SqlDbType.NVarChar).Value = CodNaturezaReceita;                    
                    com.Parameters.Add("@aliquota_ecf_id", System.Data.SqlDbType.Int).Value = IdAliquotaEcf;                    

                    if (Tran != null) com.Transaction = Tran;
                    
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // The exception is shown and swallowed, so the caller gets no exception to react
                // to, for example by rolling back Tran; if the first statement fails, the second
                // never runs.
                System.Windows.Forms.MessageBox.Show(e.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sets reducao_base_calculo on the product's produto_custo row for one company; errors are
        /// shown in a message box and not rethrown.
        /// </summary>
        public void AtualizarDadosProdutoTributacao_ReducaoBase(Int32 produto_id, Decimal ReducaoBaseCalculo, SqlTransaction Tran, Int32 IdEmpresa)
        {

            #region COMANDO SQL
            
            var SQL = "UPDATE produto_custo SET reducao_base_calculo = @ReducaoBaseCalculo " +
                      " WHERE produto_id = @produto_id and empresa_id = @empresa_id ";


            #endregion

            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;
                    com.Parameters.Add("@ReducaoBaseCalculo", SqlDbType.Decimal).Value = ReducaoBaseCalculo;
                    com.Parameters.Add("@produto_id", SqlDbType.Int).Value = produto_id;
                    com.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    if (Tran != null) com.Transaction = Tran;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Writes the value passed as DataEntrada into data_ultima_alteracao of one product,
        /// optionally inside the caller's transaction.
        /// </summary>
        public void AtualizaDataAlteracao(DateTime? DataEntrada, int IdProduto, SqlTransaction Tran)
        {

            #region COMANDO SQL
            
            var SQL = "UPDATE produto SET " +
                      "   data_ultima_alteracao = @data_ultima_alteracao " +
                      " WHERE produto_id = @produto_id ";


            #endregion

            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;
                    com.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    com.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = DataEntrada;
                    if (Tran != null) com.Transaction = Tran;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // As in the other tax updates, the error is displayed and the method returns
                // normally.
                System.Windows.Forms.MessageBox.Show(e.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs the caller's SQL text as given and lazily yields the first two columns of each row
        /// as produto_id and local_estoque_id, mapping NULL to 0. It only reads; the product and
        /// location pair it yields matches the key that ZeraProdutoEstoque takes.
        /// </summary>
        public IEnumerable<Produto> ZerarEstoque(string SQL)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetInt32 does not convert, so the caller's query must return int columns
                        // in this order; a bigint or decimal column throws.
                        yield return new Produto()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,                            
                            local_estoque_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the stored quantity of one product at one stock location with Quantidade,
        /// which need not be zero, and sets quantidade_reservada to 0 in the same statement.
        /// </summary>
        public void ZeraProdutoEstoque(Int32 IdProduto, Int32 IdLocalEstoque, Decimal Quantidade, 
                                       SqlTransaction Tran)
        {
            try
            {

                #region COMANDO SQL

                // produto_estoque names its location column local_estoqueid, unlike
                // local_estoque_id in other tables; if no row matches, nothing is inserted and the
                // call returns normally.
                var SQL = " UPDATE produto_estoque " +
                          "    SET quantidade = @quantidade , quantidade_reservada = 0 " +
                          "   WHERE produto_id = @produto_id AND local_estoqueid = @local_estoqueid ";

                #endregion

                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;

                    com.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    com.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                    com.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = Quantidade;
                    
                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                // The error propagates, and rolling back Tran, if one was given, is left to the
                // caller.
                throw e;
            }
        }

        /// <summary>
        /// Sets gtin_valido to 'S' for one product and, in the same statement, overwrites its NCM
        /// and CEST with the values given.
        /// </summary>
        public void AtualizarStatusGTIN(Int32 IdProduto, String NCM, String CEST, 
                                       SqlTransaction Tran)
        {
            try
            {

                #region COMANDO SQL

                var SQL = " UPDATE PRODUTO " +
                          "    SET  gtin_valido='S', NCM=@NCM, CEST=@CEST " +
                          "   WHERE produto_id = @produto_id ";

                #endregion

                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;

                    com.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    com.Parameters.Add("@NCM", SqlDbType.NVarChar).Value = NCM;
                    com.Parameters.Add("@CEST", SqlDbType.NVarChar).Value = CEST;

                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns available stock: quantity minus reserved quantity, summed over the matching
        /// produto_estoque rows. Example: rows (10, 2) and (5, 1) give 8 + 4 = 12.
        /// </summary>
        public decimal ValorEstoque(Int32 IdProduto, Int32 IdLocalEstoqueId)
        {
            #region COMANDO SQL

            var SQL = "SELECT  " +
                      " SUM(QUANTIDADE-QUANTIDADE_RESERVADA) as quantidade " +
                      "FROM produto_estoque (NOLOCK) WHERE " +
                      "produto_id = @produto_id " +
                      " AND local_estoqueid = @IdLocalEstoqueId";

            #endregion

            decimal estoque = 0.000M;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = SQL;

                    comm.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    comm.Parameters.Add("@IdLocalEstoqueId", System.Data.SqlDbType.Int).Value = IdLocalEstoqueId;

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        // SUM without GROUP BY always returns one row, holding NULL when nothing
                        // matches, so a product with no stock row yields 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            estoque = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0.0M;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return estoque;
        }

        /// <summary>
        /// Lazily yields monthly totals per company and stock location for one product over the
        /// model's date range, with sales rows tagged 'SAIDA' and purchase entry rows tagged
        /// 'ENTRADA'.
        /// </summary>
        public IEnumerable<MovimentaEstoqueLojas> ListaComprasVendaPorLojaLocalEstoque(HistoricoCompraVenda model)
        {
            #region COMANDO SQL

            // The sales branch counts only invoices with STATUS_NF_SAIDA 'F' under a
            // natureza_operacao of tipo 'S' and skips items with CFOP 5929, while the entry branch
            // has no status filter and sums quantidade_unitaria. BETWEEN includes both ends of the
            // range, and column names come from the first SELECT, so the unnamed month column is
            // read by position.
            var SQL = "SELECT " +
                      "    YEAR(S.data_saida) AS ano " +
                      "  ,  MONTH(S.data_saida), " +
                      " SUM(I.quantidade) AS quantidade " +
                      "  , 'SAIDA' AS tipo " +
                      ", S.empresa_id  " +
                      "  ,  i.local_estoque_id  " +
                      "     FROM nf_saida S (NOLOCK) " +
                      " INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                      " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                      " INNER JOIN empresa EM(NOLOCK) ON(S.empresa_id = EM.empresa_id)  " +
                      "  WHERE " +
                      "       S.data_saida BETWEEN @data_inicial AND @data_final " +
                      "  AND  I.produto_id = @produto_id " +
                      "  AND  S.STATUS_NF_SAIDA = 'F' " +
                      "  AND N.tipo = 'S' " +
                      "  AND I.CFOP NOT IN('5929') " +
                      " GROUP BY " +
                      "  MONTH(S.data_saida) " +
                      "  , YEAR(S.data_saida) " +
                      "  , S.empresa_id, " +
                      " i.local_estoque_id " +
                      " UNION " +
                      " SELECT  " +
                      "   YEAR(E.data_entrada) AS ano " +
                      "  ,  MONTH(E.data_entrada) " +
                      " AS mes,  " +
                      " SUM(I.quantidade_unitaria) AS quantidade " +
                      " ,  'ENTRADA' AS tipo, " +
                      " E.empresaid,  " +
                      " i.local_estoque_id " +
                      " FROM nf_entrada E (NOLOCK) " +
                      " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                      " INNER JOIN empresa EM(NOLOCK) ON(E.empresaid = EM.empresa_id) " +
                      "  WHERE " +
                      " E.data_entrada BETWEEN @data_inicial AND @data_final " +
                      "  AND  I.produto_id = @produto_id " +
                      " GROUP BY " +
                      "  MONTH(E.data_entrada) " +
                      "  , YEAR(E.data_entrada) " +
                      " , E.empresaid, " +
                      " i.local_estoque_id" +                      
                      " order by YEAR(S.data_saida) , "+
                      "  MONTH(S.data_saida) ";
            #endregion

            // As with the other iterators, the command and reader stay alive until enumeration
            // ends.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = SQL;
                // AddWithValue infers the SQL parameter types from the model's .NET values.
                command.Parameters.AddWithValue("@data_inicial", model.data_inicial);
                command.Parameters.AddWithValue("@data_final", model.data_final);
                command.Parameters.AddWithValue("@produto_id", model.produto_id);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Positions 0 to 5 are year, month, quantity, tipo, company and location;
                        // the month number is stored as text, so March becomes "3".
                        yield return new MovimentaEstoqueLojas()
                        {
                            Ano = reader.GetInt32(0),
                            Mes = reader.GetInt32(1).ToString(),
                            quantidade = reader.GetDecimal(2),
                            tipo = reader.GetString(3),
                            empresa_id = reader.GetInt32(4),
                            local_estoque_id = reader.GetInt32(5)
                        };
                    } // while
                } // using       
            }
        }

        /// <summary>
        /// Rebuilds the stock of a product at a location belonging to the company by summing all
        /// movements dated before the given date. Example: +10 on the 1st and -3 on the 2nd, with
        /// data set to the 2nd, give 10; with data set to the 3rd, they give 7.
        /// </summary>
        public decimal RetornaEstoqueRetroativoProduto(Int32 IdProduto, Int32 IdEmpresa, Int32  IdLocalEstoqueId, DateTime data)
        {
            #region COMANDO SQL

            // Casting data_cadastro to date drops its time, so when data has no time part,
            // movements on that day itself are excluded; the sum is rounded to 3 decimal places.
            var SQL = "SELECT ROUND(SUM(M.quantidade), 3) AS estoque " +
                      " FROM movimenta_estoque m(NOLOCK) " +
                      " INNER JOIN local_estoque L(NOLOCK)ON(m.local_estoqueid = L.local_estoque_id) " +
                      " WHERE produto_id = @produto_id " +
                      " AND m.local_estoqueid  = @IdLocalEstoqueId AND L.empresa_id = @EmpresaID " +
                      " AND cast(m.data_cadastro as date) < @data";
            #endregion


            decimal estoque = 0.000M;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = SQL;

                    comm.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    comm.Parameters.Add("@IdLocalEstoqueId", System.Data.SqlDbType.Int).Value = IdLocalEstoqueId;
                    comm.Parameters.Add("@EmpresaID", System.Data.SqlDbType.Int).Value = IdEmpresa;
                    comm.Parameters.Add("@data", System.Data.SqlDbType.DateTime).Value = data;

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        // The aggregate always returns one row, and the NULL it holds when there
                        // are no movements becomes 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            estoque = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0.0M;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return estoque;
        }

        /// <summary>
        /// Returns custo_liquido from the product's cost row for the company: 0 when no row exists
        /// or the value is NULL, and the first row's value if several match.
        /// </summary>
        public decimal ValorCusto(Int32 IdProduto, Int32 IdEmpresa)
        {
            #region COMANDO SQL
            var SQL = "SELECT custo_liquido " +
                      " FROM produto_custo (NOLOCK) WHERE " +
                      "produto_id = @produto_id and empresa_id = @empresa_id";

            #endregion

            decimal custo = 0.000M;

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = SQL;
                    comm.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    comm.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;            

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            custo = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0.0M;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return custo;
        }

        /// <summary>
        /// Looks up the ANP description for a code and returns an empty string when the code is
        /// unknown or its name is NULL; only the first matching row is read.
        /// </summary>
        public string DescricaoAnp(String CodigoAnp)
        {
            #region COMANDO SQL            
            var SQL = "SELECT nome_anp FROM anp (NOLOCK) WHERE codigo_anp  = @codigo_anp ";
            #endregion

            string nome = "";

            try
            {
                using (SqlCommand comm = _connection.CreateCommand())
                {
                    comm.CommandType = System.Data.CommandType.Text;
                    comm.CommandText = SQL;
                    comm.Parameters.Add("@codigo_anp", System.Data.SqlDbType.NVarChar).Value = CodigoAnp;
                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            nome = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return nome;
        }

        /// <summary>
        /// Sets preco_venda for every product in the price family for one company and derives
        /// preco_venda2 to preco_venda5 as percentage increases over preco_venda.
        /// </summary>
        public void AlteracaoPrecoFamilia(Int32 IdFamiliaPreco, Decimal PrecoVenda, Decimal PercentualPV2,
                                           Decimal PercentualPV3, Decimal PercentualPV4, Decimal PercentualPV5, SqlTransaction Tran, 
                                           Int32 IdEmpresa)
        {
            try
            {
                #region COMANDO SQL

                // SQL Server evaluates every SET expression against the row as it was before the
                // update, so prices 2 to 5 are computed from the previous preco_venda, not from
                // @preco_venda. Example: old price 10, new price 12 and PV2 20 give preco_venda 12
                // and preco_venda2 = 10 + 10 * 20 / 100 = 12.
                var SQL = " UPDATE PC " +
                          "    SET   " +
                          "PC.preco_venda = @preco_venda , " +
                          "    PC.preco_venda2 = PC.preco_venda + (PC.preco_venda * @preco_venda2) / 100 , " +
                          "    PC.preco_venda3 = PC.preco_venda + (PC.preco_venda * @preco_venda3) / 100 , " +
                          "    PC.preco_venda4 = PC.preco_venda + (PC.preco_venda * @preco_venda4) / 100, " +
                          "    PC.preco_venda5 = PC.preco_venda + (PC.preco_venda * @preco_venda5) / 100  " +
                          "     FROM produto_custo PC   " +
                          "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id)   " +
                          "   WHERE p.familia_preco_id = @familia_preco_id and PC.empresa_id=@empresa_id";

                #endregion

                // Without Tran the update commits at once, on its own, apart from any other price
                // change.
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;

                    com.Parameters.Add("@familia_preco_id", SqlDbType.Decimal).Value = IdFamiliaPreco;
                    com.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = PrecoVenda;
                    com.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = PercentualPV2;
                    com.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = PercentualPV3;
                    com.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = PercentualPV4;
                    com.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = PercentualPV5;                    
                    com.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    
                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reprices the products matched by the caller's _WHERE text in two steps: first one price
        /// column is set from a chosen base plus a percentage, then preco_venda2 to preco_venda5
        /// are recomputed from preco_venda for the same rows.
        /// </summary>
        public void ReajustePrecos(String _WHERE, Decimal Percentual_reajuste, Int32 TipoPreco,
                                    Decimal PercentualPV2, Decimal PercentualPV3, Decimal PercentualPV4, 
                                    Decimal PercentualPV5, Int32 preco_a_reajustar, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    String SQL = "";
                    String campo = "";

                    // preco_a_reajustar 0 targets preco_venda; any other value targets
                    // preco_atacado.
                    if (preco_a_reajustar == 0)
                    {
                        campo = "PC.preco_venda";
                    }
                    else
                    {
                        campo = "PC.preco_atacado";
                    }

                    // TipoPreco picks the base: 1 CUSTO_FORNECEDOR2, 2 custo_liquido, 3
                    // custo_final, 4 preco_venda, 5 preco_atacado. Example: a base of 50 with
                    // percentual 10 gives 50 + 50 * 10 / 100 = 55. Any other TipoPreco leaves SQL
                    // empty, and ExecuteNonQuery then throws because the command text is not set.
                    if (TipoPreco == 1)
                    {
                        // _WHERE is appended as is after the join, so it must be empty or start
                        // with WHERE and may use the aliases PC and p; an empty _WHERE updates
                        // every produto_custo row that has a product.
                        SQL = " UPDATE PC " +
                              "    SET "+ campo 
                              +" = PC.CUSTO_FORNECEDOR2 + (PC.CUSTO_FORNECEDOR2 * @percentual_reajuste) / 100 " +
                              "      FROM produto_custo PC   " +
                              "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " + _WHERE;
                    }
                    if (TipoPreco == 2)
                    {
                        SQL = " UPDATE PC " +
                            "    SET " + campo + "  = PC.custo_liquido + (PC.custo_liquido * @percentual_reajuste) / 100 " +
                            "      FROM produto_custo PC   " +
                             "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " + _WHERE;
                    }
                    if (TipoPreco == 3)
                    {
                        SQL = " UPDATE PC " +
                           "    SET " + campo + "  = PC.custo_final + (PC.custo_final * @percentual_reajuste) / 100 " +
                           "      FROM produto_custo PC   " +
                            "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " + _WHERE;
                    }
                    if (TipoPreco == 4)
                    {
                        SQL = " UPDATE PC " +
                              "    SET " + campo + " = PC.preco_venda + (PC.preco_venda * @percentual_reajuste) / 100 " +
                              "      FROM produto_custo PC   " +
                              "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " + _WHERE;
                    }

                    if (TipoPreco == 5)
                    {
                        SQL = " UPDATE PC " +
                             "    SET " + campo + " = PC.preco_atacado + (PC.preco_atacado * @percentual_reajuste) / 100 " +
                             "      FROM produto_custo PC   " +
                             "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " + _WHERE;
                    }

                    // One command carries both statements, so parameters added for the first one
                    // stay attached when SQL2 runs.
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;

                    com.Parameters.Add("@percentual_reajuste", SqlDbType.Decimal).Value = Percentual_reajuste;                    

                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();

                    // Atualizar Preco Venda 2, Preco Venda 3, Preco Venda 4, Preco Venda 5
                    
                    #region COMANDO SQL

                    var SQL2 = " UPDATE PC " +
                         "    SET   " +
                         "    PC.preco_venda2 = PC.preco_venda + (PC.preco_venda * @preco_venda2) / 100 , " +
                         "    PC.preco_venda3 = PC.preco_venda + (PC.preco_venda * @preco_venda3) / 100 , " +
                         "    PC.preco_venda4 = PC.preco_venda + (PC.preco_venda * @preco_venda4) / 100, " +
                         "    PC.preco_venda5 = PC.preco_venda + (PC.preco_venda * @preco_venda5) / 100  " +
                         "     FROM produto_custo PC   " +
                         "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " + _WHERE;
                    #endregion

                    // SQL2 must run after the first statement: as a separate statement, it reads
                    // the preco_venda just written when campo is preco_venda. Example: preco_venda
                    // raised to 55 and PV2 10 give preco_venda2 = 55 + 55 * 10 / 100 = 60.5.
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL2;
                    // @percentual_reajuste stays in the collection and SQL2 does not use it.
                    com.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = PercentualPV2;
                    com.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = PercentualPV3;
                    com.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = PercentualPV4;
                    com.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = PercentualPV5;

                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Recomputes preco_venda from CUSTO_FORNECEDOR2 and the margem_bruta of the product's
        /// group (tipo 1), subgroup (tipo 2) or category (tipo 3), for every company's cost rows
        /// and without a transaction. Only products with produto_notavel 'N' and a margin above 0
        /// change; any other tipo leaves SQL empty, and the execute throws.
        /// </summary>
        public void ReajustePrecosGrupoSubGrupoCategoria(int tipo, int tipo_margem)
        {
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    String SQL = "";

                    if (tipo == 1)
                    {
                        // tipo_margem 1 applies the margin as a markup on cost; any other value
                        // treats it as a share of the sale price. Example: cost 80 and margin 20
                        // give 80 + 80 * 20 / 100 = 96 as a markup, or 80 / ((100 - 20) / 100) =
                        // 100 as a share of price.
                        if (tipo_margem == 1)
                        {
                            #region COMANDO SQL

                            SQL = " UPDATE PC " +
                            "    SET PC.preco_venda = PC.CUSTO_FORNECEDOR2 + (PC.CUSTO_FORNECEDOR2 * g.margem_bruta) / 100 " +
                            "      FROM produto_custo PC   " +
                             "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " +
                             "   INNER JOIN grupo g  ON (g.grupo_id = p.grupo_id) " +
                             "  WHERE g.margem_bruta > 0 and p.produto_notavel = 'N' ";

                            #endregion
                        }
                        else
                        {
                            #region COMANDO SQL

                            // A margin of exactly 100 makes the divisor zero, which raises a
                            // divide-by-zero error in SQL Server, and the whole update fails.
                            SQL = " UPDATE PC " +
                           "    SET PC.preco_venda = PC.CUSTO_FORNECEDOR2 / ((100 -g.margem_bruta)/100) " +
                           "      FROM produto_custo PC   " +
                            "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " +
                            "   INNER JOIN grupo g  ON (g.grupo_id = p.grupo_id) " +
                            "  WHERE g.margem_bruta > 0 and p.produto_notavel = 'N' ";
                            #endregion
                        }
                       
                    }

                    // tipo 2 joins subgrupo by subgrupo_id under the same alias g, so the same SET
                    // formulas apply.
                    if (tipo == 2)
                    {
                        if (tipo_margem == 1)
                        {
                            #region COMANDO SQL

                            SQL = " UPDATE PC " +
                                "    SET PC.preco_venda = PC.CUSTO_FORNECEDOR2 + (PC.CUSTO_FORNECEDOR2 * g.margem_bruta) / 100 " +
                                "      FROM produto_custo PC   " +
                                 "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " +
                                 "   INNER JOIN subgrupo g  ON (g.subgrupo_id = p.subgrupo_id) " +
                                 "  WHERE g.margem_bruta > 0 and p.produto_notavel = 'N' ";
                            #endregion
                        }
                        else
                        {
                            #region COMANDO SQL

                            SQL = " UPDATE PC " +
                                "    SET PC.preco_venda = PC.CUSTO_FORNECEDOR2 / ((100 -g.margem_bruta)/100) " +
                                "      FROM produto_custo PC   " +
                                 "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " +
                                 "   INNER JOIN subgrupo g  ON (g.subgrupo_id = p.subgrupo_id) " +
                                 "  WHERE g.margem_bruta > 0 and p.produto_notavel = 'N' ";
                            #endregion
                        }
                    }

                    // tipo 3 joins categoria by categoria_id, again under the alias g.
                    if (tipo == 3)
                    {
                        if (tipo_margem == 1)
                        {
                            #region COMANDO SQL

                            SQL = " UPDATE PC " +
                                "    SET PC.preco_venda = PC.CUSTO_FORNECEDOR2 + (PC.CUSTO_FORNECEDOR2 * g.margem_bruta) / 100 " +
                                "      FROM produto_custo PC   " +
                                 "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " +
                                 "   INNER JOIN categoria g  ON (g.categoria_id = p.categoria_id) " +
                                 "  WHERE g.margem_bruta > 0 and p.produto_notavel = 'N' ";
                            #endregion
                        }
                        else
                        {
                            #region COMANDO SQL

                            SQL = " UPDATE PC " +
                               "    SET PC.preco_venda = PC.CUSTO_FORNECEDOR2 / ((100 -g.margem_bruta)/100) " +
                               "      FROM produto_custo PC   " +
                                "   INNER JOIN produto p  ON (pc.produto_id = p.produto_id) " +
                                "   INNER JOIN categoria g  ON (g.categoria_id = p.categoria_id) " +
                                "  WHERE g.margem_bruta > 0 and p.produto_notavel = 'N' ";
                            #endregion
                        }
                    }
                    // The statement runs with no parameters; each margin comes from the joined
                    // grupo, subgrupo or categoria row.
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;
                    com.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets the product's PIS/COFINS type, ECF rate and revenue nature code on its cost row for
        /// one company, then sets its NCM on the produto row, which is matched by product id alone.
        /// </summary>
        public void AtualizaTributacao(Int32 ProdutoID, Int32 TipoPisCofinsId, Int32 AliquotaEcfId, String CodNaturezaReceita, String NCM, SqlTransaction Tran,
                                       Int32 IdEmpresa)
        {
            try
            {

                #region COMANDO SQL

                var SQL = " UPDATE produto_custo " +
                          "    SET " +
                          "   tipo_piscofins_id = @tipo_piscofins_id , " +
                          "    cod_natureza_receita = @CodNaturezaReceita, " +
                          "    aliquota_ecf_id = @aliquota_ecf_id" +                         
                          "   WHERE produto_id = @produto_id and empresa_id = @empresa_id ";

                #endregion

                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL;

                    com.Parameters.Add("@tipo_piscofins_id", SqlDbType.Decimal).Value = TipoPisCofinsId;
                    com.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = AliquotaEcfId;                   
                    com.Parameters.Add("@CodNaturezaReceita", SqlDbType.NVarChar ).Value = CodNaturezaReceita;
                    com.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoID;
                    com.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;

                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();

                    #region COMANDO SQL
                    
                    // SQL2 reuses @produto_id from the parameters already on the command; only
                    // @ncm is added.
                    var SQL2 = " UPDATE produto " +
                              "    SET " +
                              "   ncm = @ncm " +                                  
                              "   WHERE produto_id = @produto_id ";
                    #endregion

                    com.CommandType = CommandType.Text;
                    com.CommandText = SQL2;

                    com.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = NCM;                    

                    // Without Tran the two statements commit separately, so a failed NCM update
                    // leaves the cost row already changed.
                    if (Tran != null)
                        com.Transaction = Tran;

                    com.ExecuteNonQuery();

                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
