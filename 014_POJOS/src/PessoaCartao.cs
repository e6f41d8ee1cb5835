namespace POJOS
{
    /// <summary>
    /// Card code given to a person, with the person's name for display.
    /// </summary>
    public class PessoaCartao
    {
        public int pessoa_id { get; set; }
        public string codigo_cartao { get; set; }
        public string nome_pessoa { get; set; }
    }
}
