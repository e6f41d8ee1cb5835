// Stand-in for the remote services behind the code's service references, as a small local
// HTTP server: POST /correios answers the Correios consultaCEP (SOAP 1.1) from a small table
// of postal codes it keeps; POST /gtin answers the SEFAZ consGTIN (SOAP 1.2) after checking the
// GTIN's check digit, from a small table of products it keeps.
// Usage: mono ServiceReferences.Server.exe [prefix]   (default http://127.0.0.1:18090/)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ServiceReferences.Server
{
    public static class Program
    {
        static readonly XNamespace S11 = "http://schemas.xmlsoap.org/soap/envelope/", S12 = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Cli = "http://cliente.bean.master.sigep.bsb.correios.com.br/";
        static readonly XNamespace Wsdl = "http://www.portalfiscal.inf.br/nfe/wsdl/ccgConsGtin", Nfe = "http://www.portalfiscal.inf.br/nfe";

        // CEP -> logradouro, complemento, bairro, cidade, UF
        static readonly Dictionary<string, string[]> Ceps = new Dictionary<string, string[]>
        {
            ["01001000"] = new[] { "Praça da Sé", "lado ímpar", "Sé", "São Paulo", "SP" },
            ["01310100"] = new[] { "Avenida Paulista", "de 612 a 1510 - lado par", "Bela Vista", "São Paulo", "SP" },
            ["70150900"] = new[] { "Praça dos Três Poderes", "", "Zona Cívico-Administrativa", "Brasília", "DF" },
        };

        // GTIN -> description, NCM, CEST
        static readonly Dictionary<string, string[]> Gtins = new Dictionary<string, string[]>
        {
            ["7890000000017"] = new[] { "AGUA MINERAL SEM GAS 500ML", "22011000", "0300100" },
            ["7890000000024"] = new[] { "CAFE TORRADO E MOIDO 500G", "09012100", "" },
            ["7890000000031"] = new[] { "ACUCAR CRISTAL 1KG", "17019900", "" },
        };

        public static void Main(string[] args)
        {
            var http = new HttpListener();
            http.Prefixes.Add(args.Length > 0 ? args[0] : "http://127.0.0.1:18090/");
            http.Start();
            Console.WriteLine("ServiceReferences.Server: " + string.Join(" ", http.Prefixes));
            while (true)
            {
                var ctx = http.GetContext();
                try { Atender(ctx); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); try { ctx.Response.Abort(); } catch { } }
            }
        }

        static void Atender(HttpListenerContext ctx)
        {
            string pedido;
            using (var sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) pedido = sr.ReadToEnd();
            string rota = ctx.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            XElement corpo = null;
            try { corpo = XDocument.Parse(pedido).Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body")?.Elements().FirstOrDefault(); } catch { }
            int status = 200; XNamespace env = rota.EndsWith("/gtin") ? S12 : S11; XElement resposta;
            if (corpo == null || ctx.Request.HttpMethod != "POST") { status = 500; resposta = Falha(env, "Requisição SOAP inválida"); }
            else if (rota.EndsWith("/correios")) resposta = Cep(corpo, ref status);
            else if (rota.EndsWith("/gtin")) resposta = Gtin(corpo);
            else { status = 404; resposta = Falha(env, "Serviço não encontrado: " + rota); }
            byte[] b = Encoding.UTF8.GetBytes(new XDocument(new XElement(env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", env.NamespaceName),
                new XElement(env + "Body", resposta))).ToString(SaveOptions.DisableFormatting));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = env == S12 ? "application/soap+xml; charset=utf-8" : "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }

        static XElement Falha(XNamespace env, string motivo) => env == S12
            ? new XElement(S12 + "Fault", new XElement(S12 + "Code", new XElement(S12 + "Value", "soap:Sender")), new XElement(S12 + "Reason", new XElement(S12 + "Text", motivo)))
            : new XElement(S11 + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", motivo));

        static XElement Cep(XElement corpo, ref int status)
        {
            string cep = new string(((string)corpo.Element("cep") ?? "").Where(char.IsDigit).ToArray());
            if (corpo.Name.LocalName != "consultaCEP" || cep.Length != 8) { status = 500; return Falha(S11, "CEP INVÁLIDO"); }
            // Only the three codes in Ceps are found, and any other well-formed code gets this
            // fault, while the real consultaCEP searches the full postal code base.
            if (!Ceps.TryGetValue(cep, out var e)) { status = 500; return Falha(S11, "CEP NAO ENCONTRADO"); }
            return new XElement(Cli + "consultaCEPResponse", new XAttribute(XNamespace.Xmlns + "ns2", Cli.NamespaceName),
                new XElement("return", new XElement("bairro", e[2]), new XElement("cep", cep), new XElement("cidade", e[3]),
                    new XElement("complemento", e[1]), new XElement("end", e[0]), new XElement("uf", e[4])));
        }

        static bool DigitoOk(string g)
        {
            if (!(g.Length == 8 || g.Length == 12 || g.Length == 13 || g.Length == 14) || !g.All(char.IsDigit)) return false;
            int soma = 0;
            for (int i = g.Length - 2, p = 3; i >= 0; i--, p = 4 - p) soma += (g[i] - '0') * p;
            return (10 - soma % 10) % 10 == g[g.Length - 1] - '0';
        }

        static XElement Gtin(XElement corpo)
        {
            // No client certificate is asked for, and only the GTINs in Gtins are known. The real
            // SEFAZ service requires an ICP-Brasil certificate over TLS and answers for the
            // products registered with it.
            string gtin = ((string)corpo.Descendants(Nfe + "GTIN").FirstOrDefault() ?? "").Trim();
            var ret = new XElement(Nfe + "retConsGTIN", new XAttribute("versao", "1.00"), new XElement(Nfe + "verAplic", "STANDIN-1.00"));
            if (!DigitoOk(gtin)) { ret.Add(new XElement(Nfe + "cStat", "9491"), new XElement(Nfe + "xMotivo", "Rejeicao: GTIN invalido (digito verificador)")); }
            else if (!Gtins.TryGetValue(gtin.Length < 13 ? gtin.PadLeft(13, '0') : gtin, out var p))
                ret.Add(new XElement(Nfe + "cStat", "9494"), new XElement(Nfe + "xMotivo", "Rejeicao: GTIN nao encontrado"));
            else
            {
                ret.Add(new XElement(Nfe + "cStat", "9490"), new XElement(Nfe + "xMotivo", "Consulta realizada com sucesso"),
                    new XElement(Nfe + "dhResp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz")), new XElement(Nfe + "GTIN", gtin),
                    new XElement(Nfe + "tpGTIN", gtin.Length), new XElement(Nfe + "xProd", p[0]), new XElement(Nfe + "NCM", p[1]));
                if (p[2] != "") ret.Add(new XElement(Nfe + "CEST", p[2]));
            }
            return new XElement(Wsdl + "ccgConsGTINResult", ret);
        }
    }
}
