using System.Collections.Generic;
using Newtonsoft.Json;

namespace INTEGRACOES.ZKong.Models
{
    /// <summary>Envelope of every ZKong answer: code, success flag, message and the data of the call.</summary>
    public class ZKongResponse<T>
    {
        [JsonProperty("code")] public int Code { get; set; }
        [JsonProperty("success")] public bool Success { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("data")] public T Data { get; set; }
    }

    public class ZKongLoginData
    {
        [JsonProperty("token")] public string Token { get; set; }
        [JsonProperty("userName")] public string UserName { get; set; }
        [JsonProperty("currentUser")] public ZKongUser CurrentUser { get; set; }
    }

    public class ZKongUser
    {
        [JsonProperty("merchantId")] public string MerchantId { get; set; }
        [JsonProperty("agencyId")] public long? AgencyId { get; set; }
    }

    public class ZKongStore
    {
        [JsonProperty("storeId")] public long StoreId { get; set; }
        [JsonProperty("storeName")] public string StoreName { get; set; }
        [JsonProperty("externalStoreId")] public string ExternalStoreId { get; set; }
        [JsonProperty("merchantId")] public long? MerchantId { get; set; }
        [JsonProperty("agencyId")] public long? AgencyId { get; set; }
    }

    /// <summary>A product as imported into the electronic shelf labels; prices left null are not sent.</summary>
    public class ZKongItem
    {
        [JsonProperty("barCode")] public string BarCode { get; set; }
        [JsonProperty("itemTitle")] public string ItemTitle { get; set; }
        [JsonProperty("productCode", NullValueHandling = NullValueHandling.Ignore)] public string ProductCode { get; set; }
        [JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)] public decimal? Price { get; set; }
        [JsonProperty("originalPrice", NullValueHandling = NullValueHandling.Ignore)] public decimal? OriginalPrice { get; set; }
    }

    /// <summary>One label-to-product bind of a batch bind.</summary>
    public class TagItemBind
    {
        [JsonProperty("itemBarcode")] public string ItemBarcode { get; set; }
        [JsonProperty("eslBarcode")] public string EslBarcode { get; set; }
    }
}

// Named by 008's ZKongHelper in a using only.
namespace INTEGRACOES.ZKong.Adapters { }
