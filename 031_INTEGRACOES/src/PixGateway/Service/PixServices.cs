/*
 * Talks to the Rede ShiPay PIX gateway and reshapes its answers for the till. Each public call of
 * PagamentoServiceRede goes through Chamar, which builds the address, attaches the Bearer token
 * and JSON body, sends on one shared HttpClient, and turns a failed status into an exception. The
 * *Sync wrappers block on that task and rethrow the inner exception. ConvertToResponse then maps
 * the PagamentoRede into a Response, and PrintLog appends a line per answer to a daily file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PixGateway.Entity;
using PixGateway.Entity.RedeShiPay;

namespace PixGateway.Service
{
    /// <summary>Turns a gateway's charge into the till's Response.</summary>
    public static class ConvertToResponse
    {
        public static Response RedeToResponse(PagamentoRede p)
        {
            // A null charge comes from an empty reply body, since Chamar returns null when there
            // is nothing to deserialise.
            if (p == null) return new Response { status = "", message = "resposta nula" };
            return new Response
            {
                integradora = "Rede ShiPay",
                uuid = p.order_id,
                status = INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(0, p.status)),
                status_code = p.status_code,
                status_request = p.status,
                message = p.message,
                qr_code = p.qr_code_text ?? p.qr_code,
                transaction_amount = p.total,
                date_created = p.created_at?.ToString("dd/MM/yyyy HH:mm:ss") ?? "Nao informado",
                date_approved = p.paid_at?.ToString("dd/MM/yyyy HH:mm:ss") ?? "Nao informado",
                date_last_updated = (p.updated_at ?? p.created_at ?? DateTime.Now).ToString("dd/MM/yyyy HH:mm:ss")
            };
        }
    }

    /// <summary>Writes each gateway answer as a line of the day's PIX log.</summary>
    public static class PrintFileService
    {
        public static void PrintLog(LogParams log)
        {
            // Any failure to write the log is swallowed, so logging can never interrupt a payment
            // call.
            try
            {
                string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log_PIX");
                Directory.CreateDirectory(pasta);
                // One file per day, LogPixGateway_ddMMyyyy.txt, with lines such as "[HH:mm:ss]
                // integradora - status_code status_request - mensagem error - response as JSON".
                File.AppendAllText(Path.Combine(pasta, "LogPixGateway_" + DateTime.Now.ToString("ddMMyyyy") + ".txt"),
                    string.Format("[{0:HH:mm:ss}] {1} - {2} {3} - {4} {5} - {6}{7}", DateTime.Now, log.integradora, log.status_code, log.status_request,
                        log.mensagem, log.error, log.response == null ? "" : JsonConvert.SerializeObject(log.response), Environment.NewLine));
            }
            catch { }
        }
    }
}

namespace PixGateway.Service.RedeShiPay
{
    /// <summary>
    /// Client of the Rede ShiPay PIX gateway at Params.url_base (a host, https assumed, or a full
    /// address): pdvauth gives the token, order creates the charge, order/{id} reads it, DELETE
    /// order/{id} cancels it and DELETE order/{id}/refund refunds it. A 401 throws
    /// "401 - Unauthorized", which the controller answers with a new token.
    /// </summary>
    public class PagamentoServiceRede
    {
        /// <summary>
        /// Shared by every instance and call; each request is given up after 30 seconds.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// Unlike the *Sync methods, a failure here reaches the caller wrapped in an
        /// AggregateException, so the "401 - Unauthorized" text sits in its InnerException.
        /// </summary>
        public TokenRede PostTokenAccess(Params p) =>
            Chamar<TokenRede>(HttpMethod.Post, p, "pdvauth", new { access_key = p.access_key, secret_key = p.secret_key, client_id = p.client_id }, false).Result;

        public Task<PagamentoRede> PostPagamento(Params p) => Chamar<PagamentoRede>(HttpMethod.Post, p, "order", new
        {
            order_ref = p.description,
            wallet = p.wallet,
            total = p.transaction_amount,
            expiration = p.dateTime_expiration,
            callback_url = p.url_webhook,
            buyer = p.payer == null ? null : new { name = p.payer.nome, email = p.payer.email, cpf_cnpj = p.payer.cpf }
        }, true);

        public PagamentoRede PostPagamentoSync(Params p) => Sincrono(PostPagamento(p));

        /// <summary>
        /// A null id yields the route "order/", with no id.
        /// </summary>
        public Task<PagamentoRede> GetPagamentoById(Params p) => Chamar<PagamentoRede>(HttpMethod.Get, p, "order/" + Uri.EscapeDataString(p.id ?? ""), null, true);

        public PagamentoRede GetPagamentoByIdSync(Params p) => Sincrono(GetPagamentoById(p));

        public Task<PagamentoRede> DeletePagamentoById(Params p) => Chamar<PagamentoRede>(HttpMethod.Delete, p, "order/" + Uri.EscapeDataString(p.id ?? ""), null, true);

        public PagamentoRede DeletePagamentoByIdSync(Params p) => Sincrono(DeletePagamentoById(p));

        public Task<PagamentoRede> DeletePagamentoByIdForRefund(Params p) => Chamar<PagamentoRede>(HttpMethod.Delete, p, "order/" + Uri.EscapeDataString(p.id ?? "") + "/refund", null, true);

        public PagamentoRede DeletePagamentoByIdForRefundSync(Params p) => Sincrono(DeletePagamentoByIdForRefund(p));

        /// <summary>
        /// Unwraps the AggregateException from Result so callers can match the message text, such
        /// as "401 - Unauthorized".
        /// </summary>
        private static T Sincrono<T>(Task<T> t)
        {
            try { return t.Result; }
            catch (AggregateException ex) { throw ex.InnerException; }
        }

        private static async Task<T> Chamar<T>(HttpMethod metodo, Params p, string rota, object corpo, bool autenticado)
        {
            string baseUrl = (p.url_base ?? "").Contains("://") ? p.url_base : "https://" + p.url_base;
            using (var req = new HttpRequestMessage(metodo, baseUrl.TrimEnd('/') + "/" + rota))
            {
                if (autenticado) req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", p.token ?? "");
                if (corpo != null) req.Content = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
                // ConfigureAwait(false) keeps the continuations off the caller's context, so
                // blocking on Result in Sincrono cannot deadlock on a window's thread.
                using (var resp = await Http.SendAsync(req).ConfigureAwait(false))
                {
                    // The body is read before the status checks so that the error message can
                    // quote it.
                    string texto = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Checked before the general failure so that the message is exactly "401 -
                    // Unauthorized", with no reason text or body.
                    if (resp.StatusCode == HttpStatusCode.Unauthorized) throw new Exception("401 - Unauthorized");
                    // For example, "404 - Not Found: " followed by the gateway's body.
                    if (!resp.IsSuccessStatusCode) throw new Exception((int)resp.StatusCode + " - " + resp.ReasonPhrase + ": " + texto);
                    // An empty body deserialises to null; the pattern below then fails and null is
                    // returned.
                    T r = JsonConvert.DeserializeObject<T>(texto);
                    if (r is PagamentoRede pr) pr.status_code = (int)resp.StatusCode;
                    return r;
                }
            }
        }
    }
}
