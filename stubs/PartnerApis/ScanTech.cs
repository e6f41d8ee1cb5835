// Stand-in for the Scantech promotions service that UTEIS.UteisScanTech calls under
// ConfiguracaoSistema scantech_url1 (here http://127.0.0.1:18080/scantech), with HTTP basic
// authentication: the first login of a retailer (minorista) registers its credentials, later
// calls must repeat them. Under minoristas/{m}/locales/{l}/: promociones lists the store's
// promotions in the state asked (?estado=ACEPTADA|RECHAZADA); POST promociones stores one as the
// service's own back end would (titulo, tipo, vigenciaDesde/Hasta, autor and detalles required;
// estado ACEPTADA when not given); cajas/{c}/movimientos takes a
// sale (numero, fecha, total, detalles, pagos; its total must match the items' importe less the
// discount plus the surcharge) and stores it, a cancellation (cancelacion true or a negative
// numero) marks the stored sale cancelled; cajas/{c}/cierresDiarios takes the day's closing and
// answers it with the sales and cancellations the service holds for that day and till.
// GET of movimientos and cierresDiarios lists what was stored.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class ScanTech
    {
        const string P = "scantech";

        public static Resposta Atender(Pedido p)
        {
            var m = Regex.Match(p.Caminho, @"^minoristas/(\d+)/locales/(\d+)/(promociones|cajas/(\d+)/(movimientos|cierresDiarios))$", RegexOptions.IgnoreCase);
            if (!m.Success) return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
            string erroLogin = Autenticar(p, m.Groups[1].Value);
            if (erroLogin != null) return Resposta.Erro(401, erroLogin);
            string loja = m.Groups[1].Value + "/" + m.Groups[2].Value;

            if (m.Groups[3].Value.Equals("promociones", StringComparison.OrdinalIgnoreCase))
            {
                var promocoes = Armazem.Colecao(P, "promociones:" + loja);
                if (p.Metodo == "GET")
                {
                    string estado = p.Query["estado"];
                    return Resposta.Ok(new JObject { ["results"] = new JArray(promocoes.Properties().Select(x => x.Value)
                        .Where(x => estado == null || string.Equals((string)x["estado"], estado, StringComparison.OrdinalIgnoreCase))) });
                }
                if (!(p.Json is JObject nova)) return Resposta.Erro(400, "promoção ausente");
                string falta = new[] { "titulo", "tipo", "vigenciaDesde", "vigenciaHasta", "autor", "detalles" }.FirstOrDefault(k => nova[k] == null || nova[k].Type == JTokenType.Null);
                if (falta != null) return Resposta.Erro(422, "promoção sem " + falta);
                if (nova["estado"] == null) nova["estado"] = "ACEPTADA";
                if (nova["id"] == null) nova["id"] = promocoes.Count + 1;
                promocoes[(string)nova["id"]] = nova;
                Armazem.Salvar(P);
                return Resposta.Ok(nova, 201);
            }

            string caixa = loja + "/" + m.Groups[4].Value;
            var movimentos = Armazem.Colecao(P, "movimientos:" + caixa);
            var fechamentos = Armazem.Colecao(P, "cierresDiarios:" + caixa);
            bool ehMovimento = m.Groups[5].Value.Equals("movimientos", StringComparison.OrdinalIgnoreCase);
            if (p.Metodo == "GET") return Resposta.Ok(Armazem.Lista(ehMovimento ? movimentos : fechamentos));
            if (!(p.Json is JObject c)) return Resposta.Erro(400, "corpo ausente");

            if (ehMovimento)
            {
                string numero = ((string)c["numero"] ?? "").Trim();
                bool cancelamento = (bool?)c["cancelacion"] == true || numero.StartsWith("-");
                numero = numero.TrimStart('-');
                if (numero == "" || c["fecha"] == null) return Resposta.Erro(422, "numero e fecha são obrigatórios");
                if (cancelamento)
                {
                    if (!(movimentos[numero] is JObject venda)) return Resposta.Erro(404, "venda " + numero + " não recebida");
                    venda["cancelada"] = true;
                    venda["fechaCancelacion"] = c["fecha"];
                    Armazem.Salvar(P);
                    return Resposta.Ok(new JObject { ["numero"] = numero, ["cancelada"] = true });
                }
                var itens = c["detalles"] as JArray;
                if (itens == null || itens.Count == 0) return Resposta.Erro(422, "venda sem detalles");
                if (!(c["pagos"] is JArray pagos) || pagos.Count == 0) return Resposta.Erro(422, "venda sem pagos");
                decimal soma = itens.Sum(i => (decimal?)i["importe"] ?? 0) - ((decimal?)c["descuentoTotal"] ?? 0) + ((decimal?)c["recargoTotal"] ?? 0);
                decimal total = (decimal?)c["total"] ?? 0;
                if (Math.Abs(soma - total) > 0.05m) return Resposta.Erro(422, "total " + total + " difere dos detalles (" + soma + ")");
                c["cancelada"] = false;
                movimentos[numero] = c;
                Armazem.Salvar(P);
                return Resposta.Ok(new JObject { ["numero"] = numero, ["recebida"] = true });
            }

            string dia = ((string)c["fechaVentas"] ?? "").Trim();
            if (dia == "") return Resposta.Erro(422, "fechaVentas é obrigatório");
            var doDia = movimentos.Properties().Select(x => x.Value).Where(x => Dia(x["fecha"]).StartsWith(dia)).ToList();
            c["movimientosRecibidos"] = doDia.Count(x => (bool?)x["cancelada"] != true);
            c["montoRecibido"] = doDia.Where(x => (bool?)x["cancelada"] != true).Sum(x => (decimal?)x["total"] ?? 0);
            c["cancelacionesRecibidas"] = doDia.Count(x => (bool?)x["cancelada"] == true);
            fechamentos[dia] = c;
            Armazem.Salvar(P);
            return Resposta.Ok(c);
        }

        // a sale's fecha is read back as a date token when it has the ISO form, else as the text sent
        static string Dia(JToken t) => t != null && t.Type == JTokenType.Date ? ((DateTime)t).ToString("yyyy-MM-dd") : ((string)t ?? "");

        static string Autenticar(Pedido p, string minorista)
        {
            string a = p.Headers["Authorization"] ?? "";
            if (!a.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return "autenticação básica ausente";
            string credencial;
            try { credencial = Encoding.UTF8.GetString(Convert.FromBase64String(a.Substring(6).Trim())); }
            catch (FormatException) { return "autenticação inválida"; }
            if (credencial.Split(':')[0] == "") return "login ausente";
            var logins = Armazem.Colecao(P, "logins");
            if (logins[minorista] == null) { logins[minorista] = credencial; Armazem.Salvar(P); }
            return (string)logins[minorista] == credencial ? null : "login ou senha inválidos";
        }
    }
}
