/*
 * Barcode and price, plus an integer market system code.
 */
namespace MERCADAPP
{
    public class MercadappCsvPrice
    {
        public long codigo_de_barras { get; set; }
        public decimal preco { get; set; }
        public int market_system_code { get; set; }
    }
}
