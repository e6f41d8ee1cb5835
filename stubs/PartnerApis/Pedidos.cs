// Stand-in for the sales force's orders service that 018_CONCENTRADORPDV reads under
// <address>/json/ (form posts with cnpjEmpresa=...): json_recebepedidos_cab.php and
// json_recebepedidos_itens.php list the pending orders of the company's CNPJ (headers in
// "pedidos_cab", their items in "pedidos_itens", every value as text) or answer VASIO when there
// is none; json_baixapedidos.php takes an order off the list (tipo N: codvendedor + idpedido;
// S: every order of the CNPJ) or puts it back (R, data yyyyMMdd of the order's day) and answers OK,
// or ERRO when no order matched. The handhelds' side: POST pedidos stores an order (a header with
// cnpjEmpresa, idpedido, codvendedor and its "itens"; data given the current time when missing);
// GET pedidos lists every stored order with its state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class Pedidos
    {
        const string P = "pedidos";

        static Dictionary<string, string> Formulario(string corpo)
        {
            var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var par in (corpo ?? "").Split('&').Where(x => x != ""))
            {
                var kv = par.Split(new[] { '=' }, 2);
                d[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            return d;
        }

        static string Digitos(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        public static Resposta Atender(Pedido p)
        {
            var col = Armazem.Colecao(P, "pedidos");
            if (p.E("GET", "pedidos")) return Resposta.Ok(Armazem.Lista(col));
            if (p.E("POST", "pedidos"))
            {
                if (!(p.Json is JObject o) || Digitos((string)o["cnpjEmpresa"]) == "" || string.IsNullOrWhiteSpace((string)o["idpedido"])
                    || string.IsNullOrWhiteSpace((string)o["codvendedor"]) || !(o["itens"] is JArray itens) || itens.Count == 0)
                    return Resposta.Erro(400, "pedido sem cnpjEmpresa, idpedido, codvendedor ou itens");
                if (o["data"] == null || o["data"].Type == JTokenType.Date) o["data"] = (o["data"] == null ? DateTime.Now : (DateTime)o["data"]).ToString("yyyy-MM-dd HH:mm:ss");
                o["baixado"] = "N";
                col[Digitos((string)o["cnpjEmpresa"]) + ":" + (string)o["codvendedor"] + ":" + (string)o["idpedido"]] = o;
                Armazem.Salvar(P);
                return Resposta.Ok(o, 201);
            }
            if (p.Metodo != "POST") return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
            var f = Formulario(p.Corpo);
            f.TryGetValue("cnpjEmpresa", out var cnpj);
            if (Digitos(cnpj) == "") return Resposta.Erro(400, "cnpjEmpresa ausente");
            var daEmpresa = col.Properties().Select(x => (JObject)x.Value).Where(o => Digitos((string)o["cnpjEmpresa"]) == Digitos(cnpj)).ToList();
            var pendentes = daEmpresa.Where(o => (string)o["baixado"] != "S").ToList();
            // every value goes as text, as the concentrator reads it
            Func<JObject, JObject> texto = o => new JObject(o.Properties().Where(x => x.Name != "itens" && x.Name != "baixado").Select(x => new JProperty(x.Name, x.Value.Type == JTokenType.Null ? "" : x.Value.ToString())));
            if (p.E("POST", "json/json_recebepedidos_cab.php"))
                return pendentes.Count == 0 ? Resposta.Ok("VASIO") : Resposta.Ok(new JObject { ["pedidos_cab"] = new JArray(pendentes.Select(texto)) });
            if (p.E("POST", "json/json_recebepedidos_itens.php"))
            {
                var itens = pendentes.SelectMany(o => ((JArray)o["itens"]).OfType<JObject>().Select(i =>
                {
                    var t = texto(i);
                    t["idpedido"] = (string)o["idpedido"]; t["codvendedor"] = (string)o["codvendedor"]; t["data"] = (string)o["data"];
                    return t;
                })).ToList();
                return itens.Count == 0 ? Resposta.Ok("VASIO") : Resposta.Ok(new JObject { ["pedidos_itens"] = new JArray(itens) });
            }
            if (p.E("POST", "json/json_baixapedidos.php"))
            {
                f.TryGetValue("tipo", out var tipo); f.TryGetValue("codvendedor", out var vendedor); f.TryGetValue("idpedido", out var id); f.TryGetValue("data", out var data);
                var alvo = tipo == "S" ? daEmpresa
                         : daEmpresa.Where(o => (string)o["codvendedor"] == vendedor && (string)o["idpedido"] == id
                                             && (tipo != "R" || string.IsNullOrEmpty(data) || Digitos(((string)o["data"] ?? "").PadRight(10).Substring(0, 10)) == data)).ToList();
                if ((tipo != "N" && tipo != "S" && tipo != "R") || alvo.Count == 0) return Resposta.Ok("ERRO: pedido não encontrado");
                foreach (var o in alvo) o["baixado"] = tipo == "R" ? "N" : "S";
                Armazem.Salvar(P);
                return Resposta.Ok("OK");
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }
    }
}
