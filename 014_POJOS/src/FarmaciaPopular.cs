/*
 * Logic-free header record with its own id, links to empresa_id, nf_saida_id, vendedor_id and two
 * user ids, and nullable dates.
 */
using System;

namespace POJOS
{
    public class FarmaciaPopular
    {
        public int farmacia_popular_id { get; set; }
        public int empresa_id { get; set; }
        public DateTime? data_prescricao { get; set; }
        public int nf_saida_id { get; set; }
        public string cpf { get; set; }
        public string crm { get; set; }
        public string uf_crm { get; set; }
        public string pre_autorizacao { get; set; }
        public string autorizacao { get; set; }
        /// <summary>
        /// total and total_autorizado are separate decimals that both default to 0; nothing here
        /// relates one to the other.
        /// </summary>
        public decimal total { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int vendedor_id { get; set; }
        public decimal total_autorizado { get; set; }
    }
}
