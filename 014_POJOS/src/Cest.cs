/*
 * Holds one row keyed by cest_id with cest, ncm, descricao, item and categoria text and a validity
 * window of two nullable dates.
 */
using System;

namespace POJOS
{
    public class Cest
    {
        public int cest_id { get; set; }
        public string cest { get; set; }
        public string ncm { get; set; }
        public string descricao { get; set; }
        public string item { get; set; }
        public DateTime? data_vigencia_inicial { get; set; }
        /// <summary>
        /// Nothing in this class checks that data_vigencia_final falls after data_vigencia_inicial.
        /// </summary>
        public DateTime? data_vigencia_final { get; set; }
        public string categoria { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public Cest() { }
    }
}
