namespace POJOS
{
    /// <summary>
    /// System user sent to the dashboard app: login, blocked and admin flags (0/1), company and module status.
    /// </summary>
    public class ValviRiaUsuario
    {
        public int usuario_id { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }
        public int bloqueado { get; set; }
        public int admin { get; set; }
        public string cnpj { get; set; }
        public string razao_social { get; set; }
        public string modulo_ativado { get; set; }
    }
}
