/*
 * Pairs a login id with a person id, the person's name and a password string.
 */
namespace POJOS
{
    public class LoginPessoa
    {
        public int IdLogin { get; set; }

        public int IdPessoa { get; set; }

        public string NomePessoa { get; set; }

        public string Senha { get; set; }
    }
}
