/*
 * Order-list response: the pedidos array, store name and an untyped status lookup, on top of
 * BaseListaResponse.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UTEIS;

namespace MERCAFACIL
{
    public class ResponseListaPedidos : BaseListaResponse
    {
        [JsonProperty("pedidos")]
        public List<Pedido> Pedidos { get; set; }

        [JsonProperty("loja")]
        public string Loja { get; set; }

        [JsonProperty("lista_status_pedido")]
        public object ListaStatusPedido { get; set; }
    }
}
