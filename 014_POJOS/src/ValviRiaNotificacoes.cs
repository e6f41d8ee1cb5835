namespace POJOS
{
    /// <summary>
    /// Notification posted to the dashboard app.
    /// </summary>
    public class ValviRiaNotificacoes
    {
        public string cnpj { get; set; }
        public string titulo { get; set; }
        public string categoria { get; set; }
        public string descricao { get; set; }
        public string url { get; set; }
        public string usuario { get; set; }
    }
}
