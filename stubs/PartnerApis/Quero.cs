// Stand-in for the Quero Delivery orders API that 031's QueroApiClient calls. The client sends
// absolute paths (/orders...), so the handler sits under the "orders" segment: the base address
// is http://127.0.0.1:18080 and every call carries placeId and a Basic token. GET
// ?orderId= answers a stored order, GET events:polling the place's orders (by status when
// eventType is given); POST {id}/confirm, dispatch, ready-for-pickup, delivery-completed and
// request-cancellation move an order along (202), or answer {r:false, errors} when the order is
// not in a state that allows it. POST (no id) stores an order of the place as the platform would
// (id, code, status PLACED, createdAt added).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class Quero
    {
        const string P = "quero";

        static readonly Dictionary<string, string[]> Passos = new Dictionary<string, string[]>
        {
            ["confirm"] = new[] { "PLACED", "CONFIRMED" },
            ["dispatch"] = new[] { "CONFIRMED", "DISPATCHED" },
            ["ready-for-pickup"] = new[] { "CONFIRMED", "READY_FOR_PICKUP" },
            ["delivery-completed"] = new[] { "DISPATCHED", "CONCLUDED" },
        };

        public static Resposta Atender(Pedido p)
        {
            if (!(p.Headers["Authorization"] ?? "").StartsWith("Basic ")) return Resposta.Erro(401, "token Basic ausente");
            string place = p.Query["placeId"];
            if (string.IsNullOrWhiteSpace(place)) return Resposta.Erro(400, "placeId ausente");
            var pedidos = Armazem.Colecao(P, "orders:" + place);
            if (p.E("GET", ""))
            {
                var o = pedidos[p.Query["orderId"] ?? ""];
                return o == null ? Resposta.Erro(404, "pedido desconhecido") : Resposta.Ok(o);
            }
            if (p.E("GET", "events:polling"))
                return Resposta.Ok(new JArray(pedidos.Properties().Select(x => x.Value).Where(o => p.Query["eventType"] == null || (string)o["status"] == p.Query["eventType"])
                    .Select(o => new JObject
                    {
                        ["orderId"] = o["id"], ["orderCode"] = o["displayId"], ["status"] = o["status"], ["createdAt"] = o["createdAt"],
                        ["typeOfPayment"] = o["payments"]?["methods"]?.FirstOrDefault()?["method"], ["totalPrice"] = o["total"]?["orderAmount"]?["value"] ?? 0,
                    })));
            if (p.E("POST", ""))
            {
                if (!(p.Json is JObject novo) || !(novo["items"] is JArray itens) || itens.Count == 0) return Resposta.Erro(400, "pedido sem itens");
                string id = Guid.NewGuid().ToString();
                novo["id"] = id;
                novo["displayId"] = (pedidos.Count + 1).ToString("0000");
                novo["status"] = "PLACED";
                novo["createdAt"] = DateTime.Now;
                pedidos[id] = novo;
                Armazem.Salvar(P);
                return Resposta.Ok(novo, 201);
            }
            var partes = p.Caminho.Split('/');
            if (p.Metodo != "POST" || partes.Length != 2) return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
            var ped = pedidos[Uri.UnescapeDataString(partes[0])] as JObject;
            if (ped == null) return Negocio("pedido " + partes[0] + " desconhecido");
            string st = (string)ped["status"];
            if (partes[1] == "request-cancellation")
            {
                if (st == "CONCLUDED" || st == "CANCELLED") return Negocio("pedido " + st + " não pode ser cancelado");
                if (string.IsNullOrWhiteSpace((string)p.Json?["reason"])) return Negocio("motivo do cancelamento ausente");
                ped["status"] = "CANCELLED";
                ped["cancellation"] = p.Json;
            }
            else if (Passos.TryGetValue(partes[1], out var passo))
            {
                if (st != passo[0]) return Negocio("pedido " + st + ": " + partes[1] + " exige " + passo[0]);
                ped["status"] = passo[1];
            }
            else return Resposta.Erro(404, "rota desconhecida: " + p.Caminho);
            ped["updatedAt"] = DateTime.Now;
            Armazem.Salvar(P);
            return new Resposta { Status = 202 };
        }

        static Resposta Negocio(string erro) => Resposta.Ok(new JObject { ["r"] = false, ["errors"] = new JArray(erro) });
    }
}
