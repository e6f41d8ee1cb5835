/*
 * Holds a nome_cidade, an estado text and a text cod_cidade.
 */
namespace POJOS
{
    public class Cidade
    {
        public string nome_cidade { get; set; }
        public string estado { get; set; }
        public string cod_cidade { get; set; }

        public Cidade() { }
    }
}
