/*
 * Links the product in produto_id to a second product in produto_id_2, with a kit quantity,
 * discount and prices.
 */
namespace POJOS
{
    public class ProdutoKit
    {
        public int produto_kit_id { get; set; }
        public int produto_id { get; set; }
        public int produto_id_2 { get; set; }
        public decimal quantidade_kit { get; set; }
        public decimal desconto_kit { get; set; }
        public decimal preco_venda_kit { get; set; }
        public string preco_venda_padrao { get; set; }
        /// <summary>
        /// A public field, not an auto-property. Reflection that lists only properties, such as
        /// Type.GetProperties, skips it.
        /// </summary>
        public decimal preco_venda_normal;
        public string nome_produto { get; set; }
    }
}
