// Stand-in for the iMendes tax service that 031's iMendesController calls under <iMendes.Url>/:
// POST regras stores tax rules per NCM (csosn, cst, aliqIcms, reducaoBcIcms, fcp, cfopCompra,
// cfopVenda, codBenef, desonerado, icmsDeson, aliqPIS, aliqCOFINS, cstEnt, cstSai, nri, cbs);
// POST envio takes a store's products: one with a short description (DI), no code (SC) or a bad
// EAN check digit (CV) is returned (devolvido), the others are stored and those whose NCM has a
// rule come back grouped by NCM with it. POST consulta answers ALTERADOS (products whose rule
// changed after they were last sent), HISTORICO (calls, pending and returned products),
// REMOVERDEVOLVIDOS (ids in dados) and STATUSCLIENTE (a valid CNPJ is an active customer: "OK").
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class IMendes
    {
        const string P = "imendes";

        public static Resposta Atender(Pedido p)
        {
            if (p.Metodo != "POST") return Resposta.Erro(405, "método não aceito");
            var regras = Armazem.Colecao(P, "regras");
            if (p.Caminho == "regras")
            {
                var lista = (p.Json as JArray)?.OfType<JObject>().ToList();
                if (lista == null || lista.Any(r => string.IsNullOrWhiteSpace((string)r["ncm"]))) return Resposta.Erro(400, "regra sem ncm");
                foreach (var r in lista) { r["dtrev"] = DateTime.Now; regras[(string)r["ncm"]] = r; }
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["sucesso"] = true, ["mensagem"] = lista.Count + " regra(s) gravada(s)" });
            }
            string cnpj = new string(((string)p.Json?["cnpj"] ?? "").Where(char.IsDigit).ToArray());
            if (cnpj.Length != 14) return Resposta.Erro(400, "CNPJ inválido");
            var produtos = Armazem.Colecao(P, "produtos:" + cnpj);
            var devolvidos = Armazem.Colecao(P, "devolvidos:" + cnpj);
            var historico = Armazem.Colecao(P, "historico:" + cnpj);
            if (p.Caminho == "envio")
            {
                var grupos = new JObject();
                int enviados = 0, retornados = 0;
                foreach (JObject i in (p.Json["produtos"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    enviados++;
                    string cod = (string)i["codigo"] ?? "", desc = ((string)i["descricao"] ?? "").Trim();
                    string motivo = cod.Trim() == "" ? "SC" : desc.Length < 5 ? "DI" : !EanValido(cod) ? "CV" : null;
                    if (motivo != null)
                    {
                        string id = (devolvidos.Count + historico.Count + 1).ToString();
                        devolvidos[id] = new JObject { ["id"] = id, ["codigo"] = cod, ["descricao"] = desc, ["dtInclusao"] = DateTime.Now.ToString("dd/MM/yyyy"), ["dtDevolucao"] = DateTime.Now.ToString("dd/MM/yyyy"), ["motivoDevolucao"] = motivo };
                        continue;
                    }
                    i["dtultcons"] = DateTime.Now;
                    produtos[cod] = i;
                    var r = regras[(string)i["ncm"] ?? ""];
                    if (r == null) continue;
                    retornados++;
                    var g = grupos[(string)r["ncm"]] as JObject;
                    if (g == null)
                        grupos[(string)r["ncm"]] = g = new JObject
                        {
                            ["codigo"] = "IM" + r["ncm"], ["ncm"] = r["ncm"], ["cest"] = r["cest"] ?? i["cest"] ?? "", ["codanp"] = r["codanp"] ?? "", ["cbs"] = r["cbs"],
                            ["regra"] = new JArray(new JObject
                            {
                                ["csosn"] = r["csosn"] ?? "", ["cst"] = r["cst"] ?? "", ["desonerado"] = r["desonerado"] ?? "", ["fcp"] = r["fcp"] ?? 0, ["aliqIcms"] = r["aliqIcms"] ?? 0,
                                ["cfopCompra"] = r["cfopCompra"] ?? "", ["cfopVenda"] = r["cfopVenda"] ?? "", ["codBenef"] = r["codBenef"] ?? "", ["reducaoBcIcms"] = r["reducaoBcIcms"] ?? 0, ["icmsDeson"] = r["icmsDeson"] ?? 0,
                            }),
                            ["piscofins"] = new JObject { ["aliqPIS"] = r["aliqPIS"] ?? 0, ["aliqCOFINS"] = r["aliqCOFINS"] ?? 0, ["cstEnt"] = r["cstEnt"] ?? "", ["cstSai"] = r["cstSai"] ?? "", ["nri"] = r["nri"] ?? "" },
                            ["produto"] = new JArray(),
                        };
                    ((JArray)g["produto"]).Add(cod);
                }
                string msg = enviados + " enviado(s), " + retornados + " com tributação, " + (enviados - retornados) + " pendente(s) ou devolvido(s)";
                Registrar(historico, "envio", msg, enviados, retornados);
                return Resposta.Ok(new JObject { ["cabecalho"] = new JObject { ["mensagem"] = msg, ["prodEnv"] = enviados, ["prodRet"] = retornados }, ["grupo"] = new JArray(grupos.Properties().Select(x => x.Value)) });
            }
            if (p.Caminho != "consulta") return Resposta.Erro(404, "rota desconhecida: " + p.Caminho);
            string servico = ((string)p.Json["requisicao"]?["nomeServico"] ?? "").ToUpperInvariant(), dados = (string)p.Json["requisicao"]?["dados"] ?? "";
            JObject resp;
            switch (servico)
            {
                case "ALTERADOS":
                    {
                        var alterados = produtos.Properties().Select(x => x.Value).Where(x => regras[(string)x["ncm"] ?? ""] is JObject r && (DateTime)r["dtrev"] > (DateTime)x["dtultcons"])
                            .Select(x => new JObject { ["codigo"] = x["codigo"], ["dtultcons"] = x["dtultcons"], ["dtrev"] = regras[(string)x["ncm"]]["dtrev"] }).ToList();
                        resp = new JObject { ["cabecalho"] = new JObject { ["CNPJ"] = cnpj, ["UF"] = p.Json["uf"], ["produtosRetornados"] = alterados.Count, ["mensagem"] = alterados.Count + " produto(s) alterado(s)" }, ["produto"] = new JArray(alterados) };
                        break;
                    }
                case "HISTORICO":
                    {
                        var chamadas = historico.Properties().Select(x => x.Value).ToList();
                        resp = new JObject
                        {
                            ["resumo"] = new JObject
                            {
                                ["dataPrimeiroConsumo"] = chamadas.FirstOrDefault()?["data"], ["dataUltimoConsumo"] = chamadas.LastOrDefault()?["data"], ["produtosPendentesInterno"] = 0,
                                ["produtosPendentesEAN"] = produtos.Properties().Count(x => regras[(string)x.Value["ncm"] ?? ""] == null), ["produtosPendentesDevolvidos"] = devolvidos.Count,
                                ["produtosPendentesDataInicio"] = chamadas.FirstOrDefault()?["data"],
                            },
                            ["detalhes"] = new JArray(chamadas), ["produtosDevolvidos"] = Armazem.Lista(devolvidos),
                        };
                        break;
                    }
                case "REMOVERDEVOLVIDOS":
                    {
                        var ids = dados.Split(',').Select(x => x.Trim()).Where(x => devolvidos[x] != null).ToList();
                        ids.ForEach(x => devolvidos.Remove(x));
                        resp = new JObject { ["sucesso"] = ids.Count > 0, ["mensagem"] = ids.Count + " devolvido(s) removido(s)" };
                        break;
                    }
                case "STATUSCLIENTE": resp = new JObject { ["sucesso"] = true, ["mensagem"] = "OK" }; break; // the scheduler goes on only on "OK"
                default: return Resposta.Erro(400, "serviço desconhecido: " + servico);
            }
            Registrar(historico, servico, "ok", 0, 0);
            return Resposta.Ok(resp);
        }

        static void Registrar(JObject historico, string metodo, string msg, int enviados, int retornados)
        {
            historico[(historico.Count + 1).ToString()] = new JObject { ["data"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), ["metodo"] = metodo, ["mensagem"] = msg, ["requisicoes"] = "1", ["enviados"] = enviados, ["retornados"] = retornados };
            Armazem.Salvar(P);
        }

        /// <summary>GTIN check digit (8, 12, 13 or 14 digits); other codes are internal and accepted.</summary>
        static bool EanValido(string cod)
        {
            cod = cod.Trim();
            if (!cod.All(char.IsDigit) || !new[] { 8, 12, 13, 14 }.Contains(cod.Length)) return !cod.All(char.IsDigit) || cod.Length < 8;
            int s = 0;
            for (int i = 0; i < cod.Length - 1; i++) s += (cod[cod.Length - 2 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return (10 - s % 10) % 10 == cod[cod.Length - 1] - '0';
        }
    }
}
