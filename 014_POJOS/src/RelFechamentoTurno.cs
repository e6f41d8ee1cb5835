/*
 * Row for a terminal turno with amounts, a tipo, a note number, and observacao and hora as text.
 */
using System;

namespace POJOS
{
    public class RelFechamentoTurno
    {
        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue; the time sits separately in
        /// the hora string.
        /// </summary>
        public DateTime DataMovimento { get; set; }
        public int terminal_id { get; set; }
        public string Terminal { get; set; }
        public int turno { get; set; }
        public decimal valor { get; set; }
        public decimal valorCaixa { get; set; }
        public string tipo { get; set; }
        public int nf_saida { get; set; }
        public decimal valorVenda { get; set; }
        public string observacao { get; set; }
        public string hora { get; set; }
    }
}
