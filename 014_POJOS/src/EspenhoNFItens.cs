/*
 * Flat, logic-free data holder of about ninety properties, identified by nf_entrada_itens_id and
 * linked through nf_entrada_id and produto_id. Every price, margin, value, percentage, rate and
 * base is a plain decimal that only stores what a caller assigns; none is derived from another
 * inside the class. Non-nullable numbers default to 0, so an unset amount can't be told from a
 * real zero, while the two dates are nullable and stay null until set.
 */
using System;

namespace POJOS
{
    public class EspenhoNFItens
    {
        public string ean_principal { get; set; }
        public string nome_produto { get; set; }
        public string sigla { get; set; }
        public int nf_entrada_itens_id { get; set; }
        public int nf_entrada_id { get; set; }
        public int produto_id { get; set; }
        public string ref_fornecedor { get; set; }
        public int unidademedida_id { get; set; }
        public decimal quantidade { get; set; }
        public decimal quantidade_embalagem { get; set; }
        public decimal preco_custo_fornecedor { get; set; }
        public decimal preco_custo_descontado { get; set; }
        public decimal preco_custo_liquido { get; set; }
        /// <summary>
        /// preco_custo_final is stored, not computed from the cost, discount or tax fields above; a
        /// caller changing any of them must also update it.
        /// </summary>
        public decimal preco_custo_final { get; set; }
        public decimal preco_venda_atual { get; set; }
        public decimal preco_venda_sugerido { get; set; }
        public decimal margem_padrao { get; set; }
        /// <summary>
        /// markup and margem_lucro are independent values; setting one does not change the other or
        /// either price field.
        /// </summary>
        public decimal margem_lucro { get; set; }
        public decimal markup { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_icms { get; set; }
        public decimal valor_iss { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal valor_inss { get; set; }
        public decimal valor_bonificacao { get; set; }
        public decimal valor_despesa_financeira { get; set; }
        public decimal valor_icms_st { get; set; }
        public decimal valor_pauta_fiscal { get; set; }
        public decimal valor_antecipacao_parcial { get; set; }
        public decimal valor_simples_nacional { get; set; }
        public decimal percentual_frete { get; set; }
        public decimal percentual_ipi { get; set; }
        public decimal percentual_despesas { get; set; }
        public decimal percentual_seguro { get; set; }
        public decimal percentual_desconto { get; set; }
        public decimal percentual_mva { get; set; }
        public decimal percentual_inss { get; set; }
        public decimal percentual_antecipacao_parcial { get; set; }
        public decimal percentual_despesa_financeira { get; set; }
        /// <summary>
        /// aliquota_ fields hold rates as decimals with no fixed scale; whether 18 or 0.18 is
        /// stored depends entirely on the code that fills them.
        /// </summary>
        public decimal aliquota_icms_credito { get; set; }
        public decimal aliquota_icms_debito { get; set; }
        public decimal aliquota_icms_st_credito { get; set; }
        public decimal aliquota_icms_st_debito { get; set; }
        public decimal aliquota_iss { get; set; }
        public decimal aliquota_pis { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal aliquota_simples_nacional { get; set; }
        public decimal imposto_federal { get; set; }
        public decimal despesa_operacional { get; set; }
        public decimal base_calc_simples_nacional { get; set; }
        public decimal base_calc_icms { get; set; }
        public decimal base_calc_icms_st { get; set; }
        public decimal base_pis { get; set; }
        public decimal base_cofins { get; set; }
        /// <summary>
        /// cfop, cst and cst_pis_cofins are strings, so leading zeros are kept; an int would turn
        /// 0102 into 102.
        /// </summary>
        public string cfop { get; set; }
        public string cst { get; set; }
        public string cst_pis_cofins { get; set; }
        public int tipo_pis_cofins_id { get; set; }
        public string nome_tipo_pis_cofins { get; set; }
        public string cod_natureza_receita { get; set; }
        public decimal reducao_base_caulculo { get; set; }
        public int local_estoque_id { get; set; }
        public string marcacao_preco { get; set; }
        /// <summary>
        /// data_validade stays null unless set, unlike the numeric fields, which read as 0.
        /// </summary>
        public DateTime? data_validade { get; set; }
        public string lote { get; set; }
        public string consolida_estoque { get; set; }
        public decimal quantidade_anterior { get; set; }
        public decimal quantidade_unitaria { get; set; }
        public decimal valor_total { get; set; }
        /// <summary>
        /// margem_lucro2 is a separate decimal from margem_lucro; nothing in the class keeps them
        /// in step.
        /// </summary>
        public decimal margem_lucro2 { get; set; }
        public DateTime? data_entrada { get; set; }
        /// <summary>
        /// numero_nota is an int, so any leading zeros in a source number are lost and values above
        /// int.MaxValue cannot be held.
        /// </summary>
        public int numero_nota { get; set; }
        public string natureza_base_calculo_pis_cofins { get; set; }
        public string tipo_credito_pis_cofins { get; set; }
        public string conferido { get; set; }
        public string nome_secao { get; set; }
        public int numero_item { get; set; }
        /// <summary>
        /// The six FCP fields are plain decimals like the rest; base, rate and value are not linked
        /// by any calculation here.
        /// </summary>
        public decimal base_FCP { get; set; }
        public decimal base_FCP_ST { get; set; }
        public decimal valor_FCP { get; set; }
        public decimal valor_FCP_ST { get; set; }
        public decimal aliquota_FCP { get; set; }
        public decimal aliquota_FCP_ST { get; set; }

    }
}
