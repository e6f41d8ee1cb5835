/*
 * Provides the product write operations of the partial ProdutoDAO: parameterised UPDATE and DELETE
 * statements against the produto, produto_custo, produto_alteracao_preco and produto_ean tables,
 * all run through the shared _connection field. Each method builds its SQL text, creates a command
 * from _connection, binds every value as a typed parameter and runs ExecuteNonQuery. Methods that
 * take a SqlTransaction attach it only when it is not null, so the caller owns opening the
 * connection and committing or rolling back. Methods without that parameter never set
 * command.Transaction, so SqlClient will reject them while a local transaction is pending on the
 * same connection. Errors are caught and thrown again, so every failure reaches the caller.
 */
using System;
using POJOS;
using System.Data.SqlClient;
using System.Data;
namespace DAO
{
    public partial class ProdutoDAO
    {
        /// <summary>
        /// Points one product at a new supplier by writing produto.fornecedor_id for the row
        /// matching ProdutoID.
        /// </summary>
        public void AtualizarFornecedor(int ProdutoID, int FornecedorID, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand  command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto " +
                                          "   SET fornecedor_id = @fornecedor_id" +
                                          " WHERE produto_id = @produto_id ";

                    command.Parameters.Add("@fornecedor_id", SqlDbType.Decimal).Value = FornecedorID;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoID;

                    // When Tran is null the statement runs on its own and commits at once.
                    // SqlClient refuses a command with no transaction if the connection already
                    // has a pending local transaction, so callers inside one must pass it here.
                    if (Tran != null)
                        command.Transaction = Tran;

                    // The affected row count is not checked, so a ProdutoID that matches no row
                    // completes without error and changes nothing.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the five sale price tiers of produto_custo for one product, then, when model2 is
        /// given, inserts a price history row. Both commands receive the same Tran, so with a
        /// transaction the price change and its history entry commit or roll back together. Without
        /// one, the UPDATE is already saved if the INSERT then fails.
        /// </summary>
        public void AtualizarPrecoVenda(ProdutoCusto model, ProdutoAlteracaoPreco model2, SqlTransaction Tran)
        {
            try
            {
                // The text ends in a space and no WHERE clause, so the filter chosen below can be
                // appended directly.
                string SQL = " UPDATE produto_custo " +
                             "   SET preco_venda = @preco_venda, " +
                             "    preco_venda2 = @preco_venda2, " +
                             "    preco_venda3 = @preco_venda3, " +
                             "    preco_venda4 = @preco_venda4, " +
                             "    preco_venda5 = @preco_venda5 " +
                             " ";

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // alterar_preco_todas_lojas widens the update to every produto_custo row of
                    // the product, whatever its empresa_id. Example: product 10 has rows for
                    // empresa 1 and 2; with the flag true both get the new prices, and with it
                    // false and empresa_id 2 only the second row changes.
                    if (model.alterar_preco_todas_lojas)
                    {
                        SQL += " WHERE produto_id = @produto_id ";
                    }
                    else
                    {
                        SQL += " WHERE produto_id = @produto_id and empresa_id=@empresa_id";
                    }

                    command.CommandText = SQL;

                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = model.preco_venda2;
                    command.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = model.preco_venda3;
                    command.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = model.preco_venda4;
                    command.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = model.preco_venda5;
                    // @empresa_id is bound in both branches. When the WHERE clause omits it, the
                    // value is simply not referenced by the statement.
                    command.Parameters.Add("@empresa_id", SqlDbType.Decimal).Value = model.empresa_id;

                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }

                // A null model2 skips the history insert, so only the prices are updated.
                if (model2 != null)
                {
                    using (SqlCommand command2 = _connection.CreateCommand())
                    {
                        command2.CommandType = CommandType.Text;
                        // The history row copies company, product, previous and current price,
                        // user and origin straight from model2. None of these values are checked
                        // against the model used in the UPDATE above.
                        command2.CommandText = "INSERT INTO produto_alteracao_preco" +
                            "(empresa_id,   produto_id, " +
                            "preco_anterior , preco_atual, " +
                            "usuario_cadastro_id, origem) ";
                        // The batch ends by setting @id to SCOPE_IDENTITY(), which hands the
                        // identity of the row just inserted in this scope back through the output
                        // parameter.
                        command2.CommandText += "VALUES" +
                            "(@empresa_id, @produto_id,  " +
                            " @preco_anterior , @preco_atual, @usuario_cadastro_id, @origem ) " +
    "SET @id = SCOPE_IDENTITY()";
                        command2.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model2.empresa_id;
                        command2.Parameters.Add("@produto_id", SqlDbType.Int).Value = model2.produto_id;
                        command2.Parameters.Add("@preco_anterior", SqlDbType.Decimal).Value = model2.preco_anterior;
                        command2.Parameters.Add("@preco_atual", SqlDbType.Decimal).Value = model2.preco_atual;
                        command2.Parameters.Add("@origem", SqlDbType.NVarChar).Value = model2.origem;
                        command2.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model2.usuario_cadastro_id;
                        // AddWithValue with the literal 0 makes SqlClient infer an Int parameter.
                        // Its Direction is switched to Output so that the SET in the batch can
                        // write into it.
                        command2.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                        if (Tran != null)
                            command2.Transaction = Tran;

                        command2.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites the full cost breakdown of one product in one company: purchase data,
        /// supplier costs, tax credits, freight, IPI, ST, bonus, net and final cost, margins,
        /// markup and the MVA values. Unlike AtualizarPrecoVenda and AtualizarCustoProdutoKit, the
        /// filter here always includes empresa_id.
        /// </summary>
        public void AtualizarCusto(ProdutoCusto model, SqlTransaction Tran)
        {
            try
            {
                // The SET list ends without a trailing comma, so any extra column appended
                // afterwards has to begin with its own comma, as the preco_minimo clause does.
                string SQL = " UPDATE produto_custo " +
                             "   SET data_compra = @data_compra," +
                             "    qte_emb = @qte_emb ," +
                             "    quantidade = @quantidade ," +
                             "    nf_entrada_id = @nf_entrada_id ," +
                             "    custo_fornecedor1 = @custo_fornecedor1 ," +
                             "    desconto= @desconto ," +
                             "    custo_fornecedor2 = @custo_fornecedor2 ," +
                             "    icms_credito = @icms_credito ," +
                             "    pis_credito = @pis_credito ," +
                             "    cofins_credito = @cofins_credito ," +
                             "    valor_frete = @valor_frete ," +
                             "    valor_ipi = @valor_ipi ," +
                             "    valor_despesas = @valor_despesas ," +
                             "    valor_seguro = @valor_seguro ," +
                             "    valor_antecipacaoparcial= @valor_antecipacaoparcial ,  " +
                             "    valor_st = @valor_st," +
                             "    valor_bonificacao = @valor_bonificacao ," +
                             "    custo_liquido = @custo_liquido ," +
                             "    custo_final = @custo_final ," +
                             "    margem_lucro1 = @margem_lucro1 ," +
                             "    margem_lucro2 = @margem_lucro2 ," +
                             "    markup= @markup ," +
                             "    mva= @mva ," +
                             "    Icms_Credito_Mva = @Icms_Credito_Mva    ," +
                             "    Icms_Debito_Mva   = @Icms_Debito_Mva  , " +
                             "     Base_Calculo_St_Mva    = @Base_Calculo_St_Mva ," +
                             "       valor_fcp_st = @valor_fcp_st ," +
                             "    valor_icms_desonerado = @valor_icms_desonerado ," +
                             "    Valor_St_Mva  = @Valor_St_Mva   " +
                             " ";

                // preco_minimo is written only when it is positive. A value of 0 or below leaves
                // the stored minimum as it was: for example 0 keeps the old value, while 12.50
                // replaces it.
                if (model.preco_minimo > 0) {
                    SQL += " ,    preco_minimo=@preco_minimo";
                }

                // The WHERE clause is added last so that it follows the optional preco_minimo
                // column.
                SQL += " WHERE produto_id = @produto_id and empresa_id=@empresa_id";

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = SQL;

                    // A C# null parameter value is not sent as SQL NULL, so DBNull.Value is bound
                    // instead, which clears data_compra in the row.
                    if (model.data_compra != null)
                        command.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = model.data_compra;
                    else
                        command.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = DBNull.Value;

                    // @preco_minimo is bound every time. When the clause above was not appended,
                    // the statement does not reference it.
                    command.Parameters.Add("@preco_minimo", SqlDbType.Decimal).Value = model.preco_minimo;
                    command.Parameters.Add("@valor_fcp_st", SqlDbType.Decimal).Value = model.valor_fcp_st;
                    command.Parameters.Add("@valor_icms_desonerado", SqlDbType.Decimal).Value = model.valor_icms_desonerado;
                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@despesa_financeira", SqlDbType.Decimal).Value = model.despesa_financeira;
                    command.Parameters.Add("@qte_emb", SqlDbType.Decimal).Value = model.qte_emb;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@custo_fornecedor1", SqlDbType.Decimal).Value = model.custo_fornecedor1;
                    command.Parameters.Add("@custo_fornecedor2", SqlDbType.Decimal).Value = model.custo_fornecedor2;
                    command.Parameters.Add("@desconto", SqlDbType.Decimal).Value = model.desconto;
                    command.Parameters.Add("@icms_credito", SqlDbType.Decimal).Value = model.icms_credito;
                    command.Parameters.Add("@pis_credito", SqlDbType.Decimal).Value = model.pis_credito;
                    command.Parameters.Add("@cofins_credito", SqlDbType.Decimal).Value = model.cofins_credito;
                    command.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    command.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    command.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    command.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    command.Parameters.Add("@valor_antecipacaoparcial", SqlDbType.Decimal).Value = model.valor_antecipacaoparcial;
                    command.Parameters.Add("@valor_st", SqlDbType.Decimal).Value = model.valor_st;
                    command.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    command.Parameters.Add("@custo_liquido", SqlDbType.Decimal).Value = model.custo_liquido;
                    command.Parameters.Add("@despesa_operacional", SqlDbType.Decimal).Value = model.despesa_operacional;
                    command.Parameters.Add("@simples_nacional", SqlDbType.Decimal).Value = model.simples_nacional;
                    command.Parameters.Add("@icms_debito", SqlDbType.Decimal).Value = model.icms_debito;
                    command.Parameters.Add("@ipi_debito", SqlDbType.Decimal).Value = model.ipi_debito;
                    command.Parameters.Add("@iss_debito", SqlDbType.Decimal).Value = model.iss_debito;
                    command.Parameters.Add("@pis_debito", SqlDbType.Decimal).Value = model.pis_debito;
                    command.Parameters.Add("@cofins_debito", SqlDbType.Decimal).Value = model.cofins_debito;
                    command.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    command.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = model.margem_lucro1;
                    command.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = model.margem_lucro2;
                    command.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.markup;
                    command.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.mva;
                    command.Parameters.Add("@Icms_Credito_Mva", SqlDbType.Decimal).Value = model.Icms_Credito_Mva;
                    command.Parameters.Add("@Icms_Debito_Mva", SqlDbType.Decimal).Value = model.Icms_Debito_Mva;
                    command.Parameters.Add("@Base_Calculo_St_Mva", SqlDbType.Decimal).Value = model.Base_Calculo_St_Mva;
                    command.Parameters.Add("@Valor_St_Mva", SqlDbType.Decimal).Value = model.Valor_St_Mva;
                    // produto_id and empresa_id together select the single produto_custo row to
                    // overwrite. If no row exists for that pair, nothing is updated and no row is
                    // created.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;


                    // Attaching Tran lets this cost write join the caller's transaction, for
                    // example alongside other updates made with the same transaction.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes only the two supplier costs, net cost and final cost of produto_custo, leaving
        /// taxes, margins and prices untouched.
        /// </summary>
        public void AtualizarCustoProdutoKit(ProdutoCusto model, SqlTransaction Tran)
        {
            try
            {
                string SQL = " UPDATE produto_custo " +
                             "   SET custo_fornecedor1 = @custo_fornecedor1 ," +
                             "    custo_fornecedor2 = @custo_fornecedor2 ," +
                             "    custo_liquido = @custo_liquido ," +
                             "    custo_final = @custo_final " +
                             " ";

                // As in AtualizarPrecoVenda, alterar_preco_todas_lojas true applies the same four
                // costs to the product's rows in every company. False limits the update to
                // model.empresa_id.
                if (model.alterar_preco_todas_lojas)
                {
                    SQL += " WHERE produto_id = @produto_id ";
                }
                else
                {
                    SQL += " WHERE produto_id = @produto_id and empresa_id=@empresa_id";
                }

                // The SQL is fully built before the command is created, and the unreferenced
                // @empresa_id binding in the all-companies case has no effect on the statement.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = SQL;


                    command.Parameters.Add("@custo_fornecedor1", SqlDbType.Decimal).Value = model.custo_fornecedor1;
                    command.Parameters.Add("@custo_fornecedor2", SqlDbType.Decimal).Value = model.custo_fornecedor2;
                    command.Parameters.Add("@custo_liquido", SqlDbType.Decimal).Value = model.custo_liquido;
                    command.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;


                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets both profit margins and the markup of one product in one company. It takes no
        /// transaction, so the update commits on its own as soon as it runs.
        /// </summary>
        public void AtualizarMargeLucro(int ProdutoId, decimal margem1, decimal margem2, decimal markup, int IdEmpresa)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto_custo " +
                                          "   SET " +
                                          "   margem_lucro1 = @margem_lucro1 ," +
                                          "   margem_lucro2 = @margem_lucro2," +
                                          "    markup= @markup  " +
                                          " WHERE produto_id = @produto_id " +
                                          " and empresa_id = @empresa_id";

                    // Values are stored exactly as passed. No range or consistency check between
                    // the margins and the markup is made here.
                    command.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = margem1;
                    command.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = margem2;
                    command.Parameters.Add("@markup", SqlDbType.Decimal).Value = markup;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoId;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces only the net and final cost of one product in one company. It runs outside any
        /// transaction, like AtualizarMargeLucro.
        /// </summary>
        public void AtualizarCustoLiquidoFinal(int ProdutoId, decimal CustoLiquido, decimal CustoFinal, int IdEmpresa)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The other produto_custo columns keep their values. The pair (produto_id,
                    // empresa_id) selects the row, and a pair with no row updates nothing.
                    command.CommandText = " UPDATE produto_custo " +
                                          "   SET " +
                                          "   custo_liquido= @custo_liquido ," +
                                          "    custo_final = @custo_final " +
                                          " WHERE produto_id = @produto_id and empresa_id = @empresa_id ";

                    command.Parameters.Add("@custo_liquido", SqlDbType.Decimal).Value = CustoLiquido;
                    command.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = CustoFinal;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoId;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores the average cost on the produto row itself, so it is a single value per product
        /// and not per company, unlike the cost columns in produto_custo.
        /// </summary>
        public void AtualizaCustoMedio(Produto model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto " +
                                          "   SET custo_medio = @custo_medio" +
                                          " WHERE produto_id = @produto_id ";

                    command.Parameters.Add("@custo_medio", SqlDbType.Decimal).Value = model.custo_medio;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;

                    // Passing the caller's Tran keeps this average cost write in the same unit of
                    // work as related stock or cost changes made with that transaction.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void AtualizaUnMedida(int idProduto, int idUnidade, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto " +
                                          "   SET unidade_medida_id = @idUn" +
                                          " WHERE produto_id = @id ";

                    command.Parameters.Add("@id", SqlDbType.Int).Value = idProduto;
                    command.Parameters.Add("@idUn", SqlDbType.Int).Value = idUnidade;

                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bulk-fills fiscal codes on products. For every product that has a produto_custo row in
        /// idEmpresa with aliquota_ecf_id equal to idAliquotaECF and whose CFOP_ENTRADA is an empty
        /// string, it writes the three CFOPs and the same CST to both CST_ENTRADA and CST_SAIDA.
        /// </summary>
        public void AtualizaCFOP_CST(int idAliquotaECF, string CFOP_ENTRADA, string CFOP_SAIDA, string CFOP_SAIDANFCE, string CST, int idEmpresa)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Uses the configured query timeout instead of the SqlClient default of 30
                    // seconds, because this statement can touch many rows.
                    command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;


                    // T-SQL UPDATE through an alias with FROM and JOIN. The join with
                    // produto_custo only selects which products qualify, and the columns written
                    // are on produto. The filter p.CFOP_ENTRADA = '' matches empty strings but not
                    // NULLs, and filled rows no longer match, so running it again skips products
                    // that were already updated.
                    command.CommandText = " UPDATE p " +
                                          "   SET p.CFOP_ENTRADA = @cfop_entrada," +
                                          "       p.CFOP_SAIDA_NFE = @cfop_saida," +
                                          "       p.CFOP_SAIDA_NFCE = @cfop_saida_nfce," +
                                          "       p.CST_ENTRADA = @cst," +
                                          "       p.CST_SAIDA = @cst" +
                                          " from produto p INNER JOIN produto_custo pc on (p.produto_id = pc.produto_id)" + 
                                          " WHERE p.CFOP_ENTRADA = ''" +
                                          " AND PC.aliquota_ecf_id = @id" +
                                          " AND PC.empresa_id = @idEmpresa ";


                    // One @cst parameter feeds both CST columns, so entry and exit CST always end
                    // up equal for the updated rows.
                    command.Parameters.Add("@idEmpresa", SqlDbType.Int).Value = idEmpresa;
                    command.Parameters.Add("@id", SqlDbType.Int).Value = idAliquotaECF;
                    command.Parameters.Add("@cfop_entrada", SqlDbType.NVarChar).Value = CFOP_ENTRADA;
                    command.Parameters.Add("@cfop_saida", SqlDbType.NVarChar).Value = CFOP_SAIDA;
                    command.Parameters.Add("@cfop_saida_nfce", SqlDbType.NVarChar).Value = CFOP_SAIDANFCE;
                    command.Parameters.Add("@cst", SqlDbType.NVarChar).Value = CST;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Links products to a location by name: every produto row whose nome_localizacao_migra
        /// equals NomeLocalizacao gets PRODUTO_LOCALIZACAO_ID set to idLocalizacao. Zero, one or
        /// many rows may change, and the count is not reported.
        /// </summary>
        public void AtualizaLocalizacao(int idLocalizacao, string NomeLocalizacao)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE produto " +
                                          "   SET PRODUTO_LOCALIZACAO_ID = @idLocalizacao" +
                                          " WHERE nome_localizacao_migra = @NomeLocalizacao";

                    command.Parameters.Add("@idLocalizacao", SqlDbType.Int).Value = idLocalizacao;
                    command.Parameters.Add("@NomeLocalizacao", SqlDbType.NVarChar).Value = NomeLocalizacao;
                    // Runs without a transaction, so each call commits immediately.
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the produto row with model.produto_id. It returns true when at least one row was
        /// removed and false when no row matched. Only produto_id is read from the model.
        /// </summary>
        public bool ExcluirRegistro(Produto model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM produto " +
                        " WHERE produto_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_id;
         
                    // ExecuteNonQuery returns the number of affected rows, which is turned into
                    // the boolean result. Database errors, such as a blocked delete, are thrown
                    // again instead of returning false.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
        /// <summary>
        /// Deletes every row of produto_eta with no WHERE clause, for all products and companies at
        /// once, outside any transaction.
        /// </summary>
        public bool ApagaTodosRegistrosEAN()
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM produto_ean ";

                    // Returns true if any row was deleted. An already empty table gives false, so
                    // false does not by itself mean failure.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

    }
}
