/*
 * Plain colour row with a name, a reference string and audit fields.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Colour of a product grid.
    /// </summary>
    public class Cor
    {
        public int cor_id { get; set; }
        public string nome_cor { get; set; }
        /// <summary>
        /// Reference is a string, so codes with letters or leading zeros fit.
        /// </summary>
        public string ref_cor { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
