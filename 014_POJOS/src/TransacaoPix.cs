/*
 * Carries one PIX charge linked to a sale note, company and terminal. The gateway status and the
 * local status are kept in separate fields, and nothing here computes either one.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// PIX transaction of a sale with its gateway status.
    /// </summary>
    public class TransacaoPix
    {
        public int transacao_pix_id { get; set; }
        public string integradora { get; set; }
        public decimal valor { get; set; }
        public int empresa_id { get; set; }
        public int nf_saida_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public string sincronizado { get; set; }
        public string transacao_uuid { get; set; }
        public string status { get; set; }
        public string status_transacao_local { get; set; }
        public int terminal_id { get; set; }
        /// <summary>
        /// Not nullable, unlike data_cadastro, so an approval date that was never set reads as
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime data_aprovacao { get; set; }
    }
}
