/*
 * Pairs a cardapio_id with an impressora_id under its own row id and also carries the
 * nome_impressora text.
 */
namespace POJOS
{
    public class CardapioImpressora
    {
        public int cardapio_impressora_id { get; set; }
        public int cardapio_id { get; set; }
        public int impressora_id { get; set; }
        public string nome_impressora { get; set; }

        public CardapioImpressora() { }
    }
}
