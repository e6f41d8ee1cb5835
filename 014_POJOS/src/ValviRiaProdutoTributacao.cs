/*
 * Holds one product's tax setup for a cnpj: identity and codes, ICMS type, CST, rate and base
 * reduction, PIS and COFINS type and CSTs, benefit, FCP and exemption data, a divergence note, and
 * CBS and IBS rates with their reductions.
 */
namespace POJOS
{
    public class ValviRiaProdutoTributacao
    {
        public string cnpj { get; set; }
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public string cest { get; set; }
        public string ncm { get; set; }
        public string tipo_aliquota_icms { get; set; }
        public string cst_icms { get; set; }
        /// <summary>
        /// Percent and reduction fields are decimals that read 0 when unset, so zero and missing
        /// look the same.
        /// </summary>
        public decimal percentual_icms { get; set; }
        public decimal reducao_base_icms { get; set; }
        public string tipo_pis_cofins { get; set; }
        public string cod_natureza_receita { get; set; }
        public string cbenef { get; set; }
        public string motivo_cbenef { get; set; }
        public decimal aliquota_fcp { get; set; }
        public string obs_divergencia { get; set; }
        public string motivo_desoneracao { get; set; }
        public decimal aliquota_icms_desoneracao { get; set; }
        public string cst_entrada_piscofins { get; set; }
        public string cst_saida_piscofins { get; set; }
        /// <summary>
        /// The CBS and IBS fields form their own group, and nothing here links them to the ICMS or
        /// PIS and COFINS values.
        /// </summary>
        public string cstCBSIBS { get; set; }
        public string CodigocClassTrib { get; set; }
        public decimal cbs_aliquota { get; set; }
        public decimal cbs_reducao_aliquota { get; set; }
        public decimal ibs_aliquota { get; set; }
        public decimal ibs_reducao_aliquota { get; set; }
    }
}
