/*
 * Holds the header of one stock transfer. Its origin and destination are each given as both a
 * company and a stock location.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Stock transfer header between companies or stock locations.
    /// </summary>
    public class Transferencia
    {
        public int transferencia_id { get; set; }
        public DateTime data_transferencia { get; set; }
        public int empresa_origem_id { get; set; }
        public int empresa_destino_id { get; set; }
        public int local_estoque_origem_id { get; set; }
        public int local_estoque_destino_id { get; set; }
        public string status_transferencia { get; set; }
        public int usuario_cadastro_id { get; set; }
        /// <summary>
        /// A separate field from the origin and destination companies, so it can hold a value
        /// different from both.
        /// </summary>
        public int empresa_id { get; set; }
    }
}
