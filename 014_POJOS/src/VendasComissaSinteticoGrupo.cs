namespace POJOS
{
    /// <summary>
    /// Commission report line grouped by a name (group, city, customer or route): sale total and commission.
    /// </summary>
    public class VendasComissaSinteticoGrupo
    {
        public string nome { get; set; }
        public decimal total_venda { get; set; }
        public decimal comissao { get; set; }
    }
}
