namespace POJOS
{
    /// <summary>
    /// Monthly sales with cost and final cost sent to the dashboard.
    /// </summary>
    public class ValviRiaVendasAnual
    {
        public string cnpj { get; set; }
        public int ano { get; set; }
        public int mes { get; set; }
        public decimal valor_venda { get; set; }
        public decimal custo_liquido { get; set; }
        public decimal custo_final { get; set; }
    }
}
