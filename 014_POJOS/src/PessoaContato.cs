/*
 * Holds one person's contact channels as free-text strings keyed by pessoa_id. No format is
 * checked, so any of them may be null or empty.
 */
namespace POJOS
{
    public class PessoaContato
    {
        public int pessoa_id { get; set; }
        public string nome_contato { get; set; }
        public string telefone_celular { get; set; }
        public string telefone_residencial { get; set; }
        public string telefone_comercial { get; set; }
        public string facebook { get; set; }
        public string whatsapp { get; set; }
        public string email { get; set; }
        public string site { get; set; }
        public string linkedin { get; set; }
        public string skype { get; set; }
    }
}
