/*
 * Holds one line of an outgoing invoice as plain settable properties: quantity and prices, per-tax
 * rates, bases and amounts, codes, stock data and the IBS/CBS group. No member computes anything,
 * so each amount, base and rate is whatever the caller assigns, and they are not kept consistent
 * with one another. The int nf_saida_id is the value shared with NfSaida, and numero_nota and
 * serie repeat header data on the line.
 */
using System;

namespace POJOS
{
    public class NfSaidaItens
    {
        /// <summary>
        /// Empty constructor: numeric members start at 0, bools at false, and strings,
        /// data_validade and data_saida at null.
        /// </summary>
        public NfSaidaItens()
        { }
        public int nf_saida_itens_id { get; set; }
        public int nf_saida_id { get; set; }
        public int produto_id { get; set; }
        public int unidademedida_id { get; set; }
        /// <summary>
        /// valor_total is a separate property; it is not computed here as quantidade times
        /// preco_venda.
        /// </summary>
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public decimal preco_venda_padrao { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_icms { get; set; }
        public decimal valor_iss { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal valor_icms_st { get; set; }
        public decimal valor_simples_nacional { get; set; }
        /// <summary>
        /// Each percentual_* or aliquota_* rate sits beside its valor_* amount with no formula
        /// binding them, so changing a rate leaves the amount stale until a caller recalculates it.
        /// </summary>
        public decimal percentual_frete { get; set; }
        public decimal percentual_ipi { get; set; }
        public decimal percentual_despesas { get; set; }
        public decimal percentual_seguro { get; set; }
        public decimal percentual_desconto { get; set; }
        public decimal percentual_mva { get; set; }
        public decimal aliquota_icms_debito { get; set; }
        public decimal aliquota_icms_st_credito { get; set; }
        public decimal aliquota_icms_st_debito { get; set; }
        public decimal aliquota_iss { get; set; }
        public decimal aliquota_pis { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal aliquota_simples_nacional { get; set; }
        public decimal base_calc_icms { get; set; }
        public decimal base_calc_icms_st { get; set; }
        public decimal base_pis { get; set; }
        public decimal base_cofins { get; set; }
        public string cfop { get; set; }
        public string cst { get; set; }
        public string cst_pis_cofins { get; set; }
        public int tipo_pis_cofins_id { get; set; }
        public string nome_tipo_pis_cofins { get; set; }
        public string cod_natureza_receita { get; set; }
        public decimal reducao_base_caulculo { get; set; }
        public int local_estoque_id { get; set; }
        public DateTime? data_validade { get; set; }
        public string consolida_estoque { get; set; }
        /// <summary>
        /// quantidade_anterior is stored next to quantidade, and nothing here updates one from the
        /// other.
        /// </summary>
        public decimal quantidade_anterior { get; set; }
        public decimal valor_total { get; set; }
        /// <summary>
        /// Declared as a public field, not an auto-property, so Type.GetProperties and other
        /// property-only reflection skip it, while direct field access still works.
        /// </summary>
        public decimal valor_icms_desonerado;
        public string EAN { get; set; }
        public string NomeProduto { get; set; }
        public string Ncm { get; set; }
        public string Cest { get; set; }
        public string Unidade { get; set; }        
        public decimal pICMSInterPart { get; set; }
        public decimal vFCPUFDest { get; set; }
        public decimal aliquota_FCP { get; set; }
        public decimal aliquota_icms_dest { get; set; }
        public decimal valor_icms_dest { get; set; }
        public decimal valor_icms_rem { get; set; }
        public int tipo_ipi_id { get; set; }
        /// <summary>
        /// tipo_ipi_id, enquadramento_ipi and cod_enquadramento_ipi are separate ints, and no link
        /// is kept between them.
        /// </summary>
        public int enquadramento_ipi { get; set; }
        public decimal valor_custo { get; set; }
        public string cod_cst_pis { get; set; }
        public decimal quant_bc_pis { get; set; }
        public string cod_cst_cofins { get; set; }
        public decimal quant_bc_confins { get; set; }
        public string tipo_operacao { get; set; }
        public string sigla { get; set; }
        public string nome_natureza_receita { get; set; }
        public string ncm_excecao { get; set; }
        /// <summary>
        /// fator_conversao is a plain decimal that defaults to 0, and nothing here applies it to
        /// quantidade.
        /// </summary>
        public decimal fator_conversao { get; set; }
        public string cod_cst_icms { get; set; }
        public string cst_ipi { get; set; }
        public int cod_enquadramento_ipi { get; set; }
        public string cod_tipo_produto_sped { get; set; }
        public string cod_cta { get; set; }
        /// <summary>
        /// ValorInventario and custo_final are stored values; they are not computed from
        /// valor_custo or the quantities.
        /// </summary>
        public decimal ValorInventario { get; set; }
        public int numero_item { get; set; }
        
        public string tipo_credito_pis_cofins { get; set; }
        public string cod_ajuste_cbenef { get; set; }
        public string natureza_base_calculo_pis_cofins { get; set; }
        public int aliquota_ecf_id { get; set; }
        public string gerou_nota { get; set; }
        public DateTime? data_saida { get; set; }
        public decimal mva { get; set; }
        public decimal base_FCP_ST { get; set; }
        public decimal valor_FCP_ST { get; set; }
        public decimal aliquota_FCP_ST { get; set; }
        public decimal custo_final { get; set; }
        public string orig_N11 { get; set; }
        public string numero_pedido { get; set; }
        public decimal valor_fcp { get; set; }
        public decimal percentual_diferimento_icms { get; set; }
        public decimal valor_diferimento_icms { get; set; }
        public string cbenef { get; set; }
        public decimal aliquota_icms_desoneracao { get; set; }
        public string motivo_desoneracao { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string produto_kit_insumos { get; set; }
        public int promocao_id { get; set; }
        public decimal preco_custo_fornecedor { get; set; }
        public string nome_grupo { get; set; }
        public string nome_secao { get; set; }
        /// <summary>
        /// The IBS, CBS and is_* groups each store base, rate, reduction, amount and credit as
        /// independent values, and none is derived from another in this class.
        /// </summary>
        public string cst_ibs_cbs { get; set; }
        public string cclasstrib_codigo { get; set; }
        public decimal cbs_ibs_base { get; set; }
        public decimal ibs_aliquota { get; set; }
        public decimal ibs_reducao_aliquota { get; set; }
        public decimal ibs_valor { get; set; }
        public decimal ibs_credito_percent { get; set; }
        public decimal ibs_credito_valor { get; set; }
        public decimal cbs_aliquota { get; set; }
        public decimal cbs_reducao_aliquota { get; set; }
        public decimal cbs_valor { get; set; }
        public decimal cbs_credito_percent { get; set; }
        public decimal cbs_credito_valor { get; set; }
        public string is_base_tipo { get; set; }
        public decimal is_base_valor { get; set; }
        public decimal is_aliquota { get; set; }
        public decimal is_valor { get; set; }
        public int regime_especial_id { get; set; }
        public decimal beneficio_id { get; set; }
        /// <summary>
        /// ind_subst_trib and flag_cesta_basica are real bools that default to false, unlike string
        /// flags elsewhere in this class such as consolida_estoque and gerou_nota.
        /// </summary>
        public bool ind_subst_trib { get; set; }
        public bool flag_cesta_basica { get; set; }
        /// <summary>
        /// The credito_presumido codes are ints, so 0 is both the default and any code stored as
        /// zero.
        /// </summary>
        public int ibs_cod_credito_presumido { get; set; }
        public int cbs_cod_credito_presumido { get; set; }
    }
}
