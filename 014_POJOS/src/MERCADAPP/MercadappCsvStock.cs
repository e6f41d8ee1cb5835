/*
 * Pairs a numeric barcode with a decimal stock quantity.
 */
namespace MERCADAPP
{
    public class MercadappCsvStock
    {
        public long codigo_de_barras { get; set; }
        public decimal estoque { get; set; }
    }
}
