// Stand-in for the SolveVio PDV API (loyalty club and discounts) that 033_SolveVio's ApiClient
// calls under <address>/api: ERP data (products, operators, receipts and their cancellation) is
// stored and listed back on GET; a discount transaction (start, message, pre-apply, apply,
// confirm, cancel) identifies the customer by the CPF/CNPJ sent and grants, to an identified
// customer, the discounts stored through POST api/v2/discounts ([{"ean" or "sku", "percent"}]).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class SolveVio
    {
        const string P = "solvevio";

        public static Resposta Atender(Pedido p)
        {
            if (p.Bearer == null) return Resposta.Erro(401, "token ausente");
            var c = p.Caminho.ToLowerInvariant();
            if (p.Metodo == "GET" && c.StartsWith("api/v2.2/transaction/"))
            {
                var t = Armazem.Colecao(P, "transactions")[c.Substring(21)];
                return t == null ? Resposta.Erro(404, "transação desconhecida") : Resposta.Ok(t);
            }
            if (p.Metodo == "GET" && c.StartsWith("api/v2/"))
                return Resposta.Ok(Armazem.Lista(Armazem.Colecao(P, c.Substring(7))));
            if (p.Metodo != "POST") return Resposta.Erro(405, "método não aceito");
            var corpo = p.Json;
            switch (c)
            {
                case "api/v2/products": return Guardar("products", corpo?["products"], "sku");
                case "api/v2/operators": return Guardar("operators", corpo?["operators"], "id");
                case "api/v2/discounts": return Guardar("discounts", corpo, null);
                case "api/v2/coupons": return Guardar("coupons", new JArray(corpo), "coupon");
                case "api/v2/coupons-list": return Guardar("coupons", corpo, "coupon");
                case "api/v2/coupons-cancellation":
                    {
                        var cupom = Armazem.Colecao(P, "coupons")[(string)corpo?["coupon"] ?? ""] as JObject;
                        if (cupom != null) { cupom["cancelled"] = true; Armazem.Salvar(P); }
                        return Sucesso(cupom != null);
                    }
            }
            if (!c.StartsWith("api/v2.2/transaction/")) return Resposta.Erro(404, "rota desconhecida: " + c);
            var trans = Armazem.Colecao(P, "transactions");
            string acao = c.Substring(21), id = (string)corpo?["transaction_id"] ?? "";
            JObject tr;
            if (acao == "start")
            {
                var ctx = corpo?["transaction_context"] as JObject ?? new JObject();
                if (id == "") id = Guid.NewGuid().ToString("N");
                tr = new JObject { ["transaction_id"] = id, ["status"] = "started", ["phone"] = ctx["phone"], ["items"] = new JArray() };
                trans[id] = tr;
                bool identificado = Identificar(tr, (string)ctx["document_no"]);
                Armazem.Salvar(P);
                // The start reply always carries two answers: the typed document, or none.
                return identificado ? Mensagem(tr, false, "Cliente identificado: " + tr["document_no"], false, "ok", "cancelar")
                                    : PedirDocumento(tr, "Informe o CPF ou CNPJ do cliente");
            }
            tr = trans[id] as JObject;
            if (tr == null) return Resposta.Erro(404, "transação desconhecida: " + id);
            var fim = (string)tr["status"] == "confirmed" || (string)tr["status"] == "cancelled";
            switch (acao)
            {
                case "message":
                    {
                        string tag = (string)corpo["tag"], valor = (string)corpo["input_value"] ?? "";
                        if (tag == "document_no" && valor != "")
                        {
                            bool ok = Identificar(tr, valor);
                            Armazem.Salvar(P);
                            return ok ? Mensagem(tr, true, "Cliente identificado: " + tr["document_no"], false, "ok")
                                      : PedirDocumento(tr, "Documento inválido: " + valor + ". Informe o CPF ou CNPJ do cliente");
                        }
                        return Mensagem(tr, false, "", false, "ok");
                    }
                case "pre-apply":
                    tr["items"] = corpo["items"] as JArray ?? new JArray();
                    tr["origin"] = corpo["origin"];
                    Armazem.Salvar(P);
                    return tr["document_no"] == null ? PedirDocumento(tr, "Informe o CPF ou CNPJ do cliente para os descontos do clube")
                                                     : Mensagem(tr, false, ((JArray)tr["items"]).Count + " itens recebidos", false, "ok");
                case "apply": return Aplicar(tr);
                case "confirm":
                case "cancel":
                    if (fim) return Sucesso(false);
                    tr["status"] = acao == "confirm" ? "confirmed" : "cancelled";
                    tr["message_answer"] = corpo["message_answer"];
                    Armazem.Salvar(P);
                    return Sucesso(true);
            }
            return Resposta.Erro(404, "rota desconhecida: " + c);
        }

        /// <summary>Stores each item of the list under its key field (or its position); fails on an empty list.</summary>
        static Resposta Guardar(string colecao, JToken lista, string chave)
        {
            var itens = (lista as JArray)?.OfType<JObject>().ToList();
            if (itens == null || itens.Count == 0) return Resposta.Erro(400, colecao + ": lista vazia ou ausente");
            if (chave != null && itens.Any(i => string.IsNullOrEmpty((string)i[chave]))) return Resposta.Erro(400, colecao + ": item sem " + chave);
            var col = Armazem.Colecao(P, colecao);
            foreach (var i in itens) col[chave != null ? (string)i[chave] : ((string)i["ean"] ?? (string)i["sku"] ?? col.Count.ToString())] = i;
            Armazem.Salvar(P);
            return Sucesso(true);
        }

        static Resposta Sucesso(bool ok) => Resposta.Ok(new JObject { ["success"] = ok });

        /// <summary>A CPF (11 digits) or CNPJ (14 digits) identifies the customer.</summary>
        static bool Identificar(JObject tr, string documento)
        {
            var d = new string((documento ?? "").Where(char.IsDigit).ToArray());
            if (d.Length != 11 && d.Length != 14) return false;
            tr["document_no"] = d;
            return true;
        }

        static Resposta PedirDocumento(JObject tr, string texto) => Mensagem(tr, true, texto, true, "document_no", "sem_identificacao");

        /// <summary>A message reply; the last answer tag given ends the message flow.</summary>
        static Resposta Mensagem(JObject tr, bool exibir, string texto, bool entrada, params string[] tags) => Resposta.Ok(new JObject
        {
            ["transaction_id"] = tr["transaction_id"],
            ["should_display_message"] = exibir,
            ["message"] = new JObject
            {
                ["text"] = texto,
                ["input"] = entrada,
                ["input_field_identifier"] = entrada ? "document_no" : "",
                ["responses"] = new JArray(tags.Select((t, i) => new JObject { ["tag"] = t, ["end_message_flow"] = i == tags.Length - 1 })),
            },
        });

        /// <summary>Each pre-applied item gets the stored discount for its EAN or SKU when the customer is identified.</summary>
        static Resposta Aplicar(JObject tr)
        {
            var regras = Armazem.Colecao(P, "discounts");
            bool fiel = tr["document_no"] != null;
            var itens = new JArray();
            var linhas = new JArray();
            if (fiel) linhas.Add(new JObject { ["type"] = "text", ["value"] = "Cliente do clube: " + tr["document_no"] });
            foreach (JObject i in (JArray)tr["items"])
            {
                var regra = regras[(string)i["ean"] ?? ""] ?? regras[(string)i["sku"] ?? ""];
                decimal desconto = fiel && regra != null ? Math.Round(((decimal?)i["total_value"] ?? 0) * ((decimal?)regra["percent"] ?? 0) / 100, 2) : 0;
                itens.Add(new JObject { ["ean"] = i["ean"], ["sku"] = i["sku"], ["discount_value"] = desconto, ["total_value_without_discount"] = i["total_value"] });
                if (desconto > 0) linhas.Add(new JObject { ["type"] = "text", ["value"] = "Desconto clube " + i["ean"] + ": " + desconto.ToString("0.00") });
            }
            tr["status"] = "applied";
            tr["applied"] = itens;
            Armazem.Salvar(P);
            return Resposta.Ok(new JObject { ["transaction_id"] = tr["transaction_id"], ["loyalty"] = fiel, ["absolute"] = null, ["payment_discount"] = null, ["items"] = itens, ["printer_lines"] = linhas });
        }
    }
}
