namespace POJOS
{
    /// <summary>
    /// Net profit list item sent to the dashboard (only listed by its callers).
    /// </summary>
    public class ValviRiaLucroLiquido
    {
    }
}
