// Stand-in for the CresceVendas loyalty API that 031's CresceVendasClient calls under
// <url_base_cresce_vendas>/ with the store's token (Bearer) and e-mail (X-Email): POST users
// stores customers ({document, name}); users/search finds one by CPF/CNPJ (404 when unknown);
// POST offers stores offers ({code, percent}; code "subtotal" is a discount on the whole sale);
// purchases/simulate answers, for a registered customer, the discount of each item with an offer
// and the subtotal percentage; POST purchases stores the finished sale (items, discounts,
// payments, which must add up to the total) and DELETE purchases/{id} cancels it.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class CresceVendas
    {
        const string P = "crescevendas";

        public static Resposta Atender(Pedido p)
        {
            string loja = p.Headers["X-Email"];
            if (p.Bearer == null || string.IsNullOrWhiteSpace(loja)) return Resposta.Erro(401, "token ou e-mail ausente");
            var j = p.Json;
            var clientes = Armazem.Colecao(P, "users:" + loja);
            var ofertas = Armazem.Colecao(P, "offers:" + loja);
            var compras = Armazem.Colecao(P, "purchases:" + loja);
            string doc = new string(((string)(j as JObject)?["document"] ?? "").Where(char.IsDigit).ToArray());
            if (p.E("POST", "users") || p.E("POST", "offers"))
            {
                bool usuarios = p.Caminho == "users";
                foreach (JObject i in (j is JArray a ? a : new JArray(j)).OfType<JObject>())
                {
                    string chave = usuarios ? new string(((string)i["document"] ?? "").Where(char.IsDigit).ToArray()) : (string)i["code"];
                    if (string.IsNullOrEmpty(chave)) return Resposta.Erro(400, usuarios ? "document ausente" : "code ausente");
                    (usuarios ? clientes : ofertas)[chave] = i;
                }
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["message"] = "ok" }, 201);
            }
            if (p.E("POST", "users/search"))
                return clientes[doc] == null ? Resposta.Erro(404, "usuário não encontrado") : Resposta.Ok(new JObject { ["user"] = new JObject { ["name"] = clientes[doc]["name"], ["document"] = doc, ["email"] = clientes[doc]["email"] } });
            if (p.E("POST", "purchases/simulate"))
            {
                if (clientes[doc] == null) return Resposta.Erro(404, "usuário não encontrado");
                var produtos = new JArray();
                foreach (JObject i in (j["items"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    var o = ofertas[(string)i["code"] ?? ""];
                    if (o == null) continue;
                    decimal total = (decimal?)i["total_value"] ?? 0;
                    produtos.Add(new JObject { ["code"] = i["code"], ["quantity"] = i["quantity"], ["discount_value"] = Math.Round(total * ((decimal?)o["percent"] ?? 0) / 100, 2) });
                }
                return Resposta.Ok(new JObject { ["discounts"] = new JObject { ["subtotal"] = (decimal?)ofertas["subtotal"]?["percent"] ?? 0, ["products"] = produtos } });
            }
            if (p.E("POST", "purchases"))
            {
                string id = (string)j?["id"];
                if (string.IsNullOrWhiteSpace(id)) return Resposta.Erro(400, "id da compra ausente");
                decimal total = (decimal?)j["total"] ?? 0, pago = (j["payments"] as JArray ?? new JArray()).Sum(x => (decimal?)x["value"] ?? 0);
                if (pago != total) return Resposta.Erro(400, "pagamentos (" + pago + ") não fecham o total (" + total + ")");
                j["status"] = "finished";
                compras[id] = j;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["message"] = "compra " + id + " registrada" });
            }
            if (p.Metodo == "GET" && p.Caminho == "purchases") return Resposta.Ok(Armazem.Lista(compras));
            if (p.Metodo == "DELETE" && p.Caminho.StartsWith("purchases/"))
            {
                var c = compras[Uri.UnescapeDataString(p.Caminho.Substring(10))] as JObject;
                if (c == null) return Resposta.Erro(404, "compra desconhecida");
                if ((string)c["status"] == "cancelled") return Resposta.Erro(400, "compra já cancelada");
                c["status"] = "cancelled";
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["message"] = "compra cancelada" });
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }
    }
}
