// Stand-in for the management dashboard's API that UTEIS.ValviRiaboard posts to under
// <ValviRia.Url>/api/ (form fields cnpj, carga and json; plain-text replies): each *_insert
// route checks the CNPJ and that json is a JSON list, keeps the list as the CNPJ's latest data of
// that kind and answers OK; produtos_delete empties the CNPJ's products; ultima_atualizacao keeps
// the time of the call; assinatura answers the CNPJ's subscription only from what this
// stand-in's data file holds ("assinaturas": {cnpj: {modulo_ativado, assinatura_trial}}), and
// an "Erro" text for a CNPJ it does not hold. GET dados?cnpj= lists what a CNPJ sent.
// The customers' app: clientes_cadastro (json: a list of customers, as the app's sign-up sends
// them) adds them to the CNPJ's sign-ups; clientes lists those not yet taken ({"clientes": [...]});
// clientes_baixar (cpf) marks that CPF's sign-ups taken.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class ValviRia
    {
        const string P = "valviria";

        static Resposta Texto(string s) => Resposta.Ok(new JRaw(s));

        public static Resposta Atender(Pedido p)
        {
            if (p.E("GET", "dados")) return Resposta.Ok(Armazem.Colecao(P, "cnpj:" + (p.Query["cnpj"] ?? "")));
            if (p.Metodo != "POST" || !p.Caminho.StartsWith("api/")) return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
            var campos = (p.Corpo ?? "").Split('&').Select(x => x.Split(new[] { '=' }, 2)).Where(x => x.Length == 2)
                .GroupBy(x => x[0]).ToDictionary(g => g.Key, g => Uri.UnescapeDataString(g.First()[1].Replace('+', ' ')));
            // the client writes the JSON unescaped after "json=", so it runs to the end of the body
            int i = (p.Corpo ?? "").IndexOf("&json=", StringComparison.Ordinal);
            string json = i < 0 ? null : p.Corpo.Substring(i + 6);
            campos.TryGetValue("cnpj", out string cnpj);
            string rota = p.Caminho.Substring(4);
            if (string.IsNullOrWhiteSpace(cnpj)) return Texto("Erro: cnpj não informado");
            var dados = Armazem.Colecao(P, "cnpj:" + cnpj);

            if (rota == "assinatura")
            {
                var a = Armazem.Colecao(P, "assinaturas")[cnpj] as JObject;
                return a == null ? Texto("Erro: CNPJ " + cnpj + " sem assinatura")
                    : Resposta.Ok(new JObject { ["cnpj"] = cnpj, ["modulo_ativado"] = a["modulo_ativado"], ["assinatura_trial"] = a["assinatura_trial"] });
            }
            var cadastros = dados["clientes"] as JArray ?? (JArray)(dados["clientes"] = new JArray());
            if (rota == "clientes") return Resposta.Ok(new JObject { ["clientes"] = new JArray(cadastros.Where(c => (bool?)c["baixado"] != true)) });
            if (rota == "clientes_baixar")
            {
                if (!campos.TryGetValue("cpf", out string cpf) || cpf == "") return Texto("Erro: cpf não informado");
                foreach (var c in cadastros.Where(c => (string)c["cpf"] == cpf)) c["baixado"] = true;
            }
            else if (rota == "clientes_cadastro")
            {
                JArray novos;
                try { novos = JToken.Parse(json ?? "") as JArray; }
                catch (Exception) { novos = null; }
                if (novos == null || novos.Any(c => string.IsNullOrWhiteSpace((string)c["nome"]) || string.IsNullOrWhiteSpace((string)c["telefone"]))) return Texto("Erro: json deve ser uma lista de clientes com nome e telefone");
                foreach (var c in novos) cadastros.Add(c);
            }
            else if (rota == "ultima_atualizacao") dados["ultima_atualizacao"] = DateTime.Now;
            else if (rota == "produtos_delete") dados.Remove("produtos");
            else if (rota.EndsWith("_insert"))
            {
                JToken lista;
                try { lista = JToken.Parse(json ?? ""); }
                catch (Exception) { return Texto("Erro: json inválido"); }
                if (!(lista is JArray)) return Texto("Erro: json deve ser uma lista");
                dados[rota.Substring(0, rota.Length - 7)] = new JObject { ["carga"] = campos.TryGetValue("carga", out string c) ? c : null, ["recebido"] = DateTime.Now, ["itens"] = lista };
            }
            else return Texto("Erro: rota desconhecida " + rota);
            Armazem.Salvar(P);
            return Texto("OK");
        }
    }
}
