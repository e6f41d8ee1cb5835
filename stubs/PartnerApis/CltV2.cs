// Stand-in for the Coleta V2 API that 031's CltV2ApiClient calls under <CltV2.Url>/: POST coletas
// stores a collection as the collector app sends it (id, dataColeta and status added);
// GET coletas lists the collections of the client CNPJ in the x-cnpj-cliente header; POST
// usuarios stores the store's users (by CNPJ and e-mail; each needs e-mail, password and CNPJ).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class CltV2
    {
        const string P = "cltv2";

        public static Resposta Atender(Pedido p)
        {
            var coletas = Armazem.Colecao(P, "coletas");
            if (p.E("GET", "coletas"))
            {
                string cnpj = p.Headers["x-cnpj-cliente"];
                if (string.IsNullOrEmpty(cnpj)) return Resposta.Erro(400, "x-cnpj-cliente ausente");
                return Resposta.Ok(new JArray(coletas.Properties().Select(x => x.Value).Where(c => new string(((string)c["cnpj_cliente"] ?? "").Where(char.IsDigit).ToArray()) == cnpj)));
            }
            if (p.E("POST", "coletas"))
            {
                if (!(p.Json is JObject c) || string.IsNullOrWhiteSpace((string)c["cnpj_cliente"]) || !(c["itens"] is JArray itens) || itens.Count == 0)
                    return Resposta.Erro(400, "coleta sem cnpj_cliente ou sem itens");
                int id = coletas.Count + 1;
                c["id"] = id;
                if (c["dataColeta"] == null) c["dataColeta"] = DateTime.Now;
                if (c["status"] == null) c["status"] = true;
                coletas[id.ToString()] = c;
                Armazem.Salvar(P);
                return Resposta.Ok(c, 201);
            }
            if (p.E("POST", "usuarios"))
            {
                var lista = (p.Json as JArray)?.OfType<JObject>().ToList();
                if (lista == null || lista.Any(u => string.IsNullOrWhiteSpace((string)u["email"]) || string.IsNullOrEmpty((string)u["senha"]) || string.IsNullOrWhiteSpace((string)u["cnpj"])))
                    return Resposta.Erro(400, "usuário sem e-mail, senha ou cnpj");
                var usuarios = Armazem.Colecao(P, "usuarios");
                foreach (var u in lista) usuarios[(string)u["cnpj"] + ":" + ((string)u["email"]).ToLowerInvariant()] = u;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["sincronizados"] = lista.Count });
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }
    }
}
