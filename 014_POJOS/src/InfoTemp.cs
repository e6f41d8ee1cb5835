/*
 * Count and total size of temporary files, both kept as strings.
 */
namespace POJOS
{
    public class InfoTemp
    {
        public string quantidade_arquivos { get; set; }
        public string tamanho_arquivos { get; set; }
    }
}
