namespace POJOS
{
    /// <summary>
    /// Daily sales of a terminal for the dashboard; the date goes as text.
    /// </summary>
    public class ValviRiaVendaDiaria
    {
        public string cnpj { get; set; }
        public string data { get; set; }
        public int terminal_id { get; set; }
        public string nome_terminal { get; set; }
        public decimal ticket_medio { get; set; }
        public decimal valor { get; set; }
    }
}
