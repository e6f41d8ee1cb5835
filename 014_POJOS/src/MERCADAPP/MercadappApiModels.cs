/*
 * Declares the MERCADAPP-namespace models. They cover an OAuth token with expiry and merge
 * helpers, an order reply (a list of dictionaries of order data, each nesting a client, items and
 * online payment), a batch status record, and small stock and order-number types. Only the token
 * class holds logic; the others are property bags whose unset fields keep their type defaults.
 */
using System;
using System.Collections.Generic;
using RenmeRex;

namespace MERCADAPP
{
    /// <summary>
    /// Same token model as the RenmeRex namespace copy; both copies must be changed together so
    /// they stay in step.
    /// </summary>
    public class MercadappOauthTokenResponse
    {
        public string access_token { get; set; }
        public int created_at { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
        public string token_type { get; set; }
        /// <summary>
        /// Compares now against created_at plus expires_in, both read as seconds after the Unix
        /// epoch. For example, created_at 1000 and expires_in 3600 give an expiry 4600 seconds
        /// after it.
        /// </summary>
        public bool expired
        {
            get {
                // Missing or non-positive times count as not expired. After Logout both are zero,
                // so a cleared token also reports false.
                if (created_at <= 0 || expires_in <= 0)
                {
                    return false;
                }

                // The sum uses int arithmetic. In the default unchecked context, a total past
                // int.MaxValue wraps negative, lands before the epoch and so reads as expired.
                DateTime expiresAt = new DateTime(1970, 1, 1).AddSeconds(created_at + expires_in);
                return DateTime.UtcNow > expiresAt;
            }
        }

        /// <summary>
        /// Resets every field to its default on this same instance and returns it, so every holder
        /// of the reference sees the cleared token.
        /// </summary>
        public MercadappOauthTokenResponse Logout()
        {
            access_token = null;
            created_at = 0;
            expires_in = 0;
            refresh_token = null;
            scope = null;
            token_type = null;
            return this;
        }

        /// <summary>
        /// Merges data over this instance: only non-null strings and positive times replace current
        /// values, so a reply without refresh_token keeps the stored one. data must be non-null,
        /// since it is dereferenced at once.
        /// </summary>
        public MercadappOauthTokenResponse Patch(MercadappOauthTokenResponse data)
        {
            if (data.access_token != null) access_token = data.access_token;
            // Because zero never overwrites, Patch can never clear a time; only Logout resets it.
            if (data.created_at > 0) created_at = data.created_at;
            if (data.expires_in > 0) expires_in = data.expires_in;
            if (data.refresh_token != null) refresh_token = data.refresh_token;
            if (data.scope != null) scope = data.scope;
            if (data.token_type != null) token_type = data.token_type;
            return this;
        }
    }

    public class MercadappApiPostOrdersResponse
    {
        /// <summary>
        /// Starts as an empty list rather than null; each entry maps string keys to order data.
        /// </summary>
        public List<Dictionary<string, MercadappApiOrderData>> orders { get; set; } = new List<Dictionary<string, MercadappApiOrderData>>();
    }

    /// <summary>
    /// Same shape as RenmeRex.MercadappApiClient; the two are separate types and do not convert
    /// into each other.
    /// </summary>
    public class MercadappApiClient
    {
        public int id { get; set; }
        public string phone_number { get; set; }
        /// <summary>
        /// Typed as object, so the value can be null or any runtime type and needs a type test
        /// before use.
        /// </summary>
        public object second_phone_number { get; set; }
        public string email { get; set; }
        public string preferences { get; set; }
        public object state_registration { get; set; }
        public bool exempted_from_state_registration { get; set; }
        public string visitor_identifier { get; set; }
        public bool club_member { get; set; }
        public string name { get; set; }
        public string cpf { get; set; }
        public bool is_cnpj { get; set; }
        public MercadappApiAddress address { get; set; }
    }

    public class MercadappApiItem
    {
        public string market_system_code { get; set; }
        public string unit { get; set; }
        public string selling_unit { get; set; }
        public string product_description { get; set; }
        public string bar_code { get; set; }
        /// <summary>
        /// Quantities and prices are strings; totals need parsing with an explicit culture so
        /// decimal separators are read as intended.
        /// </summary>
        public string amount { get; set; }
        public string gross_price { get; set; }
        public string price { get; set; }
        public string unitary_price_with_discount { get; set; }
        public string total_price { get; set; }
        public string new_unitary_price_with_discount { get; set; }
        public string promotional_relative_discount { get; set; }
        public string total_discount { get; set; }
    }

    public class MercadappApiOnlineBuy
    {
        public string nsu { get; set; }
        public string brand { get; set; }
        public string authorization_code { get; set; }
    }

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
        /// client, items and online_buy bind to the classes declared in this namespace, not the
        /// RenmeRex copies, because a namespace's own types take precedence over imported ones.
        /// </summary>
        public MercadappApiClient client { get; set; }
        public List<MercadappApiItem> items { get; set; }
        public MercadappApiOnlineBuy online_buy { get; set; }
    }

    public class MercadappApiAttachment
    {
        public string url { get; set; }
    }

    public class MercadappApiBatchesResponse
    {
        public int id { get; set; }
        public int market_id { get; set; }
        public int user_id { get; set; }
        public bool success { get; set; }
        public string kind { get; set; }
        public string stamp { get; set; }
        public MercadappApiAttachment attachment { get; set; }
        /// <summary>
        /// Start and finish are nullable while created_at and updated_at are not, so an absent
        /// creation time reads as DateTime.MinValue.
        /// </summary>
        public DateTime? started_at { get; set; }
        public DateTime? finished_at { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        public object extras { get; set; }
        public string error_messages { get; set; }
        public string status { get; set; }
        public int progress_percentage { get; set; }
        public object emergency { get; set; }
        public object lines { get; set; }
        public object io_message_id { get; set; }
    }

    /// <summary>
    /// Inherits all members of POJOS.ProdutoEstoque and adds the principal EAN as text.
    /// </summary>
    public class Mercadapp_csv_stock : POJOS.ProdutoEstoque
    {
        public string ean_principal { get; set; }
    }

    public class Order
    {
        public string pdv_number { get; set; }
    }

    /// <summary>
    /// Wraps an Order so that its pdv_number sits one level down, as order.pdv_number.
    /// </summary>
    public class send_number_order
    {
        public Order order { get; set; }
    }
}
