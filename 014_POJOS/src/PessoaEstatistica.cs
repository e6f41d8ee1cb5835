/*
 * One point of a monthly series: a MesAno text label and its decimal Total.
 */
namespace POJOS
{
    public class PessoaEstatistica
    {
        public string MesAno { get; set; }
        public decimal Total { get; set; }
    }
}
