/*
 * Pairs a person, through IdPessoa, with a Login and Senha string pair.
 */
namespace POJOS
{
    public class PessoaLogin
    {
        public int IdPessoaLogin { get; set; }
        public int IdPessoa { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
    }
}
