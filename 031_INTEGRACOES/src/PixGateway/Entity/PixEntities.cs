/*
 * Carries data between the till and the PIX gateways. Params holds one call's inputs, which
 * PagamentoServiceRede turns into the route, the Bearer header and the JSON body. The RedeShiPay
 * types are deserialised from the gateway's JSON, and ConvertToResponse maps PagamentoRede into
 * the gateway-neutral Response. LogParams bundles a reply for PrintLog to append to the day's log.
 */
using System;

namespace PixGateway.Entity
{
    /// <summary>What a PIX call needs: gateway, credentials and token, host, wallet, amount and the charge id.</summary>
    public class Params
    {
        public string integradora { get; set; }
        public string tipoToken { get; set; }
        public bool campos_validados { get; set; }
        public string token { get; set; }
        public string tokenBasic { get; set; }
        public string access_key { get; set; }
        public string secret_key { get; set; }
        public string client_id { get; set; }
        public string url_base { get; set; }
        /// <summary>
        /// Sent to the gateway as callback_url when the order is created.
        /// </summary>
        public string url_webhook { get; set; }
        public string wallet { get; set; }
        /// <summary>
        /// Sent to the gateway as order_ref.
        /// </summary>
        public string description { get; set; }
        /// <summary>Seconds the QR code stays valid.</summary>
        public int dateTime_expiration { get; set; }
        public decimal transaction_amount { get; set; }
        /// <summary>The gateway's id of the charge.</summary>
        public string id { get; set; }
        /// <summary>
        /// When null, the order goes out with buyer null; otherwise nome, email and cpf are sent as
        /// name, email and cpf_cnpj.
        /// </summary>
        public Payer payer { get; set; }
    }

    public class Payer
    {
        public string email { get; set; }
        public string nome { get; set; }
        public string cpf { get; set; }
    }

    /// <summary>A charge as the till sees it, whatever the gateway; status is the Portuguese description of PixStatus.</summary>
    public class Response
    {
        public string integradora { get; set; }
        public string uuid { get; set; }
        public string status { get; set; }
        /// <summary>
        /// HTTP status of the reply that carried the charge; it stays 0 when the gateway answered
        /// with nothing.
        /// </summary>
        public int status_code { get; set; }
        /// <summary>
        /// The gateway's own status word unchanged, such as "approved", kept beside the translated
        /// status.
        /// </summary>
        public string status_request { get; set; }
        public string message { get; set; }
        public string error { get; set; }
        /// <summary>
        /// The copy-and-paste text when the gateway sends qr_code_text, otherwise its qr_code.
        /// </summary>
        public string qr_code { get; set; }
        public decimal transaction_amount { get; set; }
        /// <summary>
        /// Text in dd/MM/yyyy HH:mm:ss form, or "Nao informado" when the gateway gave no date.
        /// </summary>
        public string date_created { get; set; }
        public string date_approved { get; set; }
        public string date_last_updated { get; set; }
        public int nf_saida_id { get; set; }
        public string serie { get; set; }
        public string nf_saida_numero { get; set; }
    }

    public class LogParams
    {
        public string integradora { get; set; }
        public int status_code { get; set; }
        public string status_request { get; set; }
        public string mensagem { get; set; }
        public string error { get; set; }
        public Response response { get; set; }
    }
}

namespace PixGateway.Entity.RedeShiPay
{
    public class TokenRede
    {
        /// <summary>
        /// Returned by pdvauth; the other calls send Params.token as their Bearer token.
        /// </summary>
        public string access_token { get; set; }
        public string refresh_token { get; set; }
    }

    /// <summary>A charge (order) as the Rede ShiPay gateway returns it.</summary>
    public class PagamentoRede
    {
        public string order_id { get; set; }
        public string status { get; set; }
        public string qr_code { get; set; }
        public string qr_code_text { get; set; }
        public decimal total { get; set; }
        public string wallet { get; set; }
        /// <summary>
        /// Nullable, so that a missing date stays null and ConvertToResponse can fall back.
        /// </summary>
        public DateTime? created_at { get; set; }
        public DateTime? updated_at { get; set; }
        public DateTime? paid_at { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Chamar sets this to the HTTP status after deserialising, replacing any value in the JSON
        /// body.
        /// </summary>
        public int status_code { get; set; }
    }
}
