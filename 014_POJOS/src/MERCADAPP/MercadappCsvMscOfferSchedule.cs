/*
 * Offer price for one barcode, with start and end dates held as unparsed strings.
 */
namespace MERCADAPP
{
    public class MercadappCsvMscOfferSchedule
    {
        public long codigo_de_barras { get; set; }
        public decimal oferta { get; set; }
        public string data_inicio { get; set; }
        public string data_fim { get; set; }
    }
}
