namespace POJOS
{
    /// <summary>
    /// Top-10 product by quantity sent to the dashboard.
    /// </summary>
    public class ValviRiaprodutosTop10Quantidade
    {
        public string cnpj { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco { get; set; }
    }
}
