/*
 * Wraps the CLT_V2 HTTP calls made through an injected, shared HttpClient. It fetches a list of
 * collections with a GET that carries the client's CNPJ digits in a header, and it posts a list of
 * users as JSON. Either call throws HttpRequestException with the status code and response body
 * when the response is not a success.
 */
using Newtonsoft.Json;
using POJOS.CltV2;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace INTEGRACOES.CltV2
{
    public class CltV2ApiClient
    {
        private readonly HttpClient _httpClient;

        public CltV2ApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<List<CltV2Coleta>> ListarColetasAsync(string cnpjCliente, string url)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                // Only digits are sent, so "12.345.678/0001-90" becomes "12345678000190", and a
                // null CNPJ sends an empty value.
                request.Headers.Add("x-cnpj-cliente", SomenteDigitos(cnpjCliente));
                var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
                // The body is read before the status check so that the error message can include
                // it.
                var conteudo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException("Erro ao listar coletas CLT_V2. HTTP " + (int)response.StatusCode + " - " + conteudo);

                // A literal JSON null deserializes to null, so an empty list is returned instead.
                return JsonConvert.DeserializeObject<List<CltV2Coleta>>(conteudo) ?? new List<CltV2Coleta>();
            }
        }

        public async Task SincronizarUsuariosAsync(List<CltV2UsuarioRequest> usuarios, string url)
        {
            var json = JsonConvert.SerializeObject(usuarios);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(url, content).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                // The body is read only on failure, and a successful response's body is ignored.
                var conteudo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                throw new HttpRequestException("Erro ao sincronizar usuarios CLT_V2. HTTP " + (int)response.StatusCode + " - " + conteudo);
            }
        }

        private static string SomenteDigitos(string valor)
        {
            // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0-9.
            return new string((valor ?? "").ToCharArray().Where(char.IsDigit).ToArray());
        }
    }
}
