/*
 * Product master record with no behaviour. It holds identity and classification ids, tax codes,
 * stock levels, dimensions, several sale prices, many string flags, and nested ProdutoCusto and
 * ProdutoMedicamento objects. Ints and decimals read 0 and strings and nested objects read null
 * until a caller sets them. Several values also live elsewhere, such as the price tiers on
 * ProdutoCusto and the dimensions on PreVendaItem, and nothing here keeps those copies equal.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace POJOS
{
    public class Produto
    {
        public int produto_id { get; set; }
        //property para  local estoque
        public int local_estoque_id { get; set; }
        /// <summary>
        /// categoria_id and the secao_id, grupo_id and subgrupo_id chain are independent ints, and
        /// no consistency between them is checked here.
        /// </summary>
        public int categoria_id { get; set; }
        public int familia_preco_id { get; set; }
        public int grupo_tributacao_id { get; set; }
        public string ncm { get; set; }
        public string nome_produto { get; set; }
        public string ean_principal { get; set; }
        public string cod_genero_sped { get; set; }
        public string cod_tipo_produto_sped { get; set; }
        public string trunca_arredonda { get; set; }
        public string IPPT { get; set; }
        public string referencia { get; set; }
        public int unidade_medida_id { get; set; }
        public string NomeAliquotaEcf { get; set; }
        public int fornecedor_id { get; set; }
        public int fabricante_id { get; set; }
        public int produto_custo_id { get; set; }
        public string caminhoFoto { get; set; }
        public string Origem { get; set; }
        /// <summary>
        /// The photo may be held as bytes in foto or as a path in caminhoFoto. The two are
        /// independent.
        /// </summary>
        public byte[] foto { get; set; }
        public int produto_localizacao_id { get; set; }
        public int validade_balanca { get; set; }
        public decimal peso { get; set; }
        public string observacao { get; set; }
        /// <summary>
        /// Stock thresholds and the current stock are decimals, so fractional quantities fit. No
        /// check keeps estoque_minimo below estoque_ideal or estoque_atual non-negative.
        /// </summary>
        public decimal estoque_minimo { get; set; }
        public decimal estoque_ideal { get; set; }
        public decimal estoque_atual { get; set; }
        /// <summary>
        /// This and produtocusto further down are two distinct properties of the same type. C#
        /// names are case-sensitive, so filling one leaves the other null.
        /// </summary>
        public ProdutoCusto ProdutoCusto { get; set; }
        public ProdutoMedicamento ProdutoMedicamento { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        /// <summary>
        /// inativo and the produto_* flags are strings, so their accepted values are whatever
        /// callers agree on; nothing here enforces them.
        /// </summary>
        public string inativo { get; set; }
        public string produto_uso { get; set; }
        public string produto_balanca { get; set; }
        public string produto_acabado { get; set; }
        public string produto_kit { get; set; }
        public string produto_anvisa { get; set; }
        public string permitir_alteracao_pv_pdv { get; set; }
        public string permitir_alteracao_descricao_pdv { get; set; }
        public string nao_listar_tabela_preco { get; set; }
        public decimal custo_medio { get; set; }
        public decimal pauta_fiscal { get; set; }
        public int secao_id { get; set; }
        public int grupo_id { get; set; }
        public int subgrupo_id { get; set; }
        public string ncm_excecao { get; set; }
        public int unidade_medida_ult_compra_id { get; set; }
        public string cest { get; set; }
        public decimal aliquota_FCP { get; set; }
        public decimal desconto_maximo_venda { get; set; }
        public string UnidadeMedida { get; set; }
        public string SiglaSaida { get; set; }
        public int tipo_ipi_id { get; set; }
        public int enquadramento_ipi { get; set; }
        public string brinde { get; set; }
        /// <summary>
        /// One of four quantity-discount fields, together with quantidade_desconto,
        /// tipo_desconto_por_quantidade and quantidade_limite_desconto_por_quantidade. None is
        /// validated against the others here.
        /// </summary>
        public decimal desconto_por_quantidade { get; set; }
        public decimal quantidade_desconto { get; set; }
        public string ler_peso { get; set; }
        public ProdutoCusto produtocusto { get; set; }
        /// <summary>
        /// valor_venda and preco_venda2 to preco_venda5 are separate stored prices. None is
        /// computed here from custo_medio or margem_padrao.
        /// </summary>
        public decimal valor_venda { get; set; }
        public string cfop_entrada { get; set; }
        public string cfop_saida_nfe { get; set; }
        public string cfop_saida_nfce { get; set; }
        public string cst_saida { get; set; }
        public string cst_entrada { get; set; }
        public string codigo_anp { get; set; }
        public string estoque_grade { get; set; }
        /// <summary>
        /// Stored, not derived. For example, 0.5 × 0.4 × 0.3 gives 0.06 here only if the caller
        /// writes 0.06.
        /// </summary>
        public decimal metro_cubico { get; set; }
        public decimal altura { get; set; }
        public decimal largura { get; set; }
        public decimal comprimento { get; set; }
        public decimal preco_venda2 { get; set; }
        public decimal preco_venda3 { get; set; }
        public decimal preco_venda4 { get; set; }
        public decimal preco_venda5 { get; set; }
        /// <summary>
        /// Nullable, so a product without an expiry keeps null.
        /// </summary>
        public DateTime? data_validade { get; set; }
        public string tipo_desconto_por_quantidade { get; set; }
        public decimal quantidade_limite_desconto_por_quantidade { get; set; }
        public decimal aliquota_icms_saida { get; set; }
        public decimal reducao_base_saida { get; set; }
        public string produto_notavel { get; set; }
        public int departamento_id { get; set; }
        public decimal margem_padrao { get; set; }
        public string nome_grupo { get; set; }
        public string cbenef { get; set; }
        public string cod_ajuste_cbenef { get; set; }
        public decimal aliquota_icms_desoneracao { get; set; }
        public string motivo_desoneracao { get; set; }
        public string baixar_materia_prima_venda { get; set; }
        public string produto_kit_insumos { get; set; }
        public string gtin_valido { get; set; }
        public string tamanho { get; set; }
        public string nome_secao { get; set; }
        public string replicar_preco_custo_para_kit { get; set; }
        public string guid_rallavik { get; set; }
        public string grupo_guid_rallavik { get; set; }
    }
}
