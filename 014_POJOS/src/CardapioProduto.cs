/*
 * Ties a produto_id to a cardapio_id with a quantity, a price and a pizza text value.
 */
namespace POJOS
{
    public class CardapioProduto
    {
        public int cardapio_produto_id { get; set; }
        public int cardapio_id { get; set; }
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public string pizza { get; set; }
        /// <summary>
        /// Held as a string, while preco_venda above is decimal, so using it as a number needs a
        /// parse.
        /// </summary>
        public string preco_venda_produto { get; set; }


        public CardapioProduto() { }
    }
}
