// Stand-in for the CTributária (PelteZo) tax API that 031's PelteZoClient calls under
// <url_peltezo>/: POST login takes the HS256 JWT built from aud, login and password (in the
// Authorization header); a well-formed, unexpired JWT with a login is accepted, and once a login
// is registered (POST usuarios {login, senha}) its signature must match that password. The token
// answered is derived from the login and aud. With it: enviaritens stores the products sent (by
// EAN) and opens a batch with them; consultalote lists the batches not yet confirmed, buscalote
// hands out the first one, confirmalote closes it; getProductByCode / getProductByEan answer the
// products stored.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    /// <summary>
    /// POST usuarios stores a login with its password. POST login base64url-decodes the JWT payload
    /// from the Authorization header and refuses a missing login or an absent or past exp; it
    /// checks the HMAC-SHA256 signature only when that login is registered. The token it maps to
    /// the login is the SHA-256 hex of login and aud, so the same pair always gets the same token.
    /// Other routes find the login by the raw Authorization header. Each enviaritens call opens a
    /// batch when at least one item has an EAN, and confirmalote requires the batch's posicao to
    /// match.
    /// </summary>
    public static class PelteZo
    {
        const string P = "peltezo";

        public static Resposta Atender(Pedido p)
        {
            var j = p.Json;
            if (p.E("POST", "usuarios"))
            {
                if (string.IsNullOrWhiteSpace((string)j?["login"])) return Erro("login ausente");
                Armazem.Colecao(P, "usuarios")[(string)j["login"]] = j;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["error"] = false, ["message"] = "usuário registrado" });
            }
            if (p.E("POST", "login")) return Login(p.Headers["Authorization"] ?? "");
            string login = (string)Armazem.Colecao(P, "tokens")[p.Headers["Authorization"] ?? ""];
            if (login == null) return Resposta.Erro(401, "token ausente ou inválido");
            var produtos = Armazem.Colecao(P, "produtos:" + login);
            var lotes = Armazem.Colecao(P, "lotes:" + login);
            var abertos = lotes.Properties().Select(x => (JObject)x.Value).Where(l => !(bool)l["confirmado"]).ToList();
            switch (p.Metodo + " " + p.Caminho)
            {
                case "POST integracao/tributacao/enviaritens":
                    {
                        var itens = (j as JArray)?.OfType<JObject>().ToList();
                        if (itens == null || itens.Count == 0) return Erro("nenhum produto enviado");
                        var invalidos = new JArray(itens.Where(i => string.IsNullOrWhiteSpace((string)i["ean"])).Select(i => i["codProd"]));
                        var validos = itens.Where(i => !string.IsNullOrWhiteSpace((string)i["ean"])).ToList();
                        foreach (var i in validos) produtos[(string)i["ean"]] = i;
                        long lote = lotes.Count + 1;
                        if (validos.Count > 0) lotes[lote.ToString()] = new JObject { ["lote"] = lote, ["posicao"] = 1, ["tamanho"] = validos.Count, ["confirmado"] = false, ["produtos"] = new JArray(validos) };
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["error"] = false, ["message"] = validos.Count + " item(ns) recebido(s)", ["lote"] = validos.Count > 0 ? lote : (long?)null, ["data"] = "ok", ["invalidos"] = invalidos });
                    }
                case "GET integracao/tributacao/consultalote":
                    return Ok(new JArray(abertos.Select(l => new JObject { ["lote"] = l["lote"], ["tamanho"] = l["tamanho"], ["posicao"] = l["posicao"] })));
                case "GET integracao/tributacao/buscalote":
                    if (abertos.Count == 0) return Erro("nenhum lote disponível");
                    return Resposta.Ok(new JObject { ["error"] = false, ["message"] = "ok", ["lote"] = abertos[0]["lote"], ["posicao"] = abertos[0]["posicao"], ["data"] = abertos[0]["produtos"] });
                case "PUT integracao/tributacao/confirmalote":
                    {
                        var l = lotes[(string)j?["lote"] ?? ""] as JObject;
                        if (l == null || (int)l["posicao"] != ((int?)j["posicao"] ?? 0)) return Erro("lote/posição desconhecidos");
                        l["confirmado"] = true;
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["error"] = false, ["message"] = "lote " + l["lote"] + " confirmado" });
                    }
                case "POST integracao/tributacao/getProductByCode":
                    return Achados(produtos.Properties().Select(x => x.Value).Where(x => (string)x["codProd"] == (string)j?["code"]));
                case "POST integracao/tributacao/getProductByEan":
                    return Achados(produtos.Properties().Select(x => x.Value).Where(x => (string)x["ean"] == (string)j?["ean"]));
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        static Resposta Login(string jwt)
        {
            var partes = jwt.Split('.');
            if (partes.Length != 3) return Resposta.Erro(401, "JWT malformado");
            JObject corpo;
            try { corpo = JObject.Parse(Encoding.UTF8.GetString(Base64Url(partes[1]))); }
            catch (Exception) { return Resposta.Erro(401, "JWT malformado"); }
            string login = (string)corpo["login"];
            long agora = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (string.IsNullOrWhiteSpace(login)) return Resposta.Erro(401, "JWT sem login");
            if (((long?)corpo["exp"] ?? 0) < agora) return Resposta.Erro(401, "JWT expirado");
            var usuario = Armazem.Colecao(P, "usuarios")[login];
            if (usuario != null)
                using (var h = new HMACSHA256(Encoding.UTF8.GetBytes((string)usuario["senha"] ?? "")))
                    if (Convert.ToBase64String(h.ComputeHash(Encoding.ASCII.GetBytes(partes[0] + "." + partes[1]))) != Convert.ToBase64String(Base64Url(partes[2])))
                        return Resposta.Erro(401, "assinatura inválida para " + login);
            string token = BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(login + "|" + corpo["aud"]))).Replace("-", "");
            Armazem.Colecao(P, "tokens")[token] = login;
            Armazem.Salvar(P);
            return Resposta.Ok(new JObject { ["error"] = false, ["token"] = token, ["message"] = "autenticado", ["client"] = login });
        }

        static byte[] Base64Url(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }

        static Resposta Achados(System.Collections.Generic.IEnumerable<JToken> itens)
        {
            var lista = new JArray(itens);
            return lista.Count == 0 ? Erro("produto não encontrado") : Ok(lista);
        }

        static Resposta Ok(JToken dados) => Resposta.Ok(new JObject { ["error"] = false, ["message"] = "ok", ["data"] = dados });

        static Resposta Erro(string msg) => Resposta.Ok(new JObject { ["error"] = true, ["message"] = msg }, 400);
    }
}
