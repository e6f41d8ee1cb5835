/*
 * One line of EAN, product name, quantity and a note used for invoice validation.
 */
namespace POJOS
{
    public class NFeValidacaoColetor
    {
        public string Ean { get; set; }
        public string NomeProduto { get; set; }
        public decimal Quantidade { get; set; }
        public string Observacao { get; set; }
    }
}
