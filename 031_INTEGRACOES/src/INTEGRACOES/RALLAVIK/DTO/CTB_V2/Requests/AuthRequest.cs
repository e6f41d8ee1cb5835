/*
 * Carries email, password, CNPJ and name as lowercase properties for an authentication body.
 */
namespace INTEGRACOES.RALLAVIK.DTO.CTB_V2.Requests
{
    public class AuthRequest
    {
        public string email { get; set; }
        public string password { get; set; }
        public string cnpj { get; set; }
        public string name { get; set; }
    }
}
