/*
 * One stored line of text per record, labelled by registro and cnpj.
 */
namespace POJOS
{
    public class SpedFilial
    {
        public int sped_filial_id { get; set; }
        public string registro { get; set; }
        public string linha { get; set; }
        public string cnpj { get; set; }
    }
}
