namespace POJOS
{
    /// <summary>
    /// Monthly sales and cost totals (total_custo = cost, total_custo2 = final cost) for the dashboard.
    /// </summary>
    public class RelLucroLiquido
    {
        public int mes { get; set; }
        public int ano { get; set; }
        public decimal total_venda { get; set; }
        public decimal total_custo { get; set; }
        public decimal total_custo2 { get; set; }
    }
}
