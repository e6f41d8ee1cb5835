namespace POJOS
{
    /// <summary>
    /// Top-10 product group by sales sent to the dashboard.
    /// </summary>
    public class ValviRiaGruposTop10
    {
        public string cnpj { get; set; }
        public string grupo { get; set; }
        public decimal valor { get; set; }
        public decimal quantidade { get; set; }
    }
}
