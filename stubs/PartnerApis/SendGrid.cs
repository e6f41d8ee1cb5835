// Stand-in for SendGrid's mail send (POST v3/mail/send), which 006_EnviarEmail's EmailServices
// reaches through the SendGrid client with the host in the "SendGrid.Host" appSetting: it checks
// the message (key, sender, recipients, subject, content), stores it and answers 202 with the
// message id; GET mails lists what it stored.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class SendGrid
    {
        const string P = "sendgrid";

        public static Resposta Atender(Pedido p)
        {
            if (p.E("GET", "mails")) return Resposta.Ok(Armazem.Lista(Armazem.Colecao(P, "mails")));
            if (!p.E("POST", "v3/mail/send")) return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
            if (p.Bearer == null) return Resposta.Erro(401, "chave de API ausente");
            var m = p.Json as JObject;
            var pers = (m?["personalizations"] as JArray)?.OfType<JObject>().ToList();
            string erro = m == null ? "corpo ausente"
                : pers == null || pers.Count == 0 ? "personalizations ausente"
                : pers.Any(x => !((x["to"] as JArray)?.Any(t => ((string)t["email"] ?? "").Contains("@")) ?? false)) ? "destinatário ausente ou inválido"
                : !((string)m["from"]?["email"] ?? "").Contains("@") ? "remetente ausente ou inválido"
                : string.IsNullOrEmpty((string)m["subject"]) && pers.Any(x => string.IsNullOrEmpty((string)x["subject"])) ? "assunto ausente"
                : !((m["content"] as JArray)?.Any(c => !string.IsNullOrEmpty((string)c["value"])) ?? false) ? "conteúdo ausente"
                : null;
            if (erro != null) return Resposta.Ok(new JObject { ["errors"] = new JArray(new JObject { ["message"] = erro }) }, 400);
            string id = Guid.NewGuid().ToString("N");
            m["x_message_id"] = id;
            m["received_at"] = DateTime.Now;
            Armazem.Colecao(P, "mails")[id] = m;
            Armazem.Salvar(P);
            var r = new Resposta { Status = 202 };
            r.Headers["X-Message-Id"] = id;
            return r;
        }
    }
}
