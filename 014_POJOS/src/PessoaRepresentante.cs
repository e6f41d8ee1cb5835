/*
 * Links one representative's name, phone and e-mail to a person. Several rows may share a
 * pessoa_id.
 */
namespace POJOS
{
    public class PessoaRepresentante
    {
        public int pessoa_representante_id { get; set; }
        public int pessoa_id { get; set; }
        public string nome_representante { get; set; }
        public string telefone_representante { get; set; }
        public string email_representante { get; set; }
    }
}
