/*
 * Tax profile for one product: ncm, cest, PIS/COFINS codes and rates split into entrada and saida,
 * ICMS output settings, sync status and a CBS/IBS block. Rates are decimals defaulting to 0, and
 * codes are mostly strings, though the PIS/COFINS CSTs are ints.
 */
using System;

namespace POJOS
{
    public class ProdutoTributacao
    {
        public int produto_tributacao_id { get; set; }
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string ncm { get; set; }
        public string cest { get; set; }
        public int tipo_piscofins_id { get; set; }
        public string cod_natureza_receita { get; set; }
        /// <summary>
        /// As ints these cannot keep leading zeros: 01 and 1 are the same value.
        /// </summary>
        public int cst_pis_cofins_entrada { get; set; }
        public int cst_pis_cofins_saida { get; set; }
        public decimal aliq_pis_entrada { get; set; }
        public decimal aliq_pis_saida { get; set; }
        public decimal aliq_cofins_entrada { get; set; }
        public decimal aliq_cofins_saida { get; set; }
        public decimal aliq_icms_saida { get; set; }
        public String cfop_saida { get; set; }      
        /// <summary>
        /// Nullable; null means no sync time is stored, as distinct from a real timestamp.
        /// </summary>
        public DateTime? data_hora_sicronizacao { get; set; }
        public string status_sincronizacao { get; set; }
        public string nome_produto { get; set; }
        public string ean_principal { get; set; }
        public string cst_icms_saida { get; set; }
        public decimal reducao_base_calculo { get; set; }
        public decimal fcp { get; set; }
        public string cbenef { get; set; }
        public string cod_ajuste_cbenef { get; set; }
        public decimal aliquota_icms_desoneracao { get; set; }
        public string motivo_desoneracao { get; set; }

        
        /// <summary>
        /// On a new instance cstCBSIBS and CodigocClassTrib start as null and the rates as 0.
        /// </summary>
        public string cstCBSIBS { get; set; }
        public string CodigocClassTrib { get; set; }
        public decimal cbs_aliquota { get; set; }
        public decimal cbs_reducao_aliquota { get; set; }
        public decimal ibs_aliquota { get; set; }
        public decimal ibs_reducao_aliquota { get; set; }
    }
}
