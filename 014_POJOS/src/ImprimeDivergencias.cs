/*
 * One discrepancy-report line with the product description, Ean, kind, and the current and new
 * values as text.
 */
namespace POJOS
{
    public class ImprimeDivergencias
    {
        public string Descricao { get; set; }
        public string Ean { get; set; }
        public string Tipo { get; set; }
        public string Atual { get; set; }
        public string Novo { get; set; }
    }
}
