/*
 * Pairs an integer code with its name.
 */
namespace POJOS
{
    public class EnquadramentoIpi
    {
        public int cod_enquadramento_ipi { get; set; }
        public string nome_enquadramento_ipi { get; set; }
    }
}
