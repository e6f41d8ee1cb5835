// Stand-in for the partners' HTTP APIs that the integration clients call (their servers can't be
// had here), as one small local HTTP server. Each partner is one handler under its own first path
// segment (/solvevio/, /mercafacil/, /sendgrid/ ...); it answers from what it was sent and what it
// stored, and keeps what it stored in PartnerApis.<partner>.json in the data folder.
// Usage: mono PartnerApis.exe [port] [data folder]   (default 18080 and the current folder)
// Another partner is one more class with a static Atender(Pedido) added to Parceiros.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class Program
    {
        static readonly Dictionary<string, Func<Pedido, Resposta>> Parceiros = new Dictionary<string, Func<Pedido, Resposta>>(StringComparer.OrdinalIgnoreCase)
        {
            ["solvevio"] = SolveVio.Atender,
            ["mercafacil"] = MercaFacil.Atender,
            ["sendgrid"] = SendGrid.Atender,
            ["zkong"] = ZKong.Atender,
            ["peltezo"] = PelteZo.Atender,
            ["pixgateway"] = PixGateway.Atender,
            ["rallavik"] = Rallavik.Atender,
            ["buyhelp"] = BuyHelp.Atender,
            ["orders"] = Quero.Atender,
            ["v2"] = RenmeRex.Atender,
            ["mercadapp"] = Mercadapp.Atender,
            ["imendes"] = IMendes.Atender,
            ["crescevendas"] = CresceVendas.Atender,
            ["cltv2"] = CltV2.Atender,
            ["llm"] = LlmApi.Atender,
            ["scantech"] = ScanTech.Atender,
            ["valviria"] = ValviRia.Atender,
            ["pedidos"] = Pedidos.Atender,
            ["mixfiscal"] = MixFiscal.Atender,
        };

        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 18080;
            if (args.Length > 1) Armazem.Pasta = args[1];
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            http.Start();
            Console.WriteLine("PartnerApis: http://127.0.0.1:" + porta + "/{" + string.Join(",", Parceiros.Keys) + "}/ data in " + Path.GetFullPath(Armazem.Pasta));
            while (true)
            {
                var ctx = http.GetContext();
                try { Atender(ctx); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); try { ctx.Response.Abort(); } catch { } }
            }
        }

        static void Atender(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string corpo;
            using (var sr = new StreamReader(req.InputStream, Encoding.UTF8)) corpo = sr.ReadToEnd();
            var partes = req.Url.AbsolutePath.Trim('/').Split(new[] { '/' }, 2);
            var pedido = new Pedido { Metodo = req.HttpMethod, Caminho = partes.Length > 1 ? partes[1].Trim('/') : "", Query = req.QueryString, Headers = req.Headers, Corpo = corpo };
            Resposta resp;
            try
            {
                resp = Parceiros.TryGetValue(partes[0], out var parceiro) ? parceiro(pedido)
                     : partes[0] == "" ? Resposta.Ok(new JArray(Parceiros.Keys)) : Resposta.Erro(404, "parceiro desconhecido: " + partes[0]);
            }
            catch (JsonException ex) { resp = Resposta.Erro(400, "JSON inválido: " + ex.Message); }
            Console.WriteLine(req.HttpMethod + " " + req.Url.PathAndQuery + " -> " + resp.Status);
            ctx.Response.StatusCode = resp.Status;
            foreach (var h in resp.Headers) ctx.Response.Headers[h.Key] = h.Value;
            byte[] b = resp.Corpo == null ? new byte[0] : Encoding.UTF8.GetBytes(resp.Corpo.ToString(Formatting.None));
            if (resp.Corpo != null) ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }
    }

    /// <summary>One request, its path given without the partner's segment.</summary>
    public class Pedido
    {
        public string Metodo, Caminho, Corpo;
        public NameValueCollection Query, Headers;
        JToken json;
        /// <summary>The body as JSON (null when empty); a malformed body answers 400.</summary>
        public JToken Json => json ?? (json = string.IsNullOrWhiteSpace(Corpo) ? null : JToken.Parse(Corpo));
        /// <summary>The token of "Authorization: Bearer token", or null.</summary>
        public string Bearer
        {
            get
            {
                var a = Headers["Authorization"] ?? "";
                return a.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && a.Substring(7).Trim() != "" ? a.Substring(7).Trim() : null;
            }
        }
        public bool E(string metodo, string caminho) => Metodo == metodo && string.Equals(Caminho, caminho, StringComparison.OrdinalIgnoreCase);
    }

    public class Resposta
    {
        public int Status = 200;
        public JToken Corpo;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        public static Resposta Ok(JToken corpo, int status = 200) => new Resposta { Status = status, Corpo = corpo };
        public static Resposta Erro(int status, string mensagem) => new Resposta { Status = status, Corpo = new JObject { ["error"] = mensagem } };
    }

    /// <summary>What each partner stored: one JSON object per partner, written after each change.</summary>
    public static class Armazem
    {
        public static string Pasta = ".";
        static readonly Dictionary<string, JObject> Dados = new Dictionary<string, JObject>();

        static string Arquivo(string parceiro) => Path.Combine(Pasta, "PartnerApis." + parceiro + ".json");

        /// <summary>The named collection of the partner: an object keyed by each item's id.</summary>
        public static JObject Colecao(string parceiro, string nome)
        {
            if (!Dados.TryGetValue(parceiro, out var d))
                Dados[parceiro] = d = File.Exists(Arquivo(parceiro)) ? JObject.Parse(File.ReadAllText(Arquivo(parceiro))) : new JObject();
            if (!(d[nome] is JObject c)) d[nome] = c = new JObject();
            return c;
        }

        public static void Salvar(string parceiro)
        {
            Directory.CreateDirectory(Pasta);
            File.WriteAllText(Arquivo(parceiro), Dados[parceiro].ToString(Formatting.Indented));
        }

        public static JArray Lista(JObject colecao) => new JArray(colecao.Properties().Select(p => p.Value));
    }
}
