/*
 * Logic-free record; data is nullable while valor defaults to 0.
 */
using System;

namespace POJOS
{
    public class Gado
    {
        public int gado_id { get; set; }
        public string nome_gado { get; set; }
        public decimal valor { get; set; }
        public DateTime? data { get; set; }
    }
}
