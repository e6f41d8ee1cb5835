/*
 * Login body with Email and Senha, and no JSON attributes rename them.
 */
namespace INTEGRACOES.RALLAVIK.DTO.Core.Requests
{
    public class LoginRequest
    {
        public string Email { get; set; }

        public string Senha { get; set; }
    }
}
