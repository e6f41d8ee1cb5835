/*
 * One order line whose quantities, prices and discounts are all strings. Any arithmetic first
 * needs parsing with an explicit culture so decimal separators are read correctly.
 */
namespace RenmeRex
{
    public class MercadappApiItem
    {
        public string market_system_code { get; set; }
        public string unit { get; set; }
        public string selling_unit { get; set; }
        public string product_description { get; set; }
        public string bar_code { get; set; }
        public string amount { get; set; }
        public string gross_price { get; set; }
        public string price { get; set; }
        public string unitary_price_with_discount { get; set; }
        public string total_price { get; set; }
        public string new_unitary_price_with_discount { get; set; }
        public string promotional_relative_discount { get; set; }

        public string total_discount { get; set; }
    }
}
