// Stand-in for the RenmeRex POS API that 031's RenmeRexClient calls. The client sends absolute
// paths (/v2/...), so the handler sits under the "v2" segment: the base address is
// http://127.0.0.1:18080. POST auth/token (form username/password, Ocp-Apim-Subscription-Key)
// registers the user on its first login and then requires the same password; the token is
// derived from key, user and password. With it: product groups, products and users are stored
// (by name, internal code, e-mail) with the ids the service gives them and listed back; sales
// posted by the POS terminals (POST sales {"Sales": [...]}) are listed by date (datetimeini /
// datetimeend on DatetimeSale) or by SalePosCodeID.
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class RenmeRex
    {
        const string P = "renmerex";

        public static Resposta Atender(Pedido p)
        {
            string chave = p.Headers["Ocp-Apim-Subscription-Key"];
            if (string.IsNullOrWhiteSpace(chave)) return Resposta.Erro(401, "Ocp-Apim-Subscription-Key ausente");
            if (p.E("POST", "auth/token"))
            {
                var f = (p.Corpo ?? "").Split('&').Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2)
                    .ToDictionary(x => x[0], x => Uri.UnescapeDataString(x[1].Replace('+', ' ')));
                f.TryGetValue("username", out string u);
                f.TryGetValue("password", out string s);
                if (string.IsNullOrWhiteSpace(u) || string.IsNullOrEmpty(s)) return Resposta.Erro(400, "username/password ausentes");
                var usuarios = Armazem.Colecao(P, "logins");
                string hash = Hash(chave + ":" + u + ":" + s);
                if (usuarios[u] == null) usuarios[u] = hash;
                else if ((string)usuarios[u] != hash) return Resposta.Erro(401, "usuário ou senha inválidos");
                string token = Hash("token:" + hash);
                Armazem.Colecao(P, "tokens")[token] = chave;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["access_token"] = token, ["expires_in"] = 3600 });
            }
            string loja = (string)Armazem.Colecao(P, "tokens")[p.Bearer ?? ""];
            if (loja == null) return Resposta.Erro(401, "token ausente ou inválido");
            var grupos = Armazem.Colecao(P, "groups:" + loja);
            var produtos = Armazem.Colecao(P, "products:" + loja);
            var vendas = Armazem.Colecao(P, "sales:" + loja);
            var j = p.Json;
            switch (p.Metodo + " " + p.Caminho)
            {
                case "GET productgroups": return Resposta.Ok(new JObject { ["ProductGroups"] = Armazem.Lista(grupos) });
                case "GET products": return Resposta.Ok(new JObject { ["Products"] = Armazem.Lista(produtos) });
                case "POST productgroups":
                    {
                        var lista = (j?["ProductGroup"] as JArray)?.OfType<JObject>().ToList();
                        if (lista == null || lista.Count == 0 || lista.Any(g => string.IsNullOrWhiteSpace((string)g["Name"]))) return Resposta.Erro(400, "ProductGroup vazio ou grupo sem Name");
                        foreach (var g in lista) Guardar(grupos, (string)g["Name"], g, "ProductGroupID");
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["retorno"] = new JArray(lista) });
                    }
                case "POST products":
                    {
                        var lista = (j as JArray)?.Select(w => w["Product"] as JObject).ToList();
                        if (lista == null || lista.Count == 0 || lista.Any(x => x == null || string.IsNullOrWhiteSpace((string)x["InternalCode"]))) return Resposta.Erro(400, "produto sem InternalCode");
                        foreach (var x in lista) Guardar(produtos, (string)x["InternalCode"], x, "ProductID");
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["retorno"] = new JArray(lista.Select(x => new JObject { ["InternalCode"] = x["InternalCode"], ["ProductID"] = x["ProductID"] })) });
                    }
                case "POST users":
                    {
                        var usuarios = Armazem.Colecao(P, "users:" + loja);
                        var r = new JArray();
                        foreach (var x in (j as JArray ?? new JArray()).Select(w => w["Users"] as JObject))
                        {
                            string email = (string)x?["EMail"];
                            if (string.IsNullOrWhiteSpace(email) || !email.Contains("@")) { r.Add(new JObject { ["status"] = "ERRO", ["EMail"] = email, ["message"] = "e-mail inválido" }); continue; }
                            Guardar(usuarios, email.ToLowerInvariant(), x, "UsersID");
                            r.Add(new JObject { ["status"] = "SUCESSO", ["UsersID"] = x["UsersID"], ["EMail"] = email });
                        }
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["Result"] = r });
                    }
                case "POST sales":
                    {
                        var lista = (j?["Sales"] as JArray)?.OfType<JObject>().ToList();
                        if (lista == null || lista.Any(v => string.IsNullOrWhiteSpace((string)v["SalePosCodeID"]))) return Resposta.Erro(400, "venda sem SalePosCodeID");
                        foreach (var v in lista) Guardar(vendas, (string)v["SalePosCodeID"], v, "SaleID");
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["Sales"] = new JArray(lista) });
                    }
                case "GET sales":
                    {
                        DateTime ini = Data(p.Query["datetimeini"]) ?? DateTime.MinValue, fim = Data(p.Query["datetimeend"]) ?? DateTime.MaxValue;
                        return Resposta.Ok(new JObject { ["Sales"] = new JArray(vendas.Properties().Select(x => x.Value).Where(v => Data((string)v["DatetimeSale"]) is DateTime d && d >= ini && d <= fim)) });
                    }
                case "GET salebySaleID":
                    return Resposta.Ok(new JObject { ["Sales"] = new JArray(vendas.Properties().Select(x => x.Value).Where(v => (string)v["SalePosCodeID"] == p.Query["SalePosCodeID"])) });
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        /// <summary>Stores the item under its key, keeping the id it already had or giving it a new one.</summary>
        static void Guardar(JObject col, string chave, JObject item, string campoId)
        {
            item[campoId] = col[chave]?[campoId] ?? (string.IsNullOrEmpty((string)item[campoId]) ? Guid.NewGuid().ToString() : item[campoId]);
            col[chave] = item;
        }

        static DateTime? Data(string s) => DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;

        static string Hash(string s) => BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();
    }
}
