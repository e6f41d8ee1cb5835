/*
 * Mutable record holding valor_pis and valor_cofins as separate decimals for one empresa_id and
 * data_competencia, plus creation and last-change stamps with their user ids.
 */
using System;

namespace POJOS
{
    public class CreditoPisCofins
    {
        public int tipo_credito_pis_cofins_id { get; set; }
        public int credito_pis_cofins_id { get; set; }
        public string cod_cred { get; set; }
        public int empresa_id { get; set; }
        /// <summary>
        /// Nullable, so an unset date stays null rather than becoming DateTime.MinValue.
        /// </summary>
        public DateTime? data_competencia { get; set; }
        public string descricao { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
