// Stand-in for the generated SOAP clients of the code's service references: posts the SOAP
// request to the endpoint address named in the program's config
// (<system.serviceModel><client><endpoint name="..." address="..."/>) and reads the answer.
// A SOAP fault becomes a FaultException and an unreachable server an EndpointNotFoundException,
// as with the generated WCF clients.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Text;
using System.Xml.Linq;

namespace ServiceReferences
{
    internal static class Soap
    {
        internal static string Endereco(string endpointName)
        {
            var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (client != null)
                foreach (ChannelEndpointElement e in client.Endpoints)
                    if (e.Name == endpointName && e.Address != null) return e.Address.ToString();
            throw new InvalidOperationException("Could not find endpoint element with name '" + endpointName + "' in the ServiceModel client configuration section.");
        }

        /// <summary>Posts body (the element inside soap:Body) and returns the first element of the answer's Body.</summary>
        internal static XElement Chamar(string endpointName, XElement body, bool soap12, string action)
        {
            XNamespace env = soap12 ? "http://www.w3.org/2003/05/soap-envelope" : "http://schemas.xmlsoap.org/soap/envelope/";
            string texto = new XDocument(new XElement(env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", env.NamespaceName),
                new XElement(env + "Body", body))).ToString(SaveOptions.DisableFormatting);
            // Only the endpoint's address is used. Its binding and bindingConfiguration (security,
            // client certificates, timeouts, message size limits) are ignored, though a WCF client
            // built from the same element applies them.
            string endereco = Endereco(endpointName);
            var req = (HttpWebRequest)WebRequest.Create(endereco);
            req.Method = "POST";
            req.ContentType = soap12 ? "application/soap+xml; charset=utf-8; action=\"" + action + "\"" : "text/xml; charset=utf-8";
            if (!soap12) req.Headers["SOAPAction"] = "\"" + action + "\"";
            string resposta;
            try
            {
                byte[] dados = Encoding.UTF8.GetBytes(texto);
                using (var s = req.GetRequestStream()) s.Write(dados, 0, dados.Length);
                using (var r = (HttpWebResponse)req.GetResponse()) resposta = Ler(r);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                resposta = Ler((HttpWebResponse)ex.Response);
            }
            catch (WebException ex)
            {
                // Any WebException with no response, a timeout included, becomes
                // EndpointNotFoundException here, while WCF reports a timeout as TimeoutException.
                throw new EndpointNotFoundException("There was no endpoint listening at " + endereco + " that could accept the message.", ex);
            }
            XElement corpo;
            try { corpo = XDocument.Parse(resposta).Root?.Element(env + "Body")?.Elements().FirstOrDefault(); }
            catch (System.Xml.XmlException ex) { throw new ProtocolException("Resposta inválida de " + endereco, ex); }
            if (corpo == null) throw new CommunicationException("Resposta sem corpo SOAP de " + endereco);
            if (corpo.Name.LocalName == "Fault")
            {
                string motivo = soap12 ? (string)corpo.Element(env + "Reason")?.Element(env + "Text") : (string)corpo.Element("faultstring");
                // Only the reason text is kept. The fault code, which a WCF FaultException carries
                // in Code, is dropped.
                throw new FaultException(motivo ?? "Fault");
            }
            return corpo;
        }

        private static string Ler(HttpWebResponse r)
        {
            using (r) using (var sr = new StreamReader(r.GetResponseStream(), Encoding.UTF8)) return sr.ReadToEnd();
        }
    }
}

namespace FORMSPADRAO.Correios
{
    /// <summary>Address returned by consultaCEP.</summary>
    public class enderecoERP
    {
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string complemento { get; set; }
        public string end { get; set; }
        public string uf { get; set; }
    }

    /// <summary>Client of the Correios "AtendeCliente" service (consultaCEP).</summary>
    public class AtendeClienteClient
    {
        private static readonly System.Xml.Linq.XNamespace Ns = "http://cliente.bean.master.sigep.bsb.correios.com.br/";
        private readonly string endpointName;

        public AtendeClienteClient(string endpointConfigurationName = "AtendeClientePort") { endpointName = endpointConfigurationName; }

        public enderecoERP consultaCEP(string cep)
        {
            var ret = ServiceReferences.Soap.Chamar(endpointName,
                new System.Xml.Linq.XElement(Ns + "consultaCEP", new System.Xml.Linq.XElement("cep", cep)), false, "")
                .Element("return");
            if (ret == null) return null;
            string Campo(string n) => (string)ret.Element(n);
            return new enderecoERP { bairro = Campo("bairro"), cidade = Campo("cidade"), complemento = Campo("complemento"), end = Campo("end"), uf = Campo("uf") };
        }
    }
}

namespace GTINSERVICES
{
    /// <summary>Answer of the GTIN lookup (retConsGTIN).</summary>
    public class RetornoConsultaGTIN
    {
        public string cSTAT { get; set; }
        public string Motivo { get; set; }
        public string NomeProduto { get; set; }
        public string NCM { get; set; }
        public string CEST { get; set; }
    }

    /// <summary>SEFAZ GTIN lookup (consGTIN) through the endpoint named "ConsultarGTIN".</summary>
    public static class ConsultarGTIN
    {
        private static readonly System.Xml.Linq.XNamespace Wsdl = "http://www.portalfiscal.inf.br/nfe/wsdl/ccgConsGtin";
        private static readonly System.Xml.Linq.XNamespace Nfe = "http://www.portalfiscal.inf.br/nfe";

        public static RetornoConsultaGTIN Consultar(string ean)
        {
            var msg = new System.Xml.Linq.XElement(Wsdl + "nfeDadosMsg",
                new System.Xml.Linq.XElement(Nfe + "consGTIN", new System.Xml.Linq.XAttribute("versao", "1.00"),
                    new System.Xml.Linq.XElement(Nfe + "GTIN", ean)));
            var resp = ServiceReferences.Soap.Chamar("ConsultarGTIN", msg, true, Wsdl.NamespaceName + "/ccgConsGTIN");
            var ret = resp.Descendants(Nfe + "retConsGTIN").GetEnumerator();
            if (!ret.MoveNext()) return null;
            var r = ret.Current;
            string cest = null;
            foreach (var c in r.Elements(Nfe + "CEST")) { cest = (string)c; break; }
            return new RetornoConsultaGTIN { cSTAT = (string)r.Element(Nfe + "cStat"), Motivo = (string)r.Element(Nfe + "xMotivo"),
                NomeProduto = (string)r.Element(Nfe + "xProd"), NCM = (string)r.Element(Nfe + "NCM"), CEST = cest };
        }
    }
}
