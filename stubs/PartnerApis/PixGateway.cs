// Stand-in for the Rede ShiPay PIX gateway that 031's PagamentoServiceRede calls under
// <PixGateway.UrlProducao / PixGateway.UrlHomologacao>/: pdvauth answers tokens derived from the
// access key, secret key and client id sent; with the access token, POST order creates a charge
// (status pending, a PIX copy-and-paste code with the amount and the charge id), GET order/{id}
// reads it (a pending one past its expiration becomes expired), DELETE order/{id} cancels a
// pending one, DELETE order/{id}/refund refunds an approved one (refund_pending, refunded on the
// next read). POST order/{id}/pay stands for the payer's bank: it approves a pending charge.
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class PixGateway
    {
        const string P = "pixgateway";

        public static Resposta Atender(Pedido p)
        {
            var j = p.Json as JObject ?? new JObject();
            var tokens = Armazem.Colecao(P, "tokens");
            if (p.E("POST", "pdvauth"))
            {
                string ak = (string)j["access_key"], sk = (string)j["secret_key"], ci = (string)j["client_id"];
                if (string.IsNullOrWhiteSpace(ak) || string.IsNullOrWhiteSpace(sk) || string.IsNullOrWhiteSpace(ci)) return Resposta.Erro(401, "credenciais ausentes");
                string at = Hash(ak + ":" + sk + ":" + ci);
                tokens[at] = ci;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["access_token"] = at, ["refresh_token"] = Hash("refresh:" + at) });
            }
            var pedidos = Armazem.Colecao(P, "orders");
            var partes = p.Caminho.Split('/');
            var ped = partes.Length > 1 ? pedidos[partes[1]] as JObject : null;
            if (p.E("POST", "order/" + (partes.Length > 1 ? partes[1] : "") + "/pay"))
            {
                if (ped == null) return Resposta.Erro(404, "pedido desconhecido");
                if ((string)ped["status"] != "pending") return Resposta.Erro(400, "pedido não está pendente: " + ped["status"]);
                Mudar(ped, "approved");
                ped["paid_at"] = DateTime.Now;
                return Resposta.Ok(ped);
            }
            if (p.Bearer == null || tokens[p.Bearer] == null) return Resposta.Erro(401, "Unauthorized");
            if (p.E("POST", "order"))
            {
                decimal total = (decimal?)j["total"] ?? 0;
                if (total <= 0) return Resposta.Erro(400, "total inválido");
                string id = Guid.NewGuid().ToString();
                ped = new JObject
                {
                    ["order_id"] = id, ["status"] = "pending", ["total"] = total, ["wallet"] = j["wallet"], ["order_ref"] = j["order_ref"],
                    ["client_id"] = tokens[p.Bearer], ["expiration"] = (int?)j["expiration"] ?? 300, ["created_at"] = DateTime.Now, ["updated_at"] = DateTime.Now,
                };
                ped["qr_code_text"] = CopiaECola(id, total, (string)tokens[p.Bearer]);
                pedidos[id] = ped;
                Armazem.Salvar(P);
                return Resposta.Ok(ped, 201);
            }
            if (partes[0] != "order" || ped == null) return Resposta.Erro(404, "pedido desconhecido: " + p.Caminho);
            string st = (string)ped["status"];
            if (p.Metodo == "GET")
            {
                if (st == "pending" && (DateTime)ped["created_at"] < DateTime.Now.AddSeconds(-(int)ped["expiration"])) Mudar(ped, "expired");
                else if (st == "refund_pending") Mudar(ped, "refunded");
                return Resposta.Ok(ped);
            }
            if (p.Metodo == "DELETE" && partes.Length == 2)
            {
                if (st != "pending") return Resposta.Erro(400, "só um pedido pendente pode ser cancelado (status " + st + ")");
                Mudar(ped, "cancelled");
                return Resposta.Ok(ped);
            }
            if (p.Metodo == "DELETE" && partes.Length == 3 && partes[2] == "refund")
            {
                if (st != "approved") return Resposta.Erro(400, "só um pedido aprovado pode ser estornado (status " + st + ")");
                Mudar(ped, "refund_pending");
                return Resposta.Ok(ped);
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        static void Mudar(JObject ped, string status)
        {
            ped["status"] = status;
            ped["updated_at"] = DateTime.Now;
            Armazem.Salvar(P);
        }

        /// <summary>A BR Code (EMV) with the charge id as the key's URL, the amount and the CRC16 that ends it.</summary>
        static string CopiaECola(string id, decimal total, string recebedor)
        {
            string Campo(string tag, string v) => tag + v.Length.ToString("00") + v;
            string nome = new string((recebedor ?? "LOJA").ToUpperInvariant().Where(char.IsLetterOrDigit).Take(25).ToArray());
            string s = Campo("00", "01") + Campo("26", Campo("00", "br.gov.bcb.pix") + Campo("25", "pix.local/" + id)) + Campo("52", "0000") + Campo("53", "986")
                + Campo("54", total.ToString("0.00", CultureInfo.InvariantCulture)) + Campo("58", "BR") + Campo("59", nome == "" ? "LOJA" : nome)
                + Campo("60", "SAO PAULO") + Campo("62", Campo("05", "***")) + "6304";
            int crc = 0xFFFF;
            foreach (byte b in Encoding.ASCII.GetBytes(s))
            {
                crc ^= b << 8;
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return s + crc.ToString("X4");
        }

        static string Hash(string s) => BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();
    }
}
