/*
 * Customer attached to an order: id, contact text, registration and club flags, name, CPF text
 * with an is_cnpj flag, and a nested address. second_phone_number and state_registration are typed
 * as object, so their runtime type depends on what was assigned.
 */
namespace RenmeRex
{
    public class MercadappApiClient
    {
        public int id { get; set; }
        public string phone_number { get; set; }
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
}
