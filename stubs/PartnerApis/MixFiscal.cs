// Stand-in for the Mix Fiscal tax-classification service that 019_BLL's MixFiscalBLL calls under
// <url_base_mix_fiscal>/ with the "x-api-key" header. cenarios: POST stores a scenario under a new
// id (answered as a one-item list with "ref"), GET lists them ({"docs": [...]}, ?cenario= one id),
// DELETE cenarios/<id> removes it (and its 0200 items when remove0200 is "S"). sped/*: 0000 stores
// the entities by CNPJ, 0150 the participant, C100 the documents, DadosComplementaresNFCE the list;
// 0200 stores each product under each of its scenarios (an unknown scenario is refused).
// divergencia/icms and divergencia/pis_cofins (?cenario=&limit=&page=, X-Total-Pages) list the
// scenario's products whose sent classification differs from the service's rule for their NCM, with
// the rule's values. The rules are this stand-in's own data: POST regras (a list, one per "ncm",
// fields cst_saida, aliq_saida, redbase_saida, fecp, cBenef, cest, cst_pis_saida, aliq_pis_saida,
// cst_cofins_saida, aliq_cofins_saida, nat_rec) or "regras" in its data file.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    /// <summary>
    /// Requires a non-blank x-api-key header, then routes by method and path over Armazem
    /// collections under the "mixfiscal" key. Gravar rejects a whole list if any record lacks its
    /// key field. Each 0200 item is cloned once per scenario entry and stored under
    /// "scenario|cod_item"; unknown scenarios are skipped, and the call fails with 422 only when
    /// nothing was stored. The divergence routes pair each of a scenario's items with the rule
    /// stored for its NCM and skip items with no rule. They compare CSTs ignoring spaces and
    /// leading zeros, read missing numbers as 0, and page the results: 250 divergent items with
    /// limit 100 give X-Total-Pages 3, and page 3 holds 50.
    /// </summary>
    public static class MixFiscal
    {
        const string P = "mixfiscal";

        public static Resposta Atender(Pedido p)
        {
            if (string.IsNullOrWhiteSpace(p.Headers["x-api-key"])) return Resposta.Erro(401, "x-api-key ausente");
            var cenarios = Armazem.Colecao(P, "cenarios");
            var itens = Armazem.Colecao(P, "itens");
            if (p.E("POST", "regras")) return Gravar("regras", p.Json as JArray, "ncm");
            if (p.E("POST", "sped/0000_identificacaoEntidade")) return Gravar("entidades", p.Json as JArray, "cnpj");
            if (p.E("POST", "sped/0150_cadastroParticipante")) return Gravar("participantes", p.Json is JObject o ? new JArray(o) : null, "cod_participante");
            if (p.E("POST", "sped/C100_documentoFiscal")) return Gravar("documentos", p.Json as JArray, "chave_nfe");
            if (p.E("POST", "sped/DadosComplementaresNFCE"))
            {
                if (!(p.Json is JArray l)) return Resposta.Erro(400, "lista ausente");
                var col = Armazem.Colecao(P, "nfce");
                foreach (var x in l) col[(col.Count + 1).ToString()] = x;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["mensagem"] = l.Count + " registro(s) gravado(s)" });
            }
            if (p.E("POST", "sped/0200_tabelaIdentificacaoItens"))
            {
                var lista = (p.Json as JArray)?.OfType<JObject>().ToList();
                if (lista == null || lista.Count == 0) return Resposta.Erro(400, "lista de itens vazia ou ausente");
                var erros = new JArray();
                int n = 0;
                foreach (var i in lista)
                    foreach (var c in (i["cenarios"] as JArray ?? new JArray()).OfType<JObject>())
                    {
                        string cen = (string)c["cenario"];
                        if (cenarios[cen ?? ""] == null) { erros.Add("item " + i["cod_item"] + ": cenário desconhecido " + cen); continue; }
                        var item = (JObject)i.DeepClone();
                        item.Remove("cenarios");
                        item["tributacao"] = c;
                        itens[cen + "|" + i["cod_item"]] = item;
                        n++;
                    }
                Armazem.Salvar(P);
                return n == 0 ? Resposta.Erro(422, string.Join("; ", erros)) : Resposta.Ok(new JObject { ["gravados"] = n, ["erros"] = erros });
            }
            if (p.E("GET", "cenarios"))
            {
                string id = p.Query["cenario"];
                var docs = new JArray(cenarios.Properties().Where(x => string.IsNullOrEmpty(id) || x.Name == id).Select(x => x.Value));
                return Resposta.Ok(new JObject { ["docs"] = docs, ["total"] = docs.Count, ["limit"] = docs.Count, ["page"] = 1, ["pages"] = 1 });
            }
            if (p.E("POST", "cenarios"))
            {
                if (!(p.Json is JObject c) || string.IsNullOrWhiteSpace((string)c["cnpj_empresa"])) return Resposta.Erro(400, "cenário sem cnpj_empresa");
                c["id"] = Guid.NewGuid().ToString("N").Substring(0, 24);
                c["ref"] = c["referencia"] ?? "";
                c.Remove("referencia");
                cenarios[(string)c["id"]] = c;
                Armazem.Salvar(P);
                return Resposta.Ok(new JArray(c), 201);
            }
            if (p.Metodo == "DELETE" && p.Caminho.StartsWith("cenarios/"))
            {
                string id = p.Caminho.Substring(9);
                if (cenarios[id] == null) return Resposta.Erro(404, "cenário desconhecido " + id);
                cenarios.Remove(id);
                if ((string)(p.Json as JObject)?["remove0200"] == "S")
                    foreach (var x in itens.Properties().Where(x => x.Name.StartsWith(id + "|")).ToList()) x.Remove();
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["removido"] = id });
            }
            if (p.Metodo == "GET" && (p.Caminho == "divergencia/icms" || p.Caminho == "divergencia/pis_cofins"))
            {
                string id = p.Query["cenario"] ?? "";
                if (!(cenarios[id] is JObject cen)) return Resposta.Erro(404, "cenário desconhecido " + id);
                int limit = Math.Max(1, int.TryParse(p.Query["limit"], out int l) ? l : 100), page = Math.Max(1, int.TryParse(p.Query["page"], out int pg) ? pg : 1);
                var regras = Armazem.Colecao(P, "regras");
                bool icms = p.Caminho == "divergencia/icms";
                var cenario = (JObject)cen.DeepClone();
                cenario["referencia"] = cenario["ref"];
                var divergentes = itens.Properties().Where(x => x.Name.StartsWith(id + "|")).Select(x => (JObject)x.Value)
                    .Select(i => new { i, r = regras[(string)i["ncm"] ?? ""] as JObject }).Where(x => x.r != null && (icms ? DivergeIcms(x.i, x.r) : DivergePis(x.i, x.r)))
                    .Select(x => icms ? Icms(x.i, x.r, cenario) : Pis(x.i, x.r, cenario)).ToList();
                var resp = Resposta.Ok(new JArray(divergentes.Skip((page - 1) * limit).Take(limit)));
                resp.Headers["X-Total-Pages"] = Math.Max(1, (divergentes.Count + limit - 1) / limit).ToString();
                resp.Headers["X-Total-Count"] = divergentes.Count.ToString();
                return resp;
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        static Resposta Gravar(string colecao, JArray lista, string chave)
        {
            var l = lista?.OfType<JObject>().ToList();
            if (l == null || l.Count == 0 || l.Any(x => string.IsNullOrWhiteSpace((string)x[chave]))) return Resposta.Erro(400, "lista vazia ou registro sem " + chave);
            var col = Armazem.Colecao(P, colecao);
            foreach (var x in l) col[(string)x[chave]] = x;
            Armazem.Salvar(P);
            return Resposta.Ok(new JObject { ["mensagem"] = l.Count + " registro(s) gravado(s)" });
        }

        static string Cst(JToken t) => ((string)t ?? "").Trim().TrimStart('0');
        static decimal Num(JToken t) => t == null || t.Type == JTokenType.Null ? 0 : (decimal)t;

        static bool DivergeIcms(JObject i, JObject r)
        {
            var t = (JObject)i["tributacao"];
            return Cst(t["cst_icms"]) != Cst(r["cst_saida"]) || Num(t["aliq_icms"]) != Num(r["aliq_saida"]) || Num(t["red_base_icms"]) != Num(r["redbase_saida"])
                || ((string)t["cBenef"] ?? "") != ((string)r["cBenef"] ?? "");
        }

        static bool DivergePis(JObject i, JObject r)
        {
            var t = (JObject)i["tributacao"];
            return Cst(t["cst_saida_pis"]) != Cst(r["cst_pis_saida"]) || Num(t["aliq_saida_pis"]) != Num(r["aliq_pis_saida"])
                || Cst(t["cst_saida_cofins"]) != Cst(r["cst_cofins_saida"]) || Num(t["aliq_saida_cofins"]) != Num(r["aliq_cofins_saida"])
                || ((string)i["nat_rec"] ?? "") != ((string)r["nat_rec"] ?? "");
        }

        static JObject Base(JObject i, JObject r, JObject cenario) => new JObject
        {
            ["cod_item"] = i["cod_item"], ["descr_item"] = i["descr_item"], ["cod_ncm"] = i["ncm"],
            ["cest"] = r["cest"] ?? i["cest"], ["nat_rec"] = r["nat_rec"], ["cenario"] = cenario,
        };

        static JObject Icms(JObject i, JObject r, JObject cenario)
        {
            var o = Base(i, r, cenario);
            o["codigo_de_barras"] = i["cod_barra"];
            foreach (var k in new[] { "cst_saida", "aliq_saida", "redbase_saida", "fecp", "cBenef" }) o[k] = r[k];
            o["aliq_benef"] = 0;
            return o;
        }

        static JObject Pis(JObject i, JObject r, JObject cenario)
        {
            var o = Base(i, r, cenario);
            foreach (var k in new[] { "cst_pis_saida", "aliq_pis_saida", "cst_cofins_saida", "aliq_cofins_saida" }) o[k] = r[k] ?? 0;
            return o;
        }
    }
}
