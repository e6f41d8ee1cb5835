/*
 * Product group payload with its ERP code, name and active flag.
 */
namespace INTEGRACOES.RALLAVIK.DTO.Core.Requests
{
    public class GrupoRequest
    {
        public string codigo_erp { get; set; }

        public string nome_grupo { get; set; }

        public bool ativo { get; set; }
    }
}
