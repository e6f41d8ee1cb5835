// Stand-in for the MercaFacil e-commerce API that 032_MERCAFACIL's MercaFacilClient calls under
// <address>/ with the "token" and "secret_key" headers: POST produtos/importar stores the products
// sent (by ID); GET pedidos/v2/ lists the orders stored, which POST pedidos/v2/ adds (an order as
// the client reads it; the stand-in gives it an id and the date).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class MercaFacil
    {
        const string P = "mercafacil";

        public static Resposta Atender(Pedido p)
        {
            string token = p.Headers["token"];
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(p.Headers["secret_key"]))
                return Resposta.Erro(401, "token ou secret_key ausente");
            if (p.E("POST", "produtos/importar"))
            {
                var itens = (p.Json as JArray)?.OfType<JObject>().ToList();
                if (itens == null || itens.Count == 0) return Resposta.Erro(400, "lista de produtos vazia ou ausente");
                var sem = itens.Count(i => string.IsNullOrEmpty((string)i["ID"]));
                if (sem > 0) return Resposta.Erro(400, sem + " produto(s) sem ID");
                var col = Armazem.Colecao(P, "produtos");
                foreach (var i in itens) col[(string)i["ID"]] = i;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["SUCESSO"] = itens.Count + " produto(s) importado(s)" });
            }
            if (p.E("GET", "produtos")) return Resposta.Ok(Armazem.Lista(Armazem.Colecao(P, "produtos")));
            if (p.E("GET", "pedidos/v2"))
            {
                var pedidos = Armazem.Lista(Armazem.Colecao(P, "pedidos"));
                return Resposta.Ok(new JObject { ["pedidos"] = pedidos, ["loja"] = token, ["pagina"] = 1, ["total_paginas"] = 1, ["lista_status_pedido"] = new JArray() });
            }
            if (p.E("POST", "pedidos/v2"))
            {
                if (!(p.Json is JObject ped)) return Resposta.Erro(400, "pedido ausente");
                var col = Armazem.Colecao(P, "pedidos");
                int id = col.Count == 0 ? 1 : col.Properties().Max(x => (int)x.Value["id"]) + 1;
                ped["id"] = id;
                if (ped["criado_em"] == null) ped["criado_em"] = DateTime.Now;
                col[id.ToString()] = ped;
                Armazem.Salvar(P);
                return Resposta.Ok(ped, 201);
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }
    }
}
