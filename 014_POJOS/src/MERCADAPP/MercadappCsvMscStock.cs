/*
 * Decimal stock quantity keyed by a numeric store code.
 */
namespace MERCADAPP
{
    public class MercadappCsvMscStock
    {
        public long codigo_da_loja { get; set; }
        public decimal estoque { get; set; }
    }
}
