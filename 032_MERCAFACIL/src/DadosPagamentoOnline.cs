using Newtonsoft.Json;

namespace MERCAFACIL
{
    // An order's online payment as each gateway reports it (see ResponseDadosPagamentoOnline*).
    // The statuses and methods arrive as the numbers of their enums.

    public class DadosPagamentoOnlineCielo : Base
    {
        [JsonProperty("status")]
        public StatusCielo Status { get; set; }

        [JsonProperty("metodo")]
        public MetodoCielo Metodo { get; set; }
    }

    public class DadosPagamentoOnlinePagSeguro : Base
    {
        [JsonProperty("status")]
        public StatusPagSeguro Status { get; set; }
    }

    public class DadosPagamentoOnlinePicPay : Base
    {
        [JsonProperty("status")]
        public StatusPicPay Status { get; set; }
    }

    public class DadosPagamentoOnlineRede : Base
    {
        [JsonProperty("status")]
        public StatusRede Status { get; set; }

        [JsonProperty("metodo")]
        public MetodoRede Metodo { get; set; }

        [JsonProperty("refund_status")]
        public RefundStatusRede RefundStatus { get; set; }
    }
}
