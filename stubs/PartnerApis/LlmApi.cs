// Stand-in for an OpenAI-style chat API (POST .../chat/completions), which 002_AGENTEIA's provider
// calls at the base_url of the company's ia_configuracao row (here http://127.0.0.1:18080/llm/v1).
// Not a language model: the reply is worked out from the messages. A prompt listing invoice items
// ("Item N: Desc=...") and catalogue products ("ID:N | "name" ...") gets, per item, the product
// whose name shares most words with the item's description (words also match when one begins with
// the other, 3 letters at least; an equal EAN counts as a full match), as the JSON list
// [{numero_item, produto_id, confianca, justificativa}] the prompt asks for, confianca being the
// share of words in common (0-100) and produto_id 0 below 30. Any other prompt gets a line saying
// what it was sent. Tokens are the words and signs of the text; max_tokens cuts the reply
// (finish_reason "length"); usage.cost prices the tokens at this stand-in's own rate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class LlmApi
    {
        const decimal UsdPorMilhaoEntrada = 0.15m, UsdPorMilhaoSaida = 0.60m;
        static readonly Regex Token = new Regex(@"\w+|[^\w\s]");

        public static Resposta Atender(Pedido p)
        {
            if (p.Metodo != "POST" || !p.Caminho.EndsWith("chat/completions", StringComparison.OrdinalIgnoreCase))
                return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
            if (p.Bearer == null) return Erro(401, "chave de API ausente");
            var pedido = p.Json as JObject;
            var msgs = (pedido?["messages"] as JArray)?.OfType<JObject>().ToList();
            string modelo = (string)pedido?["model"];
            if (string.IsNullOrEmpty(modelo)) return Erro(400, "model ausente");
            if (msgs == null || msgs.Count == 0) return Erro(400, "messages ausente");

            string usuario = (string)msgs.LastOrDefault(m => (string)m["role"] == "user")?["content"] ?? "";
            string conteudo = Associar(usuario) ?? "Recebi " + msgs.Count + " mensagem(ns); a última tem " + Token.Matches(usuario).Count
                + " token(s) e começa por: " + usuario.Split('\n')[0].Trim();
            int entrada = msgs.Sum(m => Token.Matches((string)m["content"] ?? "").Count);
            var toks = Token.Matches(conteudo);
            int max = (int?)pedido["max_tokens"] ?? int.MaxValue;
            string fim = "stop";
            if (max > 0 && toks.Count > max) { conteudo = conteudo.Substring(0, toks[max].Index).TrimEnd(); fim = "length"; }
            int saida = Math.Min(toks.Count, max > 0 ? max : toks.Count);
            return Resposta.Ok(new JObject
            {
                ["id"] = "chatcmpl-" + Guid.NewGuid().ToString("N"),
                ["object"] = "chat.completion",
                ["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["model"] = modelo,
                ["choices"] = new JArray(new JObject
                {
                    ["index"] = 0,
                    ["message"] = new JObject { ["role"] = "assistant", ["content"] = conteudo },
                    ["finish_reason"] = fim
                }),
                ["usage"] = new JObject
                {
                    ["prompt_tokens"] = entrada,
                    ["completion_tokens"] = saida,
                    ["total_tokens"] = entrada + saida,
                    ["cost"] = Math.Round((entrada * UsdPorMilhaoEntrada + saida * UsdPorMilhaoSaida) / 1000000m, 8)
                }
            });
        }

        static Resposta Erro(int status, string msg) => Resposta.Ok(new JObject { ["error"] = new JObject { ["message"] = msg, ["type"] = "invalid_request_error" } }, status);

        /// <summary>The JSON list of associations when the text lists items and products, else null.</summary>
        static string Associar(string texto)
        {
            var itens = Regex.Matches(texto, @"^Item (\d+):(.*)$", RegexOptions.Multiline).Cast<Match>()
                .Select(m => new { n = int.Parse(m.Groups[1].Value), desc = Campo(m.Groups[2].Value, "Desc=\"", "\" EAN=") ?? m.Groups[2].Value, ean = Campo(m.Groups[2].Value, "EAN=\"", "\"") }).ToList();
            var prods = Regex.Matches(texto, @"^ID:(\d+) \|(.*)$", RegexOptions.Multiline).Cast<Match>()
                .Select(m => new { id = int.Parse(m.Groups[1].Value), nome = Campo(m.Groups[2].Value, "\"", "\" |") ?? m.Groups[2].Value, ean = Campo(m.Groups[2].Value, "EAN:", " |") }).ToList();
            if (itens.Count == 0 || prods.Count == 0) return null;
            var lista = new JArray();
            foreach (var it in itens)
            {
                var pi = Palavras(it.desc);
                var melhor = prods.Select(pr =>
                {
                    if (!string.IsNullOrWhiteSpace(it.ean) && it.ean.Trim() == (pr.ean ?? "").Trim())
                        return new { pr.id, conf = 100, por = "EAN igual" };
                    var pp = Palavras(pr.nome);
                    var comuns = pi.Where(a => pp.Any(b => Casa(a, b))).ToList();
                    int conf = pi.Count + pp.Count == 0 ? 0 : (int)Math.Round(200m * comuns.Count / (pi.Count + pp.Count));
                    return new { pr.id, conf, por = comuns.Count + " palavra(s) em comum: " + string.Join(", ", comuns) };
                }).OrderByDescending(x => x.conf).ThenBy(x => x.id).First();
                bool ok = melhor.conf >= 30;
                lista.Add(new JObject { ["numero_item"] = it.n, ["produto_id"] = ok ? melhor.id : 0, ["confianca"] = melhor.conf, ["justificativa"] = ok ? melhor.por : "nenhum produto parecido" });
            }
            return lista.ToString(Newtonsoft.Json.Formatting.None);
        }

        static string Campo(string s, string ini, string fim)
        {
            int i = s.IndexOf(ini, StringComparison.Ordinal);
            if (i < 0) return null;
            i += ini.Length;
            int f = s.IndexOf(fim, i, StringComparison.Ordinal);
            return f < 0 ? s.Substring(i) : s.Substring(i, f - i);
        }

        static List<string> Palavras(string s) => Regex.Split((s ?? "").ToUpperInvariant(), @"[^\p{L}\p{N}]+").Where(w => w != "").Distinct().ToList();

        static bool Casa(string a, string b) => a == b || (Math.Min(a.Length, b.Length) >= 3 && (a.StartsWith(b) || b.StartsWith(a)));
    }
}
