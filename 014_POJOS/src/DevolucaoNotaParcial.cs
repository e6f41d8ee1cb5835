/*
 * One product line of a partial return, with product id and name, quantity, unit value and total.
 */
namespace POJOS
{
    public class DevolucaoNotaParcial
    {
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public decimal quantidade { get; set; }
        public decimal valor { get; set; }
        public decimal total { get; set; }
    }
}
