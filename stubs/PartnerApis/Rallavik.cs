// Stand-in for the RALLAVIK backend that 031's ControllerRallavikCore and ControllerXmlApi call
// under <Rallavik.Url>/api/: auth/login takes the store's machine user (<CNPJ>@..., password),
// registers it on its first login (with the company and the Retaguarda system) and afterwards
// requires the same password; the token is derived from e-mail and password. With it: auth/me
// answers the company of a CNPJ, auth/sistemas the systems, auth/usuarios/lote stores users;
// core/grupos and core/produtos store the batch by ERP code and answer per item criado,
// atualizado, sem_alteracao (with the fields that changed) or erro (a product's group must
// exist); xml/notas stores invoice XMLs by key (lote, PUT by id, GET by company).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class Rallavik
    {
        const string P = "rallavik";

        public static Resposta Atender(Pedido p)
        {
            var j = p.Json;
            if (p.E("POST", "api/auth/login")) return Login((string)(j?["Email"] ?? j?["email"]), (string)(j?["Senha"] ?? j?["senha"]));
            var sessao = Armazem.Colecao(P, "tokens")[p.Bearer ?? ""];
            if (sessao == null) return Resposta.Erro(401, "token ausente ou inválido");
            string cnpj = (string)sessao["cnpj"], empresa = (string)sessao["empresaId"];
            var empresas = Armazem.Colecao(P, "empresas");
            switch (p.Metodo + " " + p.Caminho)
            {
                case "GET api/auth/me":
                    {
                        string pedido = new string((p.Query["cnpj"] ?? cnpj).Where(char.IsDigit).ToArray());
                        var e = empresas[pedido];
                        return Resposta.Ok(e == null ? new JArray() : new JArray(new JObject { ["empresaId"] = e["empresaId"], ["cnpj"] = pedido }));
                    }
                case "GET api/auth/sistemas": return Resposta.Ok(Armazem.Lista(Armazem.Colecao(P, "sistemas")));
                case "POST api/auth/usuarios/lote":
                    {
                        var usuarios = Armazem.Colecao(P, "usuarios");
                        int n = 0;
                        foreach (JObject s in (j?["sistemas"] as JArray ?? new JArray()).OfType<JObject>())
                            foreach (JObject u in (s["usuarios"] as JArray ?? new JArray()).OfType<JObject>())
                            { usuarios[(string)j["empresaId"] + ":" + (string)s["sistemaId"] + ":" + (string)u["email"]] = new JObject { ["nome"] = u["nome"], ["email"] = u["email"], ["permissoes"] = s["permissoes"] }; n++; }
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["registrados"] = n });
                    }
                case "POST api/core/grupos": return Lote(j, Armazem.Colecao(P, "grupos:" + empresa), null);
                case "POST api/core/produtos": return Lote(j, Armazem.Colecao(P, "produtos:" + empresa), Armazem.Colecao(P, "grupos:" + empresa));
                case "GET api/xml/notas":
                    return Resposta.Ok(new JArray(Armazem.Colecao(P, "notas").Properties().Select(x => x.Value).Where(n => (string)n["empresaId"] == (p.Query["empresaId"] ?? empresa))));
                case "POST api/xml/notas/lote":
                    {
                        var notas = (j as JArray)?.OfType<JObject>().ToList();
                        if (notas == null || notas.Count == 0 || notas.Any(n => string.IsNullOrWhiteSpace((string)n["chave"]))) return Resposta.Erro(400, "lote vazio ou nota sem chave");
                        var col = Armazem.Colecao(P, "notas");
                        foreach (var n in notas)
                        {
                            n["id"] = col[(string)n["chave"]]?["id"] ?? Guid.NewGuid().ToString();
                            n["cnpj"] = cnpj;
                            col[(string)n["chave"]] = n;
                        }
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["quantidade"] = notas.Count });
                    }
            }
            if (p.Metodo == "PUT" && p.Caminho.StartsWith("api/xml/notas/"))
            {
                var col = Armazem.Colecao(P, "notas");
                var nota = col.Properties().Select(x => (JObject)x.Value).FirstOrDefault(n => (string)n["id"] == p.Caminho.Substring(14));
                if (nota == null || !(j is JObject novo)) return Resposta.Erro(404, "nota desconhecida");
                foreach (var c in novo.Properties().Where(c => c.Value.Type != JTokenType.Null)) nota[c.Name] = c.Value;
                Armazem.Salvar(P);
                return Resposta.Ok(nota);
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        static Resposta Login(string email, string senha)
        {
            string cnpj = new string((email ?? "").Split('@')[0].Where(char.IsDigit).ToArray());
            if (cnpj.Length != 14 || string.IsNullOrEmpty(senha)) return Resposta.Erro(401, "usuário ou senha inválidos");
            var maquinas = Armazem.Colecao(P, "maquinas");
            string hash = Hash(email.ToLowerInvariant() + ":" + senha);
            if (maquinas[email.ToLowerInvariant()] == null)
            {
                maquinas[email.ToLowerInvariant()] = hash;
                Armazem.Colecao(P, "empresas")[cnpj] = new JObject { ["empresaId"] = Guid.NewGuid().ToString(), ["cnpj"] = cnpj };
                var sistemas = Armazem.Colecao(P, "sistemas");
                if (sistemas["Retaguarda"] == null) sistemas["Retaguarda"] = new JObject { ["id"] = Guid.NewGuid().ToString(), ["nome"] = "Retaguarda", ["dataCriacao"] = DateTime.Now, ["usuarioCriacao"] = email };
            }
            else if ((string)maquinas[email.ToLowerInvariant()] != hash) return Resposta.Erro(401, "usuário ou senha inválidos");
            string token = Hash("token:" + hash);
            Armazem.Colecao(P, "tokens")[token] = new JObject { ["cnpj"] = cnpj, ["empresaId"] = Armazem.Colecao(P, "empresas")[cnpj]["empresaId"] };
            Armazem.Salvar(P);
            return Resposta.Ok(new JObject { ["token"] = token });
        }

        /// <summary>Stores each item by codigo_erp and answers how it went.</summary>
        static Resposta Lote(JToken corpo, JObject col, JObject grupos)
        {
            var itens = (corpo as JArray)?.OfType<JObject>().ToList();
            if (itens == null || itens.Count == 0) return Resposta.Erro(400, "lote vazio");
            var r = new JArray();
            foreach (var i in itens)
            {
                string cod = (string)i["codigo_erp"];
                var res = new JObject { ["codigoErp"] = cod };
                r.Add(res);
                string g = (string)i["grupoId"];
                if (string.IsNullOrWhiteSpace(cod)) { res["status"] = "erro"; res["erro"] = "codigo_erp ausente"; continue; }
                if (grupos != null && !string.IsNullOrEmpty(g) && !grupos.Properties().Any(x => (string)x.Value["id"] == g)) { res["status"] = "erro"; res["erro"] = "grupo " + g + " inexistente"; continue; }
                var antigo = col[cod] as JObject;
                var mudados = antigo == null ? new string[0] : i.Properties().Where(c => !JToken.DeepEquals(c.Value, antigo[c.Name])).Select(c => c.Name).ToArray();
                i["id"] = antigo?["id"] ?? Guid.NewGuid().ToString();
                col[cod] = i;
                res["id"] = i["id"];
                res["status"] = antigo == null ? "criado" : mudados.Length > 0 ? "atualizado" : "sem_alteracao";
                res["camposAlterados"] = new JArray(mudados);
            }
            Armazem.Salvar(P);
            return Resposta.Ok(r);
        }

        static string Hash(string s) => BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();
    }
}
