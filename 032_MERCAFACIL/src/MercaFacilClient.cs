using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace MERCAFACIL
{
    /// <summary>
    /// Client of the e-commerce service: products go up through produtos, orders are read through
    /// pedidos. Every request carries the store's token and secret key; a failed request throws
    /// with the reply's text.
    /// </summary>
    public class MercaFacilClient
    {
        public readonly ProdutosMercaFacil produtos;
        public readonly PedidosMercaFacil pedidos;

        private readonly HttpClient http;
        private readonly string token;
        private readonly string secretKey;

        /// <summary>
        /// Without an address, the e-commerce address of the system settings is used.
        /// </summary>
        public MercaFacilClient(string token, string secretKey, string url)
        {
            url = string.IsNullOrWhiteSpace(url) ? POJOS.ConfiguracaoSistema.url_mercafacil_ecomerce : url;
            if (string.IsNullOrWhiteSpace(url))
                throw new Exception("Endereço do MercaFácil não configurado.");
            this.token = token;
            this.secretKey = secretKey;
            // The endpoints are relative paths, joined to the address after its last "/".
            http = new HttpClient { BaseAddress = new Uri(url.TrimEnd('/') + "/") };
            produtos = new ProdutosMercaFacil(this);
            pedidos = new PedidosMercaFacil(this);
        }

        public T Enviar<T>(ApiMethod metodo, string endPoint, object corpo = null, string token = null, string secretKey = null)
        {
            var request = new HttpRequestMessage(Utilities.CreateHttpMethod(metodo), endPoint);
            request.Headers.Add("token", token ?? this.token ?? "");
            request.Headers.Add("secret_key", secretKey ?? this.secretKey ?? "");
            if (corpo != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
            // Run off the caller's thread, so a window's synchronization context cannot block it.
            var response = Task.Run(() => http.SendAsync(request)).GetAwaiter().GetResult();
            string texto = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                throw new Exception(string.IsNullOrEmpty(texto) ? response.ReasonPhrase : texto);
            return JsonConvert.DeserializeObject<T>(texto);
        }
    }

    public class ProdutosMercaFacil
    {
        private readonly MercaFacilClient client;
        public ProdutosMercaFacil(MercaFacilClient client) { this.client = client; }

        public ProdutoResponse NovoProduto(List<Produto> produtos)
        {
            return client.Enviar<ProdutoResponse>(ApiMethod.POST, EndPoints.ProdutosImportar(), produtos);
        }

        /// <summary>
        /// Sends one batch of products with the token and secret key given, instead of the client's.
        /// </summary>
        public ProdutoResponse EnviarCargaProdutos(List<Produto> produtos, string token, string secretKey)
        {
            return client.Enviar<ProdutoResponse>(ApiMethod.POST, EndPoints.ProdutosImportar(), produtos, token, secretKey);
        }
    }

    public class PedidosMercaFacil
    {
        private readonly MercaFacilClient client;
        public PedidosMercaFacil(MercaFacilClient client) { this.client = client; }

        public ResponseListaPedidos ListaPedidos()
        {
            return client.Enviar<ResponseListaPedidos>(ApiMethod.GET, EndPoints.ListaPedidosV2());
        }
    }
}
