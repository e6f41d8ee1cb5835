/*
 * Holds one input-invoice item. It has its note and product links, descriptive data, quantity and
 * pack size, and a chain of cost prices, sale prices and margins. For ICMS, ICMS-ST, FCP, IPI,
 * ISS, PIS, COFINS, INSS and Simples Nacional it keeps values, percentages, rates and bases. Stock
 * fields give the location, batch, expiry and prior quantity. Flags such as consolida_estoque and
 * conferido are strings, and note data such as data_entrada, numero_nota and serie is repeated on
 * each item.
 */
using System;

namespace POJOS
{
    public class NfEntradaItens
    {
        public int nf_entrada_itens_id { get; set; }

        public int nf_entrada_id { get; set; }

        public int produto_id { get; set; }

        public string nome_produto { get; set; }

        public string ean_principal { get; set; }

        public string ref_fornecedor { get; set; }

        public int unidademedida_id { get; set; }

        /// <summary>
        /// quantidade, quantidade_embalagem and quantidade_unitaria are independent decimals; the
        /// type does not multiply or divide one into another.
        /// </summary>
        public decimal quantidade { get; set; }

        public decimal quantidade_embalagem { get; set; }

        /// <summary>
        /// Four cost prices are stored side by side (fornecedor, descontado, liquido, final). None
        /// is derived here, so each must be set by the caller or it stays 0.
        /// </summary>
        public decimal preco_custo_fornecedor { get; set; }

        public decimal preco_custo_descontado { get; set; }

        public decimal preco_custo_liquido { get; set; }

        public decimal preco_custo_final { get; set; }

        public decimal preco_venda_atual { get; set; }

        public decimal preco_venda_sugerido { get; set; }

        /// <summary>
        /// margem_padrao, margem_lucro, margem_lucro1, margem_lucro2 and markup are separate
        /// decimals with no link between them in this type.
        /// </summary>
        public decimal margem_padrao { get; set; }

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

        /// <summary>
        /// Each percentual_ field is separate from its valor_ field; for example, setting
        /// percentual_frete to 5 leaves valor_frete unchanged.
        /// </summary>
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
        /// ICMS and ICMS-ST each keep both a credit rate and a debit rate.
        /// </summary>
        public decimal aliquota_icms_credito { get; set; }

        public decimal aliquota_icms_debito { get; set; }

        public decimal aliquota_icms_st_credito { get; set; }

        public decimal aliquota_icms_st_debito { get; set; }

        public decimal aliquota_iss { get; set; }

        public decimal aliquota_pis { get; set; }

        public decimal aliquota_cofins { get; set; }

        public decimal aliquota_simples_nacional { get; set; }

        public decimal base_calc_simples_nacional { get; set; }

        public decimal base_calc_icms { get; set; }

        public decimal base_calc_icms_st { get; set; }

        public decimal base_pis { get; set; }

        public decimal base_cofins { get; set; }

        public string cfop { get; set; }

        public string cst { get; set; }

        public string cst_pis_cofins { get; set; }

        /// <summary>
        /// tipo_pis_cofins_id is the int id, and nome_tipo_pis_cofins holds its name as a separate
        /// string.
        /// </summary>
        public int tipo_pis_cofins_id { get; set; }

        public string nome_tipo_pis_cofins { get; set; }

        public string cod_natureza_receita { get; set; }

        public decimal reducao_base_caulculo { get; set; }

        public int local_estoque_id { get; set; }

        public string marcacao_preco { get; set; }

        /// <summary>
        /// data_validade is nullable, so an item without expiry holds null rather than a sentinel
        /// date.
        /// </summary>
        public DateTime? data_validade { get; set; }

        public string lote { get; set; }

        public string consolida_estoque { get; set; }

        /// <summary>
        /// quantidade_anterior is stored as given and is not computed from quantidade.
        /// </summary>
        public decimal quantidade_anterior { get; set; }

        public decimal quantidade_unitaria { get; set; }

        public decimal valor_total { get; set; }

        public decimal margem_lucro2 { get; set; }

        public DateTime? data_entrada { get; set; }

        public int numero_nota { get; set; }

        public string natureza_base_calculo_pis_cofins { get; set; }

        public string tipo_credito_pis_cofins { get; set; }

        public string conferido { get; set; }

        public string nome_secao { get; set; }

        public string sigla { get; set; }

        public int numero_item { get; set; }

        /// <summary>
        /// The FCP and FCP-ST fields follow the same base, value and rate pattern as ICMS.
        /// </summary>
        public decimal base_FCP { get; set; }

        public decimal base_FCP_ST { get; set; }

        public decimal valor_FCP { get; set; }

        public decimal valor_FCP_ST { get; set; }

        public decimal aliquota_FCP { get; set; }

        public decimal aliquota_FCP_ST { get; set; }

        public decimal valor_icms_desonerado { get; set; }

        /// <summary>
        /// These not-included amounts repeat the per-item split that the header keeps in its own
        /// *_nao_incluso fields.
        /// </summary>
        public decimal valor_despesas_nao_incluso { get; set; }

        public decimal valor_seguro_nao_incluso { get; set; }

        public decimal valor_frete_nao_incluso { get; set; }

        public decimal valor_icms_st_nao_incluso { get; set; }

        public string substituicao_tributacao_nao_incluso_nf { get; set; }

        public string frete_naoincluso_nf { get; set; }

        public string despesa_naoincluso_nf { get; set; }

        public string seguro_naoincluso_nf { get; set; }

        /// <summary>
        /// MVA and base_icms_MVA sit beside percentual_mva; the type holds all three without
        /// relating them.
        /// </summary>
        public decimal MVA { get; set; }

        public decimal base_icms_MVA { get; set; }

        public decimal margem_lucro1 { get; set; }

        public decimal despesa_operacional { get; set; }

        public decimal imposto_federal { get; set; }

        /// <summary>
        /// The estornado rate and value form a separate pair from the ICMS credit and debit rates.
        /// </summary>
        public decimal aliquota_icms_estornado { get; set; }

        public decimal valor_icms_estornado { get; set; }

        /// <summary>
        /// serie is a string, unlike the int numero_nota.
        /// </summary>
        public string serie { get; set; }
    }
}
