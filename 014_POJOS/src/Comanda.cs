/*
 * Holds one line of a comanda_id with product, garcon_id and guia_id, quantity, price, head count
 * and table text. produto_id is a string here, while other classes in this document use int.
 */
namespace POJOS
{
    public class Comanda
    {
        public int comanda_id { get; set; }
        public string produto_id { get; set; }
        public int garcon_id { get; set; }
        public int guia_id { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public int quantidade_pessoas { get; set; }
        public string mesa { get; set; }
        public string lugar { get; set; }
        public string obs { get; set; }
        public string lista_pizza { get; set; }
        public string baixado { get; set; }

        public Comanda() { }
    }
}
