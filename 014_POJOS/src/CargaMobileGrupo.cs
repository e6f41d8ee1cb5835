/*
 * Holds one codgrupo with its name and company text, a guid_pos string and a foto byte array that
 * stays null until assigned.
 */
namespace POJOS
{
    public class CargaMobileGrupo
    {
        public int codgrupo { get; set; }
        public string grupo { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaMobileGrupo() { }
        public string guid_pos { get; set; }
        public byte[] foto { get; set; }
    }
}
