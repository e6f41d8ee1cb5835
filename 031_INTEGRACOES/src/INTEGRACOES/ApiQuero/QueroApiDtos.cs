/*
 * Newtonsoft.Json shapes for the ApiQuero order API. RequestCancellationBody is sent as a request
 * body. The other types describe an order's totals, payments, customer and delivery, each read
 * from the camelCase key in its JsonProperty. MoneyDto is the value-plus-currency piece that every
 * TotalDto amount reuses, and PhoneDto and AddressDto sit inside the customer and the delivery. No
 * type holds logic or shared state; every member is a plain settable property.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace INTEGRACOES.ApiQuero
{
    /// <summary>Body of the order cancellation request.</summary>
    public class RequestCancellationBody
    {
        [JsonProperty("reason")] public string Reason { get; set; }
        [JsonProperty("cancellationCode")] public string CancellationCode { get; set; }
    }

    /// <summary>An amount with its currency.</summary>
    public class MoneyDto
    {
        /// <summary>
        /// Value is a non-nullable decimal, so a reply without "value" reads as 0, the same as a
        /// real zero amount.
        /// </summary>
        [JsonProperty("value")] public decimal Value { get; set; }
        [JsonProperty("currency")] public string Currency { get; set; }
    }

    /// <summary>
    /// Each of the four amounts stays null when its key is missing from the JSON, so read
    /// OrderAmount?.Value rather than OrderAmount.Value.
    /// </summary>
    public class TotalDto
    {
        [JsonProperty("itemsPrice")] public MoneyDto ItemsPrice { get; set; }
        [JsonProperty("otherFees")] public MoneyDto OtherFees { get; set; }
        [JsonProperty("discount")] public MoneyDto Discount { get; set; }
        [JsonProperty("orderAmount")] public MoneyDto OrderAmount { get; set; }
    }

    public class PaymentsDto
    {
        /// <summary>
        /// Methods is null, not empty, when "methods" is absent.
        /// </summary>
        [JsonProperty("methods")] public List<PaymentMethodDto> Methods { get; set; }
    }

    public class PaymentMethodDto
    {
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("method")] public string Method { get; set; }
        [JsonProperty("value")] public decimal Value { get; set; }
        [JsonProperty("currency")] public string Currency { get; set; }
        [JsonProperty("methodInfo")] public string MethodInfo { get; set; }
        /// <summary>
        /// ChangeFor is nullable, so a missing "changeFor" (null) can be told apart from an
        /// explicit 0.
        /// </summary>
        [JsonProperty("changeFor")] public decimal? ChangeFor { get; set; }
    }

    public class CustomerDto
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("documentNumber")] public string DocumentNumber { get; set; }
        [JsonProperty("phone")] public PhoneDto Phone { get; set; }
        /// <summary>
        /// Stays null when the count is not sent.
        /// </summary>
        [JsonProperty("ordersCountOnMerchant")] public int? OrdersCountOnMerchant { get; set; }
    }

    public class PhoneDto
    {
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("extension")] public string Extension { get; set; }
    }

    public class DeliveryDto
    {
        [JsonProperty("deliveredBy")] public string DeliveredBy { get; set; }
        [JsonProperty("deliveryAddress")] public AddressDto DeliveryAddress { get; set; }
        /// <summary>
        /// Newtonsoft parses ISO date strings into these; an absent or null key leaves them null.
        /// </summary>
        [JsonProperty("estimatedDeliveryDateTime")] public DateTime? EstimatedDeliveryDateTime { get; set; }
        [JsonProperty("deliveryDateTime")] public DateTime? DeliveryDateTime { get; set; }
    }

    public class AddressDto
    {
        [JsonProperty("formattedAddress")] public string FormattedAddress { get; set; }
        [JsonProperty("street")] public string Street { get; set; }
        /// <summary>
        /// Number is a string, so values such as "S/N" or "12A" survive deserialization.
        /// </summary>
        [JsonProperty("number")] public string Number { get; set; }
        [JsonProperty("district")] public string District { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("state")] public string State { get; set; }
        [JsonProperty("complement")] public string Complement { get; set; }
        [JsonProperty("reference")] public string Reference { get; set; }
        [JsonProperty("postalCode")] public string PostalCode { get; set; }
    }
}
