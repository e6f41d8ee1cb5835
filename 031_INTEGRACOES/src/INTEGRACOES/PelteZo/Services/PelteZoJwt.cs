using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace INTEGRACOES.PelteZo.Services
{
    /// <summary>How the authentication JWT sent to /login is made: its lifetime in seconds.</summary>
    public class JwtOptions
    {
        public int ValidadeSegundos { get; set; }

        public static JwtOptions Padrao() => new JwtOptions { ValidadeSegundos = 300 };
    }

    /// <summary>
    /// Builds the authentication JWT of /login: HS256 over {aud, login, iat, exp}, signed with the
    /// password, so the password itself never travels.
    /// </summary>
    public static class PelteZoJwt
    {
        public static string GerarJwtAutenticacao(string aud, string login, string senha, JwtOptions opcoes)
        {
            long agora = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            string cabecalho = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            string corpo = Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(
                new { aud = aud ?? "", login = login, iat = agora, exp = agora + (opcoes ?? JwtOptions.Padrao()).ValidadeSegundos })));
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(senha ?? "")))
                return cabecalho + "." + corpo + "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(cabecalho + "." + corpo)));
        }

        private static string Base64Url(byte[] dados) => Convert.ToBase64String(dados).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
