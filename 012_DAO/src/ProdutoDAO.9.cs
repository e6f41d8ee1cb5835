using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ProdutoDAO
    {
        /// <summary>
        /// Loads the rows of the shared product query, optionally narrowed by `cWHERE`, and maps
        /// each row into a `Produto` with a `ProdutoCusto` attached. For the pharmacy form it also
        /// attaches a `ProdutoMedicamento`. The reader is fully consumed before returning, so the
        /// caller gets a finished list and no open reader.
        /// </summary>
        public ArrayList TodosRegistros(string cWHERE)
        {
            // Holds `Produto` instances as untyped objects, so callers must cast each element back
            // to `Produto`.
            var pProduto = new ArrayList();
            Produto model = null;

            try
            {
                // The command is created from the shared `_connection`, which must already be open
                // for `ExecuteReader` to succeed; this method neither opens nor closes it.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // `cWHERE` is appended verbatim after `sSqlPadraoProduto`, so it must be text
                    // that continues that SQL validly. An empty string runs the base query alone.
                    // A null value goes to the else branch, where C# concatenation treats null as
                    // empty, so it gives the same text.
                    if(cWHERE == "")
                    {
                        command.CommandText = sSqlPadraoProduto;
                    }
                    else
                    {
                        command.CommandText = sSqlPadraoProduto + cWHERE;
                    }
                    

                    // All columns below are read by fixed ordinal, so the select list of
                    // `sSqlPadraoProduto` defines the layout. Adding, removing or reordering a
                    // column there shifts every index after it.
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        int registrosAfetados = 0;

                        while (reader.Read())
                        {
                            if (reader.HasRows)
                            {
                                // A new `Produto` and `ProdutoCusto` are created for each row, so
                                // list entries share no state. The cost object collects the
                                // `produto_custo` columns that arrive mixed into the same row.
                                model = new Produto();
                                var modelCusto = new ProdutoCusto();

                                // Nullable columns fall back to 0, an empty string or null. A few
                                // text flags further down default to `"N"` or `"M"` instead, so a
                                // NULL there reads as that flag value.
                                modelCusto.empresa_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                                model.produto_id = reader.GetInt32(1);
                                model.nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                                model.ean_principal = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                                model.categoria_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                                model.grupo_tributacao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;
                                model.ncm = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                                model.cod_genero_sped = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                                model.cod_tipo_produto_sped = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                                model.trunca_arredonda = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                                model.IPPT = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                                model.referencia = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                                model.unidade_medida_id = !reader.IsDBNull(12) ? reader.GetInt32(12) : 0;
                                modelCusto.aliquota_ecf_id = !reader.IsDBNull(13) ? reader.GetInt32(13) : 0;
                                model.fornecedor_id = !reader.IsDBNull(14) ? reader.GetInt32(14) : 0;
                                model.fabricante_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0;
                                model.caminhoFoto = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                                // The image column is read through the indexer as a `byte[]`; a
                                // NULL leaves `foto` null rather than an empty array.
                                model.foto = !reader.IsDBNull(17) ? (byte[])reader[17] : null;
                                model.produto_localizacao_id = !reader.IsDBNull(18) ? reader.GetInt32(18) : 0;
                                model.validade_balanca = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0;
                                model.peso = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                                model.observacao = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                                modelCusto.tipo_piscofins_id = !reader.IsDBNull(22) ? reader.GetInt32(22) : 0;
                                modelCusto.cod_natureza_receita = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                                // Columns 24 and 25 have no `IsDBNull` check, so the query must
                                // never return NULL there. A NULL makes `GetDecimal` throw and the
                                // whole load fails.
                                model.estoque_minimo = reader.GetDecimal(24);
                                model.estoque_ideal = reader.GetDecimal(25);
                                // Dates stay null on NULL rather than becoming a default
                                // `DateTime`, so callers must handle a missing registration or
                                // change date.
                                model.data_cadastro = !reader.IsDBNull(26) ? new DateTime?(reader.GetDateTime(26)) : null;
                                model.data_ultima_alteracao = !reader.IsDBNull(27) ? new DateTime?(reader.GetDateTime(27)) : null;
                                model.usuario_cadastro_id = !reader.IsDBNull(28) ? reader.GetInt32(28) : 0;
                                model.usuario_alteracao_id = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;
                                modelCusto.produto_id = !reader.IsDBNull(30) ? reader.GetInt32(30) : 0;
                                modelCusto.data_compra = !reader.IsDBNull(31) ? new DateTime?(reader.GetDateTime(31)) : null;
                                modelCusto.qte_emb = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0;
                                modelCusto.quantidade = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0;
                                modelCusto.nf_entrada_id = !reader.IsDBNull(34) ? reader.GetInt32(34) : 0;
                                modelCusto.custo_fornecedor1 = !reader.IsDBNull(35) ? reader.GetDecimal(35) : 0;
                                modelCusto.desconto = !reader.IsDBNull(36) ? reader.GetDecimal(36) : 0;
                                modelCusto.custo_fornecedor2 = !reader.IsDBNull(37) ? reader.GetDecimal(37) : 0;
                                modelCusto.icms_credito = !reader.IsDBNull(38) ? reader.GetDecimal(38) : 0;
                                modelCusto.pis_credito = !reader.IsDBNull(39) ? reader.GetDecimal(39) : 0;
                                modelCusto.cofins_credito = !reader.IsDBNull(40) ? reader.GetDecimal(40) : 0;
                                modelCusto.valor_frete = !reader.IsDBNull(41) ? reader.GetDecimal(41) : 0;
                                modelCusto.valor_ipi = !reader.IsDBNull(42) ? reader.GetDecimal(42) : 0;
                                modelCusto.valor_despesas = !reader.IsDBNull(43) ? reader.GetDecimal(43) : 0;
                                modelCusto.valor_seguro = !reader.IsDBNull(44) ? reader.GetDecimal(44) : 0;
                                modelCusto.valor_antecipacaoparcial = !reader.IsDBNull(45) ? reader.GetDecimal(45) : 0;
                                modelCusto.valor_st = !reader.IsDBNull(46) ? reader.GetDecimal(46) : 0;
                                modelCusto.valor_bonificacao = !reader.IsDBNull(47) ? reader.GetDecimal(47) : 0;
                                modelCusto.custo_liquido = !reader.IsDBNull(48) ? reader.GetDecimal(48) : 0;
                                modelCusto.despesa_operacional = !reader.IsDBNull(49) ? reader.GetDecimal(49) : 0;
                                modelCusto.simples_nacional = !reader.IsDBNull(50) ? reader.GetDecimal(50) : 0;
                                modelCusto.icms_debito = !reader.IsDBNull(51) ? reader.GetDecimal(51) : 0;
                                modelCusto.ipi_debito = !reader.IsDBNull(52) ? reader.GetDecimal(52) : 0;
                                modelCusto.iss_debito = !reader.IsDBNull(53) ? reader.GetDecimal(53) : 0;
                                modelCusto.pis_debito = !reader.IsDBNull(54) ? reader.GetDecimal(54) : 0;
                                modelCusto.cofins_debito = !reader.IsDBNull(55) ? reader.GetDecimal(55) : 0;
                                modelCusto.ir_debito = !reader.IsDBNull(56) ? reader.GetDecimal(56) : 0;
                                modelCusto.cs_debito = !reader.IsDBNull(57) ? reader.GetDecimal(57) : 0;
                                modelCusto.comissao_debito = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0;
                                modelCusto.custo_final = !reader.IsDBNull(59) ? reader.GetDecimal(59) : 0;
                                modelCusto.margem_lucro1 = !reader.IsDBNull(60) ? reader.GetDecimal(60) : 0;
                                modelCusto.margem_lucro2 = !reader.IsDBNull(61) ? reader.GetDecimal(61) : 0;
                                modelCusto.markup = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0;
                                modelCusto.preco_venda = !reader.IsDBNull(63) ? reader.GetDecimal(63) : 0;
                                modelCusto.preco_venda2 = !reader.IsDBNull(64) ? reader.GetDecimal(64) : 0;
                                modelCusto.preco_venda3 = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0;
                                modelCusto.preco_venda4 = !reader.IsDBNull(66) ? reader.GetDecimal(66) : 0;
                                modelCusto.preco_venda5 = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0;
                                modelCusto.preco_minimo = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0;
                                modelCusto.preco_atacado = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0;
                                modelCusto.mva = !reader.IsDBNull(70) ? reader.GetDecimal(70) : 0;
                                modelCusto.reducao_base_calculo = !reader.IsDBNull(71) ? reader.GetDecimal(71) : 0;
                                model.inativo = !reader.IsDBNull(72) ? reader.GetString(72) : "";
                                model.produto_uso = !reader.IsDBNull(73) ? reader.GetString(73) : "";
                                model.produto_balanca = !reader.IsDBNull(74) ? reader.GetString(74) : "";
                                model.produto_acabado = !reader.IsDBNull(75) ? reader.GetString(75) : "";
                                model.produto_kit = !reader.IsDBNull(76) ? reader.GetString(76) : "";
                                model.produto_anvisa = !reader.IsDBNull(77) ? reader.GetString(77) : "";
                                model.permitir_alteracao_pv_pdv = !reader.IsDBNull(78) ? reader.GetString(78) : "";
                                model.permitir_alteracao_descricao_pdv = !reader.IsDBNull(79) ? reader.GetString(79) : "";
                                model.nao_listar_tabela_preco = !reader.IsDBNull(80) ? reader.GetString(80) : "";
                                // Ordinals 81 and 82 are not read, but the select list must still
                                // hold two columns there to keep 83 onward aligned. Columns 83 and
                                // 84 are read without a null fallback.
                                model.custo_medio = reader.GetDecimal(83);
                                model.pauta_fiscal = reader.GetDecimal(84);
                                modelCusto.preco_especial = !reader.IsDBNull(85) ? reader.GetDecimal(85) : 0;
                                modelCusto.Icms_Credito_Mva = !reader.IsDBNull(86) ? reader.GetDecimal(86) : 0;
                                modelCusto.Icms_Debito_Mva = !reader.IsDBNull(87) ? reader.GetDecimal(87) : 0;
                                modelCusto.Base_Calculo_St_Mva = !reader.IsDBNull(88) ? reader.GetDecimal(88) : 0;
                                modelCusto.Valor_St_Mva = !reader.IsDBNull(89) ? reader.GetDecimal(89) : 0;
                                // Section, group and subgroup ids become 0 on NULL, so a stored 0
                                // cannot be told apart from a missing value.
                                model.secao_id = !reader.IsDBNull(90) ? reader.GetInt32(90) : 0;
                                model.grupo_id = !reader.IsDBNull(91) ? reader.GetInt32(91) : 0;
                                model.subgrupo_id = !reader.IsDBNull(92) ? reader.GetInt32(92) : 0;
                                model.ncm_excecao = !reader.IsDBNull(93) ? reader.GetString(93) : "";
                                // Column 94 is read without a null fallback, and ordinal 95 is
                                // skipped. Column 96 onward depends on both positions staying in
                                // the select list.
                                model.unidade_medida_ult_compra_id = reader.GetInt32(94);                                
                                model.cest = !reader.IsDBNull(96) ? reader.GetString(96) : "";
                                // Stock, FCP rate and maximum sale discount (97 to 99) are read
                                // directly, so they must be non-NULL.
                                model.estoque_atual = reader.GetDecimal(97);
                                model.aliquota_FCP = reader.GetDecimal(98);
                                model.desconto_maximo_venda = reader.GetDecimal(99);
                                // The unit-of-measure and ECF-rate names arrive as text in the
                                // same row, next to their ids, so no second lookup is needed.
                                model.UnidadeMedida= !reader.IsDBNull(100) ? reader.GetString(100) : "";
                                model.NomeAliquotaEcf= !reader.IsDBNull(101) ? reader.GetString(101) : "";
                                modelCusto.despesa_financeira = !reader.IsDBNull(102) ? reader.GetDecimal(102) : 0;
                                model.tipo_ipi_id = !reader.IsDBNull(103) ? reader.GetInt32(103) : 0;
                                model.enquadramento_ipi = !reader.IsDBNull(104) ? reader.GetInt32(104) : 0;
                                model.brinde = !reader.IsDBNull(105) ? reader.GetString(105) : "";
                                model.desconto_por_quantidade = !reader.IsDBNull(106) ? reader.GetDecimal(106) : 0;
                                model.quantidade_desconto = !reader.IsDBNull(107) ? reader.GetDecimal(107) : 0;
                                // `ler_peso` defaults to `"N"` on NULL, unlike most text columns,
                                // which default to an empty string.
                                model.ler_peso = !reader.IsDBNull(108) ? reader.GetString(108) : "N";
                                model.cfop_saida_nfe = !reader.IsDBNull(109) ? reader.GetString(109) : "";
                                model.cfop_saida_nfce = !reader.IsDBNull(110) ? reader.GetString(110) : "";
                                model.cst_saida = !reader.IsDBNull(111) ? reader.GetString(111) : "";
                                model.aliquota_icms_saida= !reader.IsDBNull(112) ? reader.GetDecimal(112) : 0;
                                model.reducao_base_saida = !reader.IsDBNull(113) ? reader.GetDecimal(113) : 0;
                                model.codigo_anp = !reader.IsDBNull(114) ? reader.GetString(114) : "";
                                model.estoque_grade = !reader.IsDBNull(115) ? reader.GetString(115) : "";
                                model.metro_cubico = !reader.IsDBNull(116) ? reader.GetDecimal(116) : 0;
                                model.altura = !reader.IsDBNull(117) ? reader.GetDecimal(117) : 0;
                                model.largura = !reader.IsDBNull(118) ? reader.GetDecimal(118) : 0;
                                model.comprimento = !reader.IsDBNull(119) ? reader.GetDecimal(119) : 0;                                

                                // The cost object is attached before the pharmacy branch, so every
                                // returned `Produto` carries a `ProdutoCusto`.
                                model.ProdutoCusto = modelCusto;

                                // Medicine columns 120 to 129 are read only when `_NomeForm` is
                                // exactly `"Farmacia"` (ordinal, case-sensitive comparison);
                                // otherwise `ProdutoMedicamento` is not assigned here. Either way
                                // the select list must keep those columns so ordinals 130 onward
                                // line up.
                                if(_NomeForm =="Farmacia")
                                {
                                    var ModelMedicamento = new ProdutoMedicamento();

                                    ModelMedicamento.registro_ms = !reader.IsDBNull(120) ? reader.GetString(120) : "";
                                    ModelMedicamento.classe_terapeutica = !reader.IsDBNull(121) ? reader.GetString(121) : "";
                                    ModelMedicamento.laboratorio_id = !reader.IsDBNull(122) ? reader.GetInt32(122) : 0;
                                    ModelMedicamento.unidade_medida_id = !reader.IsDBNull(123) ? reader.GetInt32(123) : 0;
                                    ModelMedicamento.principio_ativo = !reader.IsDBNull(124) ? reader.GetString(124) : "";
                                    ModelMedicamento.substancia_id = !reader.IsDBNull(125) ? reader.GetInt32(125) : 0;
                                    // This `qte_emb` is read as `Int32`, while the cost record's
                                    // `qte_emb` at ordinal 32 is read as decimal. Each column's
                                    // SQL type must match its getter, or the read throws
                                    // `InvalidCastException`.
                                    ModelMedicamento.qte_emb = !reader.IsDBNull(126) ? reader.GetInt32(126) : 0;
                                    ModelMedicamento.valor_comprimido = !reader.IsDBNull(127) ? reader.GetDecimal(127) : 0;
                                    ModelMedicamento.farmacia_popular = !reader.IsDBNull(128) ? reader.GetString(128) : "";
                                    ModelMedicamento.uso_medicamento = !reader.IsDBNull(129) ? reader.GetInt32(129) : 0;

                                    model.ProdutoMedicamento = ModelMedicamento;
                                }

                                //Produto familia preco
                                model.familia_preco_id = !reader.IsDBNull(130) ? reader.GetInt32(130) : 0;
                                // `data_validade` stays null when the column is NULL.
                                model.data_validade = !reader.IsDBNull(131) ? new DateTime?(reader.GetDateTime(131)) : null;
                                // `tipo_desconto_por_quantidade` defaults to `"M"` on NULL.
                                model.tipo_desconto_por_quantidade = !reader.IsDBNull(132) ? reader.GetString(132) : "M";
                                model.quantidade_limite_desconto_por_quantidade = !reader.IsDBNull(133) ? reader.GetDecimal(133) : 0;

                                model.cfop_entrada = !reader.IsDBNull(134) ? reader.GetString(134) : "";
                                model.cst_entrada = !reader.IsDBNull(135) ? reader.GetString(135) : "";
                                model.produto_notavel = !reader.IsDBNull(136) ? reader.GetString(136) : "";
                                model.departamento_id = !reader.IsDBNull(137) ? reader.GetInt32(137) : 0;
                                model.cbenef = !reader.IsDBNull(138) ? reader.GetString(138) : "";
                                model.cod_ajuste_cbenef = !reader.IsDBNull(139) ? reader.GetString(139) : "";
                                model.aliquota_icms_desoneracao = !reader.IsDBNull(140) ? reader.GetDecimal(140) : 0;
                                model.motivo_desoneracao = !reader.IsDBNull(141) ? reader.GetString(141) : "";
                                modelCusto.cst_pis_cofins_entrada = !reader.IsDBNull(142) ? reader.GetString(142) : "";
                                modelCusto.cst_pis_cofins_saida = !reader.IsDBNull(143) ? reader.GetString(143) : "";
                                // These flags (144 to 147, and 149 below) default to `"N"` on
                                // NULL.
                                model.baixar_materia_prima_venda = !reader.IsDBNull(144) ? reader.GetString(144) : "N";
                                model.produto_kit_insumos = !reader.IsDBNull(145) ? reader.GetString(145) : "N";
                                model.gtin_valido = !reader.IsDBNull(146) ? reader.GetString(146) : "N";
                                model.tamanho = !reader.IsDBNull(147) ? reader.GetString(147) : "N";
                                modelCusto.valor_fcp_st = !reader.IsDBNull(148) ? reader.GetDecimal(148) : 0;
                                model.replicar_preco_custo_para_kit = !reader.IsDBNull(149) ? reader.GetString(149) : "N";

                                // Rows are added in the order the query returns them; no sorting
                                // happens here.
                                pProduto.Add(model);

                                registrosAfetados++;
                            }                                    
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure propagates to the caller, including a NULL in an unchecked column or
                // a type mismatch, and the partly built list is discarded.
                throw ex;
            }

            // A query with no rows returns an empty list, not null.
            return pProduto;
        }

        /// <summary>
        /// Deletes every `produto_custo` row for one company and reports the outcome as a bool. It
        /// returns false without touching the database when `ConexaoSql.SetarConexao` is `"1"`. It
        /// also returns false when the delete throws, so a caller cannot tell these two cases apart
        /// from the result.
        /// </summary>
        public bool limpa_ProdutoCusto_localDb(int IdEmpresa)
        {
            if (ConexaoSql.SetarConexao == "1")
            {
                return false;
            }

            string cSql = "DELETE FROM PRODUTO_CUSTO WHERE empresa_id=@empresa_id";

            try
            {                
                using (SqlCommand command = _connection.CreateCommand())
                {                    
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add("@empresa_id", SqlDbType.NVarChar).Value = IdEmpresa;
                    command.CommandText = cSql;
                    // The deleted-row count is ignored, so a company with no cost rows still gives
                    // true.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        //Lista Produtos por grupo
        public IEnumerable<Produto> ProdutoGrupo(int IdGrupo, int IdEmpresa)
        {
            // Streams the products of one group that have a cost row for the given company, with
            // id, name and that company's sale price, sorted by name. The inner join drops
            // products with no `produto_custo` row for the company. Nothing executes until
            // enumeration begins, and `_connection` must stay open until it ends.
            var SQL = "SELECT P.produto_id , P.nome_produto , PC.preco_venda " +
                      " FROM produto P (NOLOCK) " +
                      " INNER JOIN produto_custo PC (NOLOCK)ON(PC.produto_id = P.produto_id) " +
                      " WHERE PC.empresa_id=@empresa_id and P.grupo_id =  @grupo_id ORDER BY P.nome_produto ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@empresa_id", SqlDbType.NVarChar).Value = IdEmpresa;
                command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = IdGrupo;
                command.CommandText = SQL;

                // Each row is yielded as soon as it is read. If the caller stops early, disposing
                // the enumerator closes the reader and the command through the using blocks.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only these three members are set, and the sale price goes into
                        // `valor_venda`; every other `Produto` member keeps its default.
                        yield return new Produto
                        {
                            produto_id = reader.GetInt32(0),
                            nome_produto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            valor_venda = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0
                        };                        
                    }
                }
            }
        }

        //Lista Produtos
        public IEnumerable<ProdutoRelatorio> RelProduto(int IdEmpresa)
        {
            // Returns at most 30 products of one company, taken after ordering by name, with unit
            // name, supplier cost and sale price. Both joins are inner, so products lacking a unit
            // row or a cost row for the company are left out.
            var SQL = " SELECT TOP 30  p.produto_id , "+
                      "          p.nome_produto , " +
                      "           p.ean_principal , " +
                      "           p.ncm , " +
                      "             p.cest , " +
                      "              p.referencia , " +
                      "              UN.nome_unidade_medida , " +
                      " \t\t  pc.custo_fornecedor2 , " +
                      "           pc.preco_venda "+
                      "        FROM produto p (NOLOCK) "+
                      "     INNER  JOIN unidade_medida UN (NOLOCK) ON (UN.unidade_medida_id=  p.unidade_medida_id) "+
                      "     INNER  JOIN produto_custo pc (NOLOCK) ON ( pc.produto_id = p.produto_id) "+
                      "   WHERE pc.empresa_id=@empresa_id "+
                      "  ORDER BY    p.nome_produto ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@empresa_id", SqlDbType.NVarChar).Value = IdEmpresa;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // None of these nine columns is null-checked. A NULL makes the getter
                        // throw mid-enumeration, after earlier rows have already reached the
                        // caller.
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = reader.GetInt32(0),
                            Descricao = reader.GetString(1),
                            EanPrincipal = reader.GetString(2),
                            Ncm = reader.GetString(3),
                            Cest = reader.GetString(4),
                            Referencia = reader.GetString(5),
                            UnidadeMedida = reader.GetString(6),
                            PrecoCusto = reader.GetDecimal(7),
                            PrecoVenda = reader.GetDecimal(8)
                        };
                    }
                }
            }
        }

        //Lista Produtos
        public IEnumerable<RelProdutoUnidade> RelProdutoUnidade()
        {
            // Returns up to 30 products with their unit name and minimum margin, across all
            // companies since there is no `empresa_id` filter. Rows are ordered by unit id, so
            // products of the same unit come together.
            var SQL = "select top 30  u.nome_unidade_medida  , p.nome_produto ,  p.margem_minima "+
                      " from produto p (nolock) " +
                      "  inner join unidade_medida u (nolock) on (u.unidade_medida_id = p.unidade_medida_id) "+
                      " order by p.unidade_medida_id ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // All three columns are read without null checks, so a NULL unit name,
                        // product name or margin throws during enumeration.
                        yield return new RelProdutoUnidade
                        {
                            UnidadeMedida = reader.GetString(0),
                            Descricao = reader.GetString(1),                            
                            MargemMinima = reader.GetDecimal(2) 
                        };
                    }
                }
            }
        }
    

        /// <summary>
        /// Applies a PIS/COFINS type and revenue nature code to the cost rows of products whose NCM
        /// starts with the given code. It then zeroes PIS and COFINS credit and debit for products
        /// whose NCM equals it exactly. Neither statement filters by company, so cost rows of every
        /// company are changed.
        /// </summary>
        public void reprocessaProdutos(ProdutoCusto model, string NCM)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE a  " +
                    "   SET a.tipo_piscofins_id = @tipo_piscofins_id, " +
                    "          a.cod_natureza_receita=@cod_natureza_receita " +
                    " from produto_custo a INNER JOIN produto p on (p.produto_id=a.produto_id)  " +
                    " WHERE p.ncm like @ncm_like";
                    command.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    command.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    // Prefix match: NCM `"2203"` becomes `"2203%"` and matches both `"22030000"`
                    // and `"2203"`.
                    command.Parameters.Add("@ncm_like", SqlDbType.NVarChar).Value = NCM + "%";
                    command.ExecuteNonQuery();
                }

                // This second command runs separately with no transaction, so if it fails the
                // first update stays applied. It matches by equality, not LIKE. Example: with NCM
                // `"2203"`, a product stored as `"22030000"` gets the new type and code from the
                // first update but keeps its PIS/COFINS values.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto_custo set pis_credito = 0 , cofins_credito = 0 , "+
                     " pis_debito = 0 , produto_custo.cofins_debito = 0 "+
                    "                    from produto_custo   "+
                    "                    INNER JOIN produto  on ( produto.produto_id = produto_custo.produto_id )  "+
                    "  AND produto.ncm = @ncm ";
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = NCM;                    
                    command.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For the model's company, resets every cost row that carries the model's revenue nature
        /// code to PIS/COFINS type 1 and clears its code. The type written is always the literal 1.
        /// </summary>
        public void reprocessaProdutoTributadoPisCofins(ProdutoCusto model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto_custo " +
                    "      SET tipo_piscofins_id = 1, "+
                    "          cod_natureza_receita= ''  "+                            
                    " WHERE cod_natureza_receita=@cod_natureza_receita and empresa_id=@empresa_id";

                    command.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = model.tipo_piscofins_id;
                    command.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;                    
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //chama qnd finaliza a compra do pedido
        public void AtualizaDadosCompra(int IdFornecedor, int Idproduto, int IdUnidadeMedida, SqlTransaction Tran)
        {
            // Reactivates the product, stamps `data_ultima_alteracao` with the server clock and
            // records the unit of the last purchase, all inside the caller's transaction.
            try
            {    
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // `IdFornecedor` 0 leaves the stored supplier untouched, because that
                    // statement omits `fornecedor_id`; any other value overwrites it. Example:
                    // with 0 a product keeps its supplier, with 7 its supplier becomes 7.
                    if (IdFornecedor == 0) //Atualiza a unidade de compra e ativa o produto, qnd fizer a compra o produto sempre fica ativo
                    {
                        command.CommandText = " UPDATE produto " +
                        "      SET inativo = 'N', "+
                        "  data_ultima_alteracao = GETDATE() , " +
                        "         unidade_medida_ult_compra_id = @unidade_medida_ult_compra_id "+                            
                        " WHERE produto_id = @produto_id ";
                    }
                    else
                    {
                        command.CommandText = " UPDATE produto " +
                        "      SET inativo = 'N', " +
                        "           fornecedor_id = @fornecedor_id , " +
                        "  data_ultima_alteracao = GETDATE() , " +
                        "         unidade_medida_ult_compra_id = @unidade_medida_ult_compra_id " +
                        " WHERE produto_id = @produto_id ";
                    }
                    

                    // `@fornecedor_id` is bound in both branches; the 0 branch's SQL simply never
                    // references it.
                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = IdFornecedor;
                    command.Parameters.Add("@unidade_medida_ult_compra_id", SqlDbType.Int).Value = IdUnidadeMedida;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = Idproduto; 
                    // Using `Tran` makes this update commit or roll back with the rest of the
                    // purchase. It must be the transaction active on `_connection`, or `SqlClient`
                    // refuses to run the command.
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
        /// Sets the CEST of every product whose NCM exactly equals the given code. There is no
        /// transaction, and the affected count is ignored, so zero matches is not an error.
        /// </summary>
        public void atualizaCest(string Cest, string NCM)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto " +
                    "      SET cest = @cest " +                                        
                    " WHERE ncm = @ncm";
                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = Cest;
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = NCM;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one product's `referencia` within the caller's transaction, so it commits or
        /// rolls back together with that work.
        /// </summary>
        public void AtualizaReferencia(string Referencia, int IdProduto, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto " +
                    "      SET referencia = @referencia " +                                        
                    " WHERE produto_id = @produto_id";
                    command.Parameters.Add("@referencia", SqlDbType.NVarChar).Value = Referencia;                    
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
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
        /// Sets the revenue nature code and PIS/COFINS type on one product's cost row for one
        /// company. If no row matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizaTributacaoPisCofins(int IdTipoPisCofins, string CodNaturezaReceita, int IdProduto, int IdEmpresa)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto_custo " +
                    "      SET codigo_natureza_receita = @codigo_natureza_receita , " +
                    "        tipo_piscofins_id = @tipo_piscofins_id " +                                        
                    " WHERE produto_id = @produto_id and empresa_id = @empresa_id";
                    command.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = CodNaturezaReceita;
                    command.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = IdTipoPisCofins;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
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
        /// Replaces one product's NCM; `Tran` is optional.
        /// </summary>
        public void atualizaNCM(int ProdutoId, string NCM, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto " +
                    "      SET ncm = @ncm "+
                    " WHERE produto_id = @ProdutoId";
                    command.Parameters.Add("@ProdutoId", SqlDbType.NVarChar).Value = ProdutoId;
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = NCM;

                    // With a null `Tran` the update runs outside any transaction; otherwise it
                    // joins the caller's.
                    if(Tran != null)
                    {
                        command.Transaction = Tran;
                    }                    
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


      
        //Lista NCM COM CEST
        public IEnumerable<Produto> listaProdutoCEST()
        {
            // Streams every product's id, NCM and CEST ordered by NCM, with NULL text mapped to an
            // empty string. Rows with a NULL NCM sort first in SQL Server ascending order and then
            // read as `""`.
            var SQL = "SELECT produto_id, NCM, CEST FROM produto ORDER BY NCM";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto
                        {
                            produto_id = reader.GetInt32(0),                                                                                    
                            ncm = !reader.IsDBNull(1) ? reader.GetString(1) : "" ,
                            cest = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                        };
                    }
                }
            }
        }

        //Lista NCM Completo
        public IEnumerable<Produto> listaProdutoNCM()
        {
            // Like the CEST listing but with id and NCM only; the other `Produto` members stay at
            // their defaults.
            var SQL = "SELECT produto_id, NCM FROM produto ORDER BY NCM";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto
                        {
                            produto_id = reader.GetInt32(0),
                            ncm = !reader.IsDBNull(1) ? reader.GetString(1) : ""
                        };
                    }
                }
            }
        }



        //Lista Produtos
        public IEnumerable<ProdutoRelatorio> RelatorioProduto(string Sql)
        {
            // Runs caller-supplied SQL text unchanged and maps its first seven columns by
            // position: id, EAN, reference, description, sale price, unit and stock. The query
            // must return them in that order with matching types. NULLs become 0 or an empty
            // string, and any extra columns are ignored.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoRelatorio
                        {
                            IdProduto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            EanPrincipal = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            Referencia = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            Descricao = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            PrecoVenda = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            UnidadeMedida = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            Estoque = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0
                        };
                    }
                }
            }
        }


    }
}
