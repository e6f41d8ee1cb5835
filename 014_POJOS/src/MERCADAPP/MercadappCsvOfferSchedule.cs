/*
 * One offer row: numeric barcode, offer price, and start and end dates as text.
 */
namespace MERCADAPP
{
    public class MercadappCsvOfferSchedule
    {
        public long codigo_de_barras { get; set; }
        public decimal oferta { get; set; }
        public string data_inicio { get; set; }
        public string data_fim { get; set; }
    }
}
