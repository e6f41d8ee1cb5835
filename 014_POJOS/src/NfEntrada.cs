/*
 * Holds one input invoice header. Some ids sit next to name strings: company, nature, supplier
 * with state, UF code, CPF/CNPJ and IE. It also holds the access key, number, series, subseries
 * and model. Decimal totals cover products, freight, IPI, expenses, insurance, discount, each tax
 * with its base, FCP, desonerated ICMS and the note value. String flags mark which amounts are
 * left out of the note or the ICMS base. A few item-level fields share the type: cst, cfop,
 * aliquota, produto_id and nf_saida_id.
 */
using System;

namespace POJOS
{
    public class NfEntrada
    {
        public int nf_entrada_id { get; set; }

        /// <summary>
        /// empresaid is the int id and Empresa a separate name string; an unset id reads as 0.
        /// </summary>
        public int empresaid { get; set; }

        public string Empresa { get; set; }

        public int natureza_operacao_id { get; set; }

        public DateTime? data_emissao { get; set; }

        public DateTime? data_entrada { get; set; }

        public int fornecedor_id { get; set; }

        public string Pessoa { get; set; }

        public string Estado { get; set; }

        public string CodigoUf { get; set; }

        public string cpfCnpj { get; set; }

        public string IE { get; set; }

        public string chavenfe { get; set; }

        /// <summary>
        /// numero_nota is an int while serie and subserie are strings, so leading zeros survive
        /// only in the string fields.
        /// </summary>
        public int numero_nota { get; set; }

        public string serie { get; set; }

        public string subserie { get; set; }

        public decimal valor_produtos { get; set; }

        public decimal valor_frete { get; set; }

        public decimal valor_ipi { get; set; }

        public decimal valor_despesas { get; set; }

        public decimal valor_seguro { get; set; }

        public decimal valor_desconto { get; set; }

        public decimal valor_icms { get; set; }

        public decimal valor_icms_st { get; set; }

        public decimal valor_iss { get; set; }

        public decimal valor_pis { get; set; }

        public decimal valor_cofins { get; set; }

        public decimal valor_inss { get; set; }

        public decimal valor_bonificacao { get; set; }

        public decimal valor_despesa_financeira { get; set; }

        public decimal valor_diferenca { get; set; }

        public decimal valor_nf { get; set; }

        public decimal base_icms { get; set; }

        public decimal base_icms_st { get; set; }

        public decimal base_pis { get; set; }

        public decimal base_cofins { get; set; }

        /// <summary>
        /// The *_naoincluso_* markers are strings, not bools, and this type does not restrict the
        /// values they may hold.
        /// </summary>
        public string substituicao_tributacao_nao_incluso_nf { get; set; }

        public string frete_naoincluso_nf { get; set; }

        public string despesa_naoincluso_nf { get; set; }

        public string seguro_naoincluso_nf { get; set; }

        public string ipi_naoincluso_baseicms { get; set; }

        public string frete_naoincluso_baseicms { get; set; }

        public string despesa_naoincluso_baseicms { get; set; }

        public string nf_importada { get; set; }

        public string observacao { get; set; }

        public string status_nf_entrada { get; set; }

        public DateTime? data_cadastro { get; set; }

        public DateTime? data_ultima_alteracao { get; set; }

        public int usuario_cadastro_id { get; set; }

        public int usuario_alteracao_id { get; set; }

        public string PautaFiscal { get; set; }

        public string desconto_naoincluso_nf { get; set; }

        public string modelo { get; set; }

        /// <summary>
        /// The _digitado amounts sit beside valor_frete, valor_despesas, valor_seguro and
        /// valor_desconto; nothing here keeps the two sets equal or derives one from the other.
        /// </summary>
        public decimal valor_frete_digitado { get; set; }

        public decimal valor_despesas_digitado { get; set; }

        public decimal valor_seguro_digitado { get; set; }

        public decimal valor_desconto_digitado { get; set; }

        public string nome_natureza { get; set; }

        public string nome_tipo_documento_fiscal { get; set; }

        public string nome_forma_pagamento { get; set; }

        public string cst { get; set; }

        public string cfop { get; set; }

        public decimal aliquota { get; set; }

        public int nf_saida_id { get; set; }

        public int produto_id { get; set; }

        public decimal base_FCP { get; set; }

        public decimal base_FCP_ST { get; set; }

        public decimal valor_FCP { get; set; }

        public decimal valor_FCP_ST { get; set; }

        public decimal valor_icms_desonerado { get; set; }

        /// <summary>
        /// The *_nao_incluso decimals are separate from the matching string markers above; setting
        /// one does not change the other.
        /// </summary>
        public decimal valor_despesas_nao_incluso { get; set; }

        public decimal valor_seguro_nao_incluso { get; set; }

        public decimal valor_frete_nao_incluso { get; set; }

        public decimal valor_icms_st_nao_incluso { get; set; }

        public decimal valor_icms_st_digitado { get; set; }

        /// <summary>
        /// descontar_icms_desonerado, tipo_emitente and nao_atualiza_preco_custo are string flags
        /// like the others.
        /// </summary>
        public string descontar_icms_desonerado { get; set; }

        public string tipo_emitente { get; set; }

        public string nao_atualiza_preco_custo { get; set; }
    }
}
