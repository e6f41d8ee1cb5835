/*
 * Holds one product line with quantity, price, total, CFOP and input ICMS; total is stored, not
 * computed as quantity times price.
 */
namespace POJOS
{
    public class NfEntradaPartesBoi
    {
        public int produto_id { get; set; }

        public decimal quantidade { get; set; }

        public decimal preco { get; set; }

        public decimal total { get; set; }

        public string cfop { get; set; }

        public decimal icms_entrada { get; set; }
    }
}
