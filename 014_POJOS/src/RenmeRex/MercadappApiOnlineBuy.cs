/*
 * Online payment record: NSU, card brand and authorization code as text.
 */
namespace RenmeRex
{
    public class MercadappApiOnlineBuy
    {
        public string nsu { get; set; }
        public string brand { get; set; }
        public string authorization_code { get; set; }
    }
}
