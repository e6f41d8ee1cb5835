/*
 * Product payload with ERP code, name, main EAN, a group id and an active flag.
 */
namespace INTEGRACOES.RALLAVIK.DTO.Core.Requests
{
    public class ProdutoRequest
    {
        public string codigo_erp { get; set; }

        public string nome_produto { get; set; }

        public string ean_principal { get; set; }

        public string grupoId { get; set; }

        public bool ativo { get; set; }
    }
}
