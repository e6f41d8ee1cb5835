/*
 * Looks up products in SQL Server through the shared `_connection`, and also lists unit-of-measure
 * ids that products use but that do not exist. LocalizarRegistro adds a company filter and a
 * filter on a caller-chosen product column to the shared base query sSqlPadraoProduto. It reads
 * the first matching row by column position into a Produto, with nested ProdutoCusto and
 * ProdutoMedicamento objects. ValidaUnidadeMedida lazily streams the unit-of-measure ids found on
 * products that have no row in unidade_medida. Both methods expect `_connection` to be open
 * already, and only LocalizarRegistro can join a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using POJOS;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ProdutoDAO
    {
        //Métodos Básicos
        public POJOS.Produto LocalizarRegistro(string _Paramero, string _Campo, SqlTransaction Tran, int IdEmpresa, bool ProdutoAtivo = false)
        {
            // Stays null unless the query returns a row, so callers get null when nothing matches.
            POJOS.Produto Produto = null;

            try
            {
                // The command comes from the shared connection and is disposed when the block
                // ends, after the reader.
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = System.Data.CommandType.Text;

                    // The column name is wrapped in brackets with each ']' doubled, so it reaches
                    // SQL as one delimited identifier. For example, "ean_principal" becomes
                    // "[ean_principal]" and "a]b" becomes "[a]]b]". A null _Campo gives "[]". The
                    // search value itself is always bound through @Parametro.
                    string campoSeguro = "[" + (_Campo ?? "").Replace("]", "]]") + "]";

                    // The WHERE is appended directly to sSqlPadraoProduto, so that base query must
                    // not end with its own WHERE and must expose the aliases PC and P. The chosen
                    // P column is compared with an NVarChar parameter, so a numeric column depends
                    // on SQL Server converting the value.
                    string agrupamento = sSqlPadraoProduto + " WHERE PC.empresa_id= @idEmpresa AND P." + campoSeguro + "=@Parametro";

                    // With ProdutoAtivo set, only products whose produto_uso and inativo flags are
                    // both 'N' are kept. The leading space keeps the appended text separate from
                    // the parameter name.
                    if (ProdutoAtivo)
                    {
                        agrupamento += " AND p.produto_uso = 'N' AND p.inativo = 'N' ";
                    }

                    Command.CommandText = agrupamento;

                    Command.Parameters.Add("@Parametro", SqlDbType.NVarChar).Value = _Paramero;
                    Command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;

                    // When a transaction is pending on the connection, SqlCommand refuses to run
                    // unless it is enlisted. Callers inside a transaction must therefore pass it
                    // here.
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }

                    using (SqlDataReader dr = Command.ExecuteReader())
                    {
                        // Only the first row is read. If the chosen column is not unique, the
                        // other matches are ignored, and which row comes first depends on the base
                        // query.
                        if (dr.HasRows)
                        {
                            // The three objects are built only when a row exists.
                            Produto = new POJOS.Produto();
                            POJOS.ProdutoCusto ProdutoCusto = new POJOS.ProdutoCusto();

                            dr.Read();

                            // Every value below is read by ordinal, so each index must match the
                            // select list of sSqlPadraoProduto. Adding or reordering a column
                            // there shifts all the indexes that follow. Most nullable columns fall
                            // back to 0, "" or null.
                            ProdutoCusto.empresa_id = (!dr.IsDBNull(0)) ? dr.GetInt32(0) : 0;

                            // Read without a null check. The row comes from matching a P column,
                            // so the product id is expected to be present.
                            Produto.produto_id = dr.GetInt32(1);
                            Produto.nome_produto = (!dr.IsDBNull(2)) ? dr.GetString(2) : "";
                            Produto.ean_principal = (!dr.IsDBNull(3)) ? dr.GetString(3) : "";
                            Produto.categoria_id = (!dr.IsDBNull(4)) ? dr.GetInt32(4) : 0;
                            Produto.grupo_tributacao_id = (!dr.IsDBNull(5)) ? dr.GetInt32(5) : 0;

                            Produto.ncm = (!dr.IsDBNull(6)) ? dr.GetString(6) : "";
                            Produto.cod_genero_sped = (!dr.IsDBNull(7)) ? dr.GetString(7) : "";
                            Produto.cod_tipo_produto_sped = (!dr.IsDBNull(8)) ? dr.GetString(8) : "";

                            Produto.trunca_arredonda = (!dr.IsDBNull(9)) ? dr.GetString(9) : "";

                            Produto.IPPT = (!dr.IsDBNull(10)) ? dr.GetString(10) : "";

                            Produto.referencia = (!dr.IsDBNull(11)) ? dr.GetString(11) : "";
                            Produto.unidade_medida_id = (!dr.IsDBNull(12)) ? dr.GetInt32(12) : 0;
                            ProdutoCusto.aliquota_ecf_id = (!dr.IsDBNull(13)) ? dr.GetInt32(13) : 0;
                            Produto.fornecedor_id = (!dr.IsDBNull(14)) ? dr.GetInt32(14) : 0;
                            Produto.fabricante_id = (!dr.IsDBNull(15)) ? dr.GetInt32(15) : 0;

                            Produto.caminhoFoto = (!dr.IsDBNull(16)) ? dr.GetString(16) : "";
                            // Read through the indexer and cast, so the column must hold binary
                            // data. A NULL becomes a null array, not an empty one.
                            Produto.foto = (!dr.IsDBNull(17)) ? (byte[])dr[17] : null;

                            Produto.produto_localizacao_id = (!dr.IsDBNull(18)) ? dr.GetInt32(18) : 0;
                            Produto.validade_balanca = (!dr.IsDBNull(19)) ? dr.GetInt32(19) : 0;

                            Produto.peso = (!dr.IsDBNull(20)) ? dr.GetDecimal(20) : 0;

                            Produto.observacao = (!dr.IsDBNull(21)) ? dr.GetString(21) : "";

                            ProdutoCusto.tipo_piscofins_id = (!dr.IsDBNull(22)) ? dr.GetInt32(22) : 0;

                            ProdutoCusto.cod_natureza_receita = (!dr.IsDBNull(23)) ? dr.GetString(23) : "";

                            // These two reads have no DBNull guard, so the query must never return
                            // NULL here. GetDecimal throws on a NULL value.
                            Produto.estoque_minimo = dr.GetDecimal(24);
                            Produto.estoque_ideal = dr.GetDecimal(25);

                            Produto.data_cadastro = (!dr.IsDBNull(26)) ? dr.GetDateTime(26) : (DateTime?)null;
                            Produto.data_ultima_alteracao = (!dr.IsDBNull(27)) ? dr.GetDateTime(27) : (DateTime?)null;

                            Produto.usuario_cadastro_id = (!dr.IsDBNull(28)) ? dr.GetInt32(28) : 0;
                            Produto.usuario_alteracao_id = (!dr.IsDBNull(29)) ? dr.GetInt32(29) : 0;

                            ProdutoCusto.produto_id = (!dr.IsDBNull(30)) ? dr.GetInt32(30) : 0;
                            ProdutoCusto.data_compra = (!dr.IsDBNull(31)) ? dr.GetDateTime(31) : (DateTime?)null;

                            ProdutoCusto.qte_emb = (!dr.IsDBNull(32)) ? dr.GetDecimal(32) : 0;
                            ProdutoCusto.quantidade = (!dr.IsDBNull(33)) ? dr.GetDecimal(33) : 0;
                            ProdutoCusto.nf_entrada_id = (!dr.IsDBNull(34)) ? dr.GetInt32(34) : 0;
                            ProdutoCusto.custo_fornecedor1 = (!dr.IsDBNull(35)) ? dr.GetDecimal(35) : 0;
                            ProdutoCusto.desconto = (!dr.IsDBNull(36)) ? dr.GetDecimal(36) : 0;
                            ProdutoCusto.custo_fornecedor2 = (!dr.IsDBNull(37)) ? dr.GetDecimal(37) : 0;
                            ProdutoCusto.icms_credito = (!dr.IsDBNull(38)) ? dr.GetDecimal(38) : 0;
                            ProdutoCusto.pis_credito = (!dr.IsDBNull(39)) ? dr.GetDecimal(39) : 0;
                            ProdutoCusto.cofins_credito = (!dr.IsDBNull(40)) ? dr.GetDecimal(40) : 0;
                            ProdutoCusto.valor_frete = (!dr.IsDBNull(41)) ? dr.GetDecimal(41) : 0;
                            ProdutoCusto.valor_ipi = (!dr.IsDBNull(42)) ? dr.GetDecimal(42) : 0;
                            ProdutoCusto.valor_despesas = (!dr.IsDBNull(43)) ? dr.GetDecimal(43) : 0;
                            ProdutoCusto.valor_seguro = (!dr.IsDBNull(44)) ? dr.GetDecimal(44) : 0;
                            ProdutoCusto.valor_antecipacaoparcial = (!dr.IsDBNull(45)) ? dr.GetDecimal(45) : 0;
                            ProdutoCusto.valor_st = (!dr.IsDBNull(46)) ? dr.GetDecimal(46) : 0;
                            ProdutoCusto.valor_bonificacao = (!dr.IsDBNull(47)) ? dr.GetDecimal(47) : 0;
                            ProdutoCusto.custo_liquido = (!dr.IsDBNull(48)) ? dr.GetDecimal(48) : 0;
                            ProdutoCusto.despesa_operacional = (!dr.IsDBNull(49)) ? dr.GetDecimal(49) : 0;
                            ProdutoCusto.simples_nacional = (!dr.IsDBNull(50)) ? dr.GetDecimal(50) : 0;
                            ProdutoCusto.icms_debito = (!dr.IsDBNull(51)) ? dr.GetDecimal(51) : 0;
                            ProdutoCusto.ipi_debito = (!dr.IsDBNull(52)) ? dr.GetDecimal(52) : 0;
                            ProdutoCusto.iss_debito = (!dr.IsDBNull(53)) ? dr.GetDecimal(53) : 0;
                            ProdutoCusto.pis_debito = (!dr.IsDBNull(54)) ? dr.GetDecimal(54) : 0;
                            ProdutoCusto.cofins_debito = (!dr.IsDBNull(55)) ? dr.GetDecimal(55) : 0;
                            ProdutoCusto.ir_debito = (!dr.IsDBNull(56)) ? dr.GetDecimal(56) : 0;
                            ProdutoCusto.cs_debito = (!dr.IsDBNull(57)) ? dr.GetDecimal(57) : 0;
                            ProdutoCusto.comissao_debito = (!dr.IsDBNull(58)) ? dr.GetDecimal(58) : 0;
                            ProdutoCusto.custo_final = (!dr.IsDBNull(59)) ? dr.GetDecimal(59) : 0;
                            ProdutoCusto.margem_lucro1 = (!dr.IsDBNull(60)) ? dr.GetDecimal(60) : 0;
                            ProdutoCusto.margem_lucro2 = (!dr.IsDBNull(61)) ? dr.GetDecimal(61) : 0;
                            ProdutoCusto.markup = (!dr.IsDBNull(62)) ? dr.GetDecimal(62) : 0;
                            ProdutoCusto.preco_venda = (!dr.IsDBNull(63)) ? dr.GetDecimal(63) : 0;
                            ProdutoCusto.preco_venda2 = (!dr.IsDBNull(64)) ? dr.GetDecimal(64) : 0;
                            ProdutoCusto.preco_venda3 = (!dr.IsDBNull(65)) ? dr.GetDecimal(65) : 0;
                            ProdutoCusto.preco_venda4 = (!dr.IsDBNull(66)) ? dr.GetDecimal(66) : 0;
                            ProdutoCusto.preco_venda5 = (!dr.IsDBNull(67)) ? dr.GetDecimal(67) : 0;
                            ProdutoCusto.preco_minimo = (!dr.IsDBNull(68)) ? dr.GetDecimal(68) : 0;
                            ProdutoCusto.preco_atacado = (!dr.IsDBNull(69)) ? dr.GetDecimal(69) : 0;
                            ProdutoCusto.mva = (!dr.IsDBNull(70)) ? dr.GetDecimal(70) : 0;
                            ProdutoCusto.reducao_base_calculo = (!dr.IsDBNull(71)) ? dr.GetDecimal(71) : 0;

                            // These flags are kept as the raw strings from the row, and a NULL
                            // becomes "".
                            Produto.inativo = (!dr.IsDBNull(72)) ? dr.GetString(72) : "";
                            Produto.produto_uso = (!dr.IsDBNull(73)) ? dr.GetString(73) : "";
                            Produto.produto_balanca = (!dr.IsDBNull(74)) ? dr.GetString(74) : "";
                            Produto.produto_acabado = (!dr.IsDBNull(75)) ? dr.GetString(75) : "";
                            Produto.produto_kit = (!dr.IsDBNull(76)) ? dr.GetString(76) : "";
                            Produto.produto_anvisa = (!dr.IsDBNull(77)) ? dr.GetString(77) : "";
                            Produto.permitir_alteracao_pv_pdv = (!dr.IsDBNull(78)) ? dr.GetString(78) : "";
                            Produto.permitir_alteracao_descricao_pdv = (!dr.IsDBNull(79)) ? dr.GetString(79) : "";
                            Produto.nao_listar_tabela_preco = (!dr.IsDBNull(80)) ? dr.GetString(80) : "";

                            // Ordinals 81 and 82 are not mapped. This pair is read without a null
                            // guard, so both columns must be non-null.
                            Produto.custo_medio = dr.GetDecimal(83);
                            Produto.pauta_fiscal = dr.GetDecimal(84);

                            ProdutoCusto.preco_especial = (!dr.IsDBNull(85)) ? dr.GetDecimal(85) : 0;
                            ProdutoCusto.Icms_Credito_Mva = (!dr.IsDBNull(86)) ? dr.GetDecimal(86) : 0;
                            ProdutoCusto.Icms_Debito_Mva = (!dr.IsDBNull(87)) ? dr.GetDecimal(87) : 0;
                            ProdutoCusto.Base_Calculo_St_Mva = (!dr.IsDBNull(88)) ? dr.GetDecimal(88) : 0;
                            ProdutoCusto.Valor_St_Mva = (!dr.IsDBNull(89)) ? dr.GetDecimal(89) : 0;

                            Produto.secao_id = (!dr.IsDBNull(90)) ? dr.GetInt32(90) : 0;
                            Produto.grupo_id = (!dr.IsDBNull(91)) ? dr.GetInt32(91) : 0;
                            Produto.subgrupo_id = (!dr.IsDBNull(92)) ? dr.GetInt32(92) : 0;
                            Produto.ncm_excecao = (!dr.IsDBNull(93)) ? dr.GetString(93) : "";
                            // No DBNull guard here, unlike the neighbouring ids, so a product
                            // needs a value in this column.
                            Produto.unidade_medida_ult_compra_id = dr.GetInt32(94);

                            Produto.margem_padrao = (!dr.IsDBNull(95)) ? dr.GetDecimal(95) : 0;
                            Produto.cest = (!dr.IsDBNull(96)) ? dr.GetString(96) : "";

                            // Also unguarded, so the base query must supply a non-null stock
                            // value.
                            Produto.estoque_atual = dr.GetDecimal(97);

                            Produto.aliquota_FCP = (!dr.IsDBNull(98)) ? dr.GetDecimal(98) : 0;
                            Produto.desconto_maximo_venda = (!dr.IsDBNull(99)) ? dr.GetDecimal(99) : 0;


                            Produto.UnidadeMedida = (!dr.IsDBNull(100)) ? dr.GetString(100) : "";

                            Produto.NomeAliquotaEcf = (!dr.IsDBNull(101)) ? dr.GetString(101) : "";

                            ProdutoCusto.despesa_financeira = (!dr.IsDBNull(102)) ? dr.GetDecimal(102) : 0;

                            Produto.tipo_ipi_id = (!dr.IsDBNull(103)) ? dr.GetInt32(103) : 0;
                            Produto.enquadramento_ipi = (!dr.IsDBNull(104)) ? dr.GetInt32(104) : 0;
                            Produto.brinde = (!dr.IsDBNull(105)) ? dr.GetString(105) : "";

                            Produto.desconto_por_quantidade = (!dr.IsDBNull(106)) ? dr.GetDecimal(106) : 0;
                            Produto.quantidade_desconto = (!dr.IsDBNull(107)) ? dr.GetDecimal(107) : 0;

                            // Falls back to "N" rather than "". Other flags below, such as 237 to
                            // 244, follow the same convention, and 223 uses "M".
                            Produto.ler_peso = (!dr.IsDBNull(108)) ? dr.GetString(108) : "N";

                            Produto.cfop_saida_nfe = (!dr.IsDBNull(109)) ? dr.GetString(109) : "";
                            Produto.cfop_saida_nfce = (!dr.IsDBNull(110)) ? dr.GetString(110) : "";

                            Produto.cst_saida = (!dr.IsDBNull(111)) ? dr.GetString(111) : "";
                            Produto.aliquota_icms_saida = (!dr.IsDBNull(112)) ? dr.GetDecimal(112) : 0;
                            Produto.reducao_base_saida = (!dr.IsDBNull(113)) ? dr.GetDecimal(113) : 0;
                            Produto.codigo_anp = (!dr.IsDBNull(114)) ? dr.GetString(114) : "";
                            Produto.estoque_grade = (!dr.IsDBNull(115)) ? dr.GetString(115) : "";

                            Produto.metro_cubico = (!dr.IsDBNull(116)) ? dr.GetDecimal(116) : 0;
                            Produto.altura = (!dr.IsDBNull(117)) ? dr.GetDecimal(117) : 0;
                            Produto.largura= (!dr.IsDBNull(118)) ? dr.GetDecimal(118) : 0;
                            Produto.comprimento = (!dr.IsDBNull(119)) ? dr.GetDecimal(119) : 0;

                            // The cost object is attached here, but later lines (234, 235, 242)
                            // still write to it. Because the same reference is held, those values
                            // also appear on Produto.ProdutoCusto.
                            Produto.ProdutoCusto = ProdutoCusto;

                            // A drug-data object is always created, even for products without drug
                            // data. In that case its fields keep defaults, with classe_terapeutica
                            // set to "0" instead of "".
                            POJOS.ProdutoMedicamento ProdutoMedicamento = new POJOS.ProdutoMedicamento();

                            ProdutoMedicamento.registro_ms = (!dr.IsDBNull(120)) ? dr.GetString(120) : "";
                            ProdutoMedicamento.classe_terapeutica = (!dr.IsDBNull(121)) ? dr.GetString(121) : "0";
                            ProdutoMedicamento.laboratorio_id = (!dr.IsDBNull(122)) ? dr.GetInt32(122) : 0;
                            ProdutoMedicamento.unidade_medida_id = (!dr.IsDBNull(123)) ? dr.GetInt32(123) : 0;
                            ProdutoMedicamento.principio_ativo = (!dr.IsDBNull(124)) ? dr.GetString(124) : "";
                            ProdutoMedicamento.substancia_id = (!dr.IsDBNull(125)) ? dr.GetInt32(125) : 0;
                            // Read as Int32 here, while ProdutoCusto.qte_emb at column 32 is read
                            // as decimal. The two columns need the matching SQL types.
                            ProdutoMedicamento.qte_emb = (!dr.IsDBNull(126)) ? dr.GetInt32(126) : 0;
                            ProdutoMedicamento.valor_comprimido = (!dr.IsDBNull(127)) ? dr.GetDecimal(127) : 0;
                            ProdutoMedicamento.farmacia_popular = (!dr.IsDBNull(128)) ? dr.GetString(128) : "";
                            ProdutoMedicamento.uso_medicamento = (!dr.IsDBNull(129)) ? dr.GetInt32(129) : 0;

                            Produto.ProdutoMedicamento = ProdutoMedicamento;

                            Produto.familia_preco_id = (!dr.IsDBNull(130)) ? dr.GetInt32(130) : 0;
                            Produto.data_validade = (!dr.IsDBNull(131)) ? dr.GetDateTime(131) : (DateTime?)null;
                            // A NULL type for quantity discount defaults to "M".
                            Produto.tipo_desconto_por_quantidade = (!dr.IsDBNull(132)) ? dr.GetString(132) : "M";
                            Produto.quantidade_limite_desconto_por_quantidade = (!dr.IsDBNull(133)) ? dr.GetDecimal(133) : 0;
                            Produto.cfop_entrada = (!dr.IsDBNull(134)) ? dr.GetString(134) : "";
                            Produto.cst_entrada = (!dr.IsDBNull(135)) ? dr.GetString(135) : "";
                            Produto.produto_notavel = (!dr.IsDBNull(136)) ? dr.GetString(136) : "";
                            Produto.departamento_id = (!dr.IsDBNull(137)) ? dr.GetInt32(137) : 0;
                            Produto.cbenef = (!dr.IsDBNull(138)) ? dr.GetString(138) : "";
                            Produto.cod_ajuste_cbenef = (!dr.IsDBNull(139)) ? dr.GetString(139) : "";
                            Produto.aliquota_icms_desoneracao = (!dr.IsDBNull(140)) ? dr.GetDecimal(140) : 0;
                            Produto.motivo_desoneracao = (!dr.IsDBNull(141)) ? dr.GetString(141) : "";

                            // These CST codes belong to the cost object. They land on
                            // Produto.ProdutoCusto through the reference attached at 204.
                            ProdutoCusto.cst_pis_cofins_entrada = (!dr.IsDBNull(142)) ? dr.GetString(142) : "";
                            ProdutoCusto.cst_pis_cofins_saida = (!dr.IsDBNull(143)) ? dr.GetString(143) : "";

                            Produto.baixar_materia_prima_venda = (!dr.IsDBNull(144)) ? dr.GetString(144) : "N";
                            Produto.produto_kit_insumos = (!dr.IsDBNull(145)) ? dr.GetString(145) : "N";
                            Produto.gtin_valido = (!dr.IsDBNull(146)) ? dr.GetString(146) : "N";
                            Produto.tamanho = (!dr.IsDBNull(147)) ? dr.GetString(147) : "";

                            ProdutoCusto.valor_fcp_st = (!dr.IsDBNull(148)) ? dr.GetDecimal(148) : 0;

                            Produto.replicar_preco_custo_para_kit = (!dr.IsDBNull(149)) ? dr.GetString(149) : "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from building the command or reading the row reaches the caller. The
                // using blocks dispose the reader and command before it leaves.
                throw ex;
            }

            // Returns null when no row matched, otherwise the fully mapped product.
            return Produto;
        }

        /// <summary>
        /// Works as an iterator, so no SQL runs until the result is enumerated. The command and
        /// reader stay open between yields, keeping `_connection` busy until enumeration finishes
        /// or the enumerator is disposed. Running another command on the same connection in the
        /// meantime would conflict unless the connection allows multiple active result sets. It
        /// never enlists in a transaction.
        /// </summary>
        public IEnumerable<POJOS.UnidadeMedida> ValidaUnidadeMedida()
        {
            // NOLOCK lets the scan read uncommitted rows. With NOT IN, a product whose
            // unidade_medida_id is NULL is never returned, and if unidade_medida itself holds a
            // NULL id, the query returns no rows at all. GROUP BY makes each orphan id appear
            // once. For example, products with ids 3, 3 and 7, checked against a table holding
            // only 3, yield 7 once.
            string sql = " SELECT p.unidade_medida_id FROM produto p(NOLOCK)" +
                           "  WHERE p.unidade_medida_id NOT IN(SELECT unidade_medida_id FROM unidade_medida(NOLOCK)) " +
                           " GROUP BY  p.unidade_medida_id ";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sql;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Only the id is filled. Other UnidadeMedida fields keep their defaults
                        // because the orphan ids have no row to read them from.
                        POJOS.UnidadeMedida UmInvalida = new UnidadeMedida() { unidade_medida_id = dr.GetInt32(0) };

                        yield return UmInvalida;
                    }
                }
            }


        }

       
    }
}
