/*
 * One sales-monitor report line per terminal, with the date, terminal id and name, login, shift,
 * opening and closing times as text, and an amount.
 */
using System;

namespace POJOS
{
    public class ImprimeMonitorVendas
    {
        public DateTime? Data { get; set; }
        public int terminal_id { get; set; }
        public string nome_terminal { get; set; }
        public string nome_login { get; set; }
        public string turno { get; set; }
        public string hora_abertura { get; set; }
        public string hora_fechamento { get; set; }
        public decimal Valor { get; set; }
    }
}
