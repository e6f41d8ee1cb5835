/*
 * Subgroup row under a grupo_id that also carries the group's name, four decimal margins and audit
 * stamps.
 */
using System;

namespace POJOS
{
    public class SubGrupo
    {
        public int subgrupo_id { get; set; }
        public int grupo_id { get; set; }
        public string nome_grupo { get; set; }
        public string nome_subgrupo { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        /// <summary>
        /// The class does not enforce margem_minima at most margem_padrao at most margem_maxima;
        /// all three default to 0.
        /// </summary>
        public decimal margem_minima { get; set; }
        public decimal margem_maxima { get; set; }
        public decimal margem_padrao { get; set; }
        public decimal margem_bruta { get; set; }
    }
}
