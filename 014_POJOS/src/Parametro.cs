/*
 * Holds three settings: PesquisaInstanea is a string flag, and an unset
 * TotalMaximoRegistroPesquisa is 0.
 */
namespace POJOS
{
    public class Parametro
    {
        public string PesquisaInstanea { get; set; }

        public int TotalMaximoRegistroPesquisa { get; set; }

        public string CaminhoFoto { get; set; }
       
    }
}
