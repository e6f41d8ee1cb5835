/*
 * Holds one SPED revenue-nature code linked to a PIS/COFINS type, with a name, an optional
 * validity range, NCM and NCM exception, unit, an import flag, and PIS and COFINS rates given both
 * per quantity and as a percentage.
 */
using System;

namespace POJOS
{
    public class NaturezaReceitaSped
    {
        public int natureza_receita_sped_id { get; set; }

        public int tipo_pis_cofins_id { get; set; }

        public string codigo_natureza_receita { get; set; }

        public string nome_natureza_receita { get; set; }

        public DateTime? data_inicial { get; set; }

        public DateTime? data_final { get; set; }

        public string ncm { get; set; }

        public string ncm_excecao { get; set; }

        public string unidade { get; set; }

        /// <summary>
        /// The per-quantity rates are ints, so a fractional rate cannot be stored, unlike the
        /// decimal percentage rates.
        /// </summary>
        public int aliquota_pis_quantidade { get; set; }

        public decimal aliquota_pis_percentual { get; set; }

        public int aliquota_cofins_quantidade { get; set; }

        public decimal aliquota_cofins_percentual { get; set; }

        public string importada { get; set; }
    }
}
