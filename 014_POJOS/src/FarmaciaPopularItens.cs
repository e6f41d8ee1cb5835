/*
 * Item record tied to a FarmaciaPopular through farmacia_popular_id; that key is a plain int, so
 * nothing here checks that the header exists.
 */
namespace POJOS
{
    public class FarmaciaPopularItens
    {
        public int farmacia_popular_itens_id { get; set; }
        public int farmacia_popular_id { get; set; }
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public string ean_principal { get; set; }
        public decimal preco_venda { get; set; }
        public decimal quantidade_prescrita { get; set; }
        public decimal total_autorizado { get; set; }
        public decimal quantidade_solicitada { get; set; }
    }
}
