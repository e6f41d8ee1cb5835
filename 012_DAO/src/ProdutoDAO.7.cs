/*
 * Looks up product, cost, tax-rate and stock data in SQL Server through the connection held in
 * `_connection`. Each method creates a command on that shared connection, runs one query and maps
 * the result into a `Produto` or `ProdutoCusto` object or into a single value. When nothing
 * matches, a method returns null, 0, an empty string or "N". `LocalizarProdutoAcabado` also
 * depends on two other members of the class: the base query in `sSqlPadraoProduto` and the form
 * flag `_NomeForm`. Every method except `getDataTable` calls `ExecuteReader`, so the connection
 * must already be open; `buscaIdProdutos` keeps its reader open on that connection until the
 * caller stops enumerating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public partial class ProdutoDAO
    {
        /// <summary>
        /// Returns one finished product, with its cost row for one company, or null when no row
        /// matches. Fields are read by column position, so the columns returned by
        /// `sSqlPadraoProduto` must stay in exactly this order, with at least 150 columns. Only the
        /// first row is read; any further rows are ignored. A column with a NULL check gets the
        /// default shown (0, "", "N", "M" or no date). A column without one (positions 1, 24, 25,
        /// 83, 84, 94, 97, 98 and 99) throws on NULL, and the catch passes that exception to the
        /// caller.
        /// </summary>
        public Produto LocalizarProdutoAcabado(int Idproduto, int IdEmpresa)
        {
            Produto produto = null;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The extra conditions are appended straight after the base query text, so
                    // `sSqlPadraoProduto` must end where a WHERE clause can follow. It also needs
                    // the aliases `p` and `pc`. The leading space keeps the two parts from running
                    // together.
                    command.CommandText = this.sSqlPadraoProduto + " WHERE p.produto_id = @produto_id AND pc.empresa_id = @empresa_id AND p.produto_acabado = 'S'  ";
                    command.Parameters.Add("@produto_id",SqlDbType.NVarChar).Value = Idproduto;
                    command.Parameters.Add("@empresa_id", SqlDbType.NVarChar).Value = IdEmpresa;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The product and cost objects are built only when at least one row came
                        // back, so a null return means no match.
                        if (reader.HasRows)
                        {
                            produto = new Produto();
                            ProdutoCusto produtoCusto = new ProdutoCusto();
                            // The result of `Read` is not checked because `HasRows` has already
                            // confirmed that a first row exists.
                            reader.Read();
                            // The columns are split between two objects: product attributes go to
                            // `produto`, and the company-specific cost and price figures go to
                            // `produtoCusto`.
                            produtoCusto.empresa_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                            produto.produto_id = reader.GetInt32(1);
                            produto.nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            produto.ean_principal = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            produto.categoria_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                            produto.grupo_tributacao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;
                            produto.ncm = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            produto.cod_genero_sped = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            produto.cod_tipo_produto_sped = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            produto.trunca_arredonda = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            produto.IPPT = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                            produto.referencia = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                            produto.unidade_medida_id = !reader.IsDBNull(12) ? reader.GetInt32(12) : 0;
                            produtoCusto.aliquota_ecf_id = !reader.IsDBNull(13) ? reader.GetInt32(13) : 0;
                            produto.fornecedor_id = !reader.IsDBNull(14) ? reader.GetInt32(14) : 0;
                            produto.fabricante_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0;
                            produto.caminhoFoto = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                            // The photo arrives as raw bytes through the untyped indexer and is
                            // cast to a byte array; a NULL leaves `foto` as null instead of an
                            // empty array.
                            produto.foto = !reader.IsDBNull(17) ? (byte[])reader[17]: null;
                            produto.produto_localizacao_id = !reader.IsDBNull(18) ? reader.GetInt32(18) : 0;
                            produto.validade_balanca = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0;
                            produto.peso = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0M;
                            produto.observacao = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                            produtoCusto.tipo_piscofins_id = !reader.IsDBNull(22) ? reader.GetInt32(22) : 0;
                            produtoCusto.cod_natureza_receita = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                            // Stock minimum and ideal are read without a NULL check, so the base
                            // query must always return a value in these positions.
                            produto.estoque_minimo = reader.GetDecimal(24);
                            produto.estoque_ideal = reader.GetDecimal(25);
                            produto.data_cadastro = reader.IsDBNull(26) ? new DateTime?() : new DateTime?(reader.GetDateTime(26));
                            produto.data_ultima_alteracao = reader.IsDBNull(27) ? new DateTime?() : new DateTime?(reader.GetDateTime(27));
                            produto.usuario_cadastro_id = !reader.IsDBNull(28) ? reader.GetInt32(28) : 0;
                            produto.usuario_alteracao_id = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;
                            produtoCusto.produto_id = !reader.IsDBNull(30) ? reader.GetInt32(30) : 0;
                            produtoCusto.data_compra = reader.IsDBNull(31) ? new DateTime?() : new DateTime?(reader.GetDateTime(31));
                            produtoCusto.qte_emb = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0M;
                            produtoCusto.quantidade = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0M;
                            produtoCusto.nf_entrada_id = !reader.IsDBNull(34) ? reader.GetInt32(34) : 0;
                            produtoCusto.custo_fornecedor1 = !reader.IsDBNull(35) ? reader.GetDecimal(35) : 0M;
                            produtoCusto.desconto = !reader.IsDBNull(36) ? reader.GetDecimal(36) : 0M;
                            produtoCusto.custo_fornecedor2 = !reader.IsDBNull(37) ? reader.GetDecimal(37) : 0M;
                            produtoCusto.icms_credito = !reader.IsDBNull(38) ? reader.GetDecimal(38) : 0M;
                            produtoCusto.pis_credito = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0M;
                            produtoCusto.cofins_credito = !reader.IsDBNull(40) ? reader.GetDecimal(40) : 0M;
                            produtoCusto.valor_frete = !reader.IsDBNull(41) ? reader.GetDecimal(41) : 0M;
                            produtoCusto.valor_ipi = !reader.IsDBNull(42) ? reader.GetDecimal(42) : 0M;
                            produtoCusto.valor_despesas = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0M;
                            produtoCusto.valor_seguro = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0M;
                            produtoCusto.valor_antecipacaoparcial = !reader.IsDBNull(45) ? reader.GetDecimal(45) : 0M;
                            produtoCusto.valor_st = !reader.IsDBNull(46) ? reader.GetDecimal(46) : 0M;
                            produtoCusto.valor_bonificacao = !reader.IsDBNull(47) ? reader.GetDecimal(47) : 0M;
                            produtoCusto.custo_liquido = !reader.IsDBNull(48) ? reader.GetDecimal(48) : 0M;
                            produtoCusto.despesa_operacional = !reader.IsDBNull(49) ? reader.GetDecimal(49) : 0M;
                            produtoCusto.simples_nacional = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0M;
                            produtoCusto.icms_debito = !reader.IsDBNull(51) ? reader.GetDecimal(51) : 0M;
                            produtoCusto.ipi_debito = !reader.IsDBNull(52) ? reader.GetDecimal(52) : 0M;
                            produtoCusto.iss_debito = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0M;
                            produtoCusto.pis_debito = !reader.IsDBNull(54) ? reader.GetDecimal(54) : 0M;
                            produtoCusto.cofins_debito = !reader.IsDBNull(55) ? reader.GetDecimal(55) : 0M;
                            produtoCusto.ir_debito = !reader.IsDBNull(56) ? reader.GetDecimal(56) : 0M;
                            produtoCusto.cs_debito = !reader.IsDBNull(57) ? reader.GetDecimal(57) : 0M;
                            produtoCusto.comissao_debito = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0M;
                            produtoCusto.custo_final = !reader.IsDBNull(59) ? reader.GetDecimal(59) : 0M;
                            produtoCusto.margem_lucro1 = !reader.IsDBNull(60) ? reader.GetDecimal(60) : 0M;
                            produtoCusto.margem_lucro2 = !reader.IsDBNull(61) ? reader.GetDecimal(61) : 0M;
                            produtoCusto.markup = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0M;
                            produtoCusto.preco_venda = !reader.IsDBNull(63) ? reader.GetDecimal(63) : 0M;
                            produtoCusto.preco_venda2 = !reader.IsDBNull(64) ? reader.GetDecimal(64) : 0M;
                            produtoCusto.preco_venda3 = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0M;
                            produtoCusto.preco_venda4 = !reader.IsDBNull(66) ? reader.GetDecimal(66) : 0M;
                            produtoCusto.preco_venda5 = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0M;
                            produtoCusto.preco_minimo = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0M;
                            produtoCusto.preco_atacado = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0M;
                            produtoCusto.mva = !reader.IsDBNull(70) ? reader.GetDecimal(70) : 0M;
                            produtoCusto.reducao_base_calculo = !reader.IsDBNull(71) ? reader.GetDecimal(71) : 0M;
                            produto.inativo = !reader.IsDBNull(72) ? reader.GetString(72) : "";
                            produto.produto_uso = !reader.IsDBNull(73) ? reader.GetString(73) : "";
                            produto.produto_balanca = !reader.IsDBNull(74) ? reader.GetString(74) : "";
                            produto.produto_acabado = !reader.IsDBNull(75) ? reader.GetString(75) : "";
                            produto.produto_kit = !reader.IsDBNull(76) ? reader.GetString(76) : "";
                            produto.produto_anvisa = !reader.IsDBNull(77) ? reader.GetString(77) : "";
                            produto.permitir_alteracao_pv_pdv = !reader.IsDBNull(78) ? reader.GetString(78) : "";
                            produto.permitir_alteracao_descricao_pdv = !reader.IsDBNull(79) ? reader.GetString(79) : "";
                            produto.nao_listar_tabela_preco = !reader.IsDBNull(80) ? reader.GetString(80) : "";
                            // Positions 81 and 82 are skipped here, and so is 95 further down;
                            // their values never reach either object.
                            produto.custo_medio = reader.GetDecimal(83);
                            produto.pauta_fiscal = reader.GetDecimal(84);
                            produtoCusto.preco_especial = !reader.IsDBNull(85) ? reader.GetDecimal(85) : 0M;
                            produtoCusto.Icms_Credito_Mva = !reader.IsDBNull(86) ? reader.GetDecimal(86) : 0M;
                            produtoCusto.Icms_Debito_Mva = !reader.IsDBNull(87) ? reader.GetDecimal(87) : 0M;
                            produtoCusto.Base_Calculo_St_Mva = !reader.IsDBNull(88) ? reader.GetDecimal(88) : 0M;
                            produtoCusto.Valor_St_Mva = !reader.IsDBNull(89) ? reader.GetDecimal(89) : 0M;
                            produto.secao_id = !reader.IsDBNull(90) ? reader.GetInt32(90) : 0;
                            produto.grupo_id = !reader.IsDBNull(91) ? reader.GetInt32(91) : 0;
                            produto.subgrupo_id = !reader.IsDBNull(92) ? reader.GetInt32(92) : 0;
                            produto.ncm_excecao = !reader.IsDBNull(93) ? reader.GetString(93) : "";
                            // Read without a NULL check, unlike the neighbouring ID columns, which
                            // fall back to 0.
                            produto.unidade_medida_ult_compra_id = reader.GetInt32(94);
                            produto.cest = !reader.IsDBNull(96) ? reader.GetString(96) : "";
                            produto.estoque_atual = reader.GetDecimal(97);
                            produto.aliquota_FCP = reader.GetDecimal(98);
                            produto.desconto_maximo_venda = reader.GetDecimal(99);
                            produto.UnidadeMedida = !reader.IsDBNull(100) ? reader.GetString(100) : "";
                            produto.NomeAliquotaEcf = !reader.IsDBNull(101) ? reader.GetString(101) : "";
                            produtoCusto.despesa_financeira = !reader.IsDBNull(102) ? reader.GetDecimal(102) : 0M;
                            produto.tipo_ipi_id = !reader.IsDBNull(103) ? reader.GetInt32(103) : 0;
                            produto.enquadramento_ipi = !reader.IsDBNull(104) ? reader.GetInt32(104) : 0;
                            produto.brinde = !reader.IsDBNull(105) ? reader.GetString(105) : "";
                            produto.desconto_por_quantidade = !reader.IsDBNull(106) ? reader.GetDecimal(106) : 0M;
                            produto.quantidade_desconto = !reader.IsDBNull(107) ? reader.GetDecimal(107) : 0M;
                            // Several flag columns default to "N" rather than "" when NULL, so
                            // callers comparing against "S" and "N" always see one of these
                            // values.
                            produto.ler_peso = !reader.IsDBNull(108) ? reader.GetString(108) : "N";
                            produto.cfop_saida_nfe = !reader.IsDBNull(109) ? reader.GetString(109) : "";
                            produto.cfop_saida_nfce = !reader.IsDBNull(110) ? reader.GetString(110) : "";
                            produto.cst_saida = !reader.IsDBNull(111) ? reader.GetString(111) : "";
                            produto.aliquota_icms_saida = !reader.IsDBNull(112) ? reader.GetDecimal(112) : 0M;
                            produto.reducao_base_saida = !reader.IsDBNull(113) ? reader.GetDecimal(113) : 0M;
                            produto.codigo_anp = !reader.IsDBNull(114) ? reader.GetString(114) : "";
                            produto.estoque_grade = !reader.IsDBNull(115) ? reader.GetString(115) : "";
                            produto.metro_cubico = !reader.IsDBNull(116) ? reader.GetDecimal(116) : 0M;
                            produto.altura = !reader.IsDBNull(117) ? reader.GetDecimal(117) : 0M;
                            produto.largura = !reader.IsDBNull(118) ? reader.GetDecimal(118) : 0M;
                            produto.comprimento = !reader.IsDBNull(119) ? reader.GetDecimal(119) : 0M;
                            // The cost object is attached here, but a few more cost fields are
                            // still filled after this point, at positions 142, 143 and 148.
                            produto.ProdutoCusto = produtoCusto;

                            // Medication data at positions 120 to 129 is mapped only when the form
                            // name is exactly "Farmacia". For any other form `ProdutoMedicamento`
                            // is left as `Produto` initializes it.
                            if (this._NomeForm == "Farmacia")
                            {
                                ProdutoMedicamento produtoMedicamento = new ProdutoMedicamento();
                                
                                produtoMedicamento.registro_ms =  !reader.IsDBNull(120) ? reader.GetString(120) : "";
                                produtoMedicamento.classe_terapeutica = !reader.IsDBNull(121) ? reader.GetString(121) : "";
                                produtoMedicamento.laboratorio_id = !reader.IsDBNull(122) ? reader.GetInt32(122) : 0;
                                produtoMedicamento.unidade_medida_id = !reader.IsDBNull(123) ? reader.GetInt32(123) : 0;
                                produtoMedicamento.principio_ativo = !reader.IsDBNull(124) ? reader.GetString(124) : "";
                                produtoMedicamento.substancia_id = !reader.IsDBNull(125) ? reader.GetInt32(125) : 0;
                                // Here the package quantity is read as an integer, while `qte_emb`
                                // on the cost object is read as a decimal.
                                produtoMedicamento.qte_emb = !reader.IsDBNull(126) ? reader.GetInt32(126) : 0;
                                produtoMedicamento.valor_comprimido = !reader.IsDBNull(127) ? reader.GetDecimal(127) : 0M;
                                produtoMedicamento.farmacia_popular = !reader.IsDBNull(128) ? reader.GetString(128) : "";
                                produtoMedicamento.uso_medicamento = !reader.IsDBNull(129) ? reader.GetInt32(129) : 0;

                                produto.ProdutoMedicamento = produtoMedicamento;

                            }
                            // Positions 130 onward are read whatever the form, so the base query
                            // must still return the medication columns 120 to 129 for the later
                            // positions to line up.
                            produto.familia_preco_id = !reader.IsDBNull(130) ? reader.GetInt32(130) : 0;
                            produto.data_validade = reader.IsDBNull(131) ? new DateTime?() : new DateTime?(reader.GetDateTime(131));
                            // A NULL quantity-discount type falls back to "M", not to an empty
                            // string.
                            produto.tipo_desconto_por_quantidade = !reader.IsDBNull(132) ? reader.GetString(132) : "M";
                            produto.quantidade_limite_desconto_por_quantidade = !reader.IsDBNull(133) ? reader.GetDecimal(133) : 0M;
                            produto.cfop_entrada = !reader.IsDBNull(134) ? reader.GetString(134) : "";
                            produto.cst_entrada = !reader.IsDBNull(135) ? reader.GetString(135) : "";
                            produto.produto_notavel = !reader.IsDBNull(136) ? reader.GetString(136) : "";
                            produto.departamento_id = !reader.IsDBNull(137) ? reader.GetInt32(137) : 0;
                            produto.cbenef = !reader.IsDBNull(138) ? reader.GetString(138) : "";
                            produto.cod_ajuste_cbenef = !reader.IsDBNull(139) ? reader.GetString(139) : "";
                            produto.aliquota_icms_desoneracao = !reader.IsDBNull(140) ? reader.GetDecimal(140) : 0M;
                            produto.motivo_desoneracao = !reader.IsDBNull(141) ? reader.GetString(141) : "";
                            produtoCusto.cst_pis_cofins_entrada = !reader.IsDBNull(142) ? reader.GetString(142) : "";
                            produtoCusto.cst_pis_cofins_saida = !reader.IsDBNull(143) ? reader.GetString(143) : "";
                            produto.baixar_materia_prima_venda = !reader.IsDBNull(144) ? reader.GetString(144) : "N";
                            produto.produto_kit_insumos = !reader.IsDBNull(145) ? reader.GetString(145) : "N";
                            produto.gtin_valido = !reader.IsDBNull(146) ? reader.GetString(146) : "N";
                            produto.tamanho = !reader.IsDBNull(147) ? reader.GetString(147) : "";
                            produtoCusto.valor_fcp_st = !reader.IsDBNull(148) ? reader.GetDecimal(148) : 0M;
                            produto.replicar_preco_custo_para_kit = !reader.IsDBNull(149) ? reader.GetString(149) : "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether connection, SQL, type cast or NULL read, reaches the caller
                // as the same exception object. The method never swallows an error into a null
                // result.
                throw ex;
            }
            return produto;
        }

        /// <summary>
        /// Returns a `Produto` carrying only the group and section names of one product, or null
        /// when no row matches. Both joins are inner joins, so a product whose group or section row
        /// is missing also yields null, even if the product itself exists. Other fields of the
        /// returned object, including `produto_id`, keep their defaults.
        /// </summary>
        public  Produto LocalizarProdutoGrupoSecao(int Idproduto)
        {
            Produto produto = null;
            // The id is joined into the SQL text instead of being bound as a parameter. Because it
            // is an int, `ToString` yields only an optional minus sign and digits.
            string cmdText =  "select g.nome_grupo, s.nome_secao from produto(nolock) P " +
                                "inner join grupo (nolock) g on (p.grupo_id = g.grupo_id) " +
                                "inner join secao (nolock) s on (p.secao_id = s.secao_id) where produto_id = " +Idproduto.ToString();

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cmdText;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        { 
                          produto = new Produto();
                          reader.Read();
                          produto.nome_grupo = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                          produto.nome_secao = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                         }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return produto;
        }

        /// <summary>
        /// Checks whether a product row exists and returns a `Produto` holding only `produto_id`,
        /// or null when the id is absent. The optional transaction lets this check run inside work
        /// already in progress on the same connection. SqlClient rejects a command on a connection
        /// with a pending local transaction unless that transaction is assigned to the command.
        /// </summary>
        public Produto LocalizarRegistro_localDB(int idProduto, SqlTransaction Tran = null)
        {
            Produto produto = null;
            try
            { 
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The id is concatenated into the query; being an int, it can only contribute
                    // digits and a possible minus sign.
                    string cmdText = "SELECT produto_id from Produto (nolock) WHERE produto_id=" + idProduto.ToString();
                    // The transaction is set only when given, so the default call runs outside any
                    // transaction.
                    if (Tran != null)
                        command.Transaction = Tran;
                    command.CommandText = cmdText;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            produto = new Produto();
                            reader.Read();
                            produto.produto_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return produto;
        }
        

        /// <summary>
        /// Returns the `cod_cst` text of the tax-rate row whose id is `IdAliquota`, or "" when no
        /// row has that id. A NULL `cod_cst` also comes back as "", because `DBNull.ToString`
        /// returns an empty string.
        /// </summary>
        public string getCST(int IdAliquota)
        {
            string query = "SELECT A.cod_cst  FROM aliquota_ecf A (NOLOCK) " +
                           " WHERE A.aliquota_ecf_id = @aliquota_ecf_id ";

                string cst = "";

                try
                {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = query;
                    command.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = IdAliquota;

                        using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // Reading by column name makes this line independent of the column's
                            // position in the SELECT list.
                            cst = reader["cod_cst"].ToString();
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return cst;
        }

        /// <summary>
        /// Returns the ICMS rate stored on a tax-rate row, looked up by `aliquota_ecf_id` even
        /// though the parameter is named `IdCst`, or 0 when no row matches.
        /// </summary>
        public decimal getAliquotaIcms(int IdCst)
        {
            string query = "SELECT A.icms FROM aliquota_ecf A (NOLOCK) " +
                            " WHERE A.aliquota_ecf_id = @aliquota_ecf_id ";

            decimal icms=0;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = query;
                    command.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = IdCst;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // The value goes through `ToString` and `Convert.ToDecimal`. A NULL
                            // becomes "", which `Convert.ToDecimal` rejects with a
                            // `FormatException`, rethrown to the caller.
                            icms = Convert.ToDecimal(reader["icms"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return icms;
        }

        /// <summary>
        /// Returns the ICMS rate after applying the row's base-calculation reduction percentage, or
        /// 0 when no row matches. For example, a rate of 18 with a reduction of 33.33 gives 18 - 18
        /// × 33.33 / 100 = 12.0006. A reduction of 0 or less leaves the rate unchanged.
        /// </summary>
        public decimal getAliquotaIcmsReduzida(int IdCst)
        {
            string query = "SELECT A.icms, A.REDUCAO_BASE_CALCULO " + 
                            " FROM aliquota_ecf A (NOLOCK) " +
                            " WHERE A.aliquota_ecf_id = @aliquota_ecf_id ";

            decimal icms = 0;

            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = query;
                    command.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = IdCst;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            icms = Convert.ToDecimal(reader["icms"].ToString());
                            // The query selects `REDUCAO_BASE_CALCULO` in upper case, while this
                            // lookup uses lower case. It still resolves because SqlDataReader
                            // falls back to a case-insensitive match when no exact one exists.
                            decimal ReducaoBc = Convert.ToDecimal(reader["reducao_base_calculo"].ToString());
                            // The reduction is read as a percentage, so 100 brings the rate to 0
                            // and values above 100 make it negative; the code has no upper bound.
                            if(ReducaoBc > 0)
                                icms = icms - (icms * ReducaoBc / 100);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return icms;
        }

        /// <summary>
        /// Runs whatever SQL text the caller passes, exactly as given, and returns every row in a
        /// new `DataTable` whose columns follow the query. `SqlDataAdapter.Fill` opens the
        /// connection itself if it is closed and closes it again afterwards, so this is the one
        /// method here that also works on a closed connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter sqlAdapter = new SqlDataAdapter(command);
                    DataTable dtProdutos = new DataTable();
                    sqlAdapter.Fill(dtProdutos);
                    return dtProdutos;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Yields the id and main EAN of products as a lazy sequence. The query runs only when
        /// enumeration begins, and the reader keeps the shared connection busy until the loop ends
        /// or the enumerator is disposed. Without multiple active result sets, another command on
        /// `_connection` inside that loop fails. Because this is an iterator, the `using` blocks
        /// are disposed only when enumeration finishes or is abandoned through `Dispose`.
        /// </summary>
        public IEnumerable<Produto> buscaIdProdutos(string cWHERE)
        {
            string cmdText = "SELECT P.produto_id , P.ean_principal  FROM produto P (NOLOCK) order by P.produto_id ";

            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // A null `cWHERE` also yields the bare query, since adding null to a string
                // appends nothing. Any other text is appended directly after the ORDER BY clause
                // with no separating space, so it must supply its own leading space.
                if(cWHERE == "")
                { command.CommandText = cmdText; }
                else { 
                    command.CommandText = cmdText + cWHERE;
                }
                    
               
                using (SqlDataReader reader = command.ExecuteReader())
                {
                            while (reader.Read())
                            {
                               
                                // `ean_principal` is read without a NULL check, so a product with
                                // a NULL EAN makes enumeration throw at that row.
                                yield return new Produto()
                                {
                                    produto_id = reader.GetInt32(0),
                                    ean_principal =  reader.GetString(1)
                                };
                            }
                }
               
            }
        }



        /// <summary>
        /// Returns the main EAN of one product, or "" when the id is not found. The loop keeps the
        /// value of the last row read; a NULL EAN throws instead of returning "".
        /// </summary>
        public string Retorna_ean_principal(int idProduto)
        {
            string variavel = "";
            string cmdText = "SELECT  P.ean_principal  FROM produto P (NOLOCK) where P.produto_id = @Id";
            using (SqlCommand command = this._connection.CreateCommand())
            {
                  
                    command.CommandType = CommandType.Text;
                    command.CommandText = cmdText;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = idProduto;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {  
                     while (reader.Read()){ variavel = reader.GetString(0);}
                    }
              return variavel;
            }

        }

        /// <summary>
        /// Returns the id of the product whose main EAN equals `Ean`, or 0 when none does. If
        /// several products share the EAN, the one read last wins, and the query has no ORDER BY to
        /// fix which one that is.
        /// </summary>
        public int Retorna_Id_Produto(string Ean)
        {
            int variavel = 0;
            string cmdText = "SELECT  P.produto_id   FROM produto P (NOLOCK) where  P.ean_principal = @Id";
            using (SqlCommand command = this._connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = cmdText;
                command.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Ean;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // The loop overwrites `variavel` on each row, which is why duplicates resolve
                    // to the last row instead of failing.
                    while (reader.Read()) { variavel = reader.GetInt32(0); }
                }
                return variavel;
            }

        }

        /// <summary>
        /// Returns the net cost of one product for one company. Both a missing row and a NULL
        /// `custo_liquido` give 0, so callers cannot tell them apart.
        /// </summary>
        public decimal RetornaCustoLiquido(int idProduto,int idEmpresa)
        {
            decimal variavel = 0;
            string cmdText = "SELECT  custo_liquido FROM produto_custo  (NOLOCK) where  empresa_id = @IdEmpresa and produto_id = @Id";
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cmdText;
                command.Parameters.Add("@Id", SqlDbType.Int).Value = idProduto;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = idEmpresa;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) { variavel = !reader.IsDBNull(0) ? reader.GetDecimal(0):0; }
                }
                return variavel;
            }
        }

        /// <summary>
        /// Returns the selling-price tiers of one product for one company, as a new `ProdutoCusto`
        /// with only these eight price fields set, or null when no cost row exists. A NULL price
        /// becomes 0.
        /// </summary>
        public ProdutoCusto RetornaPrecoVenda(int idProduto, int idEmpresa)
        {
            ProdutoCusto ConsPreco = null;
            string cmdText = "SELECT  preco_venda, preco_venda2, preco_venda3, preco_venda4, preco_venda5, preco_atacado, preco_minimo, preco_especial FROM produto_custo  (NOLOCK) where  empresa_id = @IdEmpresa and produto_id = @Id";
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cmdText;
                command.Parameters.Add("@Id", SqlDbType.Int).Value = idProduto;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = idEmpresa;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A new object is created for each row, so with more than one matching row
                        // only the last one's prices are returned.
                        ConsPreco = new ProdutoCusto();

                        ConsPreco.preco_venda   = !reader.IsDBNull(0)? reader.GetDecimal(0):0;
                        ConsPreco.preco_venda2  = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0;
                        ConsPreco.preco_venda3  = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0;
                        ConsPreco.preco_venda4  = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0;
                        ConsPreco.preco_venda5  = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                        ConsPreco.preco_atacado = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                        ConsPreco.preco_minimo  = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                        ConsPreco.preco_especial = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                     }
                }

            }

            return ConsPreco;
        }

        /// <summary>
        /// Returns the `produto_kit` flag of one product. The initial "N" is returned when the
        /// product does not exist; a NULL flag throws.
        /// </summary>
        public string Retorna_ProdutoKit(int ProdutoId)
        {
            string Kit = "N";
            string cmdText = "SELECT  P.produto_kit   FROM produto P (NOLOCK) where  P.PRODUTO_ID = @Id";
            using (SqlCommand command = this._connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = cmdText;
                command.Parameters.Add("@Id", SqlDbType.Int).Value = ProdutoId;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) { Kit = reader.GetString(0); }
                }
                return Kit;
            }
        }

        /// <summary>
        /// Returns the purchase date, supplier cost and available stock of one product at one stock
        /// location for one company, or null when no row matches. Available stock is the stored
        /// quantity minus the reserved quantity; for example, 10 on hand with 3 reserved gives an
        /// `Estoque` of 7. Only the first row is read.
        /// </summary>
        public ProdutoCusto LocalizarDadosProduto(int LocalEstoque, int CodProduto, int empresa_id)
        {
            string cmdText = " SELECT " +
                             "  PC.data_compra, " +
                             "  custo_fornecedor2, " +
                             "  PE.quantidade - pe.quantidade_reservada AS quantidade " +
                             "  FROM produto p (NOLOCK) " +
                             "  INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = p.produto_id) " +
                             "  INNER JOIN produto_estoque PE (NOLOCK) ON (PE.produto_id = p.produto_id) " +
                             "  WHERE PE.local_estoqueid = @local_estoqueid AND " +
                             "  P.produto_id = @produto_id and PC.empresa_id = @IdEmpresa";

            ProdutoCusto pCusto = null;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cmdText;
                    command.Parameters.Add("@local_estoqueid",SqlDbType.Int).Value = LocalEstoque;
                    command.Parameters.Add("@produto_id",SqlDbType.Int).Value = CodProduto;
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = empresa_id;
                    
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            pCusto = new ProdutoCusto();
                            reader.Read();
                            // A NULL purchase date becomes an empty nullable date instead of
                            // failing.
                            pCusto.data_compra = reader.IsDBNull(0) ? new DateTime?() : new DateTime?(reader.GetDateTime(0));
                            // Supplier cost and quantity are converted from their text form, so a
                            // NULL in either column throws. The catch then passes that exception
                            // to the caller.
                            pCusto.custo_fornecedor2 = Convert.ToDecimal(reader["custo_fornecedor2"].ToString());
                            pCusto.Estoque = Convert.ToDecimal(reader["quantidade"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pCusto;
        }

    }
}
