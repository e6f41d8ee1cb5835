/*
 * Quotation header holding its creator, creation date and company as plain values.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Price quotation header.
    /// </summary>
    public class Cotacao
    {
        public int cotacao_id { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int empresa_id { get; set; }
    }
}
