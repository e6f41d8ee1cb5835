/*
 * One prefix range from prefixo_inicial to prefixo_final, with a country name and an ind_esp int.
 */
namespace POJOS
{
    public class TabelaGS1
    {
        public int tabela_gs1_id { get; set; }
        public int prefixo_inicial { get; set; }
        public int prefixo_final { get; set; }
        public int ind_esp { get; set; }
        public string pais { get; set; }
    }
}
