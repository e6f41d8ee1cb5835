/*
 * Price keyed by a numeric store code rather than by a barcode.
 */
namespace MERCADAPP
{
    public class MercadappCsvMscPrice
    {
        public long codigo_da_loja { get; set; }
        public decimal preco { get; set; }
    }
}
