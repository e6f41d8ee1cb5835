/*
 * Same fields as ListaImpressaoComanda plus lugar; the two types are unrelated, so neither
 * converts to the other.
 */
namespace POJOS
{
    public class ImprimeComanda
    {
       public  string nome_impressora { get; set; }
       public  string nome_cardapio { get; set; }
       public  decimal quantidade { get; set; }
       public  string observacao { get; set; }
       public  string lugar { get; set; }
    }
}
