/*
 * Named IPI type holding entry and exit CST codes and an initial and final enquadramento code as
 * ints, with no audit fields.
 */
namespace POJOS
{
    public class TipoIpi
    {
        public int tipo_ipi_id { get; set; }
        public string nome_tipo_ipi { get; set; }
        public int cod_cst_ipi_entrada { get; set; }
        public int cod_cst_ipi_saida { get; set; }
        public int cod_enquadramento_ipi_final { get; set; }
        public int cod_enquadramento_ipi_inicial { get; set; }
    }
}
