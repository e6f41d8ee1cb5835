namespace POJOS
{
    /// <summary>
    /// Sales-of-the-day list item for the dashboard (only listed by its callers).
    /// </summary>
    public class ValviRiaVendasDia
    {
    }
}
