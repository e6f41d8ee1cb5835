/*
 * Holds one row keyed by IdCategoria with its IdSubGrupo and NomeSubGrupo, dates kept apart from
 * their times, two user ids and four margin decimals.
 */
using System;

namespace POJOS
{
    public class Categoria
    {
        public int IdCategoria { get; set; }
        public int IdSubGrupo { get; set; }
        public string NomeSubGrupo { get; set; }
        public string NomeCategoria { get; set; }
        public DateTime? DataCadastro { get; set; }
        /// <summary>
        /// The time is held apart from the date as a nullable TimeSpan, so a full timestamp is
        /// DataCadastro.Value.Date plus HoraCadastro.Value.
        /// </summary>
        public TimeSpan? HoraCadastro { get; set; }
        public DateTime? DataUltimaAlteracao { get; set; }
        public TimeSpan? HoraUltimaAlteracao { get; set; }
        public int IdUsuarioCadastro { get; set; }
        public int IdUsuarioAlteracao { get; set; }
        public decimal margem_maxima { get; set; }
        public decimal margem_minima { get; set; }
        public decimal margem_padrao { get; set; }
        public decimal margem_bruta { get; set; }

        public Categoria() { }



    }
}
