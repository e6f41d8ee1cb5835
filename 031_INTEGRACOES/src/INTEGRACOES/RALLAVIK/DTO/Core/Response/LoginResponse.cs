/*
 * Reads the token field returned by a login call.
 */
using Newtonsoft.Json;

namespace INTEGRACOES.RALLAVIK.DTO.Core.Response
{
    public class LoginResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
