/*
 * One address per object, keyed by pessoa_id, with city and state as text and the country held
 * both as an int code and as a name.
 */
namespace POJOS
{
    public class PessoaEndereco
    {
        public int pessoa_id { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string referencia { get; set; }
        public string bairro { get; set; }
        public string cep { get; set; }
        public string Cidade { get; set; }
        public string codibge { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// An int, so it reads 0 when no country code was set.
        /// </summary>
        public int codigo_pais { get; set; }
        public string nome_pais { get; set; }
    }
}
