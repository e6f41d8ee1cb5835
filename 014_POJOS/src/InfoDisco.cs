/*
 * Free and total disk space, kept as unparsed strings.
 */
namespace POJOS
{
    public class InfoDisco
    {
        public string espaco_livre { get; set; }
        public string espaco_total { get; set; }
    }
}
