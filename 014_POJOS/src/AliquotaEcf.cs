/*
 * Plain data holder for one ICMS rate of the fiscal printer, holding its CST, sale CFOPs and base
 * reduction as loaded, with no checks on the values.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Tax rate (ICMS) of the fiscal printer, with its CST, CFOPs and base reduction.
    /// </summary>
    public class AliquotaEcf
    {
        public int aliquota_ecf_id { get; set; }
        public string cod_aliquota_ecf { get; set; }
        public string nome_aliquota_ecf { get; set; }
        public decimal icms { get; set; }
        public string cod_cst { get; set; }
        /// <summary>
        /// Audit dates are nullable and may be absent; the user ids are plain ints that read 0 when
        /// unset.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string cfop_venda { get; set; }
        /// <summary>
        /// Decimal, like icms and icms_reduzido, so rates keep their exact decimal value.
        /// </summary>
        public decimal reducao_base_calculo { get; set; }
        public string cfop_venda_nfe { get; set; }
        public string cbenef { get; set; }
        public decimal icms_reduzido { get; set; }
    }
}
