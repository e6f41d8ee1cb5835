/*
 * Logic-free record of an int id plus code and name strings.
 */
namespace POJOS
{
    public class Generico
    {
        public int generico_id { get; set; }
        public string codigo_generico { get; set; }
        public string nome_generico { get; set; }
    }
}
