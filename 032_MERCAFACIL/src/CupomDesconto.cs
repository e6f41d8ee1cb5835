using Newtonsoft.Json;

namespace MERCAFACIL
{
    /// <summary>
    /// Discount coupon used on an order; its value comes in the order's valor_cupom.
    /// </summary>
    public class CupomDesconto : Base
    {
        [JsonProperty("codigo")]
        public string Codigo { get; set; }
    }
}
