/*
 * Holds one count for a caixa_turnos_id and terminal_id with three decimal totals. total_diferenca
 * is a stored property and is not computed from the other two totals.
 */
using System;

namespace POJOS
{
    public class ConferenciaCaixa
    {
        public int caixa_turnos_id { get; set; }
        public int terminal_id { get; set; }
        public string nome_operador { get; set; }
        public DateTime? data_movimento { get; set; }
        public decimal total_caixa { get; set; }
        public decimal total_conferido { get; set; }
        public decimal total_diferenca { get; set; }


        public ConferenciaCaixa() { }


    }
}
