// Stand-in for the BuyHelp basket API that 031's BuyHelpClient calls under <url_buyhelp>/ (the
// token goes in each body): cliente/validar-cpf answers the customer stored for a valid CPF
// (POST clientes {cpf, nome, telefone} stores one); cesta/simular/ prices the basket sent with
// the discounts stored (POST descontos [{codigo_de_barra, percentual}]) on the items not excluded
// from the calculation, with a voucher image of the result; cesta/montar/ stores the basket and
// gives its code; cesta/finalizar/ and cesta/cancelar/ close a stored basket.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class BuyHelp
    {
        const string P = "buyhelp";

        public static Resposta Atender(Pedido p)
        {
            var j = p.Json as JObject;
            string rota = p.Caminho.Trim('/');
            if (p.Metodo != "POST") return Erro(405, "método não aceito");
            if (rota == "descontos" || rota == "clientes")
            {
                var col = Armazem.Colecao(P, rota);
                foreach (JObject i in (p.Json is JArray a ? a : new JArray(p.Json)).OfType<JObject>())
                    col[Digitos((string)(i["codigo_de_barra"] ?? i["cpf"]))] = i;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["mensagem"] = "registrado" });
            }
            if (string.IsNullOrWhiteSpace((string)j?["token"])) return Erro(401, "token ausente");
            var clientes = Armazem.Colecao(P, "clientes");
            var cestas = Armazem.Colecao(P, "cestas");
            switch (rota)
            {
                case "cliente/validar-cpf":
                    {
                        string cpf = Digitos((string)j["cpf"]);
                        if (!CpfValido(cpf)) return Erro(400, "CPF inválido");
                        var c = clientes[cpf];
                        return c == null ? Erro(404, "cliente não cadastrado na BuyHelp") : Resposta.Ok(new JObject { ["telefone"] = c["telefone"], ["nome"] = c["nome"] });
                    }
                case "cesta/simular":
                    {
                        var c = clientes[Digitos((string)j["cpf"])];
                        if (c == null) return Erro(404, "cliente não cadastrado na BuyHelp");
                        var r = Calcular(j["produtos"] as JArray);
                        r["telefone"] = c["telefone"];
                        r["nome"] = c["nome"];
                        r["is_aceite_cliente_automatico"] = false;
                        r["svg"] = "<svg xmlns='http://www.w3.org/2000/svg' width='320' height='60'><text x='8' y='24'>Pedido " + j["codigo_pedido"] + "</text><text x='8' y='48'>BuyHelp: R$ " + ((decimal)r["valor_total_buyhelp"]).ToString("0.00") + " (economia R$ " + ((decimal)r["diferenca_em_reais"]).ToString("0.00") + ")</text></svg>";
                        return Resposta.Ok(r);
                    }
                case "cesta/montar":
                    {
                        var r = Calcular(j["produtos"] as JArray);
                        string codigo = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
                        r["codigo_cesta"] = codigo;
                        r["valor_fatura_buyhelp"] = r["diferenca_em_reais"];
                        cestas[codigo] = new JObject { ["codigo_pedido"] = j["codigo_pedido"], ["telefone"] = j["telefone"], ["status"] = "montada", ["cesta"] = r.DeepClone() };
                        Armazem.Salvar(P);
                        return Resposta.Ok(r);
                    }
                case "cesta/finalizar":
                case "cesta/cancelar":
                    {
                        var c = cestas[(string)j["codigo_cesta"] ?? ""] as JObject;
                        if (c == null) return Erro(404, "cesta desconhecida");
                        if ((string)c["status"] != "montada") return Erro(400, "cesta já " + c["status"]);
                        bool fim = rota == "cesta/finalizar";
                        if (fim && string.IsNullOrWhiteSpace((string)j["chave_nfe"])) return Erro(400, "chave da NF-e ausente");
                        c["status"] = fim ? "finalizada" : "cancelada";
                        c["chave_nfe"] = j["chave_nfe"];
                        c["tipo_pagamento"] = j["tipo_pagamento"];
                        c["responsaveis"] = j["responsaveis"];
                        Armazem.Salvar(P);
                        return Resposta.Ok(new JObject { ["mensagem"] = "cesta " + c["status"] });
                    }
            }
            return Erro(404, "rota desconhecida: " + rota);
        }

        /// <summary>Totals of the basket before and after the stored discounts.</summary>
        static JObject Calcular(JArray produtos)
        {
            var descontos = Armazem.Colecao(P, "descontos");
            var montados = new JArray();
            decimal antes = 0, depois = 0;
            foreach (JObject i in (produtos ?? new JArray()).OfType<JObject>())
            {
                decimal total = (decimal?)i["preco_venda_total"] ?? 0;
                var d = descontos[Digitos((string)i["codigo_de_barra"])];
                decimal novo = (bool?)i["excluir_do_calculo"] == true || d == null ? total : Math.Round(total * (1 - ((decimal?)d["percentual"] ?? 0) / 100), 2);
                antes += total; depois += novo;
                montados.Add(new JObject
                {
                    ["codigo_de_barra"] = i["codigo_de_barra"], ["descricao_produto"] = i["descricao_produto"], ["preco_venda_total"] = total, ["preco_venda_total_buyhelp"] = novo,
                    ["preco_custo_item"] = i["preco_custo_item"], ["quantidade"] = i["quantidade"], ["icms"] = i["icms"], ["pis"] = i["pis"], ["cofins"] = i["cofins"],
                });
            }
            return new JObject { ["valor_total_anterior"] = antes, ["valor_total_buyhelp"] = depois, ["diferenca_em_reais"] = antes - depois, ["cesta_sem_alteracao"] = antes == depois, ["produtos"] = montados };
        }

        static string Digitos(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        static bool CpfValido(string c)
        {
            if (c.Length != 11 || c.Distinct().Count() == 1) return false;
            for (int n = 9; n <= 10; n++)
            {
                int s = 0;
                for (int i = 0; i < n; i++) s += (c[i] - '0') * (n + 1 - i);
                if ((s * 10 % 11) % 10 != c[n] - '0') return false;
            }
            return true;
        }

        static Resposta Erro(int status, string msg) => Resposta.Ok(new JObject { ["message"] = msg, ["code"] = status }, status);
    }
}
