/*
 * Top-level order reply: a list, empty by default, of dictionaries from string keys to order data.
 */
using System.Collections.Generic;

namespace RenmeRex
{
    public class MercadappApiPostOrdersResponse
    {
        public List<Dictionary<string, MercadappApiOrderData>> orders { get; set; } = new List<Dictionary<string, MercadappApiOrderData>>();
    }
}
