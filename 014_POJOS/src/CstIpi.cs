/*
 * Pairs an integer code with a name and a type string.
 */
namespace POJOS
{
    public class CstIpi
    {
        public int cod_cst_ipi { get; set; }
        public string nome_ipi { get; set; }
        public string tipo { get; set; }
    }
}
