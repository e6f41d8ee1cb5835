/*
 * Numeric barcode plus description; a long keeps no leading zeros, so 0789 is stored as 789.
 */
namespace MERCADAPP
{
    public class MercadappCsvCreateProduct
    {
        public long codigo_de_barras { get; set; }
        public string descricao { get; set; }
    }
}
