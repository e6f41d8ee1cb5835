/*
 * Plain header row of a stock count; every id is an int that reads 0 until set.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Stock count (balance) header.
    /// </summary>
    public class Balanco
    {
        public int balanco_id { get; set; }
        /// <summary>
        /// Nullable, so a count with no date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? data_balanco { get; set; }
        public string nome_balanco { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int empresa_id { get; set; }
    }
}
