namespace POJOS
{
    /// <summary>
    /// Bank remittance file sent: its sequence number.
    /// </summary>
    public class RemessaEnviada
    {
        public int remessa_enviada_id { get; set; }
        public int numero_remessa { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int empresa_id { get; set; }
    }
}
