/*
 * Sets up the common base for product reads: a connection given at construction and one fixed
 * SELECT text. The query returns a product's master data along with its cost and pricing row, its
 * output unit, its ECF tax rate and, where one exists, its medicine details. The query has no
 * WHERE or ORDER BY, so each read must append its own filter to the string before running it on
 * the stored connection.
 */
using System;
using System.Data.SqlClient;

namespace DAO
{
   public partial class ProdutoDAO
    {
        /// <summary>
        /// Set only by the constructor and never opened or closed in this code, so whoever creates
        /// the DAO decides when the connection is open and for how long.
        /// </summary>
        SqlConnection _connection;
        String sSqlPadraoProduto =
            "SELECT " +
            "pc.empresa_id, " +
            "p.produto_id , " +
            "p.nome_produto , " +
            "p.ean_principal,"+
            "p.categoria_id," +
            "p.grupo_tributacao_id , " + 
            "p.ncm , " +
            "p.cod_genero_sped,"+
            "p.cod_tipo_produto_sped," +
            "p.trunca_arredonda,"+
            "p.IPPT,"+
            "p.referencia," +
            "p.unidade_medida_id,"+
            "pc.aliquota_ecf_id,"+
            "p.fornecedor_id,"+
            "p.fabricante_id," +
            "p.caminhoFoto," +
            "p.foto," +
            "p.produto_localizacao_id,"+
            "p.validade_balanca peso,"+
            "p.peso,"+
            "p.observacao," +
            "pc.tipo_piscofins_id," +
            "pc.cod_natureza_receita," +
            "p.estoque_minimo,"+
            "p.estoque_ideal,"+
            "p.data_cadastro,"+
            "p.data_ultima_alteracao,"+
            "p.usuario_cadastro_id,"+
            "p.usuario_alteracao_id,"+
            "pc.produto_id "+ 
            " , pc.data_compra "+ 
            " , pc.qte_emb "+ 
            " , pc.quantidade "+ 
            " , pc.nf_entrada_id "+ 
            " , pc.custo_fornecedor1 "+ 
            " , pc.desconto "+ 
            " , pc.custo_fornecedor2 "+ 
            " , pc.icms_credito "+ 
            " , pc.pis_credito "+ 
            " , pc.cofins_credito "+ 
            " , pc.valor_frete "+ 
            " , pc.valor_ipi "+ 
            " , pc.valor_despesas "+ 
            " , pc.valor_seguro "+ 
            " , pc.valor_antecipacaoparcial "+ 
            " , pc.valor_st "+ 
            " , pc.valor_bonificacao "+ 
            " , pc.custo_liquido "+ 
            " , pc.despesa_operacional "+ 
            " , pc.simples_nacional "+ 
            " , pc.icms_debito "+ 
            " , pc.ipi_debito "+ 
            " , pc.iss_debito "+ 
            " , pc.pis_debito "+ 
            " , pc.cofins_debito "+ 
            " , pc.ir_debito "+ 
            " , pc.cs_debito "+ 
            " , pc.comissao_debito "+ 
            " , pc.custo_final "+ 
            " , pc.margem_lucro1 "+ 
            " , pc.margem_lucro2 "+ 
            " , pc.markup "+ 
            " , pc.preco_venda "+ 
            " , pc.preco_venda2 "+ 
            " , pc.preco_venda3 "+ 
            " , pc.preco_venda4 "+ 
            " , pc.preco_venda5 "+ 
            " , pc.preco_minimo "+ 
            " , pc.preco_atacado "+ 
            " , pc.mva " +
            " , pc.reducao_base_calculo " + 
            "  , p.inativo " + 
            "  , p.produto_uso "  + 
            "  , p.produto_balanca "  + 
            "  , p.produto_acabado "  + 
            "  , p.produto_kit "  +
            "  , p.produto_anvisa "  + 
            "  , p.permitir_alteracao_pv_pdv" + 
            "  , p.permitir_alteracao_descricao_pdv " + 
            "  , p.nao_listar_tabela_preco " +
            "  , p.margem_minima " + 
            "  , p.margem_maxima " + 
            "  , p.custo_medio " + 
            "  , p.pauta_fiscal" + 
            "  , pc.preco_especial" +
            "  , pc.Icms_Credito_Mva" + 
            " , pc.Icms_Debito_Mva"+
            " , pc.Base_Calculo_St_Mva"+ 
            "  , pc.Valor_St_Mva"+
            " , p.secao_id " + 
            "  , p.grupo_id " + 
            "  , p.subgrupo_id"+
            "  , p.ncm_excecao "+
            " , p.unidade_medida_ult_compra_id"+
            " , p.margem_padrao"+
            " , p.cest " + 
            "  , p.estoque_atual " +
            "  , p.aliquota_FCP " +

            "  , p.desconto_maximo_venda " +


            "  , U.sigla_saida " + 
            "   , a.nome_aliquota_ecf " + 
            "  , pc.despesa_financeira " +
            " , p.tipo_ipi_id " + 
            ", p.enquadramento_ipi " +
            " , p.brinde" +
            ", p.desconto_por_quantidade" +
            ", p.quantidade_desconto " +
            ", p.ler_peso " +  
            "  , A.cfop_venda_nfe" +   
            " , A.cfop_venda" + 
            " , A.cod_cst "+
            " , A.icms "+  
            " , A.reducao_base_calculo as reducao_saida" +
            "  , p.codigo_anp " + 
            "  , p.estoque_grade " +

            "  , p.metro_cubico "+
            "  , p.altura "+
            "  , p.largura "+
            "  , p.comprimento "+

            "  , pm.registro_ms " +
            "  , pm.classe_terapeutica " +
            "  , pm.laboratorio_id " +
            "  , pm.unidade_medida_id " +
            "  , pm.principio_ativo " +
            "  , pm.substancia_id " +
            "  , pm.qte_emb " +
            "  , pm.valor_comprimido " +
            "  , pm.farmacia_popular " + 
            "  , pm.uso_medicamento" +
            "  , p.familia_preco_id" +
            "  , p.data_validade " +
            "  , p.tipo_desconto_por_quantidade" +
            "  , p.quantidade_limite_desconto_por_quantidade" +
            "  , p.cfop_entrada" +
            "  , p.cst_entrada" +
            "  , p.produto_notavel" +
            " , p.departamento_id " + 
              "  , p.cbenef" + 
              "  , p.cod_ajuste_cbenef" + 
              "  , p.aliquota_icms_desoneracao" +
              "  , p.motivo_desoneracao" +
              "  , pc.cst_pis_cofins_entrada" +
              "  , pc.cst_pis_cofins_saida" +

              "  , p.baixar_materia_prima_venda, p.produto_kit_insumos, p.gtin_valido, p.tamanho " + 


              "  , pc.valor_fcp_st " + 
              "  , p.replicar_preco_custo_para_kit " + 
            "FROM produto p (NOLOCK) " + 
            " INNER JOIN produto_custo pc (NOLOCK) ON (pc.produto_id = p.produto_id) "  + 
            "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = p.unidade_medida_id) " +
            "INNER JOIN aliquota_ecf A (NOLOCK) ON " +
            " (pc.aliquota_ecf_id = A.aliquota_ecf_id) " +
            "LEFT JOIN produto_medicamento pm (NOLOCK) ON (pm.produto_id = p.produto_id) " ;

        /// <summary>
        /// Public and initialised to an empty string rather than null, so reading it before
        /// anything assigns it yields "" instead of a null reference.
        /// </summary>
        public String _NomeForm = "";
       

        /// <summary>
        /// The connection is stored exactly as passed, with no null check and no call to Open, so a
        /// null or closed connection is not detected when the DAO is built.
        /// </summary>
        public ProdutoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
    }
}
