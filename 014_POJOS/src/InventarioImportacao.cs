/*
 * One imported inventory line with product id, Ean, name, unit cost, quantity and a stored Total.
 */
namespace POJOS
{
    public class InventarioImportacao
    {
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public decimal preco_custo { get; set; }
        public decimal quantidade { get; set; }
        public decimal Total { get; set; }
    }
}
