namespace POJOS
{
    /// <summary>
    /// Dashboard app subscription status returned by the app: trial flag and whether the module is active.
    /// </summary>
    public class ValviRiaAssinatura
    {
        public string assinatura_trial { get; set; }
        public string modulo_ativado { get; set; }
    }
}
