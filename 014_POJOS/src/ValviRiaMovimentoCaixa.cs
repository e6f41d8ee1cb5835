/*
 * Holds one cash register shift summary per cnpj, terminal and turno, with average ticket, receipt
 * count, cancelled total, amount, operator and times.
 */
namespace POJOS
{
    public class ValviRiaMovimentoCaixa
    {
        public string cnpj { get; set; }
        public int terminal_id { get; set; }
        public int turno_id { get; set; }
        public int turno { get; set; }
        public string nome_terminal { get; set; }
        public decimal ticket_medio { get; set; }
        public int quantidade_cupons { get; set; }
        public decimal total_cancelado { get; set; }
        public decimal valor { get; set; }
        /// <summary>
        /// Dates and times are strings, so their format is whatever the source supplied.
        /// </summary>
        public string data_movimento { get; set; }
        public string hora_abertura { get; set; }
        public string hora_fechamento { get; set; }
        public string operador { get; set; }
        public string data_encerramento { get; set; }
    }
}
