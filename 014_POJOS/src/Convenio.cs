/*
 * Plain covenant row with id, name and audit dates and users.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Customer agreement (covenant).
    /// </summary>
    public class Convenio
    {
        public int convenio_id { get; set; }
        public string nome_convenio { get; set; }
        /// <summary>
        /// Audit dates are nullable; user ids read 0 until set.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
