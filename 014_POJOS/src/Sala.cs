/*
 * Logic-free record of an int id and two strings.
 */
namespace POJOS
{
    public class Sala
    {
        public  int sala_id { get; set; }
        public  string nome_sala { get; set; }
        public  string observacao { get; set; }
    }
}
