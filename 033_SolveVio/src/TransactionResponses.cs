using System.Collections.Generic;
using Newtonsoft.Json;

namespace SolveVio
{
    // Replies of the discount-transaction and ERP-data endpoints, and the items sent to pre-apply,
    // as the PDV and the scheduler read and fill them.

    public class ConfirmResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }
    }

    /// <summary>
    /// Reply of start, message and pre-apply: the transaction id and the message to show, with the
    /// answers (tags) the operator may send back through Message.
    /// </summary>
    public class BaseTransactionResponse
    {
        [JsonProperty("transaction_id")]
        public string TransactionId { get; set; }

        [JsonProperty("should_display_message")]
        public bool ShouldDisplayMessage { get; set; }

        [JsonProperty("message")]
        public TransactionMessage Message { get; set; } = new TransactionMessage();
    }

    public class TransactionMessage
    {
        [JsonProperty("text")]
        public string Text { get; set; } = "";

        /// <summary>True when the message asks the operator to type a value.</summary>
        [JsonProperty("input")]
        public bool Input { get; set; }

        /// <summary>Names the value asked for, such as "document_no".</summary>
        [JsonProperty("input_field_identifier")]
        public string InputFieldIdentifier { get; set; } = "";

        [JsonProperty("responses")]
        public List<MessageResponse> Responses { get; set; } = new List<MessageResponse>();
    }

    public class MessageResponse
    {
        [JsonProperty("tag")]
        public string Tag { get; set; }

        [JsonProperty("end_message_flow")]
        public bool EndMessageFlow { get; set; }
    }

    public class ItemPreApply
    {
        [JsonProperty("ean")]
        public string Ean { get; set; }

        [JsonProperty("sku")]
        public string Sku { get; set; }

        [JsonProperty("quantity")]
        public decimal Quantity { get; set; }

        [JsonProperty("packing_quantity")]
        public decimal PackingQuantity { get; set; }

        [JsonProperty("total_value")]
        public decimal TotalValue { get; set; }
    }

    /// <summary>
    /// Reply of apply: the discounts granted on the sale, per item, and the lines to print on the
    /// receipt.
    /// </summary>
    public class TransactionApplyResponse
    {
        /// <summary>True when the customer was identified in the loyalty programme.</summary>
        [JsonProperty("loyalty")]
        public bool Loyalty { get; set; }

        /// <summary>Discount on the whole sale; null when there is none.</summary>
        [JsonProperty("absolute")]
        public Discount Absolute { get; set; }

        /// <summary>Cashback paid as a payment form; null when there is none.</summary>
        [JsonProperty("payment_discount")]
        public Discount PaymentDiscount { get; set; }

        [JsonProperty("items")]
        public List<ItemApply> Items { get; set; } = new List<ItemApply>();

        [JsonProperty("printer_lines")]
        public List<PrinterLines> PrinterLines { get; set; } = new List<PrinterLines>();
    }

    public class Discount
    {
        [JsonProperty("discount_value")]
        public decimal DiscountValue { get; set; }
    }

    public class ItemApply
    {
        [JsonProperty("ean")]
        public string Ean { get; set; }

        [JsonProperty("discount_value")]
        public decimal DiscountValue { get; set; }

        [JsonProperty("total_value_without_discount")]
        public decimal TotalValueWithoutDiscount { get; set; }
    }

    public class PrinterLines
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
