namespace POJOS
{
    /// <summary>
    /// Cash flow list item for the dashboard (only listed by its callers).
    /// </summary>
    public class ValviRiaFluxoCaixa
    {
    }
}
