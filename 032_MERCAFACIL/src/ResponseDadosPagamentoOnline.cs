/*
 * Envelopes for online-payment data, one per gateway; each wraps its order data in a pedido list
 * plus lookup lists kept as untyped objects. Being structs, they are copied on assignment.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MERCAFACIL
{
    public struct ResponseDadosPagamentoOnlineCielo
    {
        [JsonProperty("pedido")]
        public List<DadosPagamentoOnlineCielo> Pedido;

        /// <summary>
        /// No attribute, so Newtonsoft binds these public fields by their exact names, e.g.
        /// lista_metodos_cielo.
        /// </summary>
        public object lista_metodos_cielo;

        public object lista_status_cielo;
    }

    public struct ResponseDadosPagamentoOnlinePagSeguro
    {
        [JsonProperty("pedido")]
        public List<DadosPagamentoOnlinePagSeguro> Pedido;

        public object lista_status_pagseguro;
    }


    public struct ResponseDadosPagamentoOnlinePicPay
    {
        [JsonProperty("pedido")]
        public List<DadosPagamentoOnlinePicPay> Pedido;

        public object lista_status_picpay;
    }

    public struct ResponseDadosPagamentoOnlineRede
    {
        [JsonProperty("pedido")]
        public List<DadosPagamentoOnlineRede> Pedido;

        public object lista_metodos_rede;

        public object lista_status_rede;

        public object lista_refund_status_rede;
    }
}
