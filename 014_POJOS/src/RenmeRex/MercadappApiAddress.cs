/*
 * Customer address with every field as free text, including the postal code and a reference spot.
 */
namespace RenmeRex
{
    public class MercadappApiAddress
    {
        public string cep { get; set; }
        public string street { get; set; }
        public string number { get; set; }
        public string complement { get; set; }
        public string neighborhood { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string reference_spot { get; set; }
    }
}
