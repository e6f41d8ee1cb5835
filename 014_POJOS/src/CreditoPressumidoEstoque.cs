/*
 * Stores one presumed-credit calculation on stock: stock value, credit base, monthly base, and PIS
 * and COFINS rates and credit values.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Presumed PIS/COFINS credit on the opening stock.
    /// </summary>
    public class CreditoPressumidoEstoque
    {
        public int credito_pressumido_estoque_id { get; set; }
        public DateTime? data_credito { get; set; }
        public decimal valor_total_estoque { get; set; }
        public decimal base_calculo_credito { get; set; }
        /// <summary>
        /// Each figure is stored as set; the class does not derive the monthly base or the credit
        /// values from the others.
        /// </summary>
        public decimal base_calculo_credito_mensal { get; set; }
        /// <summary>
        /// Rates are decimals with no range or scale enforced.
        /// </summary>
        public decimal aliquota_pis { get; set; }
        public decimal valor_credito_pis { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal valor_credito_cofins { get; set; }
        public int empresa_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
