namespace POJOS
{
    /// <summary>
    /// Monthly revenue and expense totals sent to the dashboard: sales, cost of goods, returns and expenses.
    /// </summary>
    public class ValviRiaReceitaDespesa
    {
        public string cnpj { get; set; }
        public int mes { get; set; }
        public int ano { get; set; }
        public decimal vendas { get; set; }
        public decimal cmv { get; set; }
        public decimal devolucoes { get; set; }
        public decimal despesas { get; set; }
    }
}
