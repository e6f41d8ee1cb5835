// Stand-in for the Mercadapp API that 031's MercadappClient calls under <Mercadapp.Url>/:
// oauth/token (password grant) registers the user of a client id on its first login and then
// requires the same password, answering a token derived from them; with it, api/v1/batches takes
// a CSV load (multipart: kind and file), checks it has a header and data lines, stores it and
// answers the batch with a link to it (GET api/v1/batches/{id}); api/v1/orders lists the orders
// stored (POST api/v1/orders stores one as the shop would), and api/v1/orders/pdv_number gives
// the oldest order still without one the quote number sent.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    /// <summary>
    /// Routes each request by method and path, keeps its state in Armazem collections under the
    /// "mercadapp" key and saves after every change. A POST to oauth/token must come first: it
    /// reads the form body, records the SHA-256 of client id, user and password on that user's
    /// first login, refuses a different password afterwards, and maps a token derived from that
    /// hash to the client id. Every other route finds the client by its bearer token and works on
    /// that client's own batches, files and orders, where each new id is the collection count plus
    /// one.
    /// </summary>
    public static class Mercadapp
    {
        const string P = "mercadapp";

        public static Resposta Atender(Pedido p)
        {
            if (p.E("POST", "oauth/token"))
            {
                var f = (p.Corpo ?? "").Split('&').Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2)
                    .ToDictionary(x => x[0], x => Uri.UnescapeDataString(x[1].Replace('+', ' ')));
                f.TryGetValue("client_id", out string cliente); f.TryGetValue("username", out string u); f.TryGetValue("password", out string s);
                if (string.IsNullOrWhiteSpace(cliente) || string.IsNullOrWhiteSpace(u) || string.IsNullOrEmpty(s)) return Resposta.Erro(401, "invalid_grant");
                var logins = Armazem.Colecao(P, "logins");
                string hash = Hash(cliente + ":" + u + ":" + s);
                if (logins[cliente + ":" + u] == null) logins[cliente + ":" + u] = hash;
                else if ((string)logins[cliente + ":" + u] != hash) return Resposta.Erro(401, "invalid_grant");
                string token = Hash("token:" + hash);
                Armazem.Colecao(P, "tokens")[token] = cliente;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 7200, ["created_at"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["refresh_token"] = Hash("refresh:" + token), ["scope"] = "public" });
            }
            string loja = (string)Armazem.Colecao(P, "tokens")[p.Bearer ?? ""];
            if (loja == null) return Resposta.Erro(401, "token ausente ou inválido");
            var lotes = Armazem.Colecao(P, "batches:" + loja);
            var pedidos = Armazem.Colecao(P, "orders:" + loja);
            if (p.E("POST", "api/v1/batches"))
            {
                string tipo = Parte(p, "kind"), csv = Parte(p, "file");
                if (string.IsNullOrWhiteSpace(tipo) || csv == null) return Resposta.Erro(422, "kind e file são obrigatórios");
                var linhas = csv.Split('\n').Select(l => l.Trim('\r')).Where(l => l.Trim() != "").ToList();
                int id = lotes.Count + 1;
                string erro = linhas.Count < 2 ? "arquivo sem linhas de dados" : linhas.Skip(1).Any(l => l.Split(';', ',').Length != linhas[0].Split(';', ',').Length) ? "linhas com número de colunas diferente do cabeçalho" : null;
                var lote = new JObject
                {
                    ["id"] = id, ["kind"] = tipo, ["success"] = erro == null, ["status"] = erro == null ? "finished" : "failed", ["error_messages"] = erro,
                    ["lines"] = Math.Max(0, linhas.Count - 1), ["progress_percentage"] = 100, ["created_at"] = DateTime.Now, ["updated_at"] = DateTime.Now, ["finished_at"] = DateTime.Now,
                    ["attachment"] = new JObject { ["url"] = "http://" + p.Headers["Host"] + "/mercadapp/api/v1/batches/" + id },
                };
                lotes[id.ToString()] = lote;
                Armazem.Colecao(P, "files:" + loja)[id.ToString()] = csv;
                Armazem.Salvar(P);
                return Resposta.Ok(lote, 201);
            }
            if (p.Metodo == "GET" && p.Caminho.StartsWith("api/v1/batches/"))
            {
                var lote = lotes[p.Caminho.Substring(15)];
                return lote == null ? Resposta.Erro(404, "lote desconhecido") : Resposta.Ok(new JObject { ["batch"] = lote, ["file"] = Armazem.Colecao(P, "files:" + loja)[p.Caminho.Substring(15)] });
            }
            if (p.E("GET", "api/v1/orders"))
                return Resposta.Ok(new JObject { ["orders"] = new JArray(pedidos.Properties().Select(x => new JObject { [x.Name] = x.Value })) });
            if (p.E("POST", "api/v1/orders"))
            {
                if (!(p.Json is JObject o)) return Resposta.Erro(422, "pedido ausente");
                int id = pedidos.Count + 1;
                o["id"] = id;
                o["created_at"] = DateTime.Now;
                pedidos[id.ToString()] = o;
                Armazem.Salvar(P);
                return Resposta.Ok(o, 201);
            }
            if (p.E("POST", "api/v1/orders/pdv_number"))
            {
                string numero = (string)p.Json?["order"]?["pdv_number"];
                if (string.IsNullOrWhiteSpace(numero)) return Resposta.Erro(422, "pdv_number ausente");
                var o = pedidos.Properties().Select(x => (JObject)x.Value).FirstOrDefault(x => string.IsNullOrEmpty((string)x["pdv_number"]));
                if (o == null) return Resposta.Erro(404, "nenhum pedido sem número de orçamento");
                o["pdv_number"] = numero;
                Armazem.Salvar(P);
                return Resposta.Ok(o);
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        /// <summary>The content of the named part of a multipart/form-data body, or null.</summary>
        static string Parte(Pedido p, string nome)
        {
            var ct = p.Headers["Content-Type"] ?? "";
            int i = ct.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (i < 0) return null;
            string limite = "--" + ct.Substring(i + 9).Trim('"');
            foreach (var parte in (p.Corpo ?? "").Split(new[] { limite }, StringSplitOptions.None))
            {
                int fim = parte.IndexOf("\r\n\r\n");
                if (fim < 0) continue;
                string cab = parte.Substring(0, fim);
                if (cab.IndexOf("name=" + nome + ";", StringComparison.OrdinalIgnoreCase) >= 0 || cab.IndexOf("name=\"" + nome + "\"", StringComparison.OrdinalIgnoreCase) >= 0
                    || cab.EndsWith("name=" + nome, StringComparison.OrdinalIgnoreCase) || cab.IndexOf("name=" + nome + "\r", StringComparison.OrdinalIgnoreCase) >= 0)
                    return parte.Substring(fim + 4).TrimEnd('\r', '\n');
            }
            return null;
        }

        static string Hash(string s) => BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();
    }
}
