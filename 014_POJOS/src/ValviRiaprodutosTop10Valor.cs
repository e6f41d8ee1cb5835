namespace POJOS
{
    /// <summary>
    /// Top-10 product by sales value sent to the dashboard.
    /// </summary>
    public class ValviRiaprodutosTop10Valor
    {
        public string cnpj { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public decimal preco { get; set; }
        public decimal valor { get; set; }
    }
}
