/*
 * Holds one city row, and codcidade is text, not a number.
 */
namespace POJOS
{
    public class CargaMobileCidade
    {
        public string codcidade { get; set; }
        public string nome_cidade { get; set; }
        public string uf { get; set; }

        public CargaMobileCidade() { }
    }
}
