/*
 * Four-field record; quantidade is decimal, so fractional amounts such as 0.5 fit.
 */
using System;

namespace POJOS
{
    public class ListaImpressaoComanda
    {
        public  String nome_impressora { get; set; }
        public  string nome_cardapio { get; set; }
        public  decimal quantidade { get; set; }
        public  string observacao { get; set; }
    }
}
