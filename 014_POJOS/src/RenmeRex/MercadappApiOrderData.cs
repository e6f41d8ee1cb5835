/*
 * One order nesting the RenmeRex client, item list and online-payment record. Dates and money
 * fields are strings, so sorting or totals need explicit parsing. items and online_buy are not
 * initialized and can be null.
 */
using System.Collections.Generic;

namespace RenmeRex
{
    public class MercadappApiOrderData
    {
        public int id { get; set; }
        public string created_at { get; set; }
        public string delivered_at { get; set; }
        public string delivered_at_time { get; set; }
        public string payment_type_description { get; set; }
        public string custom_bag { get; set; }
        public string delivery_type { get; set; }
        public string delivery_tax_calculation_method { get; set; }
        /// <summary>
        /// Typed as object, so its value may be null or any runtime type.
        /// </summary>
        public object drivethru_method { get; set; }
        public int number_of_times_sent_to_pdv { get; set; }
        public bool is_online_buy { get; set; }
        public string payment_number_of_parcels { get; set; }
        public int payment_type_market_system_code { get; set; }
        public string service_tax { get; set; }
        public string delivery_tax { get; set; }
        public string total_taxes { get; set; }
        public string subtotal { get; set; }
        public string total_discounts { get; set; }
        public string pdv_subtotal_with_unitary_price_and_amount { get; set; }
        public string total_price_using_new_subtotal { get; set; }
        public string total_price { get; set; }
        public string order_total_difference { get; set; }
        /// <summary>
        /// Resolves to RenmeRex.MercadappApiClient, not the MERCADAPP copy, since this namespace's
        /// own type wins.
        /// </summary>
        public MercadappApiClient client { get; set; }
        public List<MercadappApiItem> items { get; set; }
        public MercadappApiOnlineBuy online_buy { get; set; }
    }
}
