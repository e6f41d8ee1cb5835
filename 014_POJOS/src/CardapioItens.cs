/*
 * Holds one line keyed by cardapio_id with quantity, price, commissions and text fields.
 * ConfigFrenteCaixa keeps a static List of these in ListaCardapioProdutoTemp.
 */
namespace POJOS
{
    public class CardapioItens
    {
        public int cardapio_id { get; set; }
        public string nome_cardapio { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public string observacao { get; set; }
        public string lugar { get; set; }
        public decimal comissao_garcon { get; set; }
        public decimal comissao_guia { get; set; }
        public int vendedor_id { get; set; }
        public string pizza_mista { get; set; }
        public string origem { get; set; }

        public CardapioItens() { }
    }
}
