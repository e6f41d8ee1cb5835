/*
 * Eight strings, dates and numbers included, so Data_Inicio, Data_Fim and Ano_Ato are neither
 * parsed nor checked here.
 */
namespace POJOS
{
    public class jNCMDetalhe
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Data_Inicio { get; set; }
        public string Data_Fim { get; set; }
        public string Tipo_Ato { get; set; }
        public string Res_Camex { get; set; }
        public string Numero_Ato { get; set; }
        public string Ano_Ato { get; set; }
    }
}
