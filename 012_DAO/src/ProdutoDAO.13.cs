using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace DAO
{
    /// <summary>
    /// Product flags and lists used by the integrations (iMendes, PelteZo, Mercadapp, Rallavik)
    /// and by the incoming-invoice price update. Flags live on produto: codigo_imendes,
    /// status_envio_imendes, status_envio_peltezo, envio_mercadapp ('S' = price to send),
    /// guid_rallavik.
    /// </summary>
    public partial class ProdutoDAO
    {
        void AtualizaProduto(string campo, object valor, string chave, object valorChave, SqlTransaction tran)
        {
            ComandoSql.Executar(_connection, "UPDATE produto SET " + campo + " = @valor WHERE " + chave + " = @chave", tran, "@valor", valor, "@chave", valorChave);
        }

        public void AtualizaCodigoImendes(string ean, string CodImendes) { AtualizaProduto("codigo_imendes", CodImendes, "ean_principal", ean, null); }

        public void AtualizaStatusEnvioImendes(string ean, string Status, SqlTransaction tran) { AtualizaProduto("status_envio_imendes", Status, "ean_principal", ean, tran); }

        public void AtualizaStatusEnvioPelteZo(string ean, string Status, SqlTransaction tran) { AtualizaProduto("status_envio_peltezo", Status, "ean_principal", ean, tran); }

        public void AtualizaEnvioMercadapp(int IdProduto, string Envio, SqlTransaction tran) { AtualizaProduto("envio_mercadapp", Envio, "produto_id", IdProduto, tran); }
        public void AtualizaEnvioMercaFacil(int IdProduto, string Envio, SqlTransaction tran) { AtualizaProduto("envio_mercafacil", Envio, "produto_id", IdProduto, tran); }

        public void AtualizarGuidRallavik(int IdProduto, string Guid) { AtualizaProduto("guid_rallavik", Guid, "produto_id", IdProduto, null); }

        /// <summary>
        /// Sets the Mercadapp price flag of every product (after a price file was sent).
        /// </summary>
        public void AtualizaFlagPrecoMercadapp(string Envio)
        {
            ComandoSql.Executar(_connection, "UPDATE produto SET envio_mercadapp = @envio WHERE ISNULL(envio_mercadapp, '') <> @envio", null, "@envio", Envio);
        }

        /// <summary>
        /// Sale price of the product in one store, with the price history row when given.
        /// </summary>
        public void AtualizarPrecoVendaLoja(int IdProduto, int IdEmpresa, decimal PrecoVenda, ProdutoAlteracaoPreco alteracao, SqlTransaction tran)
        {
            ComandoSql.Executar(_connection, "UPDATE produto_custo SET preco_venda = @preco WHERE produto_id = @produto AND empresa_id = @empresa", tran,
                "@preco", PrecoVenda, "@produto", IdProduto, "@empresa", IdEmpresa);
            if (alteracao != null)
                ComandoSql.Executar(_connection, "INSERT INTO produto_alteracao_preco (empresa_id, produto_id, preco_anterior, preco_atual, usuario_cadastro_id, origem) " +
                    " VALUES (@empresa_id, @produto_id, @preco_anterior, @preco_atual, @usuario_cadastro_id, @origem)", tran,
                    "@empresa_id", alteracao.empresa_id, "@produto_id", alteracao.produto_id, "@preco_anterior", alteracao.preco_anterior,
                    "@preco_atual", alteracao.preco_atual, "@usuario_cadastro_id", alteracao.usuario_cadastro_id, "@origem", alteracao.origem);
        }

        /// <summary>
        /// Sum of the component costs of a kit (quantity times each component's cost in the store).
        /// </summary>
        public ProdutoCusto ListarCustosProdutosKit(int IdProduto, int IdEmpresa)
        {
            return ComandoSql.Lista<ProdutoCusto>(_connection, "SELECT A.produto_id, B.empresa_id, " +
                " SUM(B.custo_fornecedor1 * A.quantidade_kit) AS custo_fornecedor1, SUM(B.custo_fornecedor2 * A.quantidade_kit) AS custo_fornecedor2, " +
                " SUM(B.custo_liquido * A.quantidade_kit) AS custo_liquido, SUM(B.custo_final * A.quantidade_kit) AS custo_final " +
                " FROM produto_kit A (NOLOCK) INNER JOIN produto_custo B (NOLOCK) ON (B.produto_id = A.produto_id_2) " +
                " WHERE A.produto_id = @produto AND B.empresa_id = @empresa GROUP BY A.produto_id, B.empresa_id", null,
                "@produto", IdProduto, "@empresa", IdEmpresa).FirstOrDefault() ?? new ProdutoCusto { produto_id = IdProduto, empresa_id = IdEmpresa };
        }

        public Produto LocalizarProdutoDescricao(string ean)
        {
            return ComandoSql.Lista<Produto>(_connection, "SELECT produto_id, nome_produto, ean_principal FROM produto (NOLOCK) WHERE ean_principal = @ean", null, "@ean", ean).FirstOrDefault();
        }

        /// <summary>
        /// The supplier's own code for the product, as linked when its invoices were imported; "" when none.
        /// </summary>
        public string retornaCodigoReferenciaFornecedor(int IdFornecedor, int IdProduto)
        {
            object codigo = ComandoSql.Escalar(_connection, "SELECT TOP 1 A.produto_id_referencia FROM associar_produto_temp A (NOLOCK) " +
                " INNER JOIN nf_entrada E (NOLOCK) ON (E.chavenfe = A.chave_nfe) WHERE E.fornecedor_id = @fornecedor AND A.produto_id = @produto " +
                " ORDER BY A.associar_produto_temp_id DESC", null, "@fornecedor", IdFornecedor, "@produto", IdProduto);
            return codigo == null ? "" : codigo.ToString();
        }

        const string sProdutosLoja = "SELECT P.produto_id, P.ean_principal, P.nome_produto, PC.preco_venda AS valor_venda FROM produto P (NOLOCK) " +
            " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) WHERE PC.empresa_id = @empresa AND P.inativo = @inativo ";

        /// <summary>
        /// Products of the store that are active ("N") or inactive ("S"), with their sale price.
        /// </summary>
        public List<Produto> BuscaProdutos(int Tipo, int IdEmpresa, string Inativo)
        {
            return ComandoSql.Lista<Produto>(_connection, sProdutosLoja + " ORDER BY P.produto_id", null, "@empresa", IdEmpresa, "@inativo", Inativo);
        }

        /// <summary>
        /// Prices to send: all of them in the weekly load (Tipo 3), else only products whose price changed.
        /// </summary>
        public List<Produto> BuscaPrecosProdutos(int Tipo, int IdEmpresa, string Inativo)
        {
            return ComandoSql.Lista<Produto>(_connection, sProdutosLoja + (Tipo == 3 ? "" : " AND P.envio_mercadapp = 'S' ") + " ORDER BY P.produto_id", null,
                "@empresa", IdEmpresa, "@inativo", Inativo);
        }

        /// <summary>
        /// Products in a promotion of the store valid today and active on the given weekday
        /// (domingo, segunda, terca, quarta, quinta, sexta, sabado), with the promotional price.
        /// </summary>
        public List<Produto> BuscaProdutosEmPromocoesAtivasNoDia(int Tipo, int IdEmpresa, string Dia)
        {
            string[] dias = { "domingo", "segunda", "terca", "quarta", "quinta", "sexta", "sabado" };
            string coluna = (Dia ?? "").ToLowerInvariant().Replace("á", "a").Replace("ç", "c").Trim();
            if (!dias.Contains(coluna)) return new List<Produto>();
            return ComandoSql.Lista<Produto>(_connection, "SELECT P.produto_id, P.ean_principal, P.nome_produto, PP.preco_promocao AS valor_venda " +
                " FROM promocao PR (NOLOCK) INNER JOIN produtos_promocao PP (NOLOCK) ON (PP.promocao_id = PR.promocao_id) " +
                " INNER JOIN produto P (NOLOCK) ON (P.produto_id = PP.produto_id) " +
                " WHERE PR.empresa_id = @empresa AND CAST(GETDATE() AS date) BETWEEN CAST(PR.data_inicial AS date) AND CAST(PR.data_final AS date) " +
                " AND PR." + coluna + " = 'S' AND P.inativo = 'N' ORDER BY P.produto_id", null, "@empresa", IdEmpresa);
        }

        /// <summary>
        /// Tax data of the store's active products for PelteZo; with filtrarVendas only products
        /// sold in the last 90 days.
        /// </summary>
        public List<ValviRiaProdutoTributacao> ListaProdutosPelteZoEnvio(int IdEmpresa, bool filtrarVendas)
        {
            return ComandoSql.Lista<ValviRiaProdutoTributacao>(_connection, "SELECT E.cnpj, P.produto_id, P.ean_principal AS ean, P.nome_produto, P.cest, P.ncm, " +
                " A.cod_cst AS cst_icms, A.icms AS percentual_icms, A.reducao_base_calculo AS reducao_base_icms, T.nome_tipo AS tipo_pis_cofins, " +
                " PC.cod_natureza_receita, P.cbenef, P.cod_ajuste_cbenef AS motivo_cbenef, P.aliquota_FCP AS aliquota_fcp " +
                " FROM produto P (NOLOCK) INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                " INNER JOIN empresa E (NOLOCK) ON (E.empresa_id = PC.empresa_id) " +
                " LEFT JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                " LEFT JOIN tipo_piscofins T (NOLOCK) ON (T.tipo_piscofins_id = PC.tipo_piscofins_id) " +
                " WHERE PC.empresa_id = @empresa AND P.inativo = 'N' AND ISNULL(P.ean_principal, '') <> '' " +
                (filtrarVendas ? " AND EXISTS (SELECT 1 FROM nf_saida_itens I (NOLOCK) INNER JOIN nf_saida S (NOLOCK) ON (S.nf_saida_id = I.nf_saida_id) " +
                                 " WHERE I.produto_id = P.produto_id AND S.empresa_id = @empresa AND S.data_saida >= DATEADD(day, -90, GETDATE())) " : "") +
                " ORDER BY P.produto_id", null, "@empresa", IdEmpresa);
        }

        const string sProdutosRallavik = "SELECT P.produto_id, P.nome_produto, P.ean_principal, P.grupo_id, P.guid_rallavik, G.guid_rallavik AS grupo_guid_rallavik " +
            " FROM produto P (NOLOCK) LEFT JOIN grupo G (NOLOCK) ON (G.grupo_id = P.grupo_id) " +
            " WHERE P.inativo = 'N' AND EXISTS (SELECT 1 FROM produto_custo PC (NOLOCK) WHERE PC.produto_id = P.produto_id AND PC.empresa_id = @empresa) ";

        /// <summary>
        /// Active products of the store, to be created or updated on the platform.
        /// </summary>
        public List<Produto> ListarProdutosParaEnviarRallavik(int IdEmpresa)
        {
            return ComandoSql.Lista<Produto>(_connection, sProdutosRallavik + " ORDER BY P.produto_id", null, "@empresa", IdEmpresa);
        }

        /// <summary>
        /// Active products of the store not yet on the platform (no guid).
        /// </summary>
        public List<Produto> ListarProdutosPendentesRallavik(int IdEmpresa)
        {
            return ComandoSql.Lista<Produto>(_connection, sProdutosRallavik + " AND ISNULL(P.guid_rallavik, '') = '' ORDER BY P.produto_id", null, "@empresa", IdEmpresa);
        }

        /// <summary>
        /// Family price change that, when UnificarTodasLojas is "S", is applied to every store
        /// holding the family's products instead of IdEmpresa only.
        /// </summary>
        public void AlteracaoPrecoFamilia(int IdFamiliaPreco, decimal PrecoVenda, decimal PercentualPV2, decimal PercentualPV3, decimal PercentualPV4,
                                          decimal PercentualPV5, SqlTransaction Tran, int IdEmpresa, string UnificarTodasLojas)
        {
            var empresas = new List<int> { IdEmpresa };
            if (UnificarTodasLojas == "S")
                empresas = ComandoSql.ListaPorPosicao<ProdutoCusto>(_connection, "SELECT DISTINCT PC.empresa_id FROM produto_custo PC INNER JOIN produto P ON (P.produto_id = PC.produto_id) " +
                    " WHERE P.familia_preco_id = @familia", new object[] { "@familia", IdFamiliaPreco }, "empresa_id").Select(x => x.empresa_id).ToList();
            foreach (int empresa in empresas)
                AlteracaoPrecoFamilia(IdFamiliaPreco, PrecoVenda, PercentualPV2, PercentualPV3, PercentualPV4, PercentualPV5, Tran, empresa);
        }

        /// <summary>
        /// Tax data with the IBS/CBS fields (CST, cClassTrib, CBS rate and reduction) written to the
        /// product's cost rows. The PIS/COFINS CSTs follow the PIS/COFINS type already saved.
        /// </summary>
        public void AtualizarDadosProdutoTributacao(string Ean, string Ncm, string Cest, int TipoPisCofins, string CodNaturezaReceita, int IdAliquotaEcf,
                string CSTSaida, string CFOPSaida, decimal fcp, string cbenef, string cod_ajuste_cbenef, string motivo_desoneracao, decimal aliquota_icms_desoneracao,
                string CstPisCofinsEntrada, string CstPisCofinsSaida, string CstIbsCbs, string CClassTrib, decimal AliquotaCbs, decimal ReducaoCbs, SqlTransaction Tran)
        {
            AtualizarDadosProdutoTributacao(Ean, Ncm, Cest, TipoPisCofins, CodNaturezaReceita, IdAliquotaEcf, CSTSaida, CFOPSaida, fcp, cbenef, cod_ajuste_cbenef,
                motivo_desoneracao, aliquota_icms_desoneracao, Tran);
            ComandoSql.Executar(_connection, "UPDATE produto_custo SET cst_codigo = @cst, cclasstrib_codigo = @cclass, aliquota_padrao_cbs = @cbs, cbs_reducao_aliquota = @cbs_red " +
                " WHERE produto_id IN (SELECT produto_id FROM produto WHERE ean_principal = @ean)", Tran,
                "@cst", CstIbsCbs ?? "", "@cclass", CClassTrib ?? "", "@cbs", AliquotaCbs, "@cbs_red", ReducaoCbs, "@ean", Ean);
        }

        /// <summary>
        /// As above, with the IBS rate and reduction too, for the cost row of IdEmpresa. The federal
        /// PIS/COFINS rates belong to the PIS/COFINS type and are not stored per product.
        /// </summary>
        public void AtualizarDadosProdutoTributacao(string Ean, string Ncm, string Cest, int TipoPisCofins, string CodNaturezaReceita, int IdAliquotaEcf,
                string CSTSaida, string CFOPSaida, decimal fcp, string cbenef, string cod_ajuste_cbenef, string motivo_desoneracao, decimal aliquota_icms_desoneracao,
                string CstPisCofinsEntrada, string CstPisCofinsSaida, string CstIbsCbs, string CClassTrib, decimal AliquotaCbs, decimal ReducaoCbs,
                decimal AliquotaIbs, decimal ReducaoIbs, decimal AliquotaPis, decimal AliquotaCofins, int IdEmpresa, SqlTransaction Tran)
        {
            AtualizarDadosProdutoTributacao(Ean, Ncm, Cest, TipoPisCofins, CodNaturezaReceita, IdAliquotaEcf, CSTSaida, CFOPSaida, fcp, cbenef, cod_ajuste_cbenef,
                motivo_desoneracao, aliquota_icms_desoneracao, Tran);
            ComandoSql.Executar(_connection, "UPDATE produto_custo SET cst_codigo = @cst, cclasstrib_codigo = @cclass, aliquota_padrao_cbs = @cbs, cbs_reducao_aliquota = @cbs_red, " +
                " aliquota_padrao_ibs = @ibs, ibs_reducao_aliquota = @ibs_red WHERE empresa_id = @empresa AND produto_id IN (SELECT produto_id FROM produto WHERE ean_principal = @ean)", Tran,
                "@cst", CstIbsCbs ?? "", "@cclass", CClassTrib ?? "", "@cbs", AliquotaCbs, "@cbs_red", ReducaoCbs, "@ibs", AliquotaIbs, "@ibs_red", ReducaoIbs,
                "@empresa", IdEmpresa, "@ean", Ean);
        }

        /// <summary>Active products of the store with an EAN to send to iMendes; with SomenteNovosEPendentes only those not yet concluded (status_envio_imendes other than "C").</summary>
        public List<Produto> ListaProdutosEnvioImendes(int IdEmpresa, bool SomenteNovosEPendentes)
        {
            return ComandoSql.Lista<Produto>(_connection, "SELECT P.produto_id, P.ean_principal, P.nome_produto, P.ncm, P.cest FROM produto P (NOLOCK) " +
                " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) WHERE PC.empresa_id = @empresa AND P.inativo = 'N' " +
                " AND ISNULL(P.ean_principal, '') <> '' " + (SomenteNovosEPendentes ? " AND ISNULL(P.status_envio_imendes, '') <> 'C' " : "") +
                " ORDER BY P.produto_id", null, "@empresa", IdEmpresa);
        }
    }
}
