/*
 * Describes one product-level error with product id, main EAN, product name and error text, all
 * stored as strings.
 */
namespace POJOS
{
    public class ManistacaoNotaErros
    {
        public string produto_id { get; set; }

        public string ean_principal { get; set; }

        public string nome_produto { get; set; }

        public string descricao_erro { get; set; }
    }
}
